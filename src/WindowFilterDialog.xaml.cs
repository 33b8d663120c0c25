/*
 * A WPF dialog that lets the user pick which topics of the selected connection are checked for
 * filtering, bound directly to the shared main window view model. The constructor rebuilds the
 * connection's FilterTopics list from its TopicRecords and seeds each record's dialog checkmark
 * from the dashboard, history or subscription flag that the caller chooses. Menu, key and checkbox
 * handlers pass their work to view model methods. Only the search OK button sets DialogResult to
 * true; OK and Cancel close without setting it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace BravaVia
{
    /// <summary>
    /// Interaction logic for WindowFilterDialog.xaml
    /// </summary>
    public partial class WindowFilterDialog : Window
    {
        MainWindowViewModel cvMainWindowViewModel;

        // Constructor
        public WindowFilterDialog(MainWindowViewModel pvMainWindowViewModel, Enums.FILTER_DIALOG_TYPE pvFromDialogType)
        {
            InitializeComponent();

            cvMainWindowViewModel = pvMainWindowViewModel;
            this.DataContext = cvMainWindowViewModel;

            // FilterTopics is cleared first so that reopening the dialog does not add every topic
            // a second time.
            cvMainWindowViewModel.SelectedConnectionRecord.FilterTopics.Clear();

            cvMainWindowViewModel.SelectedConnectionRecord.FilterTopicKeywordSearch = "";

            foreach (TopicRecord tr in cvMainWindowViewModel.SelectedConnectionRecord.TopicRecords)
            {
                // If the enum value matches none of these cases, the record keeps whatever dialog
                // checkmark it already had.
                switch (pvFromDialogType)
                {
                    case Enums.FILTER_DIALOG_TYPE.FROM_DASHBOARD:
                        tr.IsCheckedOnFilterDialog = tr.IsCheckedOnDashboard;
                        break;

                    case Enums.FILTER_DIALOG_TYPE.FROM_HISTORY:
                        tr.IsCheckedOnFilterDialog = tr.IsHistoryFilterEnabled;
                        break;

                    case Enums.FILTER_DIALOG_TYPE.FROM_SUBSCRIPTIONS:
                        tr.IsCheckedOnFilterDialog = tr.IsSubscriptionFilterEnabled;
                        break;
                }

                // The same TopicRecord objects are added, so checkmarks changed in the dialog land
                // on the records that are also held in TopicRecords.
                cvMainWindowViewModel.SelectedConnectionRecord.FilterTopics.Add(tr);
            }

        }

        // Event Handler for OK button
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            //
            // Close dialog and return control to main window
            //
            Close();
        }

        // Event Handler for CANCEL button
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            //
            // Close dialog and return control to main window
            //
            Close();
        }

        private void txtKeywordSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // This runs after every key release in the search box, so the search repeats on each
            // keystroke and not only on Enter.
            cvMainWindowViewModel.DoFilterKeywordSearch_KeyDown();
        }

        private void miDeleteTopic_Click(object sender, RoutedEventArgs e)
        {
            cvMainWindowViewModel.DoDeleteTopic();
        }

        private void miAddTopic_Click(object sender, RoutedEventArgs e)
        {
            cvMainWindowViewModel.DoAddTopic();
        }


        private void btnSelectShownTopics_Click(object sender, RoutedEventArgs e)
        {
            cvMainWindowViewModel.DoSelectShownTopicsToFilter();
        }

        private void cbDashboardTopicsALL_Click(object sender, RoutedEventArgs e)
        {
            cvMainWindowViewModel.DoProcessCheckmarkAllDashboardTopics();
        }

        private void cbFilterTopicsALL_Click(object sender, RoutedEventArgs e)
        {
            foreach (TopicRecord tr in cvMainWindowViewModel.SelectedConnectionRecord.FilterTopics)
            {
                // IsChecked is a nullable bool, so an indeterminate (null) checkbox is treated the
                // same as unchecked.
                if (cbFilterTopicsALL.IsChecked == true)
                {
                    tr.IsCheckedOnFilterDialog = true;
                }
                else
                {
                    tr.IsCheckedOnFilterDialog = false;
                }
            }

        }

        private void btnFilterTopicSearchOK_Click(object sender, RoutedEventArgs e)
        {
            // A true DialogResult lets the code that opened the dialog tell this button apart from
            // OK and Cancel.
            this.DialogResult = true;
            this.Close();
        }
    }
}
