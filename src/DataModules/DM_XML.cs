using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Threading;

namespace BravaVia.DataModules
{
    /// <summary>
    /// Saves the connection list as XML. Writes are limited to at most one per timer tick, and a
    /// new write first moves the previous file to a _backup copy.
    /// </summary>
    public class DM_XML
    {
        private int XMLversion;
        public bool IsOkToWriteToConfigFile;
        public bool WriteConfigIsPending;
        public bool ActivelyWritingToDisk;
        private ObservableCollection<ConnectionDetail> PendingConnectionData;
        private string SaveConfigFilename;
        private DispatcherTimer UpdateConfigTimer;

        public DM_XML()
        {
            XMLversion = new ConnectionDetail().ConnectionDetailXMLVersion;
            PendingConnectionData= new ObservableCollection<ConnectionDetail>();
            UpdateConfigTimer = new DispatcherTimer();
            UpdateConfigTimer.Interval = TimeSpan.FromSeconds(2);
            UpdateConfigTimer.Tick += UpdateConfigTimer_Tick;
            UpdateConfigTimer.Start();
        }

        private void UpdateConfigTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while a pending save runs, so a slow write cannot overlap the
            // next tick.
            UpdateConfigTimer.Stop();
            // The gate is reopened before the pending save, so that save writes, and its write
            // closes the gate again until the next tick. With nothing pending, the first save
            // after a tick writes immediately. Saves that arrive before the next tick are deferred.
            IsOkToWriteToConfigFile = true;
            if (WriteConfigIsPending)
            {
                SaveConnectionData(PendingConnectionData, SaveConfigFilename);
                WriteConfigIsPending = false;
            }
            UpdateConfigTimer.Start();
        }

        public void SaveConnectionData(ObservableCollection<ConnectionDetail> pvData, string pvConfigFilename)
        {
            // When the gate is closed, only the latest data and filename are kept. Earlier
            // deferred requests are replaced.
            if (IsOkToWriteToConfigFile)
            {
                XmlSerializer writer;

                if (File.Exists(pvConfigFilename))
                {
                    // The backup sits next to the config file, for example conn.xml becomes
                    // conn_backup.xml. An existing backup is deleted first, because File.Move will
                    // not overwrite a file.
                    string DestFile = Path.GetDirectoryName(pvConfigFilename) + "\\" + Path.GetFileNameWithoutExtension(pvConfigFilename) + "_backup" + Path.GetExtension(pvConfigFilename);
                    if (File.Exists(DestFile))
                        File.Delete(DestFile);

                    File.Move(pvConfigFilename, DestFile);
                }

                writer = new XmlSerializer(typeof(ObservableCollection<ConnectionDetail>));
                try
                {
                    ActivelyWritingToDisk = true;
                    // The writer is closed and the flag cleared even when Serialize throws, so the
                    // file is not left locked.
                    using (TextWriter textWriter = new StreamWriter(pvConfigFilename))
                    {
                        writer.Serialize(textWriter, pvData);
                        textWriter.Flush();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Runtime Error Saving Connection Data:" + ex.Message);
                }
                finally
                {
                    ActivelyWritingToDisk = false;
                }
            }
            else
            {
                WriteConfigIsPending = true;
                PendingConnectionData = pvData;
                SaveConfigFilename = pvConfigFilename;
            }

            // The gate is closed after both a write and a deferral, so no second write can happen
            // until the next tick.
            IsOkToWriteToConfigFile = false;
        }

        /// <summary>
        /// Returns null if both the file and its _backup copy fail to load. recursiveDepth stops
        /// the fallback from running again on the backup itself.
        /// </summary>
        public ObservableCollection<ConnectionDetail> ReadConnectionData(string pvConfigFilename)
        {
            try
            {
                ObservableCollection<ConnectionDetail> returningObj;
                XmlSerializer reader = new XmlSerializer(typeof(ObservableCollection<ConnectionDetail>));

                using (var stream = File.OpenRead(pvConfigFilename))
                {
                    returningObj = (ObservableCollection<ConnectionDetail>)reader.Deserialize(stream);
                }

                // The depth is reset on success, so a later failed read can still try the backup.
                recursiveDepth = 0;
                return returningObj;
            }
            catch (Exception ex)
            {
                if (recursiveDepth == 0)
                {
                    MessageBox.Show("Error reading config file: " + ex.Message + "\nWill try reverting to backup copy");

                    //the error is likely to be a misformatted XML file.  Let's reread the config from the _backup version
                    recursiveDepth++;
                    string DestFile = Path.GetDirectoryName(pvConfigFilename) + "\\" + Path.GetFileNameWithoutExtension(pvConfigFilename) + "_backup" + Path.GetExtension(pvConfigFilename);

                    return ReadConnectionData(DestFile);
                }
                recursiveDepth = 0;
                //The backup version was also faulty.  Not good.  Give up and return null
                return null;
            }
        }
        int recursiveDepth = 0;
    }
}
