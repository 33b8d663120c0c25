/*
 * Drives MainWindowViewModel's Do... methods directly, with no window, on a connection holding
 * three topics. The topics sit in both TopicRecords and FilterTopics, as they are when the dialog
 * opens. Shown reads the visible topic names from FilterTopics. Checked reads each record's dialog
 * checkmark in TopicRecords order, so hidden topics still count. Each test builds its own
 * connection, so no state carries between tests.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace BravaVia.Tests
{
    /// <summary>
    /// Drives the view model as the Filter Topics dialog does, after its constructor has filled
    /// FilterTopics with every topic.
    /// </summary>
    public class MainWindowViewModelTests
    {
        static MainWindowViewModel OpenedDialog()
        {
            // Both lists must exist, because the view model clears, fills and removes from them
            // without null checks.
            var connection = new ConnectionDetail
            {
                TopicRecords = new ObservableCollection<TopicRecord>(),
                FilterTopics = new ObservableCollection<TopicRecord>()
            };
            foreach (string topic in new[] { "home/Temp", "garage/door", "home/humidity" })
            {
                var tr = new TopicRecord { Topic = topic };
                connection.TopicRecords.Add(tr);
                // The same instance goes into both lists, because DoDeleteTopic and
                // DoSelectShownTopicsToFilter look up in FilterTopics the very object taken from
                // TopicRecords.
                connection.FilterTopics.Add(tr);
            }
            return new MainWindowViewModel { SelectedConnectionRecord = connection };
        }

        static string[] Shown(MainWindowViewModel pvViewModel)
        {
            return pvViewModel.SelectedConnectionRecord.FilterTopics.Select(tr => tr.Topic).ToArray();
        }

        static bool[] Checked(MainWindowViewModel pvViewModel)
        {
            return pvViewModel.SelectedConnectionRecord.TopicRecords.Select(tr => tr.IsCheckedOnFilterDialog).ToArray();
        }

        [Fact]
        public void KeywordShowsMatchingTopicsIgnoringCaseAndEmptyKeywordShowsAll()
        {
            var vm = OpenedDialog();
            // garage/door is checked before filtering. The keyword hides it, yet the checkmark
            // must survive, as false, true, false below shows.
            vm.SelectedConnectionRecord.TopicRecords[1].IsCheckedOnFilterDialog = true;

            vm.SelectedConnectionRecord.FilterTopicKeywordSearch = "HOME";
            vm.DoFilterKeywordSearch_KeyDown();
            // "HOME" matches home/Temp and home/humidity despite the case difference, and they
            // keep their TopicRecords order.
            Assert.Equal(new[] { "home/Temp", "home/humidity" }, Shown(vm));
            Assert.Equal(new[] { false, true, false }, Checked(vm));

            vm.SelectedConnectionRecord.FilterTopicKeywordSearch = "";
            vm.DoFilterKeywordSearch_KeyDown();
            Assert.Equal(new[] { "home/Temp", "garage/door", "home/humidity" }, Shown(vm));
        }

        [Fact]
        public void SelectShownChecksShownTopicsAndUnchecksHiddenOnes()
        {
            var vm = OpenedDialog();
            // home/Temp starts checked. The garage filter hides it, so select-shown unchecks it
            // and checks garage/door, giving false, true, false.
            vm.SelectedConnectionRecord.TopicRecords[0].IsCheckedOnFilterDialog = true;

            vm.SelectedConnectionRecord.FilterTopicKeywordSearch = "garage";
            vm.DoFilterKeywordSearch_KeyDown();
            vm.DoSelectShownTopicsToFilter();

            Assert.Equal(new[] { false, true, false }, Checked(vm));
        }

        [Fact]
        public void AddTopicAddsTrimmedKeywordOnceAndIgnoresEmptyText()
        {
            var vm = OpenedDialog();

            // The spaces are trimmed away. The new topic joins both lists, so it shows at once,
            // whatever the keyword would match.
            vm.SelectedConnectionRecord.FilterTopicKeywordSearch = "  office/light ";
            vm.DoAddTopic();
            Assert.Equal("office/light", vm.SelectedConnectionRecord.TopicRecords.Last().Topic);
            Assert.Equal("office/light", Shown(vm).Last());

            // "   " trims to empty text, and "home/Temp" exactly matches an existing topic, so
            // neither adds anything and both counts stay at 4.
            foreach (string text in new[] { "   ", "home/Temp" })
            {
                vm.SelectedConnectionRecord.FilterTopicKeywordSearch = text;
                vm.DoAddTopic();
                Assert.Equal(4, vm.SelectedConnectionRecord.TopicRecords.Count);
                Assert.Equal(4, vm.SelectedConnectionRecord.FilterTopics.Count);
            }
        }

        [Fact]
        public void DeleteTopicRemovesTheSelectedTopicAndNothingWithoutSelection()
        {
            var vm = OpenedDialog();

            // Selecting garage/door removes it from both lists, leaving the other two in their
            // order.
            vm.SelectedConnectionRecord.SelectedTopicRecord = vm.SelectedConnectionRecord.TopicRecords[1];
            vm.DoDeleteTopic();
            Assert.Equal(new[] { "home/Temp", "home/humidity" }, vm.SelectedConnectionRecord.TopicRecords.Select(tr => tr.Topic));
            Assert.Equal(new[] { "home/Temp", "home/humidity" }, Shown(vm));

            // Removing null finds nothing, so both lists keep their two topics.
            vm.SelectedConnectionRecord.SelectedTopicRecord = null;
            vm.DoDeleteTopic();
            Assert.Equal(2, vm.SelectedConnectionRecord.TopicRecords.Count);
            Assert.Equal(2, vm.SelectedConnectionRecord.FilterTopics.Count);
        }

        [Fact]
        public void CheckmarkAllDashboardTopicsFollowsTheAllBox()
        {
            var vm = OpenedDialog();
            // One topic starts checked so that the false pass must really uncheck it before the
            // true pass checks all three.
            vm.SelectedConnectionRecord.TopicRecords[0].IsCheckedOnDashboard = true;

            vm.SelectedConnectionRecord.IsCheckedAllDashboardTopics = false;
            vm.DoProcessCheckmarkAllDashboardTopics();
            Assert.All(vm.SelectedConnectionRecord.TopicRecords, tr => Assert.False(tr.IsCheckedOnDashboard));

            vm.SelectedConnectionRecord.IsCheckedAllDashboardTopics = true;
            vm.DoProcessCheckmarkAllDashboardTopics();
            Assert.All(vm.SelectedConnectionRecord.TopicRecords, tr => Assert.True(tr.IsCheckedOnDashboard));
        }
    }
}
