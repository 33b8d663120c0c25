/*
 * Appends published records as comma-separated lines to .csv files: either a one-time file picked
 * through a save dialog, or a running output file inside a set folder. WritePublishedRecord writes
 * one record. When a limit is on, it then calls CheckFileSize, which measures the file and lets
 * ArchiveCurrentFile rename it so the next write starts a fresh file. FormatWriteLine builds the
 * lines on both paths. Failures show a message box and return false instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Forms;

namespace BravaVia.DataModules
{
    public class DM_CSV
    {
        /// <summary>
        /// Full path used by WriteSelectedRecords, and the name the save dialog opens with.
        /// </summary>
        public string OneTimeSaveOutputFile { get; set; }
        /// <summary>
        /// Base name without extension, joined to OutputFolder and ".csv" by plain concatenation;
        /// it gains a trailing underscore each time the file is found in use.
        /// </summary>
        public string OutputFile { get; set; }
        /// <summary>
        /// Concatenated directly with OutputFile, so it must carry its own trailing separator.
        /// </summary>
        public string OutputFolder { get; set; }
        public bool IsFileOpen { get; set; }

        /// <summary>
        /// Holds at most one name during an archive, so that exactly one call of the
        /// ArchiveCurrentFile recursion performs the rename.
        /// </summary>
        private BlockingCollection<string> _blockingFileCollection = new BlockingCollection<string>();
        
        public DM_CSV()
        {
            IsFileOpen = false;
            OutputFile = "";
        }

        public bool SelectOneTimeFile()
        {
            // The overwrite prompt is off because writes append to a chosen existing file instead
            // of replacing it.
            var dlg = new SaveFileDialog { OverwritePrompt = false, Filter = "TOPIC Output Data (*.csv)|*.csv", FileName = OneTimeSaveOutputFile };
            var result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                OneTimeSaveOutputFile = dlg.FileName;
                return true;
            }

            return false;
        }

        public bool WriteSelectedRecords(ConnectionDetail pvConnectionDetailRecord)
        {
            try
            {
                // Append mode creates the file when it is missing and keeps earlier lines when it
                // exists, so repeated calls accumulate records.
                using (var fs = new System.IO.FileStream(OneTimeSaveOutputFile, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    using (var s = new System.IO.StreamWriter(fs))
                    {
                        for (int i = 0; i < pvConnectionDetailRecord.PublishedRecords.Count; i++)
                        {
                            FormatWriteLine(s, pvConnectionDetailRecord.PublishedRecords[i]);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("WriteSelectedRecords failed: " + ex.Message + " - " + ex.InnerException);
                return false;
            }
        }

        public bool WritePublishedRecord(PublishedRecord pvMessage, bool pvFileSizeIsBytes, bool pvFileSizeIsRecords, int pvMaxFileSize, bool pvIsCheckedAppendDateToFile, bool pvIsCheckedLimitFileSize)
        {
            try
            {
                // A missing folder returns false without any message.
                if (System.IO.Directory.Exists(OutputFolder))
                {
                    using (var fs = new System.IO.FileStream(OutputFolder + OutputFile + ".csv", System.IO.FileMode.Append, System.IO.FileAccess.Write))
                    {
                        using (var s = new System.IO.StreamWriter(fs))
                        {
                            FormatWriteLine(s, pvMessage);
                        }
                    }

                    if (pvIsCheckedLimitFileSize)
                    {
                        try
                        {
                            CheckFileSize(pvFileSizeIsBytes, pvFileSizeIsRecords, pvMaxFileSize, pvIsCheckedAppendDateToFile);
                        }
                        catch (System.IO.IOException ex) when (ex.Message.Contains("being used by another process"))
                        {
                            // The record is written already, so it is not written again under a
                            // new name. The file stays over the limit, and the next write tries
                            // the rollover again.
                        }
                    }

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("being used by another process"))
                {
                    // The underscore stays on OutputFile, so this write and all later ones go to
                    // the new file; each further in-use failure adds another underscore and
                    // retries.
                    OutputFile = OutputFile + "_";
                    if (WritePublishedRecord(pvMessage, pvFileSizeIsBytes, pvFileSizeIsRecords, pvMaxFileSize, pvIsCheckedAppendDateToFile, pvIsCheckedLimitFileSize))
                    {
                        System.Windows.Forms.MessageBox.Show("File in use.  Created new file: " + OutputFile + ".csv");
                        return true;
                    }

                }

                System.Windows.Forms.MessageBox.Show("Outputfile= '" + OutputFile + ".csv' WritePublishedRecord failed: " + ex.Message + " - " + ex.InnerException);
                return false;
            }
        }

        private void CheckFileSize(bool pvFileSizeIsBytes, bool pvFileSizeIsRecords, int pvMaxFileSize, bool pvIsCheckedAppendDateToFile)
        {
            var finfo = new System.IO.FileInfo(OutputFolder + OutputFile + ".csv");

            // pvMaxFileSize is in records when pvFileSizeIsRecords is set, and the rollover happens
            // once the file holds that many lines, one a record. Otherwise it is in kilobytes: for
            // example, 100 gives a limit of 102400 bytes, and the rollover happens once the file
            // is strictly larger than that.
            if (pvFileSizeIsRecords ? System.IO.File.ReadAllLines(finfo.FullName).Length >= pvMaxFileSize : finfo.Length > (pvMaxFileSize * 1024))
            {
                //rename the current file so that the next write starts a new one
                ArchiveCurrentFile(OutputFolder + OutputFile, 1, pvIsCheckedAppendDateToFile);
            }
        }

        /// <summary>
        /// Renames pvPath.csv to the first free suffixed name. Without the date option the suffix
        /// is the number: log becomes log1, or log2 when log1.csv exists. With it the suffix is
        /// "_", then year, month, day, "_", hour and minute, plus "_2", "_3" from the second try
        /// on. Each taken name recurses with pvSuffix + 1. The deepest call, whose name is free,
        /// takes the queued entry and moves the file, and the calls returning above it find the
        /// collection empty.
        /// </summary>
        private bool ArchiveCurrentFile(string pvPath, int pvSuffix, bool pvIsCheckedAppendDateToFile)
        {
            string newSuffix = pvSuffix.ToString();

            if (pvIsCheckedAppendDateToFile)
            {
                newSuffix = "";
                if (pvSuffix > 1)
                {
                    newSuffix = "_" + pvSuffix;
                }
                newSuffix = "_" + DateTime.Now.Year.ToString("D2") + DateTime.Now.Month.ToString("D2") + DateTime.Now.Day.ToString("D2") + "_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + newSuffix;
            }

            string filename = pvPath + newSuffix;
            if (_blockingFileCollection.Count == 0)
            {
                _blockingFileCollection.Add(filename);
            }

            if (System.IO.File.Exists(filename + ".csv"))
            {
                ArchiveCurrentFile(pvPath, pvSuffix + 1, pvIsCheckedAppendDateToFile);
            }

            if (_blockingFileCollection.TryTake(out filename))
            {
                System.IO.File.Move(pvPath + ".csv", pvPath + newSuffix + ".csv");
            }

            return true;
        }

        /// <summary>
        /// Writes nine fields: project name, id, received time, topic, sent time, message, QoS,
        /// retained and duplicate flags. Text fields are wrapped in single quotes. Quotes and
        /// commas are stripped only from the project name and the message, so those two cannot
        /// break the column layout.
        /// </summary>
        private void FormatWriteLine(System.IO.StreamWriter s, PublishedRecord publishedRecord)
        {
            s.WriteLine(
                "'" + ProjectName.Replace("'", "").Replace(",", "") + "'," + publishedRecord.UniqueID + ",'" + 
                publishedRecord.ReceivedTime + "','" + publishedRecord.Topic + "','" + publishedRecord.SentTime + "','" + 
                publishedRecord.Message.Replace("'", "").Replace(",", "") + "'," + publishedRecord.QoS + "," + 
                publishedRecord.Retained + "," + publishedRecord.Duplicate);
        }
        /// <summary>
        /// Read by every line written, so it must be set before any write; a null value makes
        /// Replace throw, and the callers' catch reports the failure.
        /// </summary>
        public string ProjectName { get; set; }
    }
}
