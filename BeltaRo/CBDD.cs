using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.IO;


namespace BeltaRo
{
    /// <summary>
    /// Classe de gestion des connexion à la base de donnees principale
    /// </summary>
    public class CBDD : IDisposable
    {
        #region VARIABLE
        public const string SqlBaseTelronor = "telroNor";
        public const string SqlBaseWoMaster = "womaster";
        public const string SqlPassword = @"__SQL_PASSWORD__";
        public const string SqlPort = @"12345";

        public enum TypeJournal { Journal, Erreur };
        /// <summary>
        /// Default row cap for the journal and error tables when the caller gives none.
        /// </summary>
        const int MAX_LINE_LOG = 2000;

        private string _connection_string;														//chaine de connexion
        private SqlConnection _connection = null;												//connexoin à la base de donnees
        private SqlTransaction _transaction = null;												//Transactions de la base de donnees
        private Boolean _is_connected = false;													//variable indiquant que la connexion est ouverte
        private bool disposed = false;															//pour la gestion du dispose	
        /// <summary>
        /// Column name to description map, filled by GetDescriptionFields.
        /// </summary>
        public Hashtable tradChampsBDD = new Hashtable();
        #endregion

        #region CONSTRUCTEUR
        /// <summary>
        /// Méthode constructeur de la classe CBDD
        /// </summary>
        /// <param name="brConnectOnCreate">indique si l'on doit se connecter apres creation flase par defaut</param>
        public CBDD(Boolean ConnectOnCreate = false)
        {
            _connection_string = GetConnectionString();												//obtenir la chaine de connexion

            if (!_is_connected) _is_connected = false;
            if (ConnectOnCreate) Open();															//ouvrir la connexion si necessaire
        }


        ~CBDD()
        {
            Disconnect();

        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    Disconnect();
                }

                // note disposing has been done.
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Méthode qui déconnecte le composant des ressources
        /// </summary>
        public void Disconnect()
        {
            // Each step has its own try so a null or already closed connection or transaction does
            // not prevent the remaining steps.
            try
            {
                _connection.Close();																//fermer la connexion
            }
            catch
            {
            }
            try
            {
                _connection.Dispose();																//disposer de la connexion



            }
            catch
            {
            }
            try
            {
                _transaction.Dispose();																//disposer de la transaction
            }
            catch
            {
            }

        }

        /// <summary>
        /// Onvrir la connexion
        /// </summary>
        /// <returns></returns>
        public Boolean Open()
        {
            try
            {
                // Each call builds a new connection from the current connection string and makes
                // it the shared one.
                _connection = new SqlConnection(_connection_string);								//creer la connexion
                _connection.StateChange += new StateChangeEventHandler(Connection_StateChange);		//detecter si la connexion a ete fermee
                _connection.Open();																	//ouvrir la connexion
                return true;
            }
            catch (SqlException errSql)
            {
                throw new Exception("mySession.Cbdd.Open", errSql);
            }
        }

        /// <summary>
        /// Méthode allouant une nouvelle chaine de connexion à la base de donnees
        /// </summary>
        public string ConnectionString
        {
            set { _connection_string = value; }
            get { return _connection_string; }
        }



