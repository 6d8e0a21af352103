/*
 * Defines four connection data contracts. They cover the software version and streaming port,
 * database connection settings, service location and options, and an admin bundle that holds one
 * of each of the other three. Each class is filled through its constructor and builds a
 * single-line log string. The admin bundle chains the three nested strings, with a label standing
 * in for any that is missing.
 */
namespace ToolControlSystem.Wcf
{
    using System.Runtime.Serialization;

    [DataContract]
    public class WcfBasicConnectionInfo
    {
        public WcfBasicConnectionInfo(string softwareVersion, int streamingPort)
        {
            SoftwareVersion = softwareVersion;
            StreamingPort = streamingPort;
        }

        [DataMember]
        public string SoftwareVersion { get; set; }

        [DataMember]
        public int StreamingPort { get; set; }

        public string LogInfo()
        {
            return $"{nameof(SoftwareVersion)}: {SoftwareVersion}; {nameof(StreamingPort)}: {StreamingPort}; ";
        }
    }

    [DataContract]
    public class WcfDbConnectionInfo
    {
        public WcfDbConnectionInfo(bool useService, string server, string database, string account, string credentials)
        {
            // The useService argument is stored in UseServiceForDbCalls; each other argument goes
            // to the property of the same name.
            UseServiceForDbCalls = useService;
            Server = server;
            Database = database;
            Account = account;
            Credentials = credentials;
        }

        [DataMember]
        public bool UseServiceForDbCalls { get; set; }

        [DataMember]
        public string Server { get; set; }

        [DataMember]
        public string Database { get; set; }

        [DataMember]
        public string Account { get; set; }

        [DataMember]
        public string Credentials { get; set; }

        public string LogInfo()
        {
            // Credentials is left out of the log text, while Server, Database and Account are
            // written as given.
            return $"{nameof(UseServiceForDbCalls)}: {UseServiceForDbCalls}; {nameof(Server)}: {Server}; {nameof(Database)}: {Database}; {nameof(Account)}: {Account}; ";
        }
    }

    [DataContract]
    public class WcfServiceInfo
    {
        public WcfServiceInfo(string serviceName, string computerName, int port, int streamingPort, string fileServerPath, bool useAsTimeServer)
        {
            ServiceName = serviceName;
            ComputerName = computerName;
            Port = port;
            StreamingPort = streamingPort;
            FileServerPath = fileServerPath;
            UseAsTimeServer = useAsTimeServer;
        }

        [DataMember]
        public string ServiceName { get; set; }

        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public int StreamingPort { get; set; }

        [DataMember]
        public string FileServerPath { get; set; }

        [DataMember]
        public bool UseAsTimeServer { get; set; }

        public string LogInfo()
        {
            return $"{nameof(ServiceName)}: {ServiceName}; {nameof(ComputerName)}: {ComputerName}; {nameof(Port)}: {Port}; {nameof(StreamingPort)}: {StreamingPort}; {nameof(FileServerPath)}: {FileServerPath}; {nameof(UseAsTimeServer)}: {UseAsTimeServer}; ";
        }
    }

    [DataContract]
    public class WcfAdminConnectionInfo
    {
        /// <summary>
        /// Stores the three references as given. Any of them may be null, and LogInfo prints a
        /// label for each null one.
        /// </summary>
        public WcfAdminConnectionInfo(WcfBasicConnectionInfo connectionInfo, WcfDbConnectionInfo dbInfo, WcfServiceInfo serviceInfo)
        {
            ConnectionInfo = connectionInfo;
            DbInfo = dbInfo;
            ServiceInfo = serviceInfo;
        }

        [DataMember]
        public WcfBasicConnectionInfo ConnectionInfo { get; set; }

        [DataMember]
        public WcfDbConnectionInfo DbInfo { get; set; }

        [DataMember]
        public WcfServiceInfo ServiceInfo { get; set; }

        public string LogInfo()
        {
            // Each missing part prints a label such as "DbInfo null". The connection and database
            // parts are joined by a space and the rest by "; ", so all null gives "ConnectionInfo
            // null DbInfo null; ServiceInfo null; ".
            return $"{ConnectionInfo?.LogInfo()??"ConnectionInfo null"} {DbInfo?.LogInfo()??"DbInfo null"}; {ServiceInfo?.LogInfo()??"ServiceInfo null"}; ";
        }
    }
}
