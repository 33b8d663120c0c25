using System;

namespace BravaVia
{
    /// <summary>
    /// The Filter Topics dialog's DataContext. Each Do... method works on SelectedConnectionRecord.
    /// Only DoShowFilterDialog names a WPF type.
    /// </summary>
    public class MainWindowViewModel
    {
        public ConnectionDetail SelectedConnectionRecord { get; set; }

        /// <summary>
        /// Opens the dialog for one view. On OK each topic's dialog checkmark goes back to the flag
        /// that the dialog seeded it from, and true is returned; on Cancel nothing changes.
        /// </summary>
        public bool DoShowFilterDialog(Enums.FILTER_DIALOG_TYPE pvFromDialogType)
        {
            WindowFilterDialog filterDialog = new WindowFilterDialog(this, pvFromDialogType);
            if (filterDialog.ShowDialog() != true)
            {
                return false;
            }

            foreach (TopicRecord tr in SelectedConnectionRecord.TopicRecords)
            {
                switch (pvFromDialogType)
                {
                    case Enums.FILTER_DIALOG_TYPE.FROM_DASHBOARD:
                        tr.IsCheckedOnDashboard = tr.IsCheckedOnFilterDialog;
                        break;

                    case Enums.FILTER_DIALOG_TYPE.FROM_HISTORY:
                        tr.IsHistoryFilterEnabled = tr.IsCheckedOnFilterDialog;
                        break;

                    case Enums.FILTER_DIALOG_TYPE.FROM_SUBSCRIPTIONS:
                        tr.IsSubscriptionFilterEnabled = tr.IsCheckedOnFilterDialog;
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Shows, in TopicRecords order, the topics that contain the keyword in any letter case. An
        /// empty keyword shows them all.
        /// </summary>
        public void DoFilterKeywordSearch_KeyDown()
        {
            string keyword = SelectedConnectionRecord.FilterTopicKeywordSearch;

            SelectedConnectionRecord.FilterTopics.Clear();
            foreach (TopicRecord tr in SelectedConnectionRecord.TopicRecords)
            {
                if (string.IsNullOrEmpty(keyword) || tr.Topic.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    SelectedConnectionRecord.FilterTopics.Add(tr);
                }
            }
        }

        /// <summary>
        /// Checks the shown topics and unchecks the ones the keyword hides.
        /// </summary>
        public void DoSelectShownTopicsToFilter()
        {
            foreach (TopicRecord tr in SelectedConnectionRecord.TopicRecords)
            {
                tr.IsCheckedOnFilterDialog = SelectedConnectionRecord.FilterTopics.Contains(tr);
            }
        }

        /// <summary>
        /// The keyword box is the dialog's only text input, so its trimmed text is the new topic.
        /// Empty text, or a topic that is already there, adds nothing.
        /// </summary>
        public void DoAddTopic()
        {
            string topic = (SelectedConnectionRecord.FilterTopicKeywordSearch ?? "").Trim();

            if (topic == "")
            {
                return;
            }

            foreach (TopicRecord tr in SelectedConnectionRecord.TopicRecords)
            {
                if (tr.Topic == topic)
                {
                    return;
                }
            }

            TopicRecord newTopicRecord = new TopicRecord { Topic = topic };
            SelectedConnectionRecord.TopicRecords.Add(newTopicRecord);
            SelectedConnectionRecord.FilterTopics.Add(newTopicRecord);
        }

        /// <summary>
        /// Removing null changes neither list, so with nothing selected nothing happens.
        /// </summary>
        public void DoDeleteTopic()
        {
            TopicRecord selectedTopicRecord = SelectedConnectionRecord.SelectedTopicRecord;

            SelectedConnectionRecord.TopicRecords.Remove(selectedTopicRecord);
            SelectedConnectionRecord.FilterTopics.Remove(selectedTopicRecord);
        }

        public void DoProcessCheckmarkAllDashboardTopics()
        {
            foreach (TopicRecord tr in SelectedConnectionRecord.TopicRecords)
            {
                tr.IsCheckedOnDashboard = SelectedConnectionRecord.IsCheckedAllDashboardTopics;
            }
        }
    }
}
