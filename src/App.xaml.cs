using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using BravaVia.DataModules;

namespace BravaVia
{
    /// <summary>
    /// Opens the Filter Topics dialog for the first connection in Connections.xml, for the view
    /// named by the first argument, and saves the list on OK.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Enums.FILTER_DIALOG_TYPE dialogType;
            if (e.Args.Length == 0 || !Enum.TryParse(e.Args[0], out dialogType) || !Enum.IsDefined(typeof(Enums.FILTER_DIALOG_TYPE), dialogType))
            {
                dialogType = Enums.FILTER_DIALOG_TYPE.FROM_DASHBOARD;
            }

            // A full path, because DM_XML builds the _backup name from the file's directory.
            string configFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Connections.xml");
            DM_XML dmXML = new DM_XML();
            ObservableCollection<ConnectionDetail> connections = null;

            if (File.Exists(configFilename))
            {
                connections = dmXML.ReadConnectionData(configFilename);
            }

            if (connections == null || connections.Count == 0)
            {
                connections = new ObservableCollection<ConnectionDetail> { new ConnectionDetail() };
            }

            // The dialog clears FilterTopics and walks TopicRecords, so neither may be null.
            ConnectionDetail connection = connections[0];
            if (connection.TopicRecords == null)
            {
                connection.TopicRecords = new ObservableCollection<TopicRecord>();
            }
            if (connection.FilterTopics == null)
            {
                connection.FilterTopics = new ObservableCollection<TopicRecord>();
            }

            MainWindowViewModel viewModel = new MainWindowViewModel { SelectedConnectionRecord = connection };
            if (viewModel.DoShowFilterDialog(dialogType))
            {
                // Opening the gate makes the save write now, before the program ends, instead of
                // on the next tick.
                dmXML.IsOkToWriteToConfigFile = true;
                dmXML.SaveConnectionData(connections, configFilename);
            }

            Shutdown();
        }
    }
}
