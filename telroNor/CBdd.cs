/*
 * Wraps SQL Server access through ADO.NET. Connection settings come from AppConfiguration, and
 * each static helper opens a short-lived connection through SqlConnectionTmp unless the caller
 * passes one; it closes only connections it opened itself. The read helpers are layered:
 * GetDataSet fills a DataSet, GetDataTableEnvenEmpty takes its first table, GetDataTable turns an
 * empty table into null, and GetDataRows and GetDataRow narrow further, so "no rows" surfaces as
 * null at each level. Helper failures are mostly rewrapped in an Exception named after the method.
 * The class also builds SQL literals, checks schema objects, writes size-capped log tables and
 * starts the SQL Server service. The static _database_name, set when a connection string is built,
 * selects the database for every connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows.Forms;

namespace telroNor
{
    #region Gestion de la base de données (SMO)

    /// <summary>
    /// Instances share the static Connection, Adapter, _database_name and _timeout fields, so an
    /// instance that connects replaces the Connection another instance opened.
    /// </summary>
    public class CBdd : IDisposable
    {
        #region Variables

        public const string SqlBaseTelronor = "telroNor";
        public const string SqlBaseWoMaster = "womaster";

        private string _connection_string;
        /// <summary>
        /// IsConnected is written only by Connection_StateChange, so it reflects the last observed
        /// state change of the shared Connection.
        /// </summary>
        public bool IsConnected;

        public static System.Data.SqlClient.SqlConnection Connection;

        // Create Data Adapter object. We will use this object to populate the dataset.
        private static System.Data.SqlClient.SqlDataAdapter Adapter;

        /// <summary>
        /// Filled as a side effect whenever GetConnction builds a connection string, or through
        /// DataBaseName; Connect uses whatever value was stored last, which need not match the
        /// database named in its own connection string.
        /// </summary>
        private static string _database_name = "";
        private static int _timeout = -1;

        public string LastError;

        /// <summary>
        /// Derived from SqlServerDirectory, so reading this property can run a query against
        /// master; a directory D gives D\Backup\womaster.bak.
        /// </summary>
        public static string WoMasterBackupFile
        {
            get { return SqlServerDirectory + "\\Backup\\womaster.bak"; }
        }

        public enum FromBase
        {
            NONE,
            BO,
            WO
        }

        public enum TypeJournal
        {
            Journal,
            Erreur
        }

        #endregion Variables

        #region « Constructeur - Destructeur »

        public CBdd()
        {
            _connection_string = "";
            IsConnected = false;
            LastError = "";
        }

        /// <summary>
        /// The timeout is stored in the shared static _timeout, so it affects every instance and
        /// not just this one.
        /// </summary>
        public CBdd(string ConnectionString, bool ConnectOnCreate, int TimeOut)
        {
            _connection_string = ConnectionString;
            _timeout = TimeOut;
            if (ConnectOnCreate) Connect();
        }

        /// <summary>
        /// The parameter has the same name as the field, hence the explicit this; the default of 30
        /// also overwrites the shared static timeout.
        /// </summary>
        public CBdd(string _connection_string, bool ConnectOnCreate)
        {
            this._connection_string = _connection_string;
            _timeout = 30;  //Default timeout
            if (ConnectOnCreate) Connect();
        }

        #endregion « Constructeur & Destructeur »

        #region SQL Server service

        //--------------------------------
        //    FUNCTION
        //
        //--------------------------------

        public static bool StartSqlService(string ServiceName)
        {
            string status = "";
            try
            {
                // If the parametres_communs table is visible, the server is already answering and
                // nothing more is done. When no connection can be made, TableExists throws and
                // control moves to the catch.
                if (CBdd.TableExists("parametres_communs"))
                    return true;
            }
            catch
            {
                // On a machine configured with is_client = "1", the user gets a message and false
                // is returned without touching the local service; every other case falls through
                // to the local service controller.
                if (new AppConfiguration(false).GetAppSettings("is_client", "0") == "1")
                {
                    MessageBox.Show("Le service SqlServer n'est pas démarré sur le serveur.", "Connection Base de données");
                    return false;
                }
            }

            ServiceController objInstance = new ServiceController(ServiceName);

            try
            {
                status = objInstance.Status.ToString();
                // Any status other than Stopped or StopPending, such as Running, StartPending or
                // Paused, counts as success with no action taken; the single | evaluates both
                // comparisons.
                if (!(objInstance.Status.Equals(ServiceControllerStatus.Stopped) | objInstance.Status.Equals(ServiceControllerStatus.StopPending)))
                    return true;

                try
                {
                    objInstance.Start();
                    // A service not Running within 30 seconds ends in the error box below.
                    objInstance.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    Common.Sleep(10000);
                    return true;
                }
                catch (System.Exception E)
                {
                    // Message 1 covers failures in starting the service or waiting for it; message
                    // 2 below covers failures reading the status, such as a service name that does
                    // not exist on this machine.
                    MessageBox.Show("Erreur 1 : " + Error.GetFullErrorMessage(E) + Environment.NewLine +
                        "Veuillez contacter le service technique de Lanlerix.", "Attention");
                    return false;
                }
            }
            catch (System.Exception E)
            {
                MessageBox.Show("Erreur 2 : " + Error.GetFullErrorMessage(E) + Environment.NewLine +
                    "Veuillez contacter le service technique de Lanlerix.", "Attention");
            }
            return false;
        }

        #endregion SQL Server service

        #region Dispose and Destructor

        private bool disposed = false;

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    this.Disconnect();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        ~CBdd()
        {
            this.Disconnect();
        }

        #endregion Dispose and Destructor

        #region connction / Deconnexion

        //--------------------------------
        //    FUNCTION
        /// <summary>
        /// Connecte la base de données (wo* ou telronor)
        /// </summary>
        //--------------------------------

        public int Connect()
        {
            // Returns 0 on success and -1 after a SqlException, with the message kept in
            // LastError; exceptions of other types propagate. Each call replaces the static
            // Connection with a new object.
            int ret = 0;

            try
            {
                Connection = new SqlConnection(_connection_string);
                // The handler is attached before Open so that the transition to Open sets
                // IsConnected to true.
                Connection.StateChange += Connection_StateChange;
                Connection.Open();
                Connection.ChangeDatabase(_database_name);
            }
            catch (SqlException E)
            {
                LastError = E.Message;
                ret = -1;
            }
            return ret;
        }

        //--------------------------------
        //    FUNCTION
        /// <summary>
        /// Déconnecte la base de données
        /// </summary>
        //--------------------------------

        public void Disconnect()
        {
            // The method acts only when IsConnected is true. Because the handler is removed before
            // Close, the closing transition is not observed and IsConnected is not reset by this
            // call.
            if (this.IsConnected)
            {
                try
                {
                    Connection.StateChange -= Connection_StateChange;
                    Connection.Close();
                }
                catch (SqlException E)
                {
                    LastError = E.Message;
                }
            }
        }

        #endregion connction / Deconnexion

        #region READ (DataSet -> DataTable -> DataRow -> Scalar(s) values)

        // ReadDataSet()
        public static System.Data.DataSet GetDataSet(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            DataSet MyDataSet = new DataSet();

            SqlConnection connection = callerConnection;

            try
            {
                if (connection == null)
                {
                    connection = CBdd.SqlConnectionTmp(true);
                    if (connection == null) return null;
                }

                using (SqlCommand command = new SqlCommand())
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter())
                    {
                        command.CommandText = CommandText;
                        command.Connection = connection;
                        adapter.SelectCommand = command;

                        // AddWithKey also loads primary-key information, so the returned tables
                        // carry their key constraints as well as data.
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        adapter.Fill(MyDataSet);
                    }
                }

                return MyDataSet;
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetDataSet", LException);
            }
            finally
            {
                try
                {
                    // Only a connection opened here is closed. A caller-supplied connection stays
                    // open and remains the caller's, which lets callers run several helpers inside
                    // one transaction on one connection.
                    if (callerConnection == null && connection != null)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch { }
            }
        }

        // ReadDataTable()
        public static System.Data.DataTable GetDataTableEnvenEmpty(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                System.Data.DataSet ReturnDataSet = CBdd.GetDataSet(CommandText, callerConnection);
                // A batch that returns no result set, such as a plain UPDATE, leaves the DataSet
                // without tables, so this indexing throws and the error is wrapped.
                return (ReturnDataSet.Tables[0]);
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetDataTable", LException);
            }
        }
        public static System.Data.DataTable GetDataTable(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            DataTable ReturnDataTable = GetDataTableEnvenEmpty(CommandText, callerConnection);
            // An empty result becomes null here. Callers up the chain (GetDataRows, GetDataRow,
            // ExistRow) test for null to mean no rows.
            if (ReturnDataTable.Rows.Count == 0) return null;
            else return (ReturnDataTable);
        }

        // ReadDataRow()
        public static System.Data.DataRowCollection GetDataRows(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                DataTable ReturnData;
                ReturnData = GetDataTable(CommandText, callerConnection);
                if (ReturnData == null) return null;
                return (ReturnData.Rows);
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetDataRows", LException);
            }
        }

        public static System.Data.DataColumnCollection GetDataColumns(string TableName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                DataTable ReturnData;
                // TOP 1 limits the data to at most one row; the empty-table variant is used
                // because the column collection is still filled when the table holds no rows.
                ReturnData = GetDataTableEnvenEmpty("SELECT TOP 1 * FROM " + TableName, callerConnection);
                if (ReturnData == null) return null;
                return (ReturnData.Columns);
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetDataColumns", LException);
            }
        }

        // GetDataRow()
        public static System.Data.DataRow GetDataRow(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                DataRowCollection rows;
                rows = GetDataRows(CommandText, callerConnection);
                if (rows == null) return null;

                // Only the first row is returned and any others are ignored, so the query should
                // single out the wanted row.
                return (rows[0]);

            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetDataRow", LException);
            }
        }

        // GetAvailableFieldsCollection()
        public static System.Data.DataRowCollection GetSchemaTable(string TableName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            SqlConnection connection = callerConnection;

            try
            {
                if (connection == null)
                {
                    connection = CBdd.SqlConnectionTmp(true);
                    if (connection == null) return null;
                }
                SqlDataReader reader = null;
                System.Data.DataTable schemaTable;

                using (SqlCommand command = new SqlCommand())
                {
                    // GetSchemaTable on the reader yields one row per result column, with its
                    // name, CLR type, size and nullability, not the table's data.
                    command.CommandText = "SELECT TOP 1 * FROM " + TableName;
                    command.Connection = connection;
                    reader = command.ExecuteReader();
                }

                schemaTable = reader.GetSchemaTable();

                return (schemaTable.Rows);

            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetSchemaTable", LException);
            }
            finally
            {
                try
                {
                    if (callerConnection == null && connection != null)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch { }
            }
        }

        public static bool CheckDataBaseAccess()
        {
            try
            {
                // True only when a connection can be opened and switched to the configured
                // database; any exception becomes false.
                System.Data.SqlClient.SqlConnection connection = CBdd.SqlConnectionTmp(true);
                connection.Close();

                return (true);
            }
            catch
            {
                return (false);
            }
        }

        // Create a MSSQL Connection, be sure to close it before re-using it
        public static System.Data.SqlClient.SqlConnection SqlConnectionTmp(bool OpenConnection = true)
        {
            SqlConnection LCon = null;

            try
            {
                LCon = new SqlConnection();
                // Reading ConnectionString rebuilds the string from configuration on every call
                // and, as a side effect, resets _database_name, which the ChangeDatabase below
                // then uses.
                LCon = new System.Data.SqlClient.SqlConnection(ConnectionString);
                // With OpenConnection false the caller gets an unopened connection and must open
                // it and select the database itself.
                if (OpenConnection)
                {
                    LCon.Open();
                    LCon.ChangeDatabase(_database_name);
                }

                return (LCon);
            }
            catch (Exception LException)
            {
                // The partly built connection is closed; if construction itself threw, LCon can be
                // null and the empty catch absorbs the resulting error.
                try { LCon.Close(); LCon.Dispose(); }
                catch { }
                LCon = null;
                throw new Exception("CBdd.SqlConnectionTmp", LException);
            }
        }


        #endregion READ (DataSet -> DataTable -> DataRow -> Scalar(s) values)

        #region CREATE/UPDATE/DELETE - INSERT, UPDATE et DELETE

        // Generic method for ADO.Net INSERT, UPDATE, DELETE :note ExecuteNonQuery() will create -1 (minus one)
        // as a return value, this is normal behaviour, for the SQL statement "SELECT" it may return 0 due uncertainties
        // return int:  number of rows (records) affected- could be 0 or number of records.
        public static int ExecuteNonQuery(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            SqlConnection connection = callerConnection;

            try
            {
                if (connection == null)
                {
                    connection = CBdd.SqlConnectionTmp(true);
                    if (connection == null) return (-1);
                }

                int ReturnValue = -1;

                using (SqlCommand command = new SqlCommand())
                {
                    command.CommandText = CommandText;
                    command.Connection = connection;
                    // Returns rows affected for INSERT, UPDATE and DELETE and -1 for other
                    // statements such as BEGIN TRANSACTION, so the result is not a success flag.
                    ReturnValue = command.ExecuteNonQuery();
                    command.Dispose();
                }

                return (ReturnValue);
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.ExecuteNonQuery", LException);
            }
            finally
            {
                try
                {
                    if (callerConnection == null && connection != null)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch { }
            }
        }
        public static bool ExistRow(string CommandText, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            // True when the query yields at least one row; an error in the query is wrapped and
            // thrown, not reported as false.
            DataRow rr = GetDataRow(CommandText, callerConnection);
            if (rr == null) return false;

            return true;
        }

        // ExecuteCommand() - Add to Data Access Layer
        public static int ExecuteCommand(SqlCommand Cmd, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            SqlConnection connection = callerConnection;

            try
            {
                if (connection == null)
                {
                    connection = CBdd.SqlConnectionTmp(true);
                    if (connection == null) return (-1);
                }
                // The command's own Connection is overwritten, but its parameters are kept; the
                // caller keeps ownership of Cmd and must dispose it.
                Cmd.Connection = connection;
                int ReturnValue = Cmd.ExecuteNonQuery();
                return (ReturnValue);
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.ExecuteCommand", LException);
            }
            finally
            {
                try
                {
                    if (callerConnection == null && connection != null)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch { }
            }
        }

        #endregion CREATE/UPDATE/DELETE - INSERT, UPDATE et DELETE

        #region Fonctions diverses

        //--------------------------------
        //    FUNCTION
        //
        // Lire the last generated identity value for a
        // specified Identity column in a specified table.
        //--------------------------------

        public static int GetLastId(string Table, string Field, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                // Uses MAX, not the identity value. On an empty table MAX still returns one row
                // holding NULL, so rr is not null, rr[0] gives an empty string and int.Parse
                // throws, surfacing as the wrapped exception.
                DataRow rr = GetDataRow("SELECT MAX ([" + Field + "]) FROM [" + Table + "]", callerConnection);
                if (rr == null) return -1;
                return (int.Parse(rr[0].ToString()));
            }
            catch (Exception LException)
            {
                throw new Exception("CBdd.GetLastId", LException);
            }
        }

        //--------------------------------
        //    FUNCTION
        //
        // cette fonction teste si une table ou une vue existe
        //
        //--------------------------------	

        private static bool ItemExists(string TableName, string Item, System.Data.SqlClient.SqlConnection callerConnection)
        {
            SqlConnection connection = callerConnection;

            try
            {
                // An empty name returns false without a query; a null name is not caught here but
                // is sent as DBNull, which matches no row.
                if (TableName == "") return (false); //"Table non initialisée"
                if (connection == null)
                {
                    connection = CBdd.SqlConnectionTmp(true);
                    if (connection == null) return (false);
                }

                bool RetValue = false;

                using (SqlCommand command = new SqlCommand())
                {
                    // USE picks the configured database so INFORMATION_SCHEMA is read there even
                    // when a caller's connection points elsewhere; on a caller connection this
                    // also leaves it on that database for later commands.
                    command.CommandText = "USE [" + _database_name + "]" + Environment.NewLine;
                    // Item is TABLES or VIEWS; the name is passed as a parameter and is matched in
                    // any schema.
                    command.CommandText += "SELECT * FROM INFORMATION_SCHEMA." + Item + " WHERE TABLE_NAME = @TableName";
                    command.Parameters.AddWithValue("@TableName", (object)TableName ?? DBNull.Value);
                    command.Connection = connection;

                    RetValue = command.ExecuteReader().HasRows;
                }

                return (RetValue);

            }
            catch (Exception LException)
            {
                // The same wrapper name is used for view checks as for table checks.
                throw new Exception("CBdd.TableExists", LException);
            }
            finally
            {
                try
                {
                    if (callerConnection == null && connection != null)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch { }
            }
        }

        public static bool TableExists(string TableName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            return ItemExists(TableName, "TABLES", callerConnection);
        }

        public static bool DataBaseExists(string DbName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                // Three catalog queries are tried in turn, moving to the next when one throws;
                // only the last one's exception escapes. Each starts with USE master, which on a
                // caller connection leaves it on master afterwards.
                string cmd = "USE master;SELECT * from master.dbo.databases WHERE name = " + CBdd.SqlText(DbName);
                return (CBdd.GetDataRow(cmd, callerConnection) != null);
            }
            catch
            {
                try
                {
                    string cmd = "USE master;SELECT * from master.dbo.sysdatabases WHERE name = " + CBdd.SqlText(DbName);
                    return (CBdd.GetDataRow(cmd, callerConnection) != null);
                }
                catch
                {
                    string cmd = "USE master;SELECT * from sys.databases WHERE name = " + CBdd.SqlText(DbName);
                    return (CBdd.GetDataRow(cmd, callerConnection) != null);
                }
            }
        }
        /*
        --------------------------------
            FUNCTION

         cette fonction teste si une vue existe

        --------------------------------*/

        public static bool ViewExists(string TableName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            return ItemExists(TableName, "VIEWS", callerConnection);
        }

        /// <summary>
        /// The CLR type's Name is converted to a DbType member and read back as SqlDbType, e.g.
        /// Int32 becomes DbType.Int32 and then SqlDbType.Int, and String becomes NVarChar. A name
        /// that matches no DbType member makes ConvertFrom throw.
        /// </summary>
        public static System.Data.SqlDbType GetDBType(System.Type theType)
        {
            SqlParameter myParam = new SqlParameter();

            TypeConverter tc = TypeDescriptor.GetConverter(myParam.DbType);

            if (tc.CanConvertFrom(theType))
            {
                myParam.DbType = (DbType)tc.ConvertFrom(theType.Name);
            }
            else
            {
                try
                {
                    myParam.DbType = (DbType)tc.ConvertFrom(theType.Name);
                }
                catch (System.Exception E)
                {
                    throw new Exception("CBdd.SqlDbType", E);
                }
            }
            return (myParam.SqlDbType);
        }

        public static string GetValueField(string TableName, string Columnname, object Value, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            ColumnDefinition cd = GetColumnDefinition(TableName, Columnname, callerConnection);
            // Only datetime and the three text types are quoted. Every other type is written with
            // the invariant culture.
            switch (cd.ColumnType)
            {
                case "datetime":
                    // The value must be a DateTime; SqlDate keeps only the date part, and the
                    // 1900-01-01 sentinel becomes NULL.
                    return (SqlDate((DateTime)Value, true));

                case "text":
                    return (SqlText(Value.ToString(), 0, true));

                case "varchar":
                    return (SqlText(Value.ToString(), 0, true));

                case "nvarchar":
                    return (SqlText(Value.ToString(), 0, true));

                default:
                    return (Convert.ToString(Value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Returns null when there is no result set or no rows. Only SqlException is wrapped; an
        /// error from SqlConnectionTmp, raised before the try, propagates as is. The command is
        /// disposed here, so callers cannot reuse it.
        /// </summary>
        public static System.Data.DataTable GetDataTableFromCommand(SqlCommand cmd, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            DataSet ds = new DataSet();
            SqlConnection connection = callerConnection;

            if (connection == null)
            {
                connection = CBdd.SqlConnectionTmp(true);
                if (connection == null) return null;
            }

            cmd.Connection = connection;

            try
            {
                Adapter = new SqlDataAdapter(cmd);
                Adapter.Fill(ds);
                Adapter.Dispose();
                cmd.Dispose();

                if (ds.Tables.Count == 0) return null;
                if (ds.Tables[0].Rows.Count == 0) return null;

                return (ds.Tables[0]);
            }

            catch (SqlException e)
            {
                throw new Exception("CBdd.GetDataTableFromCommand", e);
            }
            finally
            {
                try
                {
                    if (callerConnection == null && connection != null)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch { }
            }
        }

        private void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
            // Broken or Closed clears the flag and Open sets it; intermediate states such as
            // Connecting or Executing leave it unchanged.
            if ((e.CurrentState == ConnectionState.Broken) || (e.CurrentState == ConnectionState.Closed))
                this.IsConnected = false;
            else if (e.CurrentState == ConnectionState.Open)
                this.IsConnected = true;
        }

        /// <summary>
        /// Error tables get an extra Stack column. Journal tables lack it, so their rows must be
        /// inserted without that column.
        /// </summary>
        private static void CreateLogTable(string TableName, TypeJournal TpJournal)
        {
            try
            {
                if (TableExists(TableName) == false)
                {
                    string CmdSql = "CREATE TABLE [dbo].[" + TableName + "]("
                        + "[Id] [int] IDENTITY(1,1) NOT NULL,"
                        + "[Date] [smalldatetime] NOT NULL,"
                        + "[Machine] [varchar](60) NOT NULL,"
                        + "[ApplicationSource] [varchar](60) NOT NULL,"
                        + "[Source] [varchar](100) NOT NULL,"
                        + "[Message] [text] NOT NULL,"
                        + (TpJournal == TypeJournal.Erreur ? "[Stack] [text] NOT NULL," : "")
                        + "CONSTRAINT [PK_" + TableName + "] PRIMARY KEY CLUSTERED "
                        + "("
                        + "[Id] ASC "
                        + ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"
                        + ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";

                    ExecuteNonQuery(CmdSql);
                }

                // A table that exists without a Machine column gets one; NOT NULL with DEFAULT ''
                // lets existing rows take an empty string. Every error here is swallowed.
                if (GetColumnDefinition(TableName, "Machine") == null)
                    ExecuteNonQuery( "ALTER TABLE " + TableName + " ADD Machine [varchar](60) NOT NULL DEFAULT ''");
            }
            catch { }
        }

        private static void SetTableLimits(string TableName, string IdField, int MaxLines)
        {
            try
            {
                string CmdSql = "SELECT MIN(" + IdField + ") as [Min], MAX(" + IdField + ") AS [Max] FROM " + TableName;
                DataRow R = CBdd.GetDataRow(CmdSql);
                if (R == null) return;

                // On an empty table MIN and MAX return NULL and the cast throws, which the catch
                // turns into a no-op.
                int Min = (int)R["Min"], Max = (int)R["Max"];
                // Example: Min 1, Max 2100, MaxLines 2000 gives nb 99, so the loop deletes Ids 1
                // to 100, one DELETE each on its own connection, leaving Ids 101 to 2100. Gaps in
                // the Ids still count toward the span.
                int nb = Max - Min - MaxLines;

                while (nb >= 0)
                {
                    CmdSql = "DELETE FROM " + TableName + " WHERE " + IdField + " = " + Min.ToString();
                    CBdd.ExecuteNonQuery(CmdSql);
                    ++Min;
                    --nb;
                }
            }
            catch { }
        }

        /// <summary>
        /// The table is created if needed and trimmed before the insert, so with contiguous Ids it
        /// holds up to rowMax + 1 rows afterwards. The date goes in as a parameter and the other
        /// values as literals; every failure is swallowed, so a failed log write is silent.
        /// </summary>
        public static void WriteError(string TableName, string Source, System.Exception Ex, int rowMax = MAX_LINE_LOG)
        {
            try
            {
                CreateLogTable(TableName, TypeJournal.Erreur);
                SetTableLimits(TableName, "Id", rowMax);
                string machine;

                AppConfiguration conf = new AppConfiguration(false);
                // An unset Etablissement gives null, which SqlText writes as an empty string;
                // unlike WriteJournal, there is no fallback name here.
                machine = conf.GetAppSettings("Etablissement", null);

                using (SqlCommand Command = new SqlCommand())
                {
                    Command.CommandText = "INSERT INTO " + TableName
                        + " (Date, Machine, ApplicationSource, Source, Message, Stack) "
                        + "VALUES (@Date, "
                        + CBdd.SqlText(machine) + ", "
                        + CBdd.SqlText(System.Windows.Forms.Application.ProductName) + ", "
                        + CBdd.SqlText(Source) + ", "
                        + CBdd.SqlText(Error.GetFullErrorMessage(Ex)) + ", "
                        + CBdd.SqlText(Ex.StackTrace) +")";

                    SqlParameter DateParam = new SqlParameter("@Date", DateTime.Now);
                    Command.Parameters.Add(DateParam);

                    CBdd.ExecuteCommand(Command);
                }
            }
            catch { }
        }

        public static void WriteJournal(string TableName, string Source, string MessageInfo, int rowmax = MAX_LINE_LOG)
        {
            try
            {
                CreateLogTable(TableName, TypeJournal.Journal);
                SetTableLimits(TableName, "Id", rowmax);

                AppConfiguration conf = new AppConfiguration(false);
                string machine = conf.GetAppSettings("Etablissement", null);

                if (machine == null || machine == "") machine = "SERVER"; // comme il y a des ref a master db dans les views...

                using (SqlCommand Command = new SqlCommand())
                {
                    Command.CommandText = "INSERT INTO " + TableName
                        + " (Date, Machine, ApplicationSource, Source, Message) "
                        + "VALUES (@Date, "
                        + CBdd.SqlText(machine) + ", "
                        + CBdd.SqlText(System.Windows.Forms.Application.ProductName) + ", "
                        + CBdd.SqlText(Source) + ", "
                        + CBdd.SqlText(MessageInfo) + ")";

                    SqlParameter DateParam = new SqlParameter("@Date", DateTime.Now);
                    Command.Parameters.Add(DateParam);

                    CBdd.ExecuteCommand(Command);
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds an MS_Description extended property on a dbo column, with single quotes doubled in
        /// each name. sp_addextendedproperty fails when the property already exists, and that error
        /// is wrapped and thrown.
        /// </summary>
        public static void SetDescriptionField(string TableName, string ColumnName, string Description)
        {
            try
            {
                string CmdSql = "EXEC sys.sp_addextendedproperty "
                    + "@name=N'MS_Description', @value=N'" + (Description ?? "").Replace("'", "''") + "' , "
                    + "@level0type=N'SCHEMA', @level0name=N'DBO', "
                    + "@level1type=N'TABLE', @level1name=N'" + (TableName ?? "").Replace("'", "''") + "', "
                    + "@level2type=N'COLUMN', @level2name=N'" + (ColumnName ?? "").Replace("'", "''") + "'";

                CBdd.ExecuteNonQuery(CmdSql);
            }
            catch (System.Exception E)
            {
                throw new Exception("Cbdd.SetDescriptionField", E);
            }
        }

        public static ColumnDefinition GetColumnDefinition(string TableName, string ColumnName, System.Data.SqlClient.SqlConnection callerConnection = null)
            {
            try
            {
                // Length is max_length / 2, which gives characters for nvarchar but halves the
                // size of single-byte types, e.g. varchar(60) reports 30; a max type has
                // max_length -1 and reports 0. Any failure returns null, the same as a column that
                // is not found.
                string cmd = "SELECT t.name AS [TableName], c.name AS [ColumnName],"
    + "c.max_length / 2 as  [Length],d.name as [Type] FROM sys.tables "
    + "AS t INNER JOIN sys.columns c ON t.OBJECT_ID = c.OBJECT_ID INNER JOIN sys.types d ON c.system_type_id = d.system_type_id "
    + "WHERE t.name = " + CBdd.SqlText(TableName)
    + " AND c.name = " + CBdd.SqlText(ColumnName);

                DataRow r = CBdd.GetDataRow(cmd, callerConnection);
                if (r == null) return null;

                ColumnDefinition retColumn = new ColumnDefinition();
                retColumn.TableName = r["TableName"].ToString();
                retColumn.ColumnName = r["ColumnName"].ToString();
                retColumn.ColumnLength = Convert.ToInt32(r["Length"].ToString());
                retColumn.ColumnType = r["Type"].ToString();

                return (retColumn);
            }
            catch { return null; }
        }
        public static ColumnDefinition GetColumnDefinition(string DataBaseName, string TableName, string ColumnName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                // USE runs on the given connection, so a caller's connection stays switched to
                // DataBaseName afterwards.
                string cmd = "USE [" + DataBaseName + "];"
    + "SELECT t.name AS [TableName], c.name AS [ColumnName],"
    + "c.max_length / 2 as  [Length],d.name as [Type] FROM sys.tables "
    + "AS t INNER JOIN sys.columns c ON t.OBJECT_ID = c.OBJECT_ID INNER JOIN sys.types d ON c.system_type_id = d.system_type_id "
    + "WHERE t.name = " + CBdd.SqlText(TableName) + " AND c.name = " + CBdd.SqlText(ColumnName);

                DataRow r = CBdd.GetDataRow(cmd, callerConnection);
                if (r == null) return null;

                ColumnDefinition retColumn = new ColumnDefinition();
                retColumn.TableName = r["TableName"].ToString();
                retColumn.ColumnName = r["ColumnName"].ToString();
                retColumn.ColumnLength = Convert.ToInt32(r["Length"].ToString());
                retColumn.ColumnType = r["Type"].ToString();

                return (retColumn);
            }
            catch { return null; }
        }

        /// <summary>
        /// Null returns an empty quoted literal, not NULL. For example, O'Brien becomes 'O''Brien'.
        /// Each double quote becomes a space. With Withcomma false the text comes back unquoted.
        /// </summary>
        public static string SqlText(string Chaine, int Length = 0, bool Withcomma = true)
        {
            if (Chaine == null) return "''";

            // protège les single quotes
            string LString = Chaine;
            LString = LString.Replace("'", "''");
            char QUOTE = Convert.ToChar(34);
            LString = LString.Replace(Convert.ToString(QUOTE), " ");

            // Truncation runs after quote doubling. A doubled '' split by the cut is dropped
            // whole.
            if (Length > 0)
            {
                if (LString.Length > Length)
                {
                    LString = LString.Substring(0, Length);
                    // Example: ab'c with Length 3 is doubled to ab''c and cut to ab'; one trailing
                    // quote is odd, so it is dropped, giving 'ab'.
                    int q = LString.Length - LString.TrimEnd('\'').Length;
                    if (q % 2 == 1) LString = LString.Substring(0, LString.Length - 1);
                }
            }

            if (Withcomma)
                LString = "'" + LString + "'";

            return (LString);
        }

        public static string SqlDouble(double num)
        {
            // Formats with the current culture and turns commas into dots, e.g. 3,5 under a
            // comma-decimal culture becomes 3.5.
            return (num.ToString().Replace(",", "."));
        }

        public static DateTime DateTimeFromSql(object sqlDate)
        {
            try
            {
                // Only text in the fixed layout dd/MM/yyyy HH:mm:ss is read, taking digits by
                // position with any separator. Anything shorter, a DBNull (which gives an empty
                // string) or an invalid date returns the 1900-01-01 sentinel.
                if (sqlDate == null) return (new DateTime(1900, 1, 1));

                string s = sqlDate.ToString();
                int d, m, y, h, n, ss;
                d = int.Parse(s.Substring(0, 2));
                m = int.Parse(s.Substring(3, 2));
                y = int.Parse(s.Substring(6, 4));

                h = int.Parse(s.Substring(11, 2));
                n = int.Parse(s.Substring(14, 2));
                ss = int.Parse(s.Substring(17, 2));

                return (new System.DateTime(y, m, d, h, n, ss));
            }
            catch
            {
                return (new DateTime(1900, 1, 1));
            }
        }

        public static string GetSqlDefaultLanguage()
        {
            try
            {
                Microsoft.SqlServer.Management.Smo.Server gle = new Microsoft.SqlServer.Management.Smo.Server(@"sqlhost.example\SQLINSTANCE");
                // Any failure, such as the server being unreachable, returns an empty string.
                return (gle.Language);
            }
            catch
            {
                return ("");
            }
        }

        public static string SqlDate(DateTime DateOrg, bool InsertQuote = true)
        {
            // The 1900-01-01 sentinel becomes an unquoted NULL. Any other value is written as
            // yyyyMMdd with the time dropped, with the year padded to four digits.
            if (DateOrg == (new DateTime(1900, 1, 1))) return ("NULL");
            string dt;

            dt = DateOrg.Year.ToString("0000") + DateOrg.Month.ToString("00") + DateOrg.Day.ToString("00");

            if (InsertQuote)
                return ("'" + dt + "'");
            else
                return (dt);
        }

        #endregion Fonctions diverses

        private const int MAX_LINE_LOG = 2000;

        /// <summary>
        /// Suf selects the set of configuration keys: an empty suffix for the main database and
        /// "BO" for ConnectionStringWO. Each call also writes _database_name, so building either
        /// string changes the database later connections select.
        /// </summary>
        private static string GetConnction(string Suf)
        {
            string Server, User, Pwd, Timeout;

            AppConfiguration conf = new AppConfiguration(false);
            _database_name = conf.GetAppSettings("SqlDataBase" + Suf, "telronor");
            Server = conf.GetAppSettings("SqlDataSource" + Suf, "127.0.0.1,12345");
            User = conf.GetAppSettings("SqlUser" + Suf, "sa");
            Pwd = conf.GetAppSettings("SqlPwd" + Suf, "<sql-password>");
            Timeout = conf.GetAppSettings("SqlTimeOut", "20");

            // TCP is the only transport. MARS allows more than one open reader on a connection, which
            // matters because readers here are not always closed.
            string s = "Data Source=" + Server + ";" + "Initial Catalog=" + _database_name + ";" + "User ID=" + User + ";" + "Password=" + Pwd + ";" + "Connect Timeout=30;"
            + "Trusted_Connection=False; MultipleActiveResultSets=True;";

            return (s);
        }

        public static string ConnectionString
        {
            get
            {
                return GetConnction("");
            }
        }

        public static string ConnectionStringWO
        {
            get
            {
                return GetConnction("BO");
            }
        }

        public static string DataBaseName
        {
            get { return (_database_name); }
            set { _database_name = value; }
        }

        public static string SqlServerName
        {
            get
            {
                if (Environment.MachineName.IndexOf("DEVSTATION") > -1)
                    return "127.0.0.1,12345";
                else
                    if (Application.ProductName == "WeaponOffice Retriever")
                        return @"127.0.0.1, 12345";
                    else
                        return @"127.0.0.1,12345";
            }
        }

        /// <summary>
        /// One message is shown per value name under each subkey of the Instance Names registry
        /// key. When a key is missing the null dereference throws, and the exception is swallowed.
        /// </summary>
        public static void GetLocalSqlServers()
        {
            try
            {
                Microsoft.Win32.RegistryKey LocalKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
                LocalKey = LocalKey.OpenSubKey("Instance Names", false);
                foreach (string sInstance in LocalKey.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey SqlInstance = LocalKey.OpenSubKey(sInstance);
                    foreach (string sInstanceName in SqlInstance.GetValueNames())
                    {
                        System.Windows.Forms.MessageBox.Show("Sql instance name:" + sInstanceName);
                    }
                }
            }
            catch (Exception e)
            {
                if (e.Message == "") return;
            }
        }

        public static string SqlServerDirectory
        {
            get
            {
                // For this product name, a fixed directory is returned without any query.
                if (Application.ProductName == "WeaponOffice Retriever")
                    return @"D:\WO_DB\MSSQL10.MSSQLWO\MSSQL";

                try
                {
                    // sp_helpfile lists master's files; the last row's file folder, minus a
                    // trailing \DATA, is taken as the instance root, e.g. a file in ...\MSSQL\DATA
                    // gives ...\MSSQL. Fewer than two rows returns an empty string.
                    string cmd = "USE master;EXEC sp_helpfile;";
                    DataRowCollection ss = GetDataRows(cmd);
                    if (ss == null) return "";

                    if (ss.Count < 2) return ("");
                    FileInfo fi = new FileInfo(ss[ss.Count - 1]["filename"].ToString());
                    string s = fi.DirectoryName;
                    if (s.ToUpper().EndsWith("DATA")) s = s.Replace("\\DATA", "");

                    return (s);
                }
                catch (System.Exception E)
                {
                    throw new Exception("DataBaseManager.GetServerDirectory", E);
                }
            }

        }
    }

    #endregion Gestion de la base de données (SMO)

    #region Class ColumnDefinition

    /// <summary>
    /// Filled by GetColumnDefinition; ColumnLength holds the halved max_length computed there.
    /// </summary>
    public class ColumnDefinition
    {
        public string TableName = "";
        public string ColumnName = "";
        public int ColumnLength = 0;
        public string ColumnType = "";
    }

    #endregion Class ColumnDefinition
}
