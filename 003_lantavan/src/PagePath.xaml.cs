/*
 * Lets the user pick the installation drive and allows progress only when there is enough free
 * space. EndInit and BtChange_Click store the chosen path in the shared
 * Utilidades.Installation.Path, and CalculateDiskSpace then reads it to fill the two space fields
 * and labels. BtContinue_Click compares those fields before navigating the shared frame to the
 * license page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace lantavan
{
    public partial class PagePath : Page
    {
        #region declarations

        /// <summary>
        /// Whole gigabytes free on the chosen drive. It stays 0 until CalculateDiskSpace succeeds,
        /// and at 0 continuing is blocked.
        /// </summary>
        private long freeSpaceDisk;
        private long requiredSpaceDisk;

        #endregion

        #region constructor

        public PagePath()
        {
            InitializeComponent();
            
            btChange.Click += BtChange_Click;
            btContinue.Click += BtContinue_Click;
        }

        #endregion

        #region events

        private void BtContinue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The comparison is strict and uses truncated gigabytes: with 2 required, a drive
                // reporting 2 GB free is refused, so at least 3 is needed.
                if (freeSpaceDisk > requiredSpaceDisk)
                {
                    WindowMain.nframe.Navigate(new PageValidate());
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Error: No dispone del espacio necesario para realizar la instalación");
                }
            }
            catch (Exception exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Sets the default path for the instalation and calculates the drive space size
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();

            try
            {
                // A path that is already stored, for example when returning to this page, wins
                // over the text box. The path must be set before CalculateDiskSpace, because that
                // method reads it.
                if (!string.IsNullOrWhiteSpace(Utilidades.Installation.Path))
                {
                    tbUnit.Text = Utilidades.Installation.Path;
                }
                else
                {
                    Utilidades.Installation.Path = tbUnit.Text;
                }
                CalculateDiskSpace();
            }
            catch (Exception exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Change the path of installation and calculates the space drive again
        /// </summary>
        private void BtChange_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog fbdiag = new System.Windows.Forms.FolderBrowserDialog();
                // Cancelled: the path and the space figures stay as they were.
                if (fbdiag.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // Keeps only the drive root, so "D:\Apps\Tool" becomes "D:\". A selection shorter
                // than three characters throws and lands in the catch below.
                tbUnit.Text = fbdiag.SelectedPath.Substring(0, 3);

                Utilidades.Installation.Path = tbUnit.Text;

                CalculateDiskSpace();
            }
            catch (Exception exception)
            {
                // Only the text box is reset here; Installation.Path and the space figures keep
                // their previous values.
                tbUnit.Text = "C:\\";
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Calculates the space drive (GB)
        /// </summary>
        public void CalculateDiskSpace()
        {
            try
            {
                var infoDisk = new DriveInfo(Utilidades.Installation.Path);
                // Converts bytes to gigabytes with three integer divisions, so 5,368,709,120 bytes
                // gives 5 and any part of a gigabyte is dropped.
                freeSpaceDisk = ((infoDisk.TotalFreeSpace / 1024) / 1024) / 1024;
                requiredSpaceDisk = 2;

                lbSpaceRequired.Content = "Espacio requerido: " + requiredSpaceDisk + " GB";
                lbSpaceAvailable.Content = "Espacio disponible: " + freeSpaceDisk + " GB";
            }
            catch (Exception exception)
            {
                // ignored
            }
        }

        #endregion
    }
}
