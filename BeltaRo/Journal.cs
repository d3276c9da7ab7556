/*
 * Writes an informational message to an XML file, to the event log, or to both, depending on the
 * writing mode chosen at construction, through DataStreamCommon. In the EventOnly and DataSetOnly
 * modes it stops after that single target. Every other mode, WriteErrorOnly (the default)
 * included, also writes to the database journal table through mySession.Cbdd. Any failure is
 * swallowed, so logging never throws to the caller.
 */
using System.Diagnostics;
using System.Windows.Forms;
namespace BeltaRo
{
    public class Journal
    {
        private TypeWritingLogAndError _type_writing;
        private string _file_name;
        private int _rows_max = 1000;
        private string _table_name = "Journal";

        public const int ROWS_MAX_MIN = 1000;
        public const int ROWS_MAX_MAX = 2000;


        public Journal(string TableName = "Journal", TypeWritingLogAndError TypeWrite = TypeWritingLogAndError.WriteErrorOnly)
        {
            // Whatever the constructor is given, the row limit is always ROWS_MAX_MAX (2000),
            // which replaces the field's initial 1000.
            _rows_max = ROWS_MAX_MAX;
            _table_name = TableName;
            _type_writing = TypeWrite;
            // The XML file sits in mySession.PathLocalFiles, so ApplicationName must be set before
            // this constructor runs.
            _file_name = mySession.PathLocalFiles + @"\" + mySession.ApplicationName + "_Journal.xml";
        }


        public void WriteJouralLog(string Source, string MessageInfo)
        {
            DataStreamCommon DSCommon = new DataStreamCommon();
            try
            {
                if (_type_writing == TypeWritingLogAndError.EventOnly)
                {
                    DSCommon.WriteEvent(Source, MessageInfo, EventLogEntryType.Information);
                    return;
                }
                if (_type_writing == TypeWritingLogAndError.DataSetOnly)
                {
                    DSCommon.WriteLog(_file_name, Source, MessageInfo);
                    return;
                }
                if (_type_writing == TypeWritingLogAndError.All || _type_writing == TypeWritingLogAndError.DataSet)
                {
                    DSCommon.WriteLog(_file_name, Source, MessageInfo);
                    
                }
                if (_type_writing == TypeWritingLogAndError.All || _type_writing == TypeWritingLogAndError.Event)
                {
                    DSCommon.WriteEvent(Source, MessageInfo, EventLogEntryType.Information);

                }
                // Reached by every mode except EventOnly and DataSetOnly, which return earlier.
                // The table name and the 2000-row limit go to the database layer.
                mySession.Cbdd.WriteJournal(_table_name, Source, MessageInfo, _rows_max);
            }
            catch
            {
                
            }
        }

       
    }
}
