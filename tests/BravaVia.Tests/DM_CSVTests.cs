/*
 * Tests DM_CSV's logging: a line per record, nothing written to a missing folder, an oversized
 * file moved aside under a numbered or date-stamped name, and the one-time export. xUnit builds a
 * new instance per test, so each test gets its own temporary folder from the constructor and loses
 * it in Dispose. The helpers build small records and read the UniqueID column back from a file.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BravaVia.DataModules;
using Xunit;

namespace BravaVia.Tests
{
    /// <summary>
    /// Each test writes into a fresh temporary folder, removed afterwards.
    /// </summary>
    public class DM_CSVTests : IDisposable
    {
        /// <summary>
        /// Ends with a separator because the tests join file names straight onto it, as in cvFolder
        /// + "log.csv".
        /// </summary>
        readonly string cvFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public DM_CSVTests()
        {
            Directory.CreateDirectory(cvFolder);
        }

        public void Dispose()
        {
            Directory.Delete(cvFolder, true);
        }

        DM_CSV NewLog()
        {
            // The apostrophe and comma in the project name must not reach the file: the expected
            // line below has 'Bobs Project', which also keeps IDsIn's comma split on the ID
            // column.
            return new DM_CSV { OutputFolder = cvFolder, OutputFile = "log", ProjectName = "Bob's, Project" };
        }

        static PublishedRecord Record(long pvUniqueID)
        {
            return new PublishedRecord { UniqueID = pvUniqueID, Topic = "t", Message = "m" };
        }

        static bool Write(DM_CSV pvCsv, long pvUniqueID, int pvMaxFileSize, bool pvIsCheckedAppendDateToFile)
        {
            // Passes true, false as the two mode flags, the kilobyte-limit mode, unlike the false,
            // true record-count mode used later in the size test.
            return pvCsv.WritePublishedRecord(Record(pvUniqueID), true, false, pvMaxFileSize, pvIsCheckedAppendDateToFile, true);
        }

        [Fact]
        public void WritePublishedRecordAppendsALinePerRecordInColumnOrder()
        {
            var csv = NewLog();
            var received = new DateTime(2026, 8, 1, 10, 15, 30);
            var sent = new DateTime(2026, 8, 1, 10, 15, 29);
            var first = new PublishedRecord { UniqueID = 7, ReceivedTime = received, SentTime = sent, Topic = "home/temp", Message = "it's 21,5", QoS = 1, Retained = true };

            Assert.True(csv.WritePublishedRecord(first, true, false, 100, false, false));
            Assert.True(csv.WritePublishedRecord(Record(8), true, false, 100, false, false));

            var lines = File.ReadAllLines(cvFolder + "log.csv");
            Assert.Equal(2, lines.Length);
            // Column order is project, ID, received, topic, sent, message, QoS, Retained,
            // Duplicate. Text is single-quoted with apostrophes and commas dropped, so "it's 21,5"
            // becomes its 215. The times use the same default DateTime formatting as this
            // concatenation.
            Assert.Equal("'Bobs Project',7,'" + received + "','home/temp','" + sent + "','its 215',1,True,False", lines[0]);
            Assert.StartsWith("'Bobs Project',8,", lines[1]);
        }

        [Fact]
        public void WritePublishedRecordToAMissingFolderWritesNothing()
        {
            var csv = NewLog();
            csv.OutputFolder = cvFolder + "missing" + Path.DirectorySeparatorChar;

            Assert.False(csv.WritePublishedRecord(Record(1), true, false, 100, false, false));
            // Not even an empty file is left behind in the folder.
            Assert.Empty(Directory.GetFileSystemEntries(cvFolder));
        }

        [Fact]
        public void FileOverTheSizeLimitMovesAsideToTheNextFreeNumber()
        {
            var csv = NewLog();

            // One short line is under 1 KB; with a 0 KB limit any line is over it.
            Write(csv, 1, 1, false);
            Assert.True(File.Exists(cvFolder + "log.csv"));

            Write(csv, 2, 0, false);
            Write(csv, 3, 0, false);

            Assert.False(File.Exists(cvFolder + "log.csv"));
            // Record 2 is appended first and only then is the file moved aside, so log1.csv holds
            // 1 and 2. Record 3 lands in a fresh log.csv, and when that file moves aside log1 is
            // taken, so it gets log2.
            Assert.Equal(new[] { 1L, 2L }, IDsIn("log1.csv"));
            Assert.Equal(new[] { 3L }, IDsIn("log2.csv"));

            // In record mode the limit counts records: a 2-record limit moves the file aside at
            // the second record, though it is far under 2 KB.
            csv.OutputFile = "records";
            for (int i = 1; i <= 3; i++)
            {
                csv.WritePublishedRecord(Record(i), false, true, 2, false, true);
            }
            Assert.Equal(new[] { 1L, 2L }, IDsIn("records1.csv"));
            // Records 1 and 2 reach the 2-record limit and move to records1.csv. Record 3 starts a
            // new records.csv, which stays because one record is under the limit.
            Assert.Equal(new[] { 3L }, IDsIn("records.csv"));
        }

        [Fact]
        public void FileOverTheSizeLimitMovesAsideWithADateStamp()
        {
            var csv = NewLog();

            Write(csv, 1, 0, true);

            string archived = Path.GetFileName(Directory.GetFiles(cvFolder).Single());
            // The moved-aside log is the only file left, named with an 8-digit and a 4-digit group
            // after the base name.
            Assert.Matches(@"^log_\d{8}_\d{4}\.csv$", archived);
        }

        [Fact]
        public void WriteSelectedRecordsAppendsEveryRecordInListOrder()
        {
            var csv = NewLog();
            csv.OneTimeSaveOutputFile = cvFolder + "export.csv";
            // The line already there proves WriteSelectedRecords appends to the file rather than
            // replacing it.
            File.WriteAllText(csv.OneTimeSaveOutputFile, "earlier" + Environment.NewLine);
            var connection = new ConnectionDetail { PublishedRecords = new ObservableCollection<PublishedRecord> { Record(5), Record(2) } };

            Assert.True(csv.WriteSelectedRecords(connection));

            var lines = File.ReadAllLines(csv.OneTimeSaveOutputFile);
            Assert.Equal(3, lines.Length);
            Assert.Equal("earlier", lines[0]);
            // The IDs come out as 5 then 2, so the list order decides and the IDs are not sorted.
            // IDsIn skips "earlier" because it lacks a leading quote.
            Assert.Equal(new[] { 5L, 2L }, IDsIn("export.csv"));
        }

        long[] IDsIn(string pvFile)
        {
            // Keeps only record lines, which start with the quoted project name, and parses the
            // second comma-separated field as the UniqueID.
            return File.ReadAllLines(cvFolder + pvFile).Where(l => l.StartsWith("'")).Select(l => long.Parse(l.Split(',')[1])).ToArray();
        }
    }
}
