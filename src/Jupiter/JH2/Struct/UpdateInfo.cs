/*
 * Carries update progress text and percentage for bound WPF elements. Each setter stores the value
 * and raises PropertyChanged with its property name, even when the value is unchanged. UpdateState
 * is a plain field and raises no notification.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Norremex.Jupiter.JH2.Struct
{
    public class UpdateInfo : INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        //Update State
        public bool UpdateState = true;
        private string stateText = "";
        private int statePercent = 0;

        #region "Interface"
        public string StateText
        {
            get
            {
                return this.stateText;
            }
            set
            {
                this.stateText = value;
                // The null check skips raising the event when no listener is attached.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StateText"));
            }
        }
        public int StatePercent
        {
            get
            {
                return this.statePercent;
            }
            set
            {
                this.statePercent = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StatePercent"));
            }
        }
        #endregion
    }
}
