/*
 * Final wizard page; its button closes the window that hosts it, which ends the wizard.
 */
using System.Windows;
using System.Windows.Controls;

namespace lantavan
{
    public partial class PageWfinish : Page
    {
        #region constructor

        public PageWfinish()
        {
            InitializeComponent();

            btFinish.Click += BtFinish_Click;
        }

        #endregion

        #region events

        private void BtFinish_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        #endregion
    }
}
