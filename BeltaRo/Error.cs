/*
 * Formats an exception chain into one message and records it in the modes chosen at construction:
 * a message box, an XML file, the Windows event log and/or a database table. WriteError decides
 * which of these targets receive the message, and its catch makes every logging failure silent.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace BeltaRo
{
    /// <summary>
    /// Writes exceptions to an XML file, the Windows event log and/or the Errors table, chosen by
    /// the mode given at construction (same targets as Journal).
    /// </summary>
    public class Error
    {
        private TypeWritingLogAndError _type_writing;
        private string _file_name;
        private string _table_name = "Errors";

        public Error(string TableName = "Errors", TypeWritingLogAndError TypeWrite = TypeWritingLogAndError.WriteErrorOnly)
        {
            _table_name = TableName;
            _type_writing = TypeWrite;
            // The path is built once, so mySession must already be initialised when an Error is
            // constructed.
            _file_name = mySession.PathLocalFiles + @"\" + mySession.ApplicationName + "_Errors.xml";
        }

        /// <summary>
        /// Message de l'exception suivi de ceux des exceptions internes
        /// </summary>
        public static string GetFullErrorMessage(Exception Ex)
        {
            // Walks down the InnerException chain: an outer "A" wrapping "B" gives "A -> B", and a
            // null exception gives "".
            string msg = "";
            while (Ex != null)
            {
                msg += (msg == "" ? "" : " -> ") + Ex.Message;
                Ex = Ex.InnerException;
            }
            return msg;
        }

        /// <summary>
        /// Appel par l'instance (mySession.Error.GetFullErrorMessage) ; « in » la distingue de la statique
        /// </summary>
        public string GetFullErrorMessage(in Exception Ex)
        {
            return Error.GetFullErrorMessage(Ex);
        }

        public void WriteError(string Source, Exception Ex, bool ShowMessage = true)
        {
            DataStreamCommon DSCommon = new DataStreamCommon();
            // The empty catch means a failed message box or write ends the call quietly, skipping
            // any targets not yet written.
            try
            {
                if (ShowMessage)
                    MessageBox.Show(Source + " : " + Error.GetFullErrorMessage(Ex), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // EventOnly and DataSetOnly return early, so they never reach the table write.
                if (_type_writing == TypeWritingLogAndError.EventOnly)
                {
                    DSCommon.WriteEvent(Source, Error.GetFullErrorMessage(Ex), EventLogEntryType.Error);
                    return;
                }
                if (_type_writing == TypeWritingLogAndError.DataSetOnly)
                {
                    DSCommon.WriteLog(_file_name, Source, Error.GetFullErrorMessage(Ex));
                    return;
                }
                if (_type_writing == TypeWritingLogAndError.All || _type_writing == TypeWritingLogAndError.DataSet)
                    DSCommon.WriteLog(_file_name, Source, Error.GetFullErrorMessage(Ex));
                if (_type_writing == TypeWritingLogAndError.All || _type_writing == TypeWritingLogAndError.Event)
                    DSCommon.WriteEvent(Source, Error.GetFullErrorMessage(Ex), EventLogEntryType.Error);
                // Every mode not returned above ends here, so the table is written for All,
                // DataSet and Event as well as WriteErrorOnly.
                mySession.Cbdd.WriteError(_table_name, Source, Ex);
            }
            catch
            {
            }
        }
    }
}
