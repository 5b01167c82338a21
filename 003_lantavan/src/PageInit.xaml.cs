/*
 * First installer step: its one button navigates the main window's shared frame,
 * WindowMain.nframe, to the installation-path page.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace lantavan
{
    public partial class PageInit : Page
    {
        #region declarations

        #endregion
        
        #region constructor

        public PageInit()
        {
            InitializeComponent();
            
            btInit.Click += BtInit_Click;
        }

        #endregion

        #region events
        
        private void BtInit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from navigation is swallowed, so the user simply stays on this
                // page.
                WindowMain.nframe.Navigate(new PagePath());
            }
            catch (Exception exception)
            {
                // ignored
            }
        }
        #endregion
    }
}
