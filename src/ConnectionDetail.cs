/*
 * Holds the state of one broker connection as a bindable model: server, port, client id,
 * keep-alive, timeout, login and key/trust store settings, plus view flags, log text, topic and
 * published-record collections, dashboard counters, and the start/end values used when choosing
 * messages to save. Nearly every property has a private backing field and a getter that returns
 * it. Its setter stores a new value and calls OnPropertyChanged with the property's name, but only
 * when the new value differs by the type's != operator. The eight lastSave...ScrollValue
 * properties store without comparing and raise nothing. The class checks no ranges, does not link
 * paired flags and creates no collections, so fields begin at the language defaults (false, 0,
 * null, DateTime.MinValue) until a caller assigns them.
 */
using System;
using System.Windows;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BravaVia
{
    /// <summary>
    /// Listeners learn of changes only through PropertyChanged. Replacing a collection property
    /// raises it, but adding to or removing from a collection raises only that collection's own
    /// CollectionChanged and nothing here. The class declares no constructor, so a new instance has
    /// null strings and collections until a caller fills them in.
    /// </summary>
    public class ConnectionDetail : INotifyPropertyChanged
    {
        int cvConnectionDetailXMLVersion;
        /// <summary>
        /// The getter returns the constant 1 whatever cvConnectionDetailXMLVersion holds. With no
        /// setter, code cannot assign this property, and XmlSerializer skips read-only public
        /// properties, so it neither writes nor reads this number.
        /// </summary>
        public int ConnectionDetailXMLVersion
        {
            get
            {
                return 1;
            }
        }

        bool cvIsConnected;
        /// <summary>
        /// Notification fires only on a real change: false to true raises "IsConnected" once, and
        /// assigning true again raises nothing. Every notifying property below follows this rule.
        /// </summary>
        public bool IsConnected
        {
            get { return cvIsConnected; }
            set
            {
                // Comparing before storing keeps repeated assignments of the same value from
                // flooding listeners with events.
                if (cvIsConnected != value)
                {
                    cvIsConnected = value;
                    // The name passed must match the property name exactly, because the event
                    // carries only that string. A listener matching by name would not see a change
                    // announced under a misspelt name.
                    OnPropertyChanged("IsConnected");
                }
            }
        }

        bool cvIsVisibleLogTab;
        public bool IsVisibleLogTab
        {
            get { return cvIsVisibleLogTab; }
            set
            {
                if (cvIsVisibleLogTab != value)
                {
                    cvIsVisibleLogTab = value;
                    OnPropertyChanged("IsVisibleLogTab");
                }
            }
        }

        bool cvIsEnabledUpdateTopics;
        public bool IsEnabledUpdateTopics
        {
            get { return cvIsEnabledUpdateTopics; }
            set
            {
                if (cvIsEnabledUpdateTopics != value)
                {
                    cvIsEnabledUpdateTopics = value;
                    OnPropertyChanged("IsEnabledUpdateTopics");
                }
            }
        }

        bool cvIsEnabledAddTopic;
        public bool IsEnabledAddTopic
        {
            get { return cvIsEnabledAddTopic; }
            set
            {
                if (cvIsEnabledAddTopic != value)
                {
                    cvIsEnabledAddTopic = value;
                    OnPropertyChanged("IsEnabledAddTopic");
                }
            }
        }

        /// <summary>
        /// This flag is stored on its own, and setting it changes no file name here. Code that
        /// builds file names has to read it.
        /// </summary>
        bool cvIsCheckedAppendDateToFile;
        public bool IsCheckedAppendDateToFile
        {
            get { return cvIsCheckedAppendDateToFile; }
            set
            {
                if (cvIsCheckedAppendDateToFile != value)
                {
                    cvIsCheckedAppendDateToFile = value;
                    OnPropertyChanged("IsCheckedAppendDateToFile");
                }
            }
        }

        /// <summary>
        /// Turning this on does not check MaxFileSize, so the limit may still be 0 when the flag is
        /// true.
        /// </summary>
        bool cvIsCheckedLimitFileSize;
        public bool IsCheckedLimitFileSize
        {
            get { return cvIsCheckedLimitFileSize; }
            set
            {
                if (cvIsCheckedLimitFileSize != value)
                {
                    cvIsCheckedLimitFileSize = value;
                    OnPropertyChanged("IsCheckedLimitFileSize");
                }
            }
        }

        bool cvIsCheckedAllSubscriptions;
        public bool IsCheckedAllSubscriptions
        {
            get { return cvIsCheckedAllSubscriptions; }
            set
            {
                if (cvIsCheckedAllSubscriptions != value)
                {
                    cvIsCheckedAllSubscriptions = value;
                    OnPropertyChanged("IsCheckedAllSubscriptions");
                }
            }
        }

        bool cvIsCheckedAllDashboardTopics;
        public bool IsCheckedAllDashboardTopics
        {
            get { return cvIsCheckedAllDashboardTopics; }
            set
            {
                if (cvIsCheckedAllDashboardTopics != value)
                {
                    cvIsCheckedAllDashboardTopics = value;
                    OnPropertyChanged("IsCheckedAllDashboardTopics");
                }
            }
        }

        /// <summary>
        /// A plain stored flag. Nothing in this class sets it when data arrives, so it changes only
        /// when a caller assigns it.
        /// </summary>
        bool cvIsReceivingData;
        public bool IsReceivingData
        {
            get { return cvIsReceivingData; }
            set
            {
                if (cvIsReceivingData != value)
                {
                    cvIsReceivingData = value;
                    OnPropertyChanged("IsReceivingData");
                }
            }
        }

        string cvName;
        /// <summary>
        /// For strings, != compares contents, so a new string instance with the same characters
        /// raises nothing. Changing null to "" counts as a change and raises "Name".
        /// </summary>
        public string Name
        {
            get { return cvName; }
            set
            {
                if (cvName != value)
                {
                    cvName = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        string cvtxLog;
        /// <summary>
        /// The whole text is replaced on every assignment. A caller that appends with txLog = txLog
        /// + line passes a new string, and the full log text is announced each time. Appending ""
        /// leaves the contents equal, so nothing is raised.
        /// </summary>
        public string txLog
        {
            get { return cvtxLog; }
            set
            {
                if (cvtxLog != value)
                {
                    cvtxLog = value;
                    OnPropertyChanged("txLog");
                }
            }
        }

        string cvrxLog;
        /// <summary>
        /// Works like txLog. Each notification passes the full accumulated string, so listeners
        /// re-read all of it rather than only the new part.
        /// </summary>
        public string rxLog
        {
            get { return cvrxLog; }
            set
            {
                if (cvrxLog != value)
                {
                    cvrxLog = value;
                    OnPropertyChanged("rxLog");
                }
            }
        }

        long cvNextUniqueID;
        /// <summary>
        /// The setter only stores the value and never increments it. A caller reads the number and
        /// assigns the next one; for example, reading 41 and assigning 42 raises "NextUniqueID"
        /// once.
        /// </summary>
        public long NextUniqueID
        {
            get { return cvNextUniqueID; }
            set
            {
                if (cvNextUniqueID != value)
                {
                    cvNextUniqueID = value;
                    OnPropertyChanged("NextUniqueID");
                }
            }
        }

        string cvCurrentStatus;
        /// <summary>
        /// Any string is accepted, null included, and listeners are notified only when the text
        /// actually changes.
        /// </summary>
        public string CurrentStatus
        {
            get { return cvCurrentStatus; }
            set
            {
                if (cvCurrentStatus != value)
                {
                    cvCurrentStatus = value;
                    OnPropertyChanged("CurrentStatus");
                }
            }
        }

        //Topic Records
        ObservableCollection<TopicRecord> cvTopicRecords;
        /// <summary>
        /// ObservableCollection does not overload ==, so this compares references. Assigning a new
        /// collection with the same items still raises "TopicRecords", and assigning the same
        /// instance raises nothing. The field stays null until a caller sets it.
        /// </summary>
        public ObservableCollection<TopicRecord> TopicRecords
        {
            get { return cvTopicRecords; }
            set
            {
                if (cvTopicRecords != value)
                {
                    cvTopicRecords = value;
                    OnPropertyChanged("TopicRecords");
                }
            }
        }

        //Published Records
        ObservableCollection<PublishedRecord> cvPublishedRecords;
        /// <summary>
        /// Like TopicRecords, only swapping in a different collection instance raises this
        /// notification. Changes to the collection's items raise nothing here.
        /// </summary>
        public ObservableCollection<PublishedRecord> PublishedRecords
        {
            get { return cvPublishedRecords; }
            set
            {
                if (cvPublishedRecords != value)
                {
                    cvPublishedRecords = value;
                    OnPropertyChanged("PublishedRecords");
                }
            }
        }

        //Selected Published Record Change
        PublishedRecord cvSelectedPublishedRecord;
        /// <summary>
        /// The comparison uses whatever == operator PublishedRecord defines, or reference equality
        /// if it defines none. Setting null clears the selection and raises the event when a record
        /// was selected.
        /// </summary>
        public PublishedRecord SelectedPublishedRecord
        {
            get { return cvSelectedPublishedRecord; }
            set
            {
                if (cvSelectedPublishedRecord != value)
                {
                    cvSelectedPublishedRecord = value;
                    OnPropertyChanged("SelectedPublishedRecord");
                }
            }
        }

        //Selected Published index
        int cvSelectedPublishedIndex;
        /// <summary>
        /// Stored apart from SelectedPublishedRecord: setting one does not update the other, so
        /// callers that use both keep them in step. It starts at 0.
        /// </summary>
        public int SelectedPublishedIndex
        {
            get { return cvSelectedPublishedIndex; }
            set
            {
                if (cvSelectedPublishedIndex != value)
                {
                    cvSelectedPublishedIndex = value;
                    OnPropertyChanged("SelectedPublishedIndex");
                }
            }
        }

        //Selected Topic Record Change
        TopicRecord cvSelectedTopicRecord;
        /// <summary>
        /// Kept apart from SelectedTopicIndex. Changing the record leaves the index as it was.
        /// </summary>
        public TopicRecord SelectedTopicRecord
        {
            get { return cvSelectedTopicRecord; }
            set
            {
                if (cvSelectedTopicRecord != value)
                {
                    cvSelectedTopicRecord = value;
                    OnPropertyChanged("SelectedTopicRecord");
                }
            }
        }

        //New Topic Text
        string cvNewTopic;
        /// <summary>
        /// Holds typed topic text as given. No trimming or validation is done here, so empty or
        /// whitespace text is stored as is.
        /// </summary>
        public string NewTopic
        {
            get { return cvNewTopic; }
            set
            {
                if (cvNewTopic != value)
                {
                    cvNewTopic = value;
                    OnPropertyChanged("NewTopic");
                }
            }
        }

        //Selected Topic index
        int cvSelectedTopicIndex;
        /// <summary>
        /// Starts at 0 and accepts any int, including values beyond the end of TopicRecords.
        /// </summary>
        public int SelectedTopicIndex
        {
            get { return cvSelectedTopicIndex; }
            set
            {
                if (cvSelectedTopicIndex != value)
                {
                    cvSelectedTopicIndex = value;
                    OnPropertyChanged("SelectedTopicIndex");
                }
            }
        }

        //Dashboard Received Records
        ObservableCollection<PublishedRecord> cvLastMessageReceived;
        /// <summary>
        /// A separate collection from PublishedRecords, so adding to one does not touch the other.
        /// The same reference comparison applies when the whole collection is replaced.
        /// </summary>
        public ObservableCollection<PublishedRecord> LastMessageReceived
        {
            get { return cvLastMessageReceived; }
            set
            {
                if (cvLastMessageReceived != value)
                {
                    cvLastMessageReceived = value;
                    OnPropertyChanged("LastMessageReceived");
                }
            }
        }

        //Dashboard Subscriber Records
        ObservableCollection<TopicRecord> cvDashboardTopicRecords;
        /// <summary>
        /// Held apart from TopicRecords. Only replacing the collection instance raises
        /// "DashboardTopicRecords".
        /// </summary>
        public ObservableCollection<TopicRecord> DashboardTopicRecords
        {
            get { return cvDashboardTopicRecords; }
            set
            {
                if (cvDashboardTopicRecords != value)
                {
                    cvDashboardTopicRecords = value;
                    OnPropertyChanged("DashboardTopicRecords");
                }
            }
        }

        int cvTopicsSubscribed;
        /// <summary>
        /// None of the three counters below is computed from a collection. Each changes only when
        /// assigned, so adding items to a collection leaves every count as it was until a caller
        /// updates it.
        /// </summary>
        public int TopicsSubscribed
        {
            get { return cvTopicsSubscribed; }
            set
            {
                if (cvTopicsSubscribed != value)
                {
                    cvTopicsSubscribed = value;
                    OnPropertyChanged("TopicsSubscribed");
                }
            }
        }

        int cvTopicsAvailable;
        public int TopicsAvailable
        {
            get { return cvTopicsAvailable; }
            set
            {
                if (cvTopicsAvailable != value)
                {
                    cvTopicsAvailable = value;
                    OnPropertyChanged("TopicsAvailable");
                }
            }
        }

        int cvTotalMessagesInHistory;
        /// <summary>
        /// An int, so it stops at int.MaxValue. Callers that count past that would wrap around.
        /// </summary>
        public int TotalMessagesInHistory
        {
            get { return cvTotalMessagesInHistory; }
            set
            {
                if (cvTotalMessagesInHistory != value)
                {
                    cvTotalMessagesInHistory = value;
                    OnPropertyChanged("TotalMessagesInHistory");
                }
            }
        }

        //Selected Dashboard Topics Record Change
        TopicRecord cvSelectedDashboardTopicRecord;
        /// <summary>
        /// Works like SelectedTopicRecord but for the dashboard list. It is independent of
        /// SelectedDashboardTopicIndex.
        /// </summary>
        public TopicRecord SelectedDashboardTopicRecord
        {
            get { return cvSelectedDashboardTopicRecord; }
            set
            {
                if (cvSelectedDashboardTopicRecord != value)
                {
                    cvSelectedDashboardTopicRecord = value;
                    OnPropertyChanged("SelectedDashboardTopicRecord");
                }
            }
        }

        //Selected Dashboard Topic index
        int cvSelectedDashboardTopicIndex;
        public int SelectedDashboardTopicIndex
        {
            get { return cvSelectedDashboardTopicIndex; }
            set
            {
                if (cvSelectedDashboardTopicIndex != value)
                {
                    cvSelectedDashboardTopicIndex = value;
                    OnPropertyChanged("SelectedDashboardTopicIndex");
                }
            }
        }


        int cvMaxFileSize;
        /// <summary>
        /// Any int is accepted. Zero and negative values are stored and announced without a check.
        /// </summary>
        public int MaxFileSize
        {
            get { return cvMaxFileSize; }
            set
            {
                if (cvMaxFileSize != value)
                {
                    cvMaxFileSize = value;
                    OnPropertyChanged("MaxFileSize");
                }
            }
        }

        bool cvIsEnabledAutoSaveMessages;
        /// <summary>
        /// This flag and AutoSaveMessagesToFile are separate fields. Changing one neither reads nor
        /// changes the other.
        /// </summary>
        public bool IsEnabledAutoSaveMessages
        {
            get { return cvIsEnabledAutoSaveMessages; }
            set
            {
                if (cvIsEnabledAutoSaveMessages != value)
                {
                    cvIsEnabledAutoSaveMessages = value;
                    OnPropertyChanged("IsEnabledAutoSaveMessages");
                }
            }
        }

        bool cvAutoSaveMessagesToFile;
        public bool AutoSaveMessagesToFile
        {
            get { return cvAutoSaveMessagesToFile; }
            set
            {
                if (cvAutoSaveMessagesToFile != value)
                {
                    cvAutoSaveMessagesToFile = value;
                    OnPropertyChanged("AutoSaveMessagesToFile");
                }
            }
        }

        bool cvFileSizeIsBytes;
        /// <summary>
        /// FileSizeIsBytes and FileSizeIsRecords are stored independently. Setting one to true does
        /// not clear the other, so both can be true or both false unless the caller sets them
        /// together.
        /// </summary>
        public bool FileSizeIsBytes
        {
            get { return cvFileSizeIsBytes; }
            set
            {
                if (cvFileSizeIsBytes != value)
                {
                    cvFileSizeIsBytes = value;
                    OnPropertyChanged("FileSizeIsBytes");
                }
            }
        }

        bool cvFileSizeIsRecords;
        public bool FileSizeIsRecords
        {
            get { return cvFileSizeIsRecords; }
            set
            {
                if (cvFileSizeIsRecords != value)
                {
                    cvFileSizeIsRecords = value;
                    OnPropertyChanged("FileSizeIsRecords");
                }
            }
        }

        string cvFileFolder;
        /// <summary>
        /// Folder text is stored as given. No path is checked or created here.
        /// </summary>
        public string FileFolder
        {
            get { return cvFileFolder; }
            set
            {
                if (cvFileFolder != value)
                {
                    cvFileFolder = value;
                    OnPropertyChanged("FileFolder");
                }
            }
        }

        string cvBaseFileName;
        /// <summary>
        /// The name is stored without validation. Characters that a file system would reject are
        /// not filtered here.
        /// </summary>
        public string BaseFileName
        {
            get { return cvBaseFileName; }
            set
            {
                if (cvBaseFileName != value)
                {
                    cvBaseFileName = value;
                    OnPropertyChanged("BaseFileName");
                }
            }
        }

        int cvBaseFileSuffixType;
        /// <summary>
        /// A bare int. The class attaches no meaning to its values and accepts any number.
        /// </summary>
        public int BaseFileSuffixType
        {
            get { return cvBaseFileSuffixType; }
            set
            {
                if (cvBaseFileSuffixType != value)
                {
                    cvBaseFileSuffixType = value;
                    OnPropertyChanged("BaseFileSuffixType");
                }
            }
        }

        int cvBaseFileSuffixLastSeqNumber;
        /// <summary>
        /// The stored sequence number is never advanced here. A caller that writes the next file
        /// assigns the new number itself, for example 7 after 6, which raises the event once.
        /// </summary>
        public int BaseFileSuffixLastSeqNumber
        {
            get { return cvBaseFileSuffixLastSeqNumber; }
            set
            {
                if (cvBaseFileSuffixLastSeqNumber != value)
                {
                    cvBaseFileSuffixLastSeqNumber = value;
                    OnPropertyChanged("BaseFileSuffixLastSeqNumber");
                }
            }
        }

        /// <summary>
        /// These eight doubles differ from the rest of the class: the setter stores without
        /// comparing and calls no OnPropertyChanged. A view bound to them is not told when code
        /// assigns a new value.
        /// </summary>
        double cvLastSaveStartDateScrollValue;
        public double lastSaveStartDateScrollValue
        {
            get { return cvLastSaveStartDateScrollValue; }
            set { this.cvLastSaveStartDateScrollValue = value; }
        }

        double cvLastSaveStartHHScrollValue;
        public double lastSaveStartHHScrollValue
        {
            get { return cvLastSaveStartHHScrollValue; }
            set { this.cvLastSaveStartHHScrollValue = value; }
        }

        double cvLastSaveStartMMScrollValue;
        public double lastSaveStartMMScrollValue
        {
            get { return cvLastSaveStartMMScrollValue; }
            set { this.cvLastSaveStartMMScrollValue = value; }
        }

        double cvLastSaveStartSSScrollValue;
        public double lastSaveStartSSScrollValue
        {
            get { return cvLastSaveStartSSScrollValue; }
            set { this.cvLastSaveStartSSScrollValue = value; }
        }

        /// <summary>
        /// The end-side twin of the start value above, with the same silent setter.
        /// </summary>
        double cvLastSaveEndDateScrollValue;
        public double lastSaveEndDateScrollValue
        {
            get { return cvLastSaveEndDateScrollValue; }
            set { this.cvLastSaveEndDateScrollValue = value; }
        }

        double cvLastSaveEndHHScrollValue;
        public double lastSaveEndHHScrollValue
        {
            get { return cvLastSaveEndHHScrollValue; }
            set { this.cvLastSaveEndHHScrollValue = value; }
        }

        double cvLastSaveEndMMScrollValue;
        public double lastSaveEndMMScrollValue
        {
            get { return cvLastSaveEndMMScrollValue; }
            set { this.cvLastSaveEndMMScrollValue = value; }
        }

        double cvLastSaveEndSSScrollValue;
        public double lastSaveEndSSScrollValue
        {
            get { return cvLastSaveEndSSScrollValue; }
            set { this.cvLastSaveEndSSScrollValue = value; }
        }

        bool cvIsEnabledFiltering;
        /// <summary>
        /// IsEnabledFiltering and IsDisabledFiltering are separate fields. Setting one to true
        /// leaves the other unchanged, so keeping them opposite is the caller's job.
        /// </summary>
        public bool IsEnabledFiltering
        {
            get { return cvIsEnabledFiltering; }
            set
            {
                if (cvIsEnabledFiltering != value)
                {
                    cvIsEnabledFiltering = value;
                    OnPropertyChanged("IsEnabledFiltering");
                }
            }
        }

        bool cvIsDisabledFiltering;
        public bool IsDisabledFiltering
        {
            get { return cvIsDisabledFiltering; }
            set
            {
                if (cvIsDisabledFiltering != value)
                {
                    cvIsDisabledFiltering = value;
                    OnPropertyChanged("IsDisabledFiltering");
                }
            }
        }

        bool cvIsEnabledSubscriptionFiltering;
        /// <summary>
        /// The same pairing as the filtering flags. IsDisabledSubscriptionFiltering is not derived
        /// from this value.
        /// </summary>
        public bool IsEnabledSubscriptionFiltering
        {
            get { return cvIsEnabledSubscriptionFiltering; }
            set
            {
                if (cvIsEnabledSubscriptionFiltering != value)
                {
                    cvIsEnabledSubscriptionFiltering = value;
                    OnPropertyChanged("IsEnabledSubscriptionFiltering");
                }
            }
        }

        bool cvIsDisabledSubscriptionFiltering;
        public bool IsDisabledSubscriptionFiltering
        {
            get { return cvIsDisabledSubscriptionFiltering; }
            set
            {
                if (cvIsDisabledSubscriptionFiltering != value)
                {
                    cvIsDisabledSubscriptionFiltering = value;
                    OnPropertyChanged("IsDisabledSubscriptionFiltering");
                }
            }
        }

        /// <summary>
        /// A stored flag. Changing it does not reset any of the save start or end values.
        /// </summary>
        bool cvIsVisibleSaveSelection;
        public bool IsVisibleSaveSelection
        {
            get { return cvIsVisibleSaveSelection; }
            set
            {
                if (cvIsVisibleSaveSelection != value)
                {
                    cvIsVisibleSaveSelection = value;
                    OnPropertyChanged("IsVisibleSaveSelection");
                }
            }
        }

        DateTime cvSaveStartDateTime;
        /// <summary>
        /// DateTime equality compares ticks only. A value that differs only in Kind, such as the
        /// same instant as Utc instead of Local, counts as equal: the old value and its Kind are
        /// kept and nothing is raised.
        /// </summary>
        public DateTime SaveStartDateTime
        {
            get { return cvSaveStartDateTime; }
            set
            {
                if (cvSaveStartDateTime != value)
                {
                    cvSaveStartDateTime = value;
                    OnPropertyChanged("SaveStartDateTime");
                }
            }
        }

        /// <summary>
        /// Not computed from SaveStartDateTime or from the lastSave scroll values. Each is stored
        /// only when assigned.
        /// </summary>
        double cvSaveStartDatesbValue;
        /// <summary>
        /// The double comparison is exact. A value of 0.1 + 0.2 differs from 0.3 and raises an
        /// event. NaN never equals itself, so assigning NaN raises "SaveStartDatesbValue" every
        /// time, even when NaN is already stored.
        /// </summary>
        public double SaveStartDatesbValue
        {
            get { return cvSaveStartDatesbValue; }
            set
            {
                if (cvSaveStartDatesbValue != value)
                {
                    cvSaveStartDatesbValue = value;
                    OnPropertyChanged("SaveStartDatesbValue");
                }
            }
        }

        double cvSaveStartHHsbValue;
        public double SaveStartHHsbValue
        {
            get { return cvSaveStartHHsbValue; }
            set
            {
                if (cvSaveStartHHsbValue != value)
                {
                    cvSaveStartHHsbValue = value;
                    OnPropertyChanged("SaveStartHHsbValue");
                }
            }
        }

        double cvSaveStartMMsbValue;
        public double SaveStartMMsbValue
        {
            get { return cvSaveStartMMsbValue; }
            set
            {
                if (cvSaveStartMMsbValue != value)
                {
                    cvSaveStartMMsbValue = value;
                    OnPropertyChanged("SaveStartMMsbValue");
                }
            }
        }

        double cvSaveStartSSsbValue;
        public double SaveStartSSsbValue
        {
            get { return cvSaveStartSSsbValue; }
            set
            {
                if (cvSaveStartSSsbValue != value)
                {
                    cvSaveStartSSsbValue = value;
                    OnPropertyChanged("SaveStartSSsbValue");
                }
            }
        }

        /// <summary>
        /// The end-side values mirror the start-side ones and follow the same exact double
        /// comparison.
        /// </summary>
        double cvSaveEndDatesbValue;
        public double SaveEndDatesbValue
        {
            get { return cvSaveEndDatesbValue; }
            set
            {
                if (cvSaveEndDatesbValue != value)
                {
                    cvSaveEndDatesbValue = value;
                    OnPropertyChanged("SaveEndDatesbValue");
                }
            }
        }

        double cvSaveEndHHsbValue;
        public double SaveEndHHsbValue
        {
            get { return cvSaveEndHHsbValue; }
            set
            {
                if (cvSaveEndHHsbValue != value)
                {
                    cvSaveEndHHsbValue = value;
                    OnPropertyChanged("SaveEndHHsbValue");
                }
            }
        }

        double cvSaveEndMMsbValue;
        public double SaveEndMMsbValue
        {
            get { return cvSaveEndMMsbValue; }
            set
            {
                if (cvSaveEndMMsbValue != value)
                {
                    cvSaveEndMMsbValue = value;
                    OnPropertyChanged("SaveEndMMsbValue");
                }
            }
        }

        double cvSaveEndSSsbValue;
        public double SaveEndSSsbValue
        {
            get { return cvSaveEndSSsbValue; }
            set
            {
                if (cvSaveEndSSsbValue != value)
                {
                    cvSaveEndSSsbValue = value;
                    OnPropertyChanged("SaveEndSSsbValue");
                }
            }
        }

        string cvDisplaySaveStartDate;
        /// <summary>
        /// A string kept apart from SaveStartDateTime, so changing the DateTime does not refresh
        /// this text.
        /// </summary>
        public string DisplaySaveStartDate
        {
            get { return cvDisplaySaveStartDate; }
            set
            {
                if (cvDisplaySaveStartDate != value)
                {
                    cvDisplaySaveStartDate = value;
                    OnPropertyChanged("DisplaySaveStartDate");
                }
            }
        }

        int cvDisplaySaveStartHH;
        /// <summary>
        /// Any int is accepted; 25 or -1 would be stored and announced without clamping. The minute
        /// and second fields below behave the same way.
        /// </summary>
        public int DisplaySaveStartHH
        {
            get { return cvDisplaySaveStartHH; }
            set
            {
                if (cvDisplaySaveStartHH != value)
                {
                    cvDisplaySaveStartHH = value;
                    OnPropertyChanged("DisplaySaveStartHH");
                }
            }
        }

        int cvDisplaySaveStartMM;
        public int DisplaySaveStartMM
        {
            get { return cvDisplaySaveStartMM; }
            set
            {
                if (cvDisplaySaveStartMM != value)
                {
                    cvDisplaySaveStartMM = value;
                    OnPropertyChanged("DisplaySaveStartMM");
                }
            }
        }

        int cvDisplaySaveStartSS;
        public int DisplaySaveStartSS
        {
            get { return cvDisplaySaveStartSS; }
            set
            {
                if (cvDisplaySaveStartSS != value)
                {
                    cvDisplaySaveStartSS = value;
                    OnPropertyChanged("DisplaySaveStartSS");
                }
            }
        }

        string cvClientId;
        /// <summary>
        /// Stored as given, null and empty included. No format or length check is done here.
        /// </summary>
        public string ClientId
        {
            get { return cvClientId; }
            set
            {
                if (cvClientId != value)
                {
                    cvClientId = value;
                    OnPropertyChanged("ClientId");
                }
            }
        }

        string cvServerURI;
        /// <summary>
        /// The text is not parsed here, so a malformed value is accepted until some other code uses
        /// it.
        /// </summary>
        public string ServerURI
        {
            get { return cvServerURI; }
            set
            {
                if (cvServerURI != value)
                {
                    cvServerURI = value;
                    OnPropertyChanged("ServerURI");
                }
            }
        }

        int cvKeepAlive;
        /// <summary>
        /// Zero and negative values are accepted. No unit is attached here.
        /// </summary>
        public int KeepAlive
        {
            get { return cvKeepAlive; }
            set
            {
                if (cvKeepAlive != value)
                {
                    cvKeepAlive = value;
                    OnPropertyChanged("KeepAlive");
                }
            }
        }

        int cvConnectionTimeout;
        /// <summary>
        /// Any int is stored. No limit or unit is applied here.
        /// </summary>
        public int ConnectionTimeout
        {
            get { return cvConnectionTimeout; }
            set
            {
                if (cvConnectionTimeout != value)
                {
                    cvConnectionTimeout = value;
                    OnPropertyChanged("ConnectionTimeout");
                }
            }
        }

        bool cvEnableLogin;
        /// <summary>
        /// Turning this off does not clear Username or Password. Both keep their values after the
        /// flag changes.
        /// </summary>
        public bool EnableLogin
        {
            get { return cvEnableLogin; }
            set
            {
                if (cvEnableLogin != value)
                {
                    cvEnableLogin = value;
                    OnPropertyChanged("EnableLogin");
                }
            }
        }

        string cvUsername;
        public string Username
        {
            get { return cvUsername; }
            set
            {
                if (cvUsername != value)
                {
                    cvUsername = value;
                    OnPropertyChanged("Username");
                }
            }
        }

        string cvPassword;
        public string Password
        {
            get { return cvPassword; }
            set
            {
                if (cvPassword != value)
                {
                    cvPassword = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        int cvPort;
        /// <summary>
        /// Not range-checked, so 0, negative numbers or numbers above 65535 are stored as given.
        /// </summary>
        public int Port
        {
            get { return cvPort; }
            set
            {
                if (cvPort != value)
                {
                    cvPort = value;
                    OnPropertyChanged("Port");
                }
            }
        }

        bool cvIsCheckedCleanSession;
        /// <summary>
        /// A stored flag. Changing it here does not affect an open connection.
        /// </summary>
        public bool IsCheckedCleanSession
        {
            get { return cvIsCheckedCleanSession; }
            set
            {
                if (cvIsCheckedCleanSession != value)
                {
                    cvIsCheckedCleanSession = value;
                    OnPropertyChanged("IsCheckedCleanSession");
                }
            }
        }

        string cvKeyStoreLocation;
        /// <summary>
        /// The key and trust store paths and passwords below are plain strings stored as given. No
        /// file is opened or checked here.
        /// </summary>
        public string KeyStoreLocation
        {
            get { return cvKeyStoreLocation; }
            set
            {
                if (cvKeyStoreLocation != value)
                {
                    cvKeyStoreLocation = value;
                    OnPropertyChanged("KeyStoreLocation");
                }
            }
        }

        string cvKeyStorePassword;
        public string KeyStorePassword
        {
            get { return cvKeyStorePassword; }
            set
            {
                if (cvKeyStorePassword != value)
                {
                    cvKeyStorePassword = value;
                    OnPropertyChanged("KeyStorePassword");
                }
            }
        }

        string cvTrustStoreLocation;
        public string TrustStoreLocation
        {
            get { return cvTrustStoreLocation; }
            set
            {
                if (cvTrustStoreLocation != value)
                {
                    cvTrustStoreLocation = value;
                    OnPropertyChanged("TrustStoreLocation");
                }
            }
        }

        string cvTrustStorePassword;
        public string TrustStorePassword
        {
            get { return cvTrustStorePassword; }
            set
            {
                if (cvTrustStorePassword != value)
                {
                    cvTrustStorePassword = value;
                    OnPropertyChanged("TrustStorePassword");
                }
            }
        }

        //Filter Topic Records
        ObservableCollection<TopicRecord> cvFilterTopics;
        /// <summary>
        /// A separate collection from TopicRecords, replaced only by assignment. It stays null
        /// until set.
        /// </summary>
        public ObservableCollection<TopicRecord> FilterTopics
        {
            get { return cvFilterTopics; }
            set
            {
                if (cvFilterTopics != value)
                {
                    cvFilterTopics = value;
                    OnPropertyChanged("FilterTopics");
                }
            }
        }

        string cvFilterTopicKeywordSearch;
        /// <summary>
        /// Setting this text does not change FilterTopics. Any filtering happens in code that reads
        /// both.
        /// </summary>
        public string FilterTopicKeywordSearch
        {
            get { return cvFilterTopicKeywordSearch; }
            set
            {
                if (cvFilterTopicKeywordSearch != value)
                {
                    cvFilterTopicKeywordSearch = value;
                    OnPropertyChanged("FilterTopicKeywordSearch");
                }
            }
        }

        DateTime cvDashboardLastMessageReceivedAt;
        /// <summary>
        /// Starts at DateTime.MinValue until first assigned. Like the other DateTime property, it
        /// ignores changes that differ only in Kind.
        /// </summary>
        public DateTime DashboardLastMessageReceivedAt
        {
            get { return cvDashboardLastMessageReceivedAt; }
            set
            {
                if (cvDashboardLastMessageReceivedAt != value)
                {
                    cvDashboardLastMessageReceivedAt = value;
                    OnPropertyChanged("DashboardLastMessageReceivedAt");
                }
            }
        }

        /// <summary>
        /// The event stays null while no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter calls this only after storing the new field value, so a handler that reads
        /// the property back sees the new value. It is protected, so a derived class can raise
        /// notifications for its own properties.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the call does nothing, so setters can run before any view is
            // attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    };
}
