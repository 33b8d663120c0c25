/*
 * Holds a topic name and four flags, each exposed as a property whose setter stores the value and
 * raises PropertyChanged only when it differs from the stored one. Bound controls therefore
 * refresh on real changes, and reassigning an unchanged value, as the dialog's copy-back loop may
 * do, raises nothing.
 */
using System.ComponentModel;

namespace BravaVia
{
    /// <summary>
    /// One topic and its flags for each view. The Filter Topics dialog works on
    /// IsCheckedOnFilterDialog, and on OK DoShowFilterDialog copies it back to the flag of the
    /// view that opened it.
    /// </summary>
    public class TopicRecord : INotifyPropertyChanged
    {
        string cvTopic;
        public string Topic
        {
            get { return cvTopic; }
            set
            {
                // String != compares text by value, so assigning equal text, or null over null,
                // raises no event.
                if (cvTopic != value)
                {
                    cvTopic = value;
                    OnPropertyChanged("Topic");
                }
            }
        }

        bool cvIsCheckedOnFilterDialog;
        public bool IsCheckedOnFilterDialog
        {
            get { return cvIsCheckedOnFilterDialog; }
            set
            {
                // DoSelectShownTopicsToFilter sets this on every topic, but only records whose
                // checkmark actually flips notify their CheckBox.
                if (cvIsCheckedOnFilterDialog != value)
                {
                    cvIsCheckedOnFilterDialog = value;
                    OnPropertyChanged("IsCheckedOnFilterDialog");
                }
            }
        }

        bool cvIsCheckedOnDashboard;
        public bool IsCheckedOnDashboard
        {
            get { return cvIsCheckedOnDashboard; }
            set
            {
                if (cvIsCheckedOnDashboard != value)
                {
                    cvIsCheckedOnDashboard = value;
                    OnPropertyChanged("IsCheckedOnDashboard");
                }
            }
        }

        bool cvIsHistoryFilterEnabled;
        public bool IsHistoryFilterEnabled
        {
            get { return cvIsHistoryFilterEnabled; }
            set
            {
                if (cvIsHistoryFilterEnabled != value)
                {
                    cvIsHistoryFilterEnabled = value;
                    OnPropertyChanged("IsHistoryFilterEnabled");
                }
            }
        }

        bool cvIsSubscriptionFilterEnabled;
        public bool IsSubscriptionFilterEnabled
        {
            get { return cvIsSubscriptionFilterEnabled; }
            set
            {
                if (cvIsSubscriptionFilterEnabled != value)
                {
                    cvIsSubscriptionFilterEnabled = value;
                    OnPropertyChanged("IsSubscriptionFilterEnabled");
                }
            }
        }

        /// <summary>
        /// The dialog's CheckBox shows the record itself through Content="{Binding}", so this is
        /// the text it shows.
        /// </summary>
        public override string ToString()
        {
            // Returns null until Topic is set; DoAddTopic sets a non-empty Topic in the
            // initializer, so records it adds show text.
            return Topic;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, and invoking it without this check
            // would throw NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
