/*
 * Checks a license number against a remote service and unlocks the last step. BtValidate_Click
 * sends the typed number in an HTTP GET and reads the XML reply. When the reply has both a type
 * and an app value, it shows them, stores the number, version and type codes in the shared
 * Utilidades.Installation, and enables Continue. Any exception clears the form and disables
 * Continue again. Continue navigates the shared frame to the finish page, and Cancel closes the
 * window.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace lantavan
{
    public partial class PageValidate : Page
    {
        #region declarations

        /// <summary>
        /// Set once a license validates; after that, further Validate clicks do nothing.
        /// </summary>
        private bool isValidateLicense;

        #endregion

        #region constructor

        public PageValidate()
        {
            InitializeComponent();
            
            btValidate.Click += BtValidate_Click;
            btContinue.Click += BtContinue_Click;
            btCancel.Click += BtCancel_Click;

            isValidateLicense = false;
        }
        
        #endregion
        #region events

        private void BtContinue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Does not check isValidateLicense itself; this class enables btContinue only
                // after a successful validation.
                WindowMain.nframe.Navigate(new PageWfinish());

            }
            catch (Exception exception)
            {
                // ignored
            }
        }
        private void BtCancel_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }
        private void BtValidate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!isValidateLicense)
                {
                    if (!string.IsNullOrWhiteSpace(tbLicensePGA.Text))
                    {
                        var webAddr = "http://office.example/servicios/service.aspx?code=YOUR_CLIENT_CODE&format=xml&action=GETINFOLICENSE&license=" + tbLicensePGA.Text;
                        var httpWebRequest = (HttpWebRequest)WebRequest.Create(webAddr);
                        // GetResponse blocks until the server answers. A failed request or an
                        // error status throws and sends control to the catch, which resets the
                        // form.
                        var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        //Get StreamReader that holds the response stream
                        var reader = new StreamReader(httpWebResponse.GetResponseStream());
                        // Only the first line of the body is read, so the whole XML document is
                        // expected on one line.
                        var responseXml = reader.ReadLine();

                        RenlaNor.uXml xmlLicence = new RenlaNor.uXml(responseXml);
                        // If either value comes back null or blank, the license is reported as
                        // invalid below.
                        var typeLicense = xmlLicence.getValueByindex("/response/infolicense/type/text()", 0);
                        var versionPGA = xmlLicence.getValueByindex("/response/infolicense/app/text()", 0);

                        if (!string.IsNullOrWhiteSpace(typeLicense) && !string.IsNullOrWhiteSpace(versionPGA))
                        {
                            lbTypeLicense.Content = "Tipo: " + typeLicense;
                            lbversionPGA.Content = "Versión: " + versionPGA;

                            lbTypeLicense.Visibility = Visibility.Visible;
                            lbversionPGA.Visibility = Visibility.Visible;

                            btValidate.Background = Brushes.GreenYellow;
                            btContinue.IsEnabled = true;

                            Utilidades.Installation.LicenseNumber = tbLicensePGA.Text;

                            // The app string maps to version codes 1 to 3. Any other value leaves
                            // Installation.Version as it was, while the license number is still
                            // stored and Continue is still enabled.
                            switch (versionPGA)
                            {
                                case "PGA-SOFTWARE":
                                    Utilidades.Installation.Version = 1;
                                    break;
                                case "PGA-TALLER":
                                    Utilidades.Installation.Version = 2;
                                    break;
                                case "PGA-VEHÍCULOS":
                                    Utilidades.Installation.Version = 3;
                                    break;
                            }
                            // Likewise, COMERCIAL maps to 1 and DEMOSTRACION to 2; other types
                            // leave Installation.Type unchanged.
                            switch (typeLicense)
                            {
                                case "COMERCIAL":
                                    Utilidades.Installation.Type = 1;
                                    break;
                                case "DEMOSTRACION":
                                    Utilidades.Installation.Type = 2;
                                    break;
                            }

                            isValidateLicense = true;
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Atención: El número de licencia no es válido");

                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Atención: No ha escrito ningún número de licencia");
                    }
                }
            }
            catch (Exception exception)
            {
                // Clearing the input and hiding the labels forces a fresh attempt;
                // isValidateLicense is left as it was.
                tbLicensePGA.Text = "";

                lbTypeLicense.Content = "";
                lbversionPGA.Content = "";

                lbTypeLicense.Visibility = Visibility.Hidden;
                lbversionPGA.Visibility = Visibility.Hidden;

                btValidate.Background = Brushes.Orange;
                btContinue.IsEnabled = false;
                             
            }
        }

        #endregion
    }
}
