/*
 * Holds one string and raises PropertyChanged for "Info" on every assignment, even an unchanged
 * value, so data-bound views can refresh.
 */
using System.ComponentModel;

namespace lantavan.UpdateDB
{
    public class TextBoxInfo : INotifyPropertyChanged
    {
        string info;
        public string Info
        {
            get
            {
                return info;
            }
            set
            {
                info = value;
                // With no subscribers the event is null, so the check skips raising it.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Info"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
