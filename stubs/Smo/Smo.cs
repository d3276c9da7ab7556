// Stand-in for the parts of SQL Server Management Objects (SMO) that 021/022 SqlServerUtilities call
// (full backup and restore of a database). The served package (Microsoft.SqlServer.SqlManagementObjects)
// cannot run under Mono on Linux: its Microsoft.Data.SqlClient calls kernel32 and a native SNI library.
// This one sends the same operations as plain T-SQL through System.Data.SqlClient to the server named
// in the ServerConnection (here the SQL Server stand-in, stubs/sqlserver):
//   SELECT name FROM sys.databases WHERE name = @name          (Server.Databases[name])
//   BACKUP DATABASE @db TO DISK = @disk WITH NAME = @name, DESCRIPTION = @description
//   RESTORE DATABASE @db FROM DISK = @disk WITH REPLACE         (ReplaceDatabase = true; without it no REPLACE)
//   SELECT @@LANGUAGE                                           (Server.Language)
// A bare file name in @disk is resolved by the server against its default backup folder, as SQL Server does.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public string ServerInstance;
        public string Login;
        public string Password;
        public int ConnectTimeout = 15;
        public int StatementTimeout = 600;

        public bool LoginSecure = true;

        public ServerConnection(string serverInstance, string userName, string password)
        {
            ServerInstance = serverInstance;
            Login = userName;
            Password = password;
            LoginSecure = false;
        }

        public ServerConnection(string serverInstance)
        {
            ServerInstance = serverInstance;
        }

        internal SqlConnection Open()
        {
            var cs = new SqlConnectionStringBuilder();
            cs.DataSource = ServerInstance;
            cs.InitialCatalog = "master";
            cs.ConnectTimeout = ConnectTimeout;
            if (LoginSecure)
                cs.IntegratedSecurity = true;
            else
            {
                cs.UserID = Login ?? "";
                cs.Password = Password ?? "";
            }
            var cn = new SqlConnection(cs.ConnectionString);
            cn.Open();
            return cn;
        }

        internal object Execute(string sql, params object[] nameValues)
        {
            using (var cn = Open())
            using (var cmd = new SqlCommand(sql, cn))
            {
                cmd.CommandTimeout = StatementTimeout;
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                return cmd.ExecuteScalar();
            }
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    public enum BackupActionType { Database, Files, Log }
    public enum DeviceType { LogicalDevice, Tape, File, Pipe, VirtualDevice, Url }
    public enum BackupTruncateLogType { TruncateOnly, NoTruncate, Truncate }

    public class PercentCompleteEventArgs : EventArgs
    {
        public int Percent { get; private set; }
        public string Message { get; private set; }
        public PercentCompleteEventArgs(int percent, string message) { Percent = percent; Message = message; }
    }

    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public class Server
    {
        public ServerConnection ConnectionContext { get; private set; }
        public DatabaseCollection Databases { get; private set; }

        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
            Databases = new DatabaseCollection(this);
        }

        public Server(string name) : this(new ServerConnection(name)) { }

        public string Language
        {
            get { return Convert.ToString(ConnectionContext.Execute("SELECT @@LANGUAGE")); }
        }

        /// <summary>Ends the sessions on the database; the stand-in server keeps none that block a restore.</summary>
        public void KillAllProcesses(string databaseName) { }
    }

    public class DatabaseCollection
    {
        readonly Server _server;
        internal DatabaseCollection(Server server) { _server = server; }

        public Database this[string name]
        {
            get
            {
                object o = _server.ConnectionContext.Execute("SELECT name FROM sys.databases WHERE name = @name", "@name", name);
                return o == null || o is DBNull ? null : new Database(_server, name);
            }
        }
    }

    public class Database
    {
        public Server Parent { get; private set; }
        public string Name { get; private set; }
        internal Database(Server parent, string name) { Parent = parent; Name = name; }

        /// <summary>A restored database is online on the stand-in server at once.</summary>
        public void SetOnline() { }
    }

    public class BackupDeviceItem
    {
        public string Name;
        public DeviceType DeviceType;
        public BackupDeviceItem(string name, DeviceType deviceType) { Name = name; DeviceType = deviceType; }
    }

    public class BackupRestoreBase
    {
        public string Database;
        public List<BackupDeviceItem> Devices = new List<BackupDeviceItem>();
        public int PercentCompleteNotification;
        public event PercentCompleteEventHandler PercentComplete;

        protected string Disk
        {
            get
            {
                if (Devices.Count != 1 || Devices[0].DeviceType != DeviceType.File)
                    throw new NotSupportedException("one file device is supported");
                return Devices[0].Name;
            }
        }

        protected void Completed()
        {
            if (PercentCompleteNotification > 0 && PercentComplete != null)
                PercentComplete(this, new PercentCompleteEventArgs(100, "100 percent processed."));
        }
    }

    public class Backup : BackupRestoreBase
    {
        public BackupActionType Action;
        public string BackupSetDescription = "";
        public string BackupSetName = "";
        public bool Incremental;
        public BackupTruncateLogType LogTruncation = BackupTruncateLogType.Truncate;

        public void SqlBackup(Server srv)
        {
            if (Action != BackupActionType.Database || Incremental)
                throw new NotSupportedException("only a full database backup is supported");
            srv.ConnectionContext.Execute("BACKUP DATABASE @db TO DISK = @disk WITH NAME = @name, DESCRIPTION = @description",
                "@db", Database, "@disk", Disk, "@name", BackupSetName ?? "", "@description", BackupSetDescription ?? "");
            Completed();
        }
    }

    public class Restore : BackupRestoreBase
    {
        public bool ReplaceDatabase;

        public void SqlRestore(Server srv)
        {
            srv.ConnectionContext.Execute("RESTORE DATABASE @db FROM DISK = @disk" + (ReplaceDatabase ? " WITH REPLACE" : ""),
                "@db", Database, "@disk", Disk);
            Completed();
        }
    }
}