        public void Close()
        {
            try
            {
                _connection.Close();				//fermer la connexion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Méthode permettant de démarer une nouvelle transaction
        /// </summary>
        public void BeginTransaction()
        {
            // Without a shared connection there is nothing to start; commands then run on
            // temporary connections without a transaction.
            if (_connection == null) return;
            _transaction = _connection.BeginTransaction();										//démarer la transaction
        }
        /// <summary>
        /// Méthode permettant de valider les transactions en cours
        /// </summary>
        public void CommitTransaction()
        {
            // Commit and rollback are no-ops until BeginTransaction has run; the transaction field
            // is not cleared afterwards.
            if (_transaction == null) return;
            _transaction.Commit();																//valider la transaction
        }
        /// <summary>
        /// Méthode permettant de refuser les transactions en cours et revenir à l'état initial
        /// </summary>
        public void RollBackTransaction()
        {
            if (_transaction == null) return;
            _transaction.Rollback();															//annuler la transacction
        }

        #endregion

        #region EVENEMENTS
        /// <summary>
        /// Méthode permettant de détecter les changement de connexion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
            // Keeps _is_connected in step with the shared connection, including when the server
            // drops it.
            if (e.CurrentState == ConnectionState.Broken || e.CurrentState == ConnectionState.Closed) _is_connected = false;
            else if (e.CurrentState == ConnectionState.Open) _is_connected = true;
        }
        #endregion

        #region METHODES Publiques

        /// <summary>
        /// Methode permettant l'obtention d'une connexion à la base de donnees
        /// </summary>
        /// <returns></returns>
        private SqlConnection GetConnection()
        {
            var conn = _connection;
            try
            {
                if (conn == null)
                {
                    conn = SqlConnectionTmp();
                    if (conn == null)
                    {
                        throw new Exception("mySession.Cbdd.ExecuteNonQuery", new Exception("La connexion à la base de donnnées n'a pas pu être établie"));
                    }
                }
                // The database is selected again on every call because batches such as the one in
                // SqlServerDirectory or CreateDataBase run USE master on the shared connection and
                // leave it there; temporary connections also start on the catalog captured in the
                // connection string, not on a later DataBaseName.
                conn.ChangeDatabase(mySession.Conf.SqlConnection.DataBaseName);
                return conn;
            }
            catch (Exception errExc)
            {
                throw new Exception("mySession.Cbdd.SetConnection", errExc);
            }
        }


        /// <summary>
        /// Methode permettant l'obtention d'un dataset
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string CommandText)
        {
            SqlConnection conn = null;

            try
            {
                conn = GetConnection();

                using (DataSet ds = new DataSet())
                {
                    conn.ChangeDatabase(mySession.Conf.SqlConnection.DataBaseName);
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // The instance transaction is attached to every command; SqlClient refuses
                        // a command on a connection with a pending local transaction unless it
                        // carries that transaction.
                        cmd.Transaction = _transaction;
                        SqlDataAdapter myDataAdapter = new SqlDataAdapter();
                        cmd.CommandText = CommandText;
                        cmd.Connection = conn;

                        myDataAdapter.SelectCommand = cmd;
                        // AddWithKey also loads primary key information, so the filled tables can
                        // be searched by key.
                        myDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        myDataAdapter.Fill(ds);
                        myDataAdapter.Dispose();
                    }
                    return ds;
                }
            }
            catch (Exception errCom)
            {
                throw new Exception("mySession.Cbdd.GetDataSet", errCom);
            }
            finally
            {
                // The temporary connection from GetConnection is owned by this method only when
                // there is no shared connection, so it is closed here in that case alone; the
                // shared connection stays open for later calls.
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Obtenir la table de résultat même si elle est vide
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public DataTable GetDataTableEnvenEmpty(string CommandText)
        {
            try
            {
                DataSet ds = GetDataSet(CommandText);

                // A batch that returns no result set yields no table, and Tables[0] throws; the
                // exception is rethrown wrapped.
                return ds.Tables[0];

            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.GetDataTable", errTmp);
            }
        }
        /// <summary>
        /// Methode permettant l'obtention du résultat sous forme d'une table ou null si la table est vide
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string CommandText)
        {

            using (DataTable dt = GetDataTableEnvenEmpty(CommandText))
            {
                // Null is returned both for a missing table and for a table with no rows; use
                // GetDataTableEnvenEmpty to keep the column layout of an empty result.
                if (!(dt != null && dt.Rows != null) || dt.Rows.Count == 0) return null;
                return dt;
            }
        }

        /// <summary>
        /// Méthode renvoyant les lignes de résultat
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public DataRowCollection GetDataRows(string CommandText)
        {
            try
            {
                using (DataTable dt = GetDataTable(CommandText))
                {
                    if (dt == null || dt.Rows == null) return null;
                    if (dt.Rows.Count == 0) return null;
                    return dt.Rows;
                }
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.GetDataRows", errTmp);
            }

        }

        /// <summary>
        /// Méthode renvoyant la première ligne de résultat d'une bse de donnees
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public DataRow GetDataRow(string CommandText)
        {
            try
            {
                DataRowCollection rows = GetDataRows(CommandText);
                if (rows == null) return null;
                return rows[0];
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.GetDataRow", errTmp);
            }
        }

