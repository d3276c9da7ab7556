/*
 * Keeps a capped, time-stamped log in an XML file that carries its own schema. DataStream either
 * reloads the file into a DataSet or, when the file is missing, builds a table whose column 0 is a
 * DateTime named Date followed by string columns. Each write drops the oldest rows, appends one
 * row stamped with the current time and rewrites the whole file. DataStreamCommon.WriteLog opens a
 * fresh DataStream per call, and _WriteEvent writes to the Windows event log under the application
 * name.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;

namespace BeltaRo
{
    public class DataStream
    {
        protected const int ROWS_MAX = 1000;
        protected int _rows_max;
        protected string _file_name;
        private DataSet _ds;
        private DataTable _dt;
        private string _table_name;
        private string _dataset_name;
        private string[] _col_names;
        /// <summary>
        /// Leaves _col_names null, so a first write to a missing file names its columns Info2,
        /// Info3 and so on (see CreateDataSet(int)).
        /// </summary>
        public DataStream(string FileName)
        {
            InitLocalValues();
            _file_name = FileName;
        }
        public DataStream(string FileName, string DataSetName, string TableName, string[] ColNames, int RowsMax = ROWS_MAX)
        {
            IntiDataSet(DataSetName, TableName, ColNames, RowsMax);
            _file_name = FileName;
        }
        protected void IntiDataSet(int RowsMax)
        {
            InitLocalValues(RowsMax);
        }
        protected void IntiDataSet(string[] ColNames, int RowsMax = ROWS_MAX)
        {
            InitLocalValues(RowsMax);
            InitColName(ColNames);
        }
        protected void IntiDataSet(string TableName, string[] ColNames, int RowsMax = ROWS_MAX)
        {
            InitLocalValues(RowsMax);
            InitColName(ColNames);
            _table_name = TableName;
        }
        protected void IntiDataSet(string DataSetName, string TableName, string[] ColNames, int RowsMax = ROWS_MAX)
        {
            InitLocalValues(RowsMax);
            InitColName(ColNames);
            _table_name = TableName;
            _dataset_name = DataSetName;
        }
        private void InitLocalValues(int RowsMax = ROWS_MAX)
        {
            _ds = new DataSet();
            _rows_max = RowsMax;
            _col_names = null;
            _dataset_name = "DataSet";
            _table_name = "Table";
        }
        /// <summary>
        /// Prepends "Date" for the timestamp column, e.g. {"A","B"} becomes {"Date","A","B"}; a
        /// null ColNames throws.
        /// </summary>
        private void InitColName(string[] ColNames)
        {
            _col_names = new string[ColNames.Length + 1];
            _col_names[0] = "Date";
            for (int i = 1; i <= ColNames.Length; i++)
                _col_names[i] = ColNames[i - 1];
        }
        /// <summary>
        /// Column 0 is always named Date and typed DateTime, whatever _col_names[0] holds; the
        /// remaining names become string columns. Any exception yields false.
        /// </summary>
        private bool CreateDataSet()
        {
            try
            {
                _ds = new DataSet(_dataset_name);
                _dt = new DataTable(_table_name);
                DataColumn dtCol = new DataColumn("Date",typeof(DateTime));
                _dt.Columns.Add(dtCol);
                for (int i = 1; i < _col_names.Length; i++)
                {
                    dtCol = new DataColumn(_col_names[i], typeof(String));
                    _dt.Columns.Add(dtCol);
                }
                _ds.Tables.Clear();
                _ds.Tables.Add(_dt);
                return true;
            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// Only fills names when none were set. For Length 2 it builds {"Info1","Info2","Info3"},
        /// and since CreateDataSet skips index 0, the table gets Date, Info2, Info3.
        /// </summary>
        private bool CreateDataSet(int Length)
        {
            if (_col_names == null)
            {
                _col_names = new string[Length + 1];
                for (int i = 0; i <= Length; i++)
                    _col_names[i] = "Info" + (i + 1).ToString();
            }
            return CreateDataSet();
        }    
        /// <summary>
        /// The whole file is read and rewritten on each call. An existing file's own schema wins
        /// over any column names given to the constructor. Cols must not hold more values than the
        /// table has non-date columns, or Add throws.
        /// </summary>
        public bool WriteDataSet(string[] Cols)
        {
            try
            {
                if (!File.Exists(_file_name))
                {
                    CreateDataSet(Cols.Length);
                    if (_ds == null) return false;
                }
                else
                {
                    _ds = new DataSet();
                    _ds.ReadXml(_file_name,XmlReadMode.ReadSchema);
                    _dt = _ds.Tables[0];
                }
                DataRowCollection dtRows = _dt.Rows;
                // Removes from the front until Count is at most _rows_max - 1, so after the add
                // the file holds at most _rows_max rows. With 1000 rows and the default cap, one
                // row goes and 1000 remain.
                RemoveRows(dtRows,_rows_max - 1);
                DateTime dtCur = System.DateTime.Now;
                object[] Vals = new object[Cols.Length + 1];
                Vals[0] = System.DateTime.Now;
                for (int i=1; i <= Cols.Length; i++)
                    Vals[i] = Cols[i-1];
                dtRows.Add(Vals);
                // WriteSchema is what lets the next ReadXml with ReadSchema restore the DateTime
                // type of column 0.
                _ds.AcceptChanges();
                _ds.WriteXml(_file_name,XmlWriteMode.WriteSchema);
                _ds.Dispose();
                return true;
            }
            catch (Exception er)
            {
                throw new Exception("Erreur à DataStream.WriteDataSet",er);
            }
        }
        /// <summary>
        /// Each row is turned into strings and written by a separate call, so the file is reloaded
        /// and rewritten once per row. Every value, including an existing Date, shifts one column
        /// right behind a fresh timestamp.
        /// </summary>
        public bool WriteDataSet(DataRowCollection dtRows)
        {
            try
            {
                for (int i = 0; i < dtRows.Count; i++)
                {
                    string[] Cols = new string[dtRows[i].ItemArray.Length];
                    for (int q=0; q < dtRows[i].ItemArray.Length; q ++)
                    {
                        Cols[q] = dtRows[i][q].ToString();
                    }
                    WriteDataSet(Cols);
                }
                return true;
            }
            catch (Exception er)
            {
                throw new Exception("Erreur à DataStream.WriteDataSet",er);
            }
        }          
        /// <summary>
        /// Returns null when the file is missing; otherwise rereads it and replaces the cached _ds
        /// and _dt.
        /// </summary>
        public DataTable GetDataTable()
        {
            if (!File.Exists(_file_name)) return null;
            _ds = new DataSet();
            _ds.ReadXml(_file_name,XmlReadMode.ReadSchema);
            _dt = _ds.Tables[0];
            return _dt;
        }
        public DataRowCollection DataRows
        {
            get
            {
                try
                {
                    if (!File.Exists(_file_name)) return null;
                    // Once _dt is set, by a read or a write, its in-memory rows are returned
                    // instead of rereading the file.
                    return (_dt ?? GetDataTable()).Rows;
                }
                catch (Exception er)
                {
                    throw new Exception("Erreur à DataStream.GetDataRows.Get",er);
                }
            }
            // Ignores the assigned value and only clears the rows of the cached _dt, without
            // touching the file. With no cached table, the wrapped error is thrown.
            set
            {
                try
                {
                    _dt.Rows.Clear();
                }
                catch (Exception er)
                {
                    throw new Exception("Erreur à DataStream.GetDataRows.Set", er);
                }
            }
        }
        /// <summary>
        /// Removes Count - max rows from index 0, oldest first; max must be at least zero.
        /// </summary>
        private void RemoveRows(DataRowCollection rows, int max)
        {
            for (int mx = rows.Count; mx > max; mx--)
                rows.RemoveAt(0);
        }
    }

    public class DataStreamCommon
    {
        // Methods
        public DataStreamCommon()
        {
        }
        public void WriteLog(string FileName, string Source, string MessageInfo)
        {
            DataStream ds = new DataStream(FileName);
            string[] Cols = new string[2];
            Cols[0] = Source;
            Cols[1] = MessageInfo;
            ds.WriteDataSet(Cols);
        }
        public void _WriteEvent(string sLog, string sEvent, EventLogEntryType EventType)
        {
            try
            {
                string str = mySession.ApplicationName;
                // A missing source is registered against the log named sLog before writing.
                // Failures are rethrown wrapped with the message WriteEvent.
                if (!EventLog.SourceExists(str))
                {
                    EventLog.CreateEventSource(str, sLog);
                }
                EventLog.WriteEntry(str, sEvent, EventType);
            }
            catch (Exception er)
            {
                throw new Exception("WriteEvent",er);
            }
        }
        public void WriteEvent(string sLog, string sEvent,EventLogEntryType EventType)
        {
        }
    }
}
