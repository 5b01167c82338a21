/*
 * Hosts the wizard. Its frame is kept in the static nframe so pages can navigate through it, and
 * PageInit is shown first.
 */
using System.Windows;
using System.Windows.Controls;

namespace lantavan
{
    public partial class WindowMain : Window
    {
        #region declarations

        /// <summary>
        /// The frame the wizard's pages navigate through
        /// </summary>
        public static Frame nframe;

        #endregion

        #region constructor

        public WindowMain()
        {
            InitializeComponent();

            nframe = frame;
            nframe.Navigate(new PageInit());
        }

        #endregion
    }
}