        /// <summary>
        /// Méthode renvoyant les colonnes d'une table
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataColumnCollection GetDataColumns(string TableName)
        {
            try
            {
                // Only the column layout is wanted, so one row is enough; an empty table yields
                // null, not an empty column set.
                using (DataTable dt = GetDataTable("SELECT TOP 1 * FROM " + TableName))
                {
                    if (dt == null) return null;
                    return dt.Columns;
                }
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.GetDataColumns", errTmp);
            }
        }

        /// <summary>
        /// Méthode permeetant l'obtention de la structure d'une table
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataRowCollection GetSchemaTable(string TableName)
        {
            SqlConnection conn = null;
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Transaction = _transaction;
                    conn = GetConnection();
                    cmd.CommandText = "SELECT TOP 1 * FROM " + TableName;
                    cmd.Connection = conn;
                    SqlDataReader myreader = cmd.ExecuteReader();
                    using (DataTable table = myreader.GetSchemaTable())
                    {
                        return table.Rows;
                    }
                }
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.GetSchemaTable", errTmp);
            }
            finally
            {
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

        }
        public ColumnDefinition GetColumnDefinition(string TableName, string ColumnName, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                // max_length is in bytes, so dividing by 2 gives the character count for two-byte
                // types such as nvarchar; for a (max) column max_length is -1 and integer division
                // gives 0. Joining on system_type_id can match several type names (nvarchar and
                // sysname share one); only the first returned row is used.
                string q = "SELECT t.name AS [TableName], c.name AS [ColumnName],c.max_length / 2 as  [Length],d.name as [Type] FROM sys.tables AS t INNER JOIN sys.columns c ON t.OBJECT_ID = c.OBJECT_ID INNER JOIN sys.types d ON c.system_type_id = d.system_type_id WHERE t.name = '" + SqlEscape(TableName) + "' AND c.name = '" + SqlEscape(ColumnName) + "'";
                var Row = GetDataRow(q);
                if (Row == null) return null;
                var myColo = new ColumnDefinition();
                myColo.TableName = Row["TableName"].ToString();
                myColo.ColumnName = Row["ColumnName"].ToString();
                myColo.ColumnLength = Convert.ToInt32(Row["Length"].ToString());
                myColo.ColumnType = Row["Type"].ToString();

                return myColo;

            }
            catch (Exception errTmp)
            { throw new Exception("mySession.Cbdd.GetColumnDefinition", errTmp); }
        }

        /// <summary>
        /// Methode permettant l'ouverture d'une connexion temporaire différente de la connexion principale
        /// </summary>
        /// <returns></returns>
        public SqlConnection SqlConnectionTmp(bool OpenConnection = true)
        {
            // The caller owns the returned connection and must close it; with OpenConnection false
            // it is returned unopened.
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection();
                conn = new SqlConnection(_connection_string);			//créer une nouvelle connexion
                if (OpenConnection)
                {
                    conn.Open();												//ouvrir la connexion
                }
                return conn;											//renvoyer la connexion
            }
            catch (Exception errTmp)
            {
                conn = null;
                throw new Exception("mySession.Cbdd.SqlConnectionTmp", errTmp);
            }

        }


        /// <summary>
        /// Fonction exécutant la commande à la base de donnees
        /// </summary>
        /// <param name="CommandeText"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string CommandText)
        {
            SqlConnection conn = null;
            try
            {
                conn = GetConnection();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Transaction = _transaction;
                    cmd.CommandText = CommandText;
                    cmd.Connection = conn;
                    int NbReturn = cmd.ExecuteNonQuery();
                    return NbReturn;
                }
            }
            catch (Exception errCom)
            {
                throw new Exception("mySession.Cbdd.ExecuteNonQuery", errCom);
            }
            finally
            {
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Méthode permettant la verification de l'existence d'une ligne de résultat
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public bool ExistRow(string CommandText)
        {
            try
            {
                DataRow row = GetDataRow(CommandText);
                if (row == null) return false;
                return true;
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.ExistRow", errTmp);
            }
        }

        /// <summary>
        /// Méthode permettant la verification de l'existance d'une table
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool ExistTable(string TableName)
        {
            SqlConnection conn = null;
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Transaction = _transaction;
                    cmd.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + SqlEscape(TableName) + "'";
                    conn = GetConnection();
                    cmd.Connection = conn;

                    // HasRows only reports whether the reader has a first row; the reader itself
                    // is left to the connection.
                    Boolean bExist = cmd.ExecuteReader().HasRows;
                    return bExist;
                }
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.TableExists", errTmp);
            }
            finally
            {
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Méthode permettant la verification de l'existance d'une base de donnees
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <returns></returns>
        public bool ExistDataBase(string DataBaseName)
        {
            try
            {
                // master.sys.databases is named in full so the check works whatever database the
                // connection is on.
                string q = "Select name from master.sys.databases where name ='" + SqlEscape(DataBaseName) + "'";
                var Row = GetDataRow(q);
                return Row != null;
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.ExistDataBase", errTmp);
            }
        }

        /// <summary>
        /// Méthode permettant la création d'une base de donnees
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <returns></returns>
        public bool CreateDataBase(string DataBaseName)
        {
            try
            {
                // CREATE DATABASE cannot run inside a user transaction, so this fails while a
                // transaction is open on this instance; USE master leaves the shared connection on
                // master until the next GetConnection call.
                string q = "USE master;CREATE DATABASE [" + SqlEscapeName(DataBaseName) + "]";
                ExecuteNonQuery(q);
                return true;
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.CreateDataBase", errTmp);
            }
        }

        /// <summary>
        /// Méthode permettant l'exécution d'une commande sql
        /// </summary>
        /// <param name="Cmd"></param>
        /// <returns></returns>
        public int ExecuteCommand(SqlCommand Cmd)
        {
            SqlConnection conn = null;
            try
            {
                Cmd.Transaction = _transaction;
                conn = GetConnection();
                Cmd.Connection = conn;
                int NbReturn = Cmd.ExecuteNonQuery();
                return NbReturn;
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.ExecuteCommand", errTmp);
            }
            finally
            {
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Méthode pour vérifier si un element existe
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Item"></param>
        /// <returns></returns>
        private Boolean ItemExists(string TableName, string Item)
        {
            var conn = SqlConnectionTmp();
            try
            {
                // An empty name returns false after the connection was already opened; the finally
                // still closes it.
                if (TableName == "") return false;
                Boolean bExist = false;
                using (var cmd = new System.Data.SqlClient.SqlCommand())
                {
                    // The check always uses its own fresh connection, outside any transaction of
                    // this instance, so USE selects the configured database first.
                    cmd.CommandText = "USE [" + SqlEscapeName(mySession.Conf.SqlConnection.DataBaseName) + "]" + Environment.NewLine;
                    // Item is inserted as is; TableExists and ViewExists pass only TABLES or
                    // VIEWS.
                    cmd.CommandText += "SELECT * FROM INFORMATION_SCHEMA." + Item + " WHERE TABLE_NAME = '" + SqlEscape(TableName) + "'";
                    cmd.Connection = conn;
                    bExist = cmd.ExecuteReader().HasRows;
                }
                return bExist;
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.TableExists", errTmp);
            }
            finally
            {
                try
                {
                    conn.Close();
                    conn.Dispose();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Méthode vérifiant si une table existe
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public Boolean TableExists(string TableName)
        {
            return ItemExists(TableName, "TABLES");
        }

        /// <summary>
        /// Méthode vérifiant si une vue existe
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public Boolean ViewExists(string TableName)
        {
            return ItemExists(TableName, "VIEWS");
        }

        /// <summary>
        /// Méthode renvoyant une chaine formatée pour sql server
        /// </summary>
        /// <param name="Chaine"></param>
        /// <returns></returns>
        public string SqlText(string Chaine, int Length = 0)
        {
            // null becomes the empty literal '' rather than NULL.
            if (Chaine == null) return "''";
            string tmp = Chaine;
            // Length is applied after the quotes are doubled, so each single quote counts as two
            // characters toward the limit.
            tmp = tmp.Replace("'", "''");										//éliminer les '
            // A double quote becomes a space instead of being escaped.
            tmp = tmp.Replace("\"", " ");
            if (Length > 0 && tmp.Length > Length)
            {
                tmp = tmp.Substring(0, Length);
                // A doubled '' split by the cut is dropped whole.
                if ((tmp.Length - tmp.TrimEnd('\'').Length) % 2 == 1) tmp = tmp.Substring(0, tmp.Length - 1);
            }
            return "'" + tmp + "'";
        }

        /// <summary>
        /// Méthode doublant les ' d'une valeur littérale sql
        /// </summary>
        /// <param name="Chaine"></param>
        /// <returns></returns>
        private static string SqlEscape(string Chaine)
        {
            if (Chaine == null) return "";
            return Chaine.Replace("'", "''");
        }

        /// <summary>
        /// Méthode doublant les ] d'un nom sql entre crochets
        /// </summary>
        /// <param name="Chaine"></param>
        /// <returns></returns>
        private static string SqlEscapeName(string Chaine)
        {
            if (Chaine == null) return "";
            return Chaine.Replace("]", "]]");
        }

        /// <summary>
        /// Méthode permettant de transformer une chaine de caractère au format date sql en date
        /// </summary>
        /// <param name="sqlDate"></param>
        /// <returns></returns>

        public DateTime DateTimeFromSql(object sqlDate)
        {
            try
            {
                if (sqlDate == null) return new DateTime(1900, 1, 1);
                string d = sqlDate.ToString();
                // Fixed positions: day 0-1, month 3-4, year 6-9, hour 11-12, minute 14-15, second
                // 17-18; any shorter or differently laid out string falls into the catch.
                int dd = int.Parse(d.Substring(0, 2));
                int mm = int.Parse(d.Substring(3, 2));
                int yy = int.Parse(d.Substring(6, 4));

                int hh = int.Parse(d.Substring(11, 2));
                int mi = int.Parse(d.Substring(14, 2));
                int ss = int.Parse(d.Substring(17, 2));
                return new DateTime(yy, mm, dd, hh, mi, ss);
            }
            catch
            {
                // The 1900, 1, 1 value serves as the empty date throughout this class;
                // SqlDateToSql turns it back into NULL.
                return new DateTime(1900, 1, 1);
            }
        }

        /// <summary>
        /// Méthode permettant de mettre en forme un doublé pour Sql
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string SqlDouble(double num)
        {
            // ToString uses the current culture, so a decimal comma is turned into the dot SQL
            // expects, e.g. 3,5 becomes 3.5.
            return num.ToString().Replace(",", ".");

        }


        /// <summary>
        /// Méthode permettant De passer d'une date Vba à une date sql
        /// </summary>
        /// <param name="DateOrg"></param>
        /// <returns></returns>
        public string SqlDateToSql(DateTime DateOrg)
        {
            if (DateOrg == new DateTime(1900, 1, 1)) return "NULL";
            String dt;
            // The text depends on the current culture's short date and time patterns, and the
            // server must read it the same way.
            dt = DateOrg.ToShortDateString() + " " + DateOrg.ToShortTimeString();
            return "'" + dt + "'";
        }

        /// <summary>
        /// Méthode permettant de transformer une chaine de caractère au format date sql en date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>

        public DateTime SqlDateFromSql(string date)
        {
            DateTime rtn;
            // Parsing uses the current culture; anything unparsable gives the 1900, 1, 1 empty
            // date.
            if (!DateTime.TryParse(date, out rtn)) return new DateTime(1900, 1, 1);
            return rtn;
        }


        /// <summary>
        /// Propriété en lecture seule pour l'obtention du repertoire des fichiers de la base de donnees courante
        /// </summary>
        public string SqlServerDirectory
        {
            get
            {
                try
                {
                    // sp_helpfile run from master lists master's files; the last row's file is
                    // used and a trailing \DATA folder is removed to reach the instance folder.
                    // Fewer than two rows gives an empty string.
                    string q = "USE master;EXEC sp_helpfile;";
                    var Rows = GetDataRows(q);
                    if (Rows == null) return "";
                    if (Rows.Count < 2) return "";
                    FileInfo fi = new FileInfo(Rows[Rows.Count - 1]["filename"].ToString());
                    string tmp = fi.DirectoryName;
                    if (tmp.ToUpper().EndsWith("DATA")) tmp = tmp.Replace("\\DATA", "");
                    return tmp;
                }
                catch (Exception errTmp)
                {
                    throw new Exception("SqlServerDirectory", errTmp);
                }
            }
        }

        /// <summary>
        /// Méthode construisant la chaine de connexion à la base de donnees
        /// </summary>
        /// <returns></returns>
        public String GetConnectionString()
        {
            // MultipleActiveResultSets=True lets the shared connection run further commands while
            // a reader opened by ExistTable or GetSchemaTable is still open; TCP/IP is the only
            // transport, so no Network Library is named.
            var myConnString = "Data Source=" + mySession.Conf.SqlConnection.Server + ";Initial Catalog=" + mySession.Conf.SqlConnection.DataBaseName + ";User ID=" + mySession.Conf.SqlConnection.User + ";Password=" + mySession.Conf.SqlConnection.PassWord + ";Connect Timeout=" + mySession.Conf.SqlConnection.TimeOut + ";Trusted_Connection=False; MultipleActiveResultSets=True;";
            return myConnString;
        }


        /// <summary>
        /// Propriété indiquant le nom de la base de donnees de la connexion courante
        /// </summary>
        public string DataBaseName
        {
            get
            {
                return mySession.Conf.SqlConnection.DataBaseName;
            }
            set
            {
                try
                {
                    // The name is stored in the configuration first, so temporary connections pick
                    // it up through GetConnection even with no shared connection.
                    mySession.Conf.SqlConnection.DataBaseName = value;

                    if (_connection == null) return;
                    _connection.ChangeDatabase(mySession.Conf.SqlConnection.DataBaseName);
                }
                catch (Exception errTmp)
                {
                    throw new Exception("mySession.Cbdd.DataBaseName", errTmp);
                }
            }
        }


        /// <summary>
        /// Méthode qui permet de retourner un DataTable suite à une requête SQL
        /// </summary>
        /// <param name="cmd">Requête SQL</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableFromCommand(SqlCommand cmd)
        {
            SqlConnection conn = null;
            try
            {
                // The command passed in is disposed here along with the adapter, so the caller
                // cannot reuse it.
                conn = GetConnection();
                cmd.Connection = conn;
                cmd.Transaction = _transaction;

                using (DataSet ds = new DataSet())
                {
                    SqlDataAdapter Da = new SqlDataAdapter(cmd);
                    Da.Fill(ds);
                    Da.Dispose();
                    cmd.Dispose();
                    // Both "no result set" and "no rows" return null.
                    if (ds.Tables.Count == 0) return null;
                    if (ds.Tables[0].Rows.Count == 0) return null;
                    return ds.Tables[0];
                }
            }
            catch (SqlException errSql)
            {
                throw new Exception("mySession.Cbdd.GetDataTableFromCommand", errSql);
            }
            finally
            {
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }


        public int GetLastId(string Table, string Field)
        {
            try
            {
                DataRow row = GetDataRow("SELECT MAX ([" + SqlEscapeName(Field) + "]) FROM [" + SqlEscapeName(Table) + "]");
                // MAX over an empty table returns one row holding DBNull: no id yet, -1.
                if (row == null || row[0] == DBNull.Value) return -1;
                return int.Parse(row[0].ToString());
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.GetLastId", errTmp);
            }
        }


        /// <summary>
        /// Méthode créant la table de journalisation si elle n'existe pas
        /// </summary>
        /// <param name="TableName">Nom de la table de journalisation</param>
        /// <param name="TpJournal">Type de journal</param>
        private void CreateLogTable(string TableName, TypeJournal TpJournal)
        {
            try
            {
                if (!TableExists(TableName))
                {
                    string q = "CREATE TABLE [dbo].[" + TableName + "](";
                    q += "[Id] [int] IDENTITY(1,1) NOT NULL,";
                    q += "[Date] [smalldatetime] NOT NULL,";
                    q += "[Machine] [varchar](60) NOT NULL,";
                    q += "[ApplicationSource] [varchar](60) NOT NULL,";
                    q += "[Source] [varchar](100) NOT NULL,";
                    q += "[Message] [text] NOT NULL,";
                    // Only the error table gets a Stack column; an insert that names Stack needs a
                    // table created with TypeJournal.Erreur.
                    if (TpJournal == TypeJournal.Erreur) q += "[Stack] [text] NOT NULL,";
                    q += "CONSTRAINT [PK_" + TableName + "] PRIMARY KEY CLUSTERED ";
                    q += "([Id] ASC )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]";
                    q += ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                    ExecuteNonQuery(q);

                }
                // A NOT NULL column can only be added to a table that already holds rows when it
                // has a default, hence the empty-string default for Machine.
                if (GetColumnDefinition(TableName, "Machine") == null)
                    ExecuteNonQuery("ALTER TABLE " + TableName + " ADD Machine [varchar](60) NOT NULL DEFAULT ''");
            }
            catch
            {
            }
        }


        /// <summary>
        /// Méthode permettant de cloner une table 
        /// </summary>
        /// <param name="dtOrg"></param>
        /// <returns></returns>
        public DataTable TableClone(DataTable dtOrg)
        {
            // Clone copies only the schema; ImportRow then copies each row with its values and row
            // state.
            DataTable Clone = dtOrg.Clone();
            try
            {
                foreach (DataRow dr in dtOrg.Rows)
                {
                    Clone.ImportRow(dr);
                }
                return Clone;
            }
            catch (Exception errTmp)
            {
                throw new Exception("mySession.Cbdd.TableClone", errTmp);
            }
        }

        /// <summary>
        /// Méthode limitant le nombre de lignes d'une table en supprimant les plus anciennes
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="IdField"></param>
        /// <param name="MaxLines"></param>
        private void SetTableLimits(string TableName, string IdField, int MaxLines)
        {
            try
            {
                //obtenir le max et le min
                string q = "SELECT MIN(" + IdField + ") as [Min], MAX(" + IdField + ") AS [Max] FROM " + TableName;
                var Row = GetDataRow(q);
                if (Row == null) return;

                // A table with no rows still returns one row here, with DBNull in both columns, so
                // these casts throw and the catch leaves the table untouched.
                int min = (int)Row["Min"];
                int max = (int)Row["Max"];

                // Worked example: Min 1, Max 2005, MaxLines 2000 gives Diff 4, so the loop deletes
                // ids 1 to 5, one statement per id; an id already missing in that range deletes
                // nothing but still counts.
                int Diff = (max - min) - MaxLines;

                while (Diff >= 0)
                {
                    q = "DELETE FROM " + TableName + " WHERE " + IdField + " = " + min.ToString();

                    ExecuteNonQuery(q);
                    min = min + 1;
                    Diff = Diff - 1;
                }


            }
            catch
            {

            }
        }

        public void WriteError(string TableName, string Source, Exception Ex, int rowMax = MAX_LINE_LOG)
        {
            try
            {
                //Create table if not exists
                CreateLogTable(TableName, TypeJournal.Erreur);

                //supression des résultats en trop
                SetTableLimits(TableName, "Id", rowMax);

                //poste
                string poste = mySession.Conf.Poste;

                //write row
                using (var cmd = new System.Data.SqlClient.SqlCommand())
                {
                    cmd.CommandText = "INSERT INTO Errors (Date, Machine, ApplicationSource, Source, Message, Stack) VALUES (@Date, " + SqlText(poste) + ", " + SqlText(TableName) + ", " + SqlText(Source) + ", " + SqlText(mySession.Error.GetFullErrorMessage(Ex)) + ", " + SqlText(Ex.StackTrace) + ")";
                    // The date goes in as a parameter so it does not depend on the
                    // culture-formatted strings produced by SqlDateToSql.
                    var prmDate = new System.Data.SqlClient.SqlParameter("@Date", DateTime.Now);
                    cmd.Parameters.Add(prmDate);
                    ExecuteCommand(cmd);
                }

            }
            catch
            {

            }


        }

        public void WriteJournal(string TableName, string Source, string MessageInfo, int rowmax = MAX_LINE_LOG)
        {
            try
            {
                //Create table if not exists
                CreateLogTable(TableName, TypeJournal.Journal);

                //supression des résultats en trop
                SetTableLimits(TableName, "Id", rowmax);

                //poste
                string poste = mySession.Conf.Poste;
                // Unlike WriteError, an empty or null workstation name is replaced with "SERVER"
                // before insertion.
                if (poste == null || poste == "") poste = "SERVER";

                //write row
                using (SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                {
                    cmd.CommandText = "INSERT INTO Journal (Date, Machine, ApplicationSource, Source, Message) VALUES (@Date, " + SqlText(poste) + ", " + SqlText(TableName) + ", " + SqlText(Source) + ", " + SqlText(MessageInfo) + ")";

                    var prmDate = new System.Data.SqlClient.SqlParameter("@Date", DateTime.Now);
                    cmd.Parameters.Add(prmDate);
                    ExecuteCommand(cmd);
                    cmd.Dispose();

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Propriété de lecture écriture pour la connexion courante en cas de controle d'une BDD versionniste
        /// </summary>
        public System.Data.SqlClient.SqlConnection Connection
        {
            get { return _connection; }
            // An assigned connection becomes the shared one: it is not opened here, gets no
            // StateChange handler, and Disconnect will close and dispose it.
            set { _connection = value; }
        }

        /// <summary>
        /// Methode permettant d'obtenir les description des champ de la table des clients
        /// </summary>
        /// <returns></returns>
        public Hashtable GetDescriptionFields(string TableName = "Clients")
        {

            var conn = GetConnection();
            try
            {
                string q = "";
                // USE pins the query to the database the connection is currently on.
                if (conn != null) q += "USE [" + SqlEscapeName(conn.Database) + "]" + Environment.NewLine;
                // Ordering by ex.value puts columns without a description first.
                q += "SELECT [Table Name] = OBJECT_NAME(c.object_id), [Column Name] = c.name, [Description] = ex.value FROM sys.columns c LEFT OUTER JOIN sys.extended_properties ex ON ex.major_id = c.object_id AND ex.minor_id = c.column_id AND ex.name = 'MS_Description' WHERE OBJECTPROPERTY(c.object_id, 'IsMsShipped')=0 AND OBJECT_NAME(c.object_id) = '" + SqlEscape(TableName) + "' ORDER BY ex.value";
                var Table = GetDataTable(q);
                if (Table == null) throw new Exception("Erreur sur l'obtention de la table de description des champs");

                // The shared table is cleared and refilled, so earlier references to it see the
                // new contents.
                tradChampsBDD.Clear();
                foreach (DataRow dr in Table.Rows)
                {
                    try
                    {
                        // A column without a description has DBNull, whose ToString gives an empty
                        // string, so it maps to "".
                        tradChampsBDD.Add(dr["Column Name"].ToString(), dr["Description"].ToString());
                    }
                    catch
                    {
                        tradChampsBDD.Add(dr["Column Name"].ToString(), dr["Column Name"].ToString());
                    }
                }

                return tradChampsBDD;

            }
            catch (Exception errTmp)
            {
                throw new Exception("GetDescriptionFields", errTmp);
            }
            finally
            {
                if (_connection == null && conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }


        }

        public void SetDescriptionField(string TableName, string ColumnName, string Description, System.Data.SqlClient.SqlConnection callerConnection = null)
        {
            try
            {
                // sp_addextendedproperty raises an error when the description already exists; that
                // error, like any other here, is swallowed.
                string q = @"EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'" + SqlEscape(Description) + "' , @level0type=N'SCHEMA', @level0name=N'DBO', @level1type=N'TABLE', @level1name=N'" + SqlEscape(TableName) + "', @level2type=N'COLUMN', @level2name=N'" + SqlEscape(ColumnName) + "'";
                // The statement runs through mySession.Cbdd, so it uses that instance's connection
                // and transaction rather than this one's.
                mySession.Cbdd.ExecuteNonQuery(q);

            }
            catch
            {

            }
        }
        #endregion


















    }


    public class ColumnDefinition
    {
        public string TableName = "";
        public string ColumnName = "";
        public int ColumnLength = 0;
        public string ColumnType = "";
        /// <summary>
        /// GetColumnDefinition never sets this field, so it keeps true.
        /// </summary>
        public bool IsNullable = true;



        public ColumnDefinition()
        {


        }


    }
}
