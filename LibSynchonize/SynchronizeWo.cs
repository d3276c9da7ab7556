/*
 * Runs one cycle of file-based synchronisation between the local database and an FTP server.
 * DoJobSync checks its preconditions, opens one FTP client and one SqlConnection for the cycle,
 * downloads first and uploads second. On the download side, GetFilesFromServer asks
 * MakeDirectoryForEtab to gather this establishment's files into its own FTP folder, then
 * decompresses each .wogz into Names.PATH_TEMP and passes it to a Treat_ method chosen by the
 * file's ending. On the upload side, each SetFile method selects flagged rows, writes them as XML
 * with schema, gzips the result to a .wogz file in PATH_TEMP and clears the flag;
 * EnvoiDesFichiersEnAttente then uploads every .wogz found there. The fields _ftp, mConn and
 * _directory_out are shared by these methods and are set only during DoJobSync and
 * MakeDirectoryForEtab, so the helpers depend on that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BeltaRo;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Globalization;


namespace LibSynchonize
{
    public partial class SynchronizeWo
    {
        /// <summary>
        /// Shared error log for the whole cycle. Catch blocks write the exception under a text
        /// label and then carry on, so failures never leave DoJobSync as exceptions.
        /// </summary>
        private Error _error_sync = new Error("Errors");
        /// <summary>
        /// Journal that traces each downloaded or uploaded file, each SMS job and each loyalty
        /// update from another point of sale.
        /// </summary>
        private Journal _journal_log = new Journal("Journal");
        /// <summary>
        /// Opened by DoJobSync for the cycle and closed in its finally. Methods that build a
        /// SqlCommand and call ExecuteNonQuery on it directly attach this connection; the others
        /// run their SQL through mySession.Cbdd.
        /// </summary>
        private SqlConnection mConn = null;

        /// <summary>
        /// Created anew in each DoJobSync call. MakeDirectoryForEtab, GetFilesFromServer and
        /// EnvoiDesFichiersEnAttente all read this instance, so they only work after DoJobSync has
        /// assigned it.
        /// </summary>
        private FTPUtilities _ftp;

        /// <summary>
        /// Current remote folder. MakeDirectoryForEtab points it at "out/" plus the formatted
        /// establishment id, and GetFilesFromServer downloads and deletes files there.
        /// EnvoiDesFichiersEnAttente reassigns it for each routed file, so its value is whatever
        /// the last of these methods left.
        /// </summary>
        private string _directory_out = "out";

        /// <summary>
        /// One synchronisation cycle, driven by the thread object passed in. ParentThread.IsActive
        /// serves as a busy flag: a call made while a cycle is still running returns at once, and
        /// the finally always clears the flag when a cycle ends.
        /// </summary>
        public void DoJobSync(mThread ParentThread)
        {
            // This return comes before the try, so the finally does not run and the flag held by
            // the cycle already in progress is left untouched.
            if (ParentThread.IsActive) return;
            try
            {
                // The flag is set before the checks below. Each early return inside the try still
                // passes through the finally, which clears it.
                ParentThread.IsActive = true;

                // Without a positive establishment code there is nothing to sync, because every
                // file name and FTP folder used below is built from that code.
                if (mySession.ParamsCommuns.CodeEtablissement <= 0) return;

                // Both directions are switched off in configuration, so the cycle does nothing.
                if ((!mySession.Conf.MustSyncDn) && (!mySession.Conf.MustSyncUp)) return;

                // Reachability test before the FTP session is opened. If the server cannot be
                // reached, the cycle ends without writing to the error log.
                if (!WEBUtilities.Ping(FTPUtilities.FtpIpFileServer, false).ConnectedToWeaponOffice)
                    return;

                // Builds the FTP client from the static server address and credentials. The last
                // argument, false, is passed through as given.
                _ftp = new FTPUtilities(FTPUtilities.FtpIpFileServer, FTPUtilities.FtpUser, FTPUtilities.FtpPwd, false);

                // The connection string comes from the session's database object. If Open throws,
                // the catch below logs it and the finally still tries to close.
                mConn = new SqlConnection( mySession.Cbdd.GetConnectionString());
                mConn.Open();

                // Stays true when download is disabled, so uploading can still happen. It turns
                // false only when GetFilesFromServer reports a failure, and then the upload is
                // skipped for this cycle.
                bool GetServeurOK = true;
                // ########################
                // Récupération des fichiers
                // ########################
                if (mySession.Conf.MustSyncDn)
                {
                    // Returns false when the server stops answering the ping or when an exception
                    // reaches its outer catch, for example after a failed folder listing.
                    GetServeurOK = GetFilesFromServer();

                }

                // #####################
                // envoi des fichiers
                // #####################

                if (mySession.Conf.MustSyncUp && GetServeurOK)
                {

                    // The SetFile methods only produce .wogz files in PATH_TEMP, and nothing
                    // leaves the machine until the final call. Each one catches its own errors, so
                    // a failing export does not stop the exports after it.
                    SetFileClientsInTemp();
                    SetFileConfigInTemp();
                    SetFileJobsInTemp();
                    SetFileCampagnesWebInTemp();
                    SetFileChequeOtherEtab();
                    SetFileFidAutreEtab();
                    SetFileDeletedClientsInTemp();
                    // Must come last. It uploads every .wogz present in PATH_TEMP, which includes
                    // files created earlier in this cycle and files left behind by a failed upload
                    // in an earlier cycle.
                    EnvoiDesFichiersEnAttente();
                }
            }

            catch (Exception ex)
            {
                // Only failures from the setup steps land here, such as opening the connection or
                // creating the FTP client. The step methods catch their own exceptions.
                _error_sync.WriteError("DoJobSyncWO", ex);
            }
            finally
            {
                // Close is wrapped in an empty catch because mConn may never have been assigned
                // when setup returned early or threw. Any error from Close is ignored.
                try
                { mConn.Close(); }
                catch { }

                // Forces a garbage collection at the end of every cycle, whatever the outcome.
                GC.Collect();

                // Cleared last so that the next call to DoJobSync can start a new cycle.
                ParentThread.IsActive = false;
            }
        }

        // -----------------------------------------------
        private void SetFileFidAutreEtab()
        {
            // Exports spending recorded here against badges from other establishments. Each
            // HistoriqueAutrePv row with Utilise = 0 becomes its own compressed file, addressed to
            // the establishment encoded in the badge, and the table is marked used once every row
            // has been written.
            try
            {
                string sql = "SELECT * FROM HistoriqueAutrePv WHERE Utilise = 0";
                DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                // When there are no rows, or the query returns null, no file is written and the
                // table is not updated.
                if (rows == null || rows.Count == 0) return;

                foreach (System.Data.DataRow row in rows)
                {
                    // The badge string is loaded into a CodeBarre object so that its
                    // CodeEtablissement can be read. That code becomes the file name prefix, and
                    // EnvoiDesFichiersEnAttente uses the prefix to pick the receiving
                    // establishment's FTP folder.
                    BeltaRo.CodeBarre cb = new BeltaRo.CodeBarre();
                    cb.BarCode = row["badge_hap"].ToString();

                    // The name is the issuing establishment code, "-", the row id, "-", a
                    // yyyyMMdd_HHmmss timestamp and ExtFileFidAutrePV. For establishment 12 and
                    // row 345 this gives "12-345-<timestamp>" followed by the extension. The row
                    // id keeps names distinct when several rows are written in the same second.
                    string FichierActuel = Names.PATH_TEMP + @"\" + cb.CodeEtablissement.ToString() + "-" + row["id_hap"].ToString() + "-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Names.ExtFileFidAutrePV;
                    // This column layout is what Treat_FID on the receiving side checks for: it
                    // needs id, PV and eur, and reads date when present.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("date", typeof(string));
                    dt.Columns.Add("id", typeof(string));
                    dt.Columns.Add("eur", typeof(float));
                    dt.Columns.Add("PV", typeof(string));

                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);

                    // date_hap is parsed with the current culture. A value that does not parse
                    // throws out of the loop into the catch, so the final UPDATE is skipped and
                    // every row keeps Utilise = 0 for the next cycle, including rows whose files
                    // were already written.
                    DateTime dt1 = DateTime.Parse(row["date_hap"].ToString());
                    // The DataTable converts each value to its column type: the date becomes text
                    // and the amount text becomes a float. PV carries this establishment's own
                    // code, which tells the receiver where the money was spent.
                    dt.Rows.Add(dt1, row["badge_hap"].ToString(), row["montant_hap"].ToString(), mySession.ParamsCommuns.CodeEtablissement.ToString());
                    // WriteSchema stores the column types inside the XML, so ReadXml on the other
                    // side rebuilds the same typed table.
                    ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                    // Only the compressed .wogz copy is kept in PATH_TEMP. The upload step sends
                    // it later.
                    GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                    File.Delete(FichierActuel);

                    ds.Dispose();
                }

                // There is no WHERE clause, so every row is marked used once the loop has finished
                // without an exception.
                sql = "UPDATE HistoriqueAutrePv SET Utilise = 1";
                mySession.Cbdd.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("SetFileFidAutreEtab", ex);
            }

        }

        // -----------------------------------------------
        private void SetFileChequeOtherEtab()
        {
            // Forwards records of cheques used here to the establishment that issued them, writing
            // one file per ChequesAutreEtab row with Sent_cae = 0. Rows whose destination is this
            // establishment are not sent: their cheque ids are collected in IdTotal and handled by
            // the cleanup loop after the main loop.
            using (System.Data.SqlClient.SqlCommand MyCmd = new SqlCommand())
            {
                try
                {
                    // Sent_cae = 0 marks rows that have not been forwarded yet.
                    string sql = "SELECT * FROM ChequesAutreEtab WHERE Sent_cae = 0";
                    DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                    if (rows == null || rows.Count == 0) return;

                    List<string> IdTotal = new List<string>();

                    foreach (System.Data.DataRow row in rows)
                    {
                        try
                        {
                            // The destination code is compared as text with the session's
                            // establishment code turned into a string.
                            string EtabDest = row["EtabDest_cae"].ToString();

                            // A row addressed to this establishment produces no file. Its cheque
                            // id is remembered so the cleanup loop below can process it.
                            if (EtabDest == mySession.ParamsCommuns.CodeEtablissement.ToString())
                            {
                                IdTotal.Add(row["IdCheque_cae"].ToString());
                                continue;
                            }

                            // The name is destination, "-", row[0], "-", timestamp and
                            // ExtChequesAutreEtab. The destination prefix is what the upload step
                            // uses to choose the FTP folder. The same row[0] value is used as the
                            // key in the UPDATE further down.
                            string FichierActuel = Names.PATH_TEMP + @"\" + EtabDest + "-" + row[0].ToString() + "-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Names.ExtChequesAutreEtab;

                            // The column names must match those read by Treat_GetChequesFromEtabs
                            // on the receiving side: Date_cae, EtabOrg_cae and IdCheque_cae.
                            DataTable dt = new DataTable();
                            dt.Columns.Add("Date_cae", typeof(DateTime));
                            dt.Columns.Add("EtabDest_cae", typeof(string));
                            dt.Columns.Add("EtabOrg_cae", typeof(string));
                            dt.Columns.Add("IdCheque_cae", typeof(string));
                            dt.Columns.Add("Sent_cae", typeof(int));

                            // Values are copied by position from row[1] to row[5], so the source
                            // table must list date, destination, origin, cheque id and sent flag
                            // in that order after its Id column.
                            dt.Rows.Add(row[1], row[2], row[3], row[4], row[5]);

                            DataSet ds = new DataSet();
                            ds.Tables.Add(dt);

                            if (dt.Rows.Count > 0)
                            {
                                // The XML is written with its schema, then compressed, and the
                                // plain file is deleted, leaving only the .wogz for upload.
                                ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                                GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                                File.Delete(FichierActuel);
                            }

                            dt.Dispose();
                            ds.Dispose();

                            // Only this row is marked as sent, and only after its file has been
                            // written. If anything fails earlier for this row, it keeps Sent_cae =
                            // 0 and is retried on the next cycle.
                            sql = "UPDATE ChequesAutreEtab SET Sent_cae = 1 WHERE Id = " + row[0].ToString();
                            mySession.Cbdd.ExecuteNonQuery(sql);
                        }
                        catch (Exception ex)
                        {
                            // A failure on one row is logged and the loop moves on to the next
                            // row.
                            _error_sync.WriteError("Works.SetFileDeletedClientsInTemp", ex);
                        }
                    }


                    // For each cheque addressed to this establishment, rows for the same cheque
                    // addressed elsewhere are deleted, and the local rows are marked sent so they
                    // are not selected again. For example, with local code 7 and cheque 1001
                    // having rows for 7 and 9: the row for 9 is deleted and the row for 7 gets
                    // Sent_cae = 1.
                    foreach (string s_el in IdTotal)
                    {
                        sql = "DELETE FROM ChequesAutreEtab WHERE IdCheque_cae = " + mySession.Cbdd.SqlText(s_el) + " AND  EtabDest_cae <> " + mySession.ParamsCommuns.CodeEtablissement;
                        mySession.Cbdd.ExecuteNonQuery(sql);

                        sql = "UPDATE ChequesAutreEtab SET Sent_cae = 1 WHERE IdCheque_cae = " + mySession.Cbdd.SqlText(s_el) + " AND  EtabDest_cae = " + mySession.ParamsCommuns.CodeEtablissement;
                        mySession.Cbdd.ExecuteNonQuery(sql);
                    }
                }
                catch (Exception ex)
                {
                    _error_sync.WriteError("Works.SetFileChequeOtherEtab", ex);
                }
            }
        }

        // -----------------------------------------------
        private void SetFileDeletedClientsInTemp()
        {
            // Sends the list of deleted client ids held in clients_supprimes to the server as one
            // file, then empties that table.
            using (SqlCommand MyCmd = new SqlCommand())
            {
                DataSet ds = new DataSet();
                try
                {
                    // Only a null result stops here. An empty table still produces a file.
                    DataTable dt = mySession.Cbdd.GetDataTable("SELECT client_del FROM clients_supprimes");
                    if (dt == null) return;

                    // The name is code, ".", timestamp and ExtDelClients. This extension is not
                    // one of the three routed to other establishments, so the upload step sends
                    // the file to the "in" folder.
                    string FichierActuel = Names.PATH_TEMP + @"\" + mySession.ParamsCommuns.CodeEtablissement.ToString() + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Names.ExtDelClients;

                    ds.Tables.Add(mySession.Cbdd.TableClone(dt));
                    ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                    GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                    File.Delete(FichierActuel);

                    // The table is emptied through mConn only after the file has been compressed.
                    // If writing or compressing throws, the ids stay in the table and are exported
                    // again next cycle.
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = mConn;
                        cmd.CommandText = "DELETE FROM clients_supprimes";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    _error_sync.WriteError("Works.SetFileDeletedClientsInTemp", ex);
                }
                finally
                {
                    // The DataSet is disposed on every path, including the early return.
                    ds.Dispose();
                }
            }
        }

        // -----------------------------------------------
        private void SetFileJobsInTemp()
        {
            // Exports every unsent manual job as a single file, then marks all jobs as sent. Jobs
            // of type SmsFid are converted to type Sms in the exported copy, and each of them is
            // written to the journal with its text.
            DataSet ds = new DataSet();
            try
            {
                ds = mySession.Cbdd.GetDataSet("SELECT * FROM jobs_manuels WHERE sent_job = 0");
                // When the query returns nothing or no rows, the method returns and the finally
                // disposes the DataSet.
                if (ds == null || !(ds.Tables[0].Rows.Count > 0)) return;
                DataRowCollection rows = ds.Tables[0].Rows;

                string FichierActuel = Names.PATH_TEMP + @"\" + mySession.ParamsCommuns.CodeEtablissement.ToString() + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".jobs";
                if (rows.Count == 0) return;
                string txt_sms = "";

                foreach (DataRow row in rows)
                {
                    // The comparison is done on text: the enum's integer value converted to a
                    // string against the column value as a string. Rows of any other type are
                    // exported unchanged.
                    if (row["type_job"].ToString() != Convert.ToInt32(Names.TypeJobManual.SmsFid).ToString())
                        continue;

                    // Only the in-memory DataSet is changed here. The database row keeps its
                    // original type.
                    row["type_job"] = Convert.ToInt32(Names.TypeJobManual.Sms).ToString();
                    // row[4], the fifth column, is read as the SMS text for the journal line only.
                    txt_sms = row[4].ToString();
                    _journal_log.WriteJouralLog("SetFileJobsInTemp", "Envoie SMS fidelité - " + mySession.ParamsCommuns.CodeEtablissement.ToString() + " : " + txt_sms);
                }

                // The file holds all unsent jobs, not only the converted ones.
                ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                File.Delete(FichierActuel);

                // There is no WHERE clause, so every row in jobs_manuels gets sent_job = 1 once
                // the file exists.
                mySession.Cbdd.ExecuteNonQuery("UPDATE jobs_manuels SET sent_job = 1");
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Works.SetFileJobsInTemp", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void SetFileCampagnesWebInTemp()
        {
            // For each CampagneWebRetours row with Need_sync = 1, finds the WEB_RETOURS campaign
            // with the same number and writes one file per other establishment listed in that
            // campaign, each holding a copy of the row. A single cloned table in ds is reused and
            // cleared for every file.
            DataSet ds = new DataSet();

            try
            {
                string sql = "SELECT * FROM CampagneWebRetours WHERE Need_sync = 1";
                DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                if (rows == null || rows.Count == 0) return;

                // The counter is appended after the timestamp. Together with the pause after each
                // file, it keeps names distinct when several files are written within the same
                // second.
                int curIndex = 0;
                foreach (System.Data.DataRow row in rows)
                {
                    string numCmp = row["NumeroCampagne"].ToString();

                    // A campaign is found by its type WEB_RETOURS and its number. If none matches,
                    // the row is skipped and keeps Need_sync = 1, so it is tried again next cycle.
                    sql = "SELECT * FROM Campagnes WHERE TypeCampage_camp = " + ((int)(Names.TypeCampagneBdd.WEB_RETOURS)).ToString() + " AND Numero_camp = " + mySession.Cbdd.SqlText(numCmp);
                    System.Data.DataRow data_cmp = mySession.Cbdd.GetDataRow(sql);
                    if (data_cmp == null) continue;

                    // The list is split on commas and the entries are used as they are. For
                    // example, "3,7,12" with local code 7 produces files for 3 and 12.
                    string[] tbEtabs = data_cmp["ListEtabs_camp"].ToString().Split(',');

                    // The table structure is cloned once, from the first row that has a matching
                    // campaign. Later rows are imported into the same table.
                    if (ds.Tables.Count == 0)
                        ds.Tables.Add(row.Table.Clone());

                    foreach (string etab in tbEtabs)
                    {
                        if (etab == mySession.ParamsCommuns.CodeEtablissement.ToString()) continue;

                        // The flag is cleared on the source row before importing it, so every copy
                        // arrives with Need_sync = 0.
                        row["Need_sync"] = 0;

                        ds.Tables[0].ImportRow(row);

                        // The name is establishment, "-", timestamp, counter and
                        // ExtCampagneWebEtabs. EnvoiDesFichiersEnAttente reads the prefix before
                        // the first "-" to choose the receiving folder.
                        string FichierActuel = Names.PATH_TEMP + @"\" + etab + "-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + curIndex.ToString() + Names.ExtCampagneWebEtabs;
                        ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                        GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                        File.Delete(FichierActuel);
                        // Pauses through mySession.Common.Sleep(2000) after each file is written.
                        mySession.Common.Sleep(2000);

                        // The table is emptied so that the next file holds only this row, for the
                        // next establishment.
                        ds.Tables[0].Rows.Clear();
                        curIndex++;
                    }

                    // Need_sync is cleared in the database for this row only after files have been
                    // written for all the listed establishments.
                    mySession.Cbdd.ExecuteNonQuery("UPDATE CampagneWebRetours SET Need_sync = 0 WHERE Id = " + row["Id"].ToString());

                    _journal_log.WriteJouralLog("SetFileCampagnesWebInTemp", "Mis à jour Campagne - " + numCmp + " : Index " + row["IdOffre"].ToString());
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Works.SetFileJobsInTemp", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void SetFileConfigInTemp()
        {
            // Runs only when the common parameter need_sync equals "1". Treat_SQL sets it to '1'
            // after applying a configuration file, and this method sets it back to 0 after
            // exporting.
            if (mySession.ParamsCommuns.GetValueFromParamCommun("need_sync", "") != "1") return;

            DataSet ds = new DataSet();
            try
            {
                // Exports the whole parametres_communs table, ordered by Poste.
                DataTable dt = mySession.Cbdd.GetDataTable("SELECT * FROM parametres_communs ORDER BY Poste");
                if (dt == null || dt.Rows.Count == 0) return;

                string FichierActuel = Names.PATH_TEMP + @"\" + mySession.ParamsCommuns.CodeEtablissement.ToString() + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".conf";

                ///on supprime le param du logo on syncronise pas l'image
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // Removes the first row whose first column is "thm_logo". The break is
                    // required: removing a row from the collection being enumerated makes the next
                    // step of the foreach throw.
                    if (row[0].ToString() == "thm_logo")
                    {
                        dt.Rows.Remove(row);
                        break;
                    }
                }

                ds.Tables.Add(mySession.Cbdd.TableClone(dt));

                ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                File.Delete(FichierActuel);

                // need_sync is reset only after the compressed file exists. A failure before this
                // point leaves it at "1", so the export is tried again next cycle.
                mySession.Cbdd.ExecuteNonQuery("UPDATE parametres_communs SET str_param = 0 WHERE nom_param = 'need_sync'");
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("SetFileConfigInTemp", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }
        

        // -----------------------------------------------
        private void SetFileClientsInTemp()
        {
            // Exports every client with need_sync_cli = 1 or NULL, joined with its civility,
            // group, activity and country rows, then clears that flag. The file extension tells
            // the server whether the export covers every client or only some of them.
            DataSet ds = new DataSet();

            try
            {
                // LEFT OUTER joins keep clients that have no matching row in a lookup table; their
                // joined columns are null.
                string filtre = "";
                filtre += " LEFT OUTER JOIN civilites CIV ON CLI.civilite_cli=CIV.id_civ";
                filtre += " LEFT OUTER JOIN groupes GP ON CLI.groupe_cli=GP.id_group";
                filtre += " LEFT OUTER JOIN activites ACT ON CLI.activite_cli=ACT.id_activ";
                filtre += " LEFT OUTER JOIN pays PAY ON CLI.pays_cli=PAY.id_pays";

                string sql = "SELECT * FROM Clients CLI ";
                sql += filtre;
                sql += " WHERE need_sync_cli=1 OR need_sync_cli IS NULL";
                DataTable dt = mySession.Cbdd.GetDataTable(sql);
                // Only a null result stops here. An empty table still produces a file.
                if (dt == null) return;

                // This is the base name, code, "." and timestamp; the extension that marks a full
                // or partial export is added below.
                string FichierActuel = Names.PATH_TEMP + @"\" + mySession.ParamsCommuns.CodeEtablissement.ToString() + "." + DateTime.Now.ToString("yyyyMMdd_HHmmss");

                //on regarde si on a envoiyer le même nombre de comptes clients que d'enregistrement dans la base pour savoir si on fait une synchro totales ou pas
                sql = "SELECT * FROM Clients";
                // Compares the total number of clients with the number flagged. Equal counts
                // choose ExtFileSyncAll, otherwise ExtFileSync is used. For example, 500 clients
                // with 500 flagged gives a full export, 500 with 12 flagged gives a partial one,
                // and an empty table with no flags counts as full.
                System.Data.DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                if (rows.Count == dt.Rows.Count)
                    FichierActuel += Names.ExtFileSyncAll;
                else
                    FichierActuel += Names.ExtFileSync;

                //on supprime la photo, on ne syncronise pas l'image
                dt.Columns.Remove("photo_cli");

                // The table goes into the DataSet through Cbdd.TableClone, then is written with
                // its schema and compressed like the other exports.
                ds.Tables.Add(mySession.Cbdd.TableClone(dt));
                ds.WriteXml(FichierActuel, System.Data.XmlWriteMode.WriteSchema);

                GZipCompressor.CompresssFile(FichierActuel, FichierActuel + ".wogz");
                File.Delete(FichierActuel);

                // The flag is cleared with the same condition the SELECT used.
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET need_sync_cli = 0 WHERE need_sync_cli=1 OR need_sync_cli IS NULL");
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("SetFileClientsInTemp", ex);
            }

            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private string[] MakeDirectoryForEtab()
        {
            // Makes sure the FTP folder out/<formatted id> exists, moves this establishment's
            // non-empty .wogz files from out/ into it, sets _directory_out to that folder and
            // returns its listing. It returns an empty array when out/ is empty, without changing
            // _directory_out, and null when an exception reaches the catch.
            try
            {
                // Si le repertoire n'existe pas on le construit
                string[] lst = _ftp.GetFileList("out/" + mySession.ParamsCommuns.IdEtablissementFormated, true);
                // A null listing is taken to mean the folder does not exist, so it is created
                // inside out.
                if (lst == null) _ftp.CreerDossier(mySession.ParamsCommuns.IdEtablissementFormated, "out");

                lst = _ftp.GetFileList("out", true);
                // A failed listing of out/ becomes an exception carrying the FTP error. The catch
                // below then returns null.
                if (lst == null) throw new Exception("GetFilesFromServer", _ftp.Exception);
                // With nothing in out/, the method returns before _directory_out is updated, so it
                // keeps its previous value.
                if (lst.Length == 0) return new string[0];

                // on parcourt le dossier general out/ pour faire les tris dans les dossiers des etabs.
                foreach (string fichierEnCours in lst)
                {
                    try
                    {
                        // Only .wogz files whose name starts with the establishment code followed
                        // by "-" belong here. With code 12, "12-345-x.wogz" qualifies but
                        // "123-9-x.wogz" does not, because the "-" must follow the code directly.
                        if ((fichierEnCours.EndsWith(".wogz") == false) || (fichierEnCours.StartsWith(mySession.ParamsCommuns.CodeEtablissement.ToString() + "-") == false))
                            continue;

                        // On ne traite pas les fichiers à 0 byte
                        if (_ftp.GetFileSize(fichierEnCours, "out") == 0)
                            continue;

                        // The file is moved by renaming it to "<id>/<name>" inside out, which puts
                        // it in the establishment's own folder.
                        _ftp.RenameFile(fichierEnCours, mySession.ParamsCommuns.IdEtablissementFormated + "/" + fichierEnCours, "out");
                    }
                    catch (Exception ex)
                    {
                        // A failure on one file is logged and the remaining files are still moved.
                        _error_sync.WriteError("GetFilesFromServer", ex);
                    }
                }

                // From this point, downloads and deletions target the establishment's own folder.
                _directory_out = "out/" + mySession.ParamsCommuns.IdEtablissementFormated;
                lst = _ftp.GetFileList(_directory_out, true);
                return lst;
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("GetFilesFromServer", ex);

                return null;
            }
        }

        // -----------------------------------------------
        private bool GetFilesFromServer()
        {
            // Downloads, applies and then removes every matching file in the establishment's
            // folder. It returns true once the listing has been processed, even if some files
            // failed, and false when the server does not answer the ping or an exception reaches
            // the outer catch.
            try
            {
                // The server is pinged again here, because this method does its own check before
                // listing.
                if (!WEBUtilities.Ping(FTPUtilities.FtpIpFileServer, false).ConnectedToWeaponOffice)
                    return false;

                // Lecture des fichiers "out/5digits" du ftp
                string[] lstfichiers = MakeDirectoryForEtab();
                // An empty listing counts as success. A null one makes Length throw, so the outer
                // catch returns false and DoJobSync then skips the upload phase.
                if (lstfichiers.Length == 0) return true;

                foreach (string fichierEnCours in lstfichiers)
                {
                    try
                    {
                        string ficTemp = "";

                        // The same name filter as in MakeDirectoryForEtab, now applied to the
                        // establishment's folder.
                        if ((fichierEnCours.EndsWith(".wogz") == false) || (fichierEnCours.StartsWith(mySession.ParamsCommuns.CodeEtablissement.ToString() + "-") == false))
                            continue;

                        // On ne traite pas les fichiers à 0 byte
                        if (_ftp.GetFileSize(fichierEnCours, _directory_out) == 0)
                            continue;

                        // The file is downloaded to PATH_TEMP under its own name. A false result
                        // becomes an exception carrying the FTP error; the per-file catch logs it,
                        // and the server copy stays for the next cycle.
                        bool result = _ftp.Download(Names.PATH_TEMP, fichierEnCours, _directory_out);
                        if (!result) throw new Exception("GetFilesFromServer", _ftp.Exception);

                        // The path with the last extension removed. "12-7-t.ext.wogz" becomes
                        // PATH_TEMP\12-7-t.ext.
                        ficTemp = Names.PATH_TEMP + @"\" + fichierEnCours.Substring(0, fichierEnCours.LastIndexOf("."));

                        // Any leftover file of the same name is removed first, so decompression
                        // starts from a fresh file.
                        if (File.Exists(ficTemp)) File.Delete(ficTemp);
                        GZipCompressor.UncompressFile(Names.PATH_TEMP + @"\" + fichierEnCours, ficTemp);
                        // The compressed download is deleted once it has been decompressed.
                        File.Delete(Names.PATH_TEMP + @"\" + fichierEnCours);

                        string tmpFichierActuel = Names.PATH_TEMP + @"\" + fichierEnCours.Substring(0, fichierEnCours.LastIndexOf("."));
                        _journal_log.WriteJouralLog("Works.GetFilesFromServer", "Standard : " + fichierEnCours);

                        // Chooses the handler by the decompressed name's ending. The first three
                        // tests are separate ifs; the third is joined by else-if to the ".npai"
                        // test. A second, independent chain starts at ".npaix", so every file is
                        // also tested against that chain after the first tests.
                        if (tmpFichierActuel.EndsWith(Names.ExtSynchroClientWeb))
                        {
                            Treat_SyncClientsFromWeb(tmpFichierActuel);
                        }

                        if (tmpFichierActuel.EndsWith(Names.ExtCampagneWeb))
                        {
                            Treat_CMP_WEB(tmpFichierActuel);
                        }

                        if (tmpFichierActuel.EndsWith(Names.ExtCampagneWebEtabs))
                        {
                            Treat_CMP_WEB_ETABS(tmpFichierActuel);
                        }

                        else if (tmpFichierActuel.EndsWith(".npai"))
                        {
                            // EndsWith(".npai") is false for a name ending ".npaix", so the two
                            // formats reach different handlers.
                            Treat_NPAI(tmpFichierActuel);
                        }
                        if (tmpFichierActuel.EndsWith(".npaix"))
                        {
                            Treat_NPAINEW(tmpFichierActuel);
                        }
                        else if (tmpFichierActuel.EndsWith(".his"))
                        {
                            Treat_HIS(tmpFichierActuel);
                        }
                        else if (tmpFichierActuel.EndsWith(Names.ExtFileFidAutrePV))
                        {
                            Treat_FID(tmpFichierActuel);
                        }
                        else if (tmpFichierActuel.EndsWith(Names.ExtChequesAutreEtab))
                        {
                            Treat_GetChequesFromEtabs(tmpFichierActuel);
                        }
                        else if (tmpFichierActuel.EndsWith(".chq"))
                        {
                            Treat_CHEQUES(tmpFichierActuel);
                        }

                        else if (tmpFichierActuel.EndsWith(Names.ExtFileTelInv))
                        {
                            // The same reader handles three lists. The column name passed in
                            // decides which client flag is set: invalid mobile number, SMS opt-out
                            // or invalid e-mail.
                            Treat_NUM_INV(tmpFichierActuel, "gsm_invalide_cli");
                        }

                        else if(tmpFichierActuel.EndsWith(Names.ExtFileStopSms))
                        {
                            Treat_NUM_INV(tmpFichierActuel, "stop_sms_cli");
                        }
                        else if (tmpFichierActuel.EndsWith(Names.ExtFileMailInv))
                        {
                            Treat_NUM_INV(tmpFichierActuel, "mail_invalide_cli");
                        }
                        else if (tmpFichierActuel.EndsWith(Names.ExtCampagneChequiers))
                        {
                            Treat_CAMPAGNES(tmpFichierActuel);
                        }
                        else if (tmpFichierActuel.EndsWith(Names.ExtFileSql) || tmpFichierActuel.EndsWith(Names.ExtFileConfig))
                        {
                            // SQL files and configuration files both go to Treat_SQL, which tells
                            // them apart by extension.
                            Treat_SQL(tmpFichierActuel);
                        }
                        else if (tmpFichierActuel.EndsWith(Names.ExtMessageToWo))
                        {
                            Treat_MESSAGE_TOWO(tmpFichierActuel);
                        }

                        // The decompressed file is removed whichever handler ran. Treat_CHEQUES
                        // may already have deleted it.
                        if (File.Exists(ficTemp)) File.Delete(ficTemp);

                        // The server copy is deleted once its handler returns. Handlers catch
                        // their own errors, so this also happens when some rows failed. A failed
                        // delete is only logged, which leaves the file to be processed again next
                        // cycle.
                        if (_ftp.DeleteFile(fichierEnCours, _directory_out) == false)
                            _error_sync.WriteError("GetFilesFromServer : Delete", _ftp.Exception);

                        ////---------------
                        //// Enregistrement temporaire des derniers traitements de synchro DN
                        DateTime d = DateTime.Now;
                        // Records the time of the last download after each file, using the current
                        // culture's short date and time formats.
                        mySession.ParamsCommuns.SetValueToParamCommun("date_last_synchro_dn", d.ToShortDateString() + " " + d.ToShortTimeString());
                        ////---------------
                    }
                    catch (Exception ex)
                    {
                        // A file that fails before its delete stays on the server and is retried
                        // next cycle. The loop moves on to the next file.
                        _error_sync.WriteError("GetFilesFromServer : file = " + fichierEnCours, ex);
                        continue;   // Attention, on passe au fichier suivant, normalement on doit sortir de la boucle des fichiers
                    }
                }
                // True whenever the listing was processed, whatever happened to individual files.
                return true;
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("GetFilesFromServer", ex);
                return false;
            }

        }

        // -----------------------------------------------
        private void Treat_SyncClientsFromWeb(string tmpFichierActuel)
        {
            // Inserts or updates client records that come from the web, matching on web_cnil_cli
            // rather than on id_cli. Only columns that also exist in the local Clients table are
            // written, and the columns in fieldNoToApply are never taken from the file.
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(tmpFichierActuel);

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    // These columns stay local: the id, the age, the loyalty balances, points and
                    // threshold, the card type, and the SMS, NPAI and invalid-contact flags that
                    // other sync files set.
                    List<string> fieldNoToApply = new List<string>();
                    fieldNoToApply.Add("id_cli");           // Id client
                    fieldNoToApply.Add("age_cli");
                    fieldNoToApply.Add("points_cli");
                    fieldNoToApply.Add("solde_cli");
                    fieldNoToApply.Add("points_cli");
                    fieldNoToApply.Add("solde_entree_cli");
                    fieldNoToApply.Add("points_entree_cli");
                    fieldNoToApply.Add("fid_seuil_cli");
                    fieldNoToApply.Add("TypeFidel_cli");
                    fieldNoToApply.Add("stop_sms_cli");
                    fieldNoToApply.Add("npai_cli");
                    fieldNoToApply.Add("gsm_invalide_cli");
                    fieldNoToApply.Add("mail_invalide_cli");

                    string sqlField = "";
                    string sqlValue = "";
                    string sqlAffectation = "";

                    try
                    {
                        string cnil_cli = row["web_cnil_cli"].ToString();
                        string idClient = row["id_cli"].ToString();

                        // The match key is web_cnil_cli, so the same person is recognised even
                        // when the local and remote id_cli differ.
                        string sql = "SELECT * FROM Clients WHERE web_cnil_cli = " + mySession.Cbdd.SqlText(cnil_cli);
                        DataRow exist_row = mySession.Cbdd.GetDataRow(sql);
                        bool exist = exist_row != null;

                        ////pour l'envoi des mails annif : si le client éxistait déjà et que l'on avait déjà envoyé le mail annif pour sa création on le garde
                        bool web_sent_mail_cli = true;
                        if (exist)
                            web_sent_mail_cli = (exist_row["web_sent_mail_cli"].ToString() == "True");

                        // One row of Clients is read only to get the local column set, which is
                        // used below as the list of columns allowed.
                        DataColumnCollection dcc = mySession.Cbdd.GetDataTable("SELECT TOP 1 * FROM Clients").Columns;

                        using (System.Data.SqlClient.SqlCommand MyCmd = new SqlCommand())
                        {
                            MyCmd.Connection = mConn;

                            foreach (DataColumn col in row.Table.Columns)
                            {
                                string key = col.ColumnName;

                                // Columns from the file that are not in the local table are
                                // skipped.
                                if (!dcc.Contains(key)) continue;

                                if (fieldNoToApply.Contains(key))
                                    continue;

                                object value_to_add = row[key];
                                // An incoming client with no establishment is assigned the local
                                // establishment code.
                                if ((key == "etablissement_cli") && (row[key] == System.DBNull.Value))
                                {
                                    value_to_add = mySession.ParamsCommuns.CodeEtablissement;
                                }

                                // Each value becomes a named parameter. The same parameter set
                                // serves either the INSERT or the UPDATE built below.
                                MyCmd.Parameters.AddWithValue("@" + key, value_to_add);
                           
                                sqlField += key + ", ";
                                sqlValue += "@" + key + ", ";
                                sqlAffectation += key + " = @" + key + ", ";
                            }

                            //on supprime le dernier caractère
                            sqlField = sqlField.Substring(0, sqlField.Length - 2);
                            // Each string ends with ", ", so the last two characters are cut.
                            // "nom_cli, prenom_cli, " becomes "nom_cli, prenom_cli". If no column
                            // passed the filters, the strings are empty, Substring throws, and the
                            // row is logged by the per-row catch.
                            sqlValue = sqlValue.Substring(0, sqlValue.Length - 2);
                            sqlAffectation = sqlAffectation.Substring(0, sqlAffectation.Length - 2);

                            if (exist == false)
                            {
                                // SELECT @@IDENTITY in the same batch returns the new id, which is
                                // read from the first cell of the result table.
                                sql = "INSERT INTO Clients (" + sqlField + ")  VALUES (" + sqlValue + "); SELECT @@IDENTITY";
                                MyCmd.CommandText = sql;
                                DataTable dt = mySession.Cbdd.GetDataTableFromCommand(MyCmd);
                                if (dt == null) throw new Exception("Erreur à la création de la fiche client");

                                idClient = dt.Rows[0][0].ToString();

                                // On remet TypeFidel a vide pour recalculer la carte de style par defaut
                                sql = "UPDATE clients SET TypeFidel_cli = '' WHERE id_cli = " + idClient;
                                mySession.Cbdd.ExecuteNonQuery(sql);
                            }
                            else
                            {
                                // Every allowed column is overwritten from the file, keyed on
                                // web_cnil_cli, and the local id is taken from the row found
                                // earlier.
                                sql = "UPDATE Clients SET " + sqlAffectation;
                                sql += " WHERE web_cnil_cli = " + mySession.Cbdd.SqlText(cnil_cli);
                                MyCmd.CommandText = sql;
                                mySession.Cbdd.ExecuteCommand(MyCmd);
                                idClient = exist_row["id_cli"].ToString();
                            }

                            ////Pas de need sync car les infos que l'on synchronise sont celles qui viennent du web
                            sql = "UPDATE Clients SET web_sync_cli = 0 WHERE id_cli = " + mySession.Cbdd.SqlText(idClient);
                            // web_sync_cli is cleared for the client in both branches, while
                            // need_sync_cli is left as it is.
                            mySession.Cbdd.ExecuteNonQuery(sql);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one client is logged and the next row is processed.
                        _error_sync.WriteError("Treat_SyncClientsFromWeb", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_SyncClientsFromWeb", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_CMP_WEB_ETABS(string tmpFichierActuel)
        {
            // Inserts each received campaign-return row into CampagneWebRetours with Need_sync set
            // to 0, so SetFileCampagnesWebInTemp does not send it on to other establishments.
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(tmpFichierActuel);

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    try
                    {
                        using (SqlCommand MyCmd = new SqlCommand())
                        {
                            MyCmd.Connection = mConn;
                            // Need_sync is written as the literal 0. The other five values come
                            // from the file as parameters.
                            MyCmd.CommandText = "INSERT INTO CampagneWebRetours (NumeroCampagne, IdEtab, NomEtab, IdOffre, Date, Need_sync) "
                                + "VALUES (@NumeroCampagne, @IdEtab, @NomEtab, @IdOffre, @Date, 0)";

                            MyCmd.Parameters.Add(new SqlParameter("@NumeroCampagne", row["NumeroCampagne"]));
                            MyCmd.Parameters.Add(new SqlParameter("@IdEtab", row["IdEtab"]));
                            MyCmd.Parameters.Add(new SqlParameter("@NomEtab", row["NomEtab"]));
                            MyCmd.Parameters.Add(new SqlParameter("@IdOffre", row["IdOffre"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Date", row["Date"]));

                            MyCmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one row is logged and the loop continues with the next row.
                        _error_sync.WriteError("Treat_CAMPAGNES", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_CMP_WEB_ETABS", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_CMP_WEB(string tmpFichierActuel)
        {
            // Inserts each campaign from a web campaign file into Campagnes. The type is forced to
            // WEB_RETOURS, and the file's Etabs_camp list is stored as ListEtabs_camp, which
            // SetFileCampagnesWebInTemp later splits on commas.
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(tmpFichierActuel);

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    try
                    {
                        using (SqlCommand MyCmd = new SqlCommand())
                        {
                            MyCmd.Connection = mConn;
                            MyCmd.CommandText = "INSERT INTO Campagnes (Numero_camp, Designation_camp, Valeur_camp, Date_camp, Date_validite_camp, Total_clients_camp, TypeCampage_camp, ListEtabs_camp) "
                                + "VALUES (@Numero, @Designation, @Valeur, @Date, @DateValide, @Total_clients, @TypeCmp, @LstEtabs)";

                            MyCmd.Parameters.Add(new SqlParameter("@Numero", row["Numero_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Designation", row["Designation_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Valeur", row["Valeur_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Date", row["Date_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@DateValide", row["Date_validite_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Total_clients", row["Total_clients_camp"]));
                            // The type always comes from the constant, not from the file, so
                            // SetFileCampagnesWebInTemp can find these campaigns by type.
                            MyCmd.Parameters.Add(new SqlParameter("@TypeCmp", (int)Names.TypeCampagneBdd.WEB_RETOURS));
                            MyCmd.Parameters.Add(new SqlParameter("@LstEtabs", row["Etabs_camp"]));

                            MyCmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        _error_sync.WriteError("Treat_CAMPAGNES", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_CAMPAGNES", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_CAMPAGNES(string tmpFichierActuel)
        {
            // Inserts cheque-book campaigns received from the server. The campaign type is read
            // from the file when the column exists, and defaults to CANAL otherwise.
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(tmpFichierActuel);

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    try
                    {
                        using (SqlCommand MyCmd = new SqlCommand())
                        {
                            MyCmd.Connection = mConn;
                            MyCmd.CommandText = "INSERT INTO Campagnes (Numero_camp, Designation_camp, Valeur_camp, Date_camp, Date_validite_camp, Total_clients_camp, TypeCampage_camp) "
                                + "VALUES (@Numero, @Designation, @Valeur, @Date, @DateValide, @Total_clients, @TypeCmp)";

                            MyCmd.Parameters.Add(new SqlParameter("@Numero", row["Numero_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Designation", row["Designation_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Valeur", row["Valeur_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Date", row["Date_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@DateValide", row["Date_validite_camp"]));
                            MyCmd.Parameters.Add(new SqlParameter("@Total_clients", row["total_clients_camp"]));

                            // Files without a type_campagne_camp column are all stored as CANAL
                            // campaigns.
                            if (row.Table.Columns.Contains("type_campagne_camp"))
                                MyCmd.Parameters.Add(new SqlParameter("@TypeCmp", row["type_campagne_camp"]));
                            else
                                MyCmd.Parameters.Add(new SqlParameter("@TypeCmp", (int)(Names.TypeCampagneBdd.CANAL)));

                            MyCmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        _error_sync.WriteError("Treat_CAMPAGNES", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_CAMPAGNES", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_CHEQUES(string tmpFichierActuel)
        {
            // Imports gift cheques issued by the server, skipping any already present by
            // real_id_chq. For cheques whose gift is "Fidélité", it also deducts the cheque value
            // from the client's loyalty balance. The decompressed file is deleted at the end
            // unless an exception reaches the outer catch.
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(tmpFichierActuel);
                // The file must hold exactly one table. Otherwise the exception is logged and the
                // file is not deleted here; GetFilesFromServer deletes it afterwards.
                if ((ds == null) || (ds.Tables.Count != 1)) throw new Exception("Le fichier de synchronisation '" + tmpFichierActuel + "' est invalide");

                // All six columns must be present. If any is missing, no row is processed but the
                // file is still deleted below.
                if (ds.Tables[0].Columns.Contains("date_chq")
                    && ds.Tables[0].Columns.Contains("date_validite_chq")
                    && ds.Tables[0].Columns.Contains("ss_client_chq")
                    && ds.Tables[0].Columns.Contains("cadeau_chq")
                    && ds.Tables[0].Columns.Contains("id_chq")
                    && ds.Tables[0].Columns.Contains("valeur_chq"))
                {
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        try
                        {
                            // On récupère l'id du client
                            string idClient = row["ss_client_chq"].ToString();
                            int idClientInt = 0;
                            // Rows whose client id is not an integer are skipped.
                            if (!int.TryParse(idClient, out idClientInt)) continue;

                            int real_id_chq = -1;
                            // The server's cheque id is stored locally as real_id_chq; a
                            // non-numeric id skips the row.
                            if (!int.TryParse(row["id_chq"].ToString(), out real_id_chq)) continue;

                            // On regarde s'il n'y a pas déjà l'enregistrement dans la base de données
                            string sql = "SELECT * FROM Cheques WHERE real_id_chq = " + real_id_chq.ToString();
                            // Because of this check, processing the same file again does not
                            // insert a cheque twice or deduct its value twice.
                            if (mySession.Cbdd.ExistRow(sql))
                            {
                                // Attention on passe toujours sur le fichier suivant...
                                continue;
                            }
                            
                            // The client is loaded before the insert to read its loyalty settings.
                            // If loading throws, the per-row catch skips the whole row, so no
                            // cheque is inserted for it.
                            Client client = new Client(idClientInt, true);

                            using (SqlCommand MyCmd = new SqlCommand())
                            {
                                // The INSERT has no column list, so its 11 values must follow the
                                // column order of the Cheques table.
                                MyCmd.CommandText = "INSERT INTO Cheques VALUES (@Date, @IdCli, @DateValide, @Cadeau, @Valeur, @Real_id, @Utilise, @hide_media, @date_utilise_chq, @campagne_manuelle_chq, @Etab_scan_chq)";
                                MyCmd.Parameters.Add(new SqlParameter("@Date", row["date_chq"] == null ? System.DBNull.Value : row["date_chq"]));
                                MyCmd.Parameters.Add(new SqlParameter("@IdCli", row["ss_client_chq"] == null ? System.DBNull.Value : row["ss_client_chq"]));
                                MyCmd.Parameters.Add(new SqlParameter("@DateValide", row["date_validite_chq"] == null ? System.DBNull.Value : row["date_validite_chq"]));
                                MyCmd.Parameters.Add(new SqlParameter("@Cadeau", row["cadeau_chq"] == null ? System.DBNull.Value : row["cadeau_chq"]));
                                MyCmd.Parameters.Add(new SqlParameter("@valeur", row["valeur_chq"] == null ? System.DBNull.Value : row["valeur_chq"]));
                                MyCmd.Parameters.Add(new SqlParameter("@Real_id", row["id_chq"] == null ? System.DBNull.Value : row["id_chq"]));
                                // A new cheque starts unused, with no use date, not part of a
                                // manual campaign, and with "Origine" as the scanning
                                // establishment.
                                MyCmd.Parameters.Add(new SqlParameter("@Utilise", "0"));
                                MyCmd.Parameters.Add(new SqlParameter("@hide_media", false));
                                MyCmd.Parameters.Add(new SqlParameter("@date_utilise_chq", (System.DBNull.Value)));
                                MyCmd.Parameters.Add(new SqlParameter("@campagne_manuelle_chq", false));
                                MyCmd.Parameters.Add(new SqlParameter("@Etab_scan_chq", "Origine"));
                                mySession.Cbdd.ExecuteCommand(MyCmd);
                            }

                            // The points-to-euros rate is read only when the client's loyalty
                            // scheme uses that mode.
                            float recup_points = 0f;
                            bool fidPointsVersEur = client.Fidelite.IsPointsVersEuros;
                            if (fidPointsVersEur)
                                recup_points = client.Fidelite.PointsVersEuros;

                            float valueToRemove = 0f;

                            if (row["valeur_chq"] != null)
                            {
                                try
                                {
                                    // The value is normalised before parsing: spaces removed,
                                    // commas turned into dots, then parsed with the invariant
                                    // culture. "1 234,50" becomes 1234.5. If parsing fails, the
                                    // amount stays 0.
                                    valueToRemove = System.Convert.ToSingle((row["valeur_chq"]).ToString().Replace(" ", "").Replace(",", "."), CultureInfo.InvariantCulture);
                                }
                                catch
                                {

                                }
                            }

                            // On décompte les points
                            // Si la récupération de points est bien gérer par les fidélités et si le cadeau est de type fidélité, on décompte les points... (Avec la valeur du champs Cadeau)
                            if (row["cadeau_chq"] == null) continue;
                            // Only a cheque whose gift is exactly "Fidélité" changes the balance.
                            // Other cheques are inserted and nothing else happens.
                            if (row["cadeau_chq"].ToString() != "Fidélité") continue;
                            // Si le mode "fidélité" n'est pas géré, on RAZ les points
                            using (SqlCommand MyCmd = new SqlCommand())
                            {
                                MyCmd.Connection = mConn;

                                // When the client's scheme does not convert points to euros, the
                                // balance and points are simply reset to zero.
                                if (!fidPointsVersEur)
                                {
                                    MyCmd.CommandText = "UPDATE clients SET solde_cli=0, points_cli=0, need_sync_cli = 1 WHERE id_cli=@id;";
                                    MyCmd.Parameters.Add(new SqlParameter("@id", idClient));
                                }
                                else
                                {
                                    DataRow dr = mySession.Cbdd.GetDataRow("SELECT solde_cli FROM Clients WHERE id_cli = " + idClient);
                                    if (dr == null) throw new Exception("Le clients [" + idClient + "]  n'est pas dans la table");
                                    
                                    // New balance = old balance − cheque value; new points = new
                                    // balance / rate, rounded by Convert.ToInt32. With balance 30,
                                    // cheque 10 and rate 0.5: balance 20, points 40. A negative
                                    // result sets both to 0. A rate of 0 gives an infinite or NaN
                                    // quotient, Convert.ToInt32 throws, and the per-row catch logs
                                    // it after the cheque was already inserted.
                                    float newSolde = float.Parse(dr["solde_cli"].ToString()) - valueToRemove;
                                    int newPoints = Convert.ToInt32(newSolde / recup_points);
                                    if (newSolde < 0 || newPoints < 0) { newPoints = 0; newSolde = 0; }
                                    
                                    // need_sync_cli = 1 makes SetFileClientsInTemp send the
                                    // changed balance back on the next upload.
                                    MyCmd.CommandText = "UPDATE clients SET solde_cli=@solde, points_cli=@points, need_sync_cli = 1 WHERE id_cli=@id;";
                                    MyCmd.Parameters.Add(new SqlParameter("@solde", newSolde));
                                    MyCmd.Parameters.Add(new SqlParameter("@points", newPoints));
                                    MyCmd.Parameters.Add(new SqlParameter("@id", idClient));
                                }

                                mySession.Cbdd.ExecuteCommand(MyCmd);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one cheque is logged and the remaining rows are still
                            // processed.
                            _error_sync.WriteError("Treat_CHEQUES", ex);
                        }
                    }
                }

                // Si l'on arrive jusque là, on peut effacer le fichier
                File.Delete(tmpFichierActuel);
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_CHEQUES", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_SQL(string tmpFichierActuel)
        {
            // Runs the whole content of the file as a single SQL batch. For a configuration file,
            // it then copies this establishment's parameter rows into local settings and sets
            // need_sync to '1', so the next upload sends the parameters back through
            // SetFileConfigInTemp.
            try
            {
                // On récupère le SQL contenu dans le fichier
                _journal_log.WriteJouralLog("Works.Treat_SQL", "Fichier requète : " + tmpFichierActuel);

                string sql = File.ReadAllText(tmpFichierActuel);
                mySession.Cbdd.ExecuteNonQuery(sql);

                // A plain SQL file stops here, after its batch has run.
                if (!tmpFichierActuel.EndsWith(Names.ExtFileConfig))
                    return;

                // backup des valeurs de sauvegardes en caches
                sql = "SELECT * FROM parametres_communs WHERE Poste = " + mySession.Cbdd.SqlText(mySession.Conf.LocalSettings.GetParameter("Etablissement", ""));
                DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                if (rows == null) return;

                foreach (System.Data.DataRow row in rows)
                {
                    // Each parameter is copied into local settings under its own name, replacing
                    // the cached value.
                    mySession.Conf.LocalSettings.SetParameter(row["nom_param"].ToString(), row["str_param"].ToString());
                }

                sql = "UPDATE parametres_communs SET str_param = '1' WHERE nom_param = 'need_sync'";
                mySession.Cbdd.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_SQL", ex);
            }
        }

        // -----------------------------------------------
        private void Treat_MESSAGE_TOWO(string tmpFichierActuel)
        {
            // Loads a message file into a RichTextBox through MessageToWo, then stores its title
            // and RTF text as a new MessageToWo row, dated now and marked unused.
            try
            {
                FileInfo fi = new FileInfo(tmpFichierActuel);

                RichTextBox rtb = new RichTextBox();
                MessageToWo mtw = new MessageToWo(rtb);
                mtw.OpenFile(tmpFichierActuel);


                using (SqlCommand MyCmd = new SqlCommand())
                {
                    MyCmd.Parameters.Add(new SqlParameter("@Date", DateTime.Now));
                    MyCmd.CommandText = "INSERT INTO MessageToWo (Date, Titre, Message, Utilise) VALUES (@Date, " + mySession.Cbdd.SqlText(mtw.Titre) + ", " + mySession.Cbdd.SqlText(rtb.Rtf) + ", 0)";

                    mySession.Cbdd.ExecuteCommand(MyCmd);
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_MESSAGE_TOWO", ex);
            }
        }

        // --------------------
        private void Treat_FID(string tmpFichierActuel)
        {
            // Credits spending made at another point of sale. For each row, a client found by the
            // badge id and enrolled in a spending-based scheme (IsDepense) gets points equal to
            // the amount and a balance increase of amount × PointsVersEuros. The method also
            // records a history entry, checks the threshold SMS and updates the local threshold
            // flag.
            DataSet ds = new DataSet();
            try
            {
                _journal_log.WriteJouralLog("Works.Treat_FID", "Fichier fidélité : " + tmpFichierActuel);
                ds.ReadXml(tmpFichierActuel);

                // The file must hold a single table with id, PV and eur columns; otherwise nothing
                // is done.
                if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].Columns.Contains("id") && ds.Tables[0].Columns.Contains("PV") && ds.Tables[0].Columns.Contains("eur"))
                {
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        try
                        {

                            string id = row["id"].ToString();
                            if (id == "")
                                continue;

                            // The client is looked up from the id string, which is the badge
                            // written by SetFileFidAutreEtab on the sending side.
                            Client client = new Client(id, true);
                            if (client.Fidelite == null)
                                continue;

                            Fidelite f = client.Fidelite;
                            // Clients whose scheme is not spending-based are skipped.
                            if (!f.IsDepense)
                                continue;

                            string idClient = client.Code.ToString();

                            // An empty balance is first set to 0, because adding a value to NULL
                            // in SQL gives NULL and the additions below would be lost.
                            if (client.RowCli["solde_cli"].ToString() == "")
                            {
                                mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET solde_cli = 0, points_cli = 0 WHERE id_cli = " + idClient);
                            }

                            // eur is parsed with the current culture. A value that does not parse
                            // throws and the per-row catch skips the client.
                            float eur = float.Parse(row["eur"].ToString());

                            float recup_points = 0f;
                            float valueToAdd = 0f;

                            // With eur = 25 and rate 0.1: points go up by 25 and the balance by
                            // 2.5. The spent amount becomes the points, and eur then holds the
                            // euro credit.
                            recup_points = f.PointsVersEuros;
                            eur = float.Parse(row["eur"].ToString()); // Euros dépensés
                            valueToAdd = eur;
                            eur *= recup_points;

                            // The update also sets the last visit to now and sets need_sync_cli =
                            // 1, so the new totals are uploaded on the next cycle.
                            string query = "UPDATE clients SET derniere_visite_cli = " + mySession.Cbdd.SqlDateToSql(DateTime.Now) + ",";

                            query += " points_cli = points_cli + " + mySession.Cbdd.SqlDouble(valueToAdd) + ",";
                            query += " solde_cli = solde_cli + " + mySession.Cbdd.SqlDouble(eur) + ",";

                            query += " need_sync_cli = 1";
                            query += " WHERE id_cli = " + idClient;
                            mySession.Cbdd.ExecuteNonQuery(query);

                            using (SqlCommand MyCmd = new SqlCommand())
                            {
                                MyCmd.Connection = mConn;

                                // If the row has no date that parses, the history entry uses the
                                // current time.
                                DateTime d = DateTime.Now;
                                try
                                {
                                    d = DateTime.Parse(row["date"].ToString());
                                }
                                catch
                                {
                                    // ignored
                                }

                                // The label falls back to the raw PV code when the establishment
                                // is not in EtablissementsAutorises.
                                string poste = "Etab : " + row["PV"].ToString();

                                query = "SELECT * FROM EtablissementsAutorises WHERE Code_etab = " + mySession.Cbdd.SqlText(row["PV"].ToString());
                                DataRow etab = mySession.Cbdd.GetDataRow(query);
                                if (etab != null)
                                    poste = "Etab : " + etab["Societe_etab"].ToString();

                                MyCmd.CommandText = "INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, valeur_point_his, poste_his) VALUES(@id, @date, @type, @infos, @valeur, @valeur_point_his, @poste)";
                                MyCmd.Parameters.Add(new SqlParameter("@date", d));
                                MyCmd.Parameters.Add(new SqlParameter("@id", idClient));
                                MyCmd.Parameters.Add(new SqlParameter("@type", (int)(TypeHis.Depense)));
                                MyCmd.Parameters.Add(new SqlParameter("@infos", "Autre PV (" + row["PV"] + ") : " + (valueToAdd).ToString("0.00") + "€ dépensés : +" + (valueToAdd).ToString("0") + " points, +" + (eur).ToString("0.00") + "€"));
                                MyCmd.Parameters.Add(new SqlParameter("@valeur", valueToAdd));
                                MyCmd.Parameters.Add(new SqlParameter("@valeur_point_his", recup_points));
                                MyCmd.Parameters.Add(new SqlParameter("@poste", poste));

                                // A return of -1 is treated as failure and thrown to the per-row
                                // catch. The points already added stay in place.
                                if (mySession.Cbdd.ExecuteCommand(MyCmd) == -1)
                                    throw new Exception(
                                        "Works.Treat_FID : Problème sur l'ajout dans l'historique d'un client ayant dépensé dans un autre Point de Vente");
                            }

                            // The balance is read back after the update, so the threshold SMS
                            // check uses the new total.
                            DataRow drr = mySession.Cbdd.GetDataRow("SELECT solde_cli FROM Clients WHERE id_cli = " + idClient);
                            if (drr != null)
                            {
                                float solde = 0f;
                                float.TryParse(drr[0].ToString(), out solde);
                                f.CheckSendSmsFideliteSeuil(solde);
                            }

                            // The journal line includes the client's name when the client can
                            // still be found.
                            DataRow dr = mySession.Cbdd.GetDataRow("SELECT nom_cli FROM Clients WHERE id_cli = " + idClient);
                            if (dr == null)
                                _journal_log.WriteJouralLog("Works.Treat_FID", "Point fidélités : mySession.ParamsCommuns.CodeEtablissement = " + idClient + " : (inconnu !!) - Points = " + valueToAdd.ToString() + " Euros = " + row["eur"].ToString());
                            else
                                _journal_log.WriteJouralLog("Works.Treat_FID", "Point fidélités : mySession.ParamsCommuns.CodeEtablissement = " + idClient + " Nom : " + dr[0].ToString() + " - Points = " + valueToAdd.ToString() + " Euros = " + row["eur"].ToString());

                            // on met à jour le solde et le seuil en local
                            SetSoldeAndSeuilFidCli(idClient);
                        }
                        catch (Exception ex)
                        {
                            // A failure on one row is logged and the next row is processed.
                            _error_sync.WriteError("Treat_FID", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_FID", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // ----------------
        private void Treat_GetChequesFromEtabs(string FileName)
        {
            // Handles notices that a cheque issued here was used in another establishment. If the
            // cheque is unknown locally, the notice is kept in ChequesAutreEtab with this
            // establishment as destination and Sent_cae = 1. If the cheque is known and not yet
            // used, it is marked used with the date and the establishment where it was scanned.
            DataSet ds = new DataSet();
            try
            {
                _journal_log.WriteJouralLog("Works.Treat_GetChequesFromEtabs", "Fichier cheques autre Etablissement : " + FileName);

                ds.ReadXml(FileName);
                if (ds == null) return;
                if (ds.Tables.Count == 0) return;


                foreach (System.Data.DataRow row_add in ds.Tables[0].Rows)
                {
                    string IdCheque_cae = row_add["IdCheque_cae"].ToString();

                    // A non-numeric cheque id makes Convert.ToInt32 throw. There is no per-row
                    // catch, so the remaining rows of the file are not processed.
                    string sql = "SELECT real_id_chq, utilise_chq FROM Cheques WHERE real_id_chq = " + Convert.ToInt32(IdCheque_cae);
                    DataRow dr = mySession.Cbdd.GetDataRow(sql);

                    if (dr == null)
                    {
                        using (SqlCommand MyCmd = new SqlCommand())
                        {
                            MyCmd.Parameters.Add(new SqlParameter("@Date_cae", DateTime.Parse(row_add["Date_cae"].ToString())));
                            MyCmd.Parameters.Add(new SqlParameter("@EtabOrg_cae", row_add["EtabOrg_cae"].ToString()));
                            MyCmd.Parameters.Add(new SqlParameter("@IdCheque_cae", row_add["IdCheque_cae"].ToString()));

                            // The destination is the local code and Sent_cae is 1, so
                            // SetFileChequeOtherEtab never selects this row for forwarding.
                            MyCmd.CommandText = "INSERT INTO ChequesAutreEtab VALUES (@Date_cae, "
                                + mySession.ParamsCommuns.CodeEtablissement + ", @EtabOrg_cae, @IdCheque_cae, 1)";

                            mySession.Cbdd.ExecuteCommand(MyCmd);
                        }
                    }
                    else
                    {
                        // A cheque already marked used keeps its original use date and scanning
                        // establishment.
                        if (dr["utilise_chq"].ToString() == "1")
                        {
                            continue;
                        }

                        using (SqlCommand MyCmd = new SqlCommand())
                        {
                            MyCmd.CommandText = "UPDATE cheques SET utilise_chq=1, date_utilise_chq=@date_utilise_chq, Etab_scan_chq=@Etab_scan_chq WHERE real_id_chq=@id_cheque;";
                            MyCmd.Parameters.Add(new SqlParameter("@id_cheque", IdCheque_cae));
                            MyCmd.Parameters.Add(new SqlParameter("@date_utilise_chq", (row_add["Date_cae"])));
                            MyCmd.Parameters.Add(new SqlParameter("@Etab_scan_chq", (row_add["EtabOrg_cae"].ToString())));
                            mySession.Cbdd.ExecuteCommand(MyCmd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_GetChequesFromEtabs", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_HIS(string tmpFichierActuel)
        {
            // Appends history rows received from the server. The SQL adds 10 to the incoming type,
            // so type 2 is stored as 12. The four required columns are checked before any row is
            // inserted.
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(tmpFichierActuel);
                if ((ds == null) || (ds.Tables.Count != 1)) return;
                if (ds.Tables[0].Columns.Contains("ss_client_his") == false) return;
                if (ds.Tables[0].Columns.Contains("date_his") == false) return;
                if (ds.Tables[0].Columns.Contains("infos_his") == false) return;
                if (ds.Tables[0].Columns.Contains("type_his") == false) return;

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    using (SqlCommand MyCmd = new SqlCommand())
                    {
                        MyCmd.Connection = mConn;
                        // @type+10 is computed by SQL Server on the parameter value, not in C#.
                        MyCmd.CommandText = "INSERT INTO historique(client_his,type_his,date_his,infos_his,designation_his) VALUES(@client,@type+10,@date,@infos,@designation);";
                        MyCmd.Parameters.Add(new SqlParameter("@client", row["ss_client_his"] == null ? System.DBNull.Value : row["ss_client_his"]));
                        MyCmd.Parameters.Add(new SqlParameter("@date", row["date_his"] == null ? System.DBNull.Value : row["date_his"]));
                        MyCmd.Parameters.Add(new SqlParameter("@type", row["type_his"] == null ? System.DBNull.Value : row["type_his"]));
                        MyCmd.Parameters.Add(new SqlParameter("@infos", row["infos_his"] == null ? System.DBNull.Value : row["infos_his"]));
                        MyCmd.Parameters.Add(new SqlParameter("@designation", row["designation_his"]));
                        MyCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_HIS", ex);
            }
            finally
            {
                ds.Dispose();
            }
        }

        // -----------------------------------------------
        private void Treat_NPAI(string tmpFichierActuel)
        {
            // Reads a semicolon-separated list of client ids and marks them all as NPAI in one
            // UPDATE ... IN statement. "12;;x;40" gives "12,40". Only integers that parse are put
            // back into the SQL text, and nothing runs when none parse.
            try
            {
                StreamReader sr = new StreamReader(tmpFichierActuel);
                string[] st_npai_cli = sr.ReadToEnd().Split(';');
                sr.Close();
                sr.Dispose();

                int num = -1;
                string vals = "";
                foreach (string s in st_npai_cli)
                {
                    if ((s == null) || (s.Length == 0)) continue;
                    if (!int.TryParse(s, out num)) continue;
                    vals += num.ToString() + ",";
                }

                // The trailing comma is present only when at least one id was kept, so the UPDATE
                // runs only then.
                if (vals.EndsWith(","))
                {
                    vals = vals.Substring(0, vals.Length - 1);
                    using (SqlCommand MyCmd = new SqlCommand())
                    {
                        MyCmd.CommandText = "UPDATE clients SET npai_cli=1 WHERE id_cli IN (" + vals + ");";
                        MyCmd.Connection = mConn;
                        MyCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_NPAI", ex);
            }
        }

        // -----------------------------------------------
        private void Treat_NPAINEW(string tmpFichierActuel)
        {
            // XML form of the NPAI list: the first column is the client id and the second the NPAI
            // date, with one parameterised update per row. A date that fails to parse stops the
            // remaining rows.
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(tmpFichierActuel);

                if (ds == null) return;

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    string sqlA = "UPDATE Clients SET npai_cli = 1, date_npai_cli = @date_npai_cli WHERE id_cli = @id_cli";

                    using (SqlCommand MyCmd = new SqlCommand(sqlA))
                    {
                        DateTime date_npai_cli = DateTime.Parse(row[1].ToString());

                        MyCmd.Parameters.Add(new SqlParameter("@date_npai_cli", date_npai_cli));
                        MyCmd.Parameters.Add(new SqlParameter("@id_cli", row[0].ToString()));
                        mySession.Cbdd.ExecuteCommand(MyCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_NPAINEW", ex);
            }		
        }

        // -----------------------------------------------
        private void Treat_NUM_INV(string tmpFichierActuel, string Field)
        {
            // Same semicolon-separated id format as Treat_NPAI, but with one UPDATE per id,
            // setting the column passed in Field to 1. Field is always one of the three column
            // names passed by GetFilesFromServer.
            try
            {
                StreamReader sr = new StreamReader(tmpFichierActuel);
                string[] st_phones_wrong = sr.ReadToEnd().Split(';');
                sr.Close();
                sr.Dispose();

                int id_cli = -1;

                foreach (string s in st_phones_wrong)
                {
                    if ((s == null) || (s.Length == 0)) continue;
                    // Entries that are empty or not integers are skipped, and only the parsed
                    // integer goes into the SQL.
                    if (!int.TryParse(s, out id_cli)) continue;

                    string sql = "UPDATE Clients SET " + Field + " = 1 WHERE id_cli = " + id_cli.ToString();
                    mySession.Cbdd.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                _error_sync.WriteError("Treat_TELINV", ex);
            }
        }   

        // Fonction pour èviter de recalculer en boucle la vérification de descente en fidelité
        private void SetSoldeAndSeuilFidCli(string IdCli)
        {
            // Keeps the threshold flag consistent with the balance after a credit. A negative
            // balance sets both the balance and fid_seuil_cli to 0. A balance below
            // sms_option_fid_seuil sets only fid_seuil_cli to 0. Otherwise nothing changes. With
            // threshold 50 and balance 30, the flag is cleared.
            try
            {
                string sql = "SELECT solde_cli FROM Clients WHERE id_cli = " + IdCli;
                DataRow dr = mySession.Cbdd.GetDataRow(sql);
                if (dr == null) return;

                double seuilFid = 0.0;
                // If the threshold parameter is missing or not numeric, nothing is changed.
                if (!double.TryParse(mySession.ParamsCommuns.GetValueFromParamCommun("sms_option_fid_seuil", ""), out seuilFid)) return;

                double soldeCli = 0.0;
                if (!double.TryParse(dr["solde_cli"].ToString(), out soldeCli)) return;

                if (soldeCli < 0.0)
                {
                    sql = "UPDATE Clients SET solde_cli = 0, fid_seuil_cli = 0 WHERE id_cli = " + IdCli;
                    mySession.Cbdd.ExecuteNonQuery(sql);
                }
                else if (soldeCli < seuilFid)
                {
                    sql = "UPDATE Clients SET fid_seuil_cli = 0 WHERE id_cli = " + IdCli;
                    mySession.Cbdd.ExecuteNonQuery(sql);
                }

            }
            catch (Exception ex)
            {
                _error_sync.WriteError("SetSoldeAndSeuilFidCli", ex);
            }
        }

        // ---------------------------------------
        private void EnvoiDesFichiersEnAttente()
        {
            // Uploads every .wogz file in PATH_TEMP. Files with the three inter-establishment
            // extensions go to out/<five-digit code> when that folder exists, or to out otherwise.
            // All other files go to in. Each file uploaded is deleted locally, and one that fails
            // stays for the next cycle.
            if (!WEBUtilities.Ping(FTPUtilities.FtpIpFileServer, false).ConnectedToWeaponOffice)
                return;

            string Path = Names.PATH_TEMP + @"\";

            int ni = 0;
            
            // On envoie tous les fichiers en attente dont l'extension est wogz
            string[] lstfichiers = Directory.GetFiles(Path, "*.wogz", SearchOption.TopDirectoryOnly);
            // Nothing waiting means nothing is uploaded and no summary line is written.
            if (lstfichiers.Length == 0) return;
            foreach (string fichierEnCours in lstfichiers)
            {
                try
                {
                    // Matching uses the extension plus ".wogz", which is how the SetFile methods
                    // named these files.
                    if((fichierEnCours.EndsWith(Names.ExtFileFidAutrePV + ".wogz")) || (fichierEnCours.EndsWith(Names.ExtChequesAutreEtab + ".wogz"))
                        || (fichierEnCours.EndsWith(Names.ExtCampagneWebEtabs + ".wogz")))
                    {
                        // The target is reset to out for each file, so a folder chosen for the
                        // previous file does not carry over.
                        _directory_out = "out";

                        // DirectoryInfo is used only to get the bare file name without its path.
                        DirectoryInfo diTemp = new DirectoryInfo(fichierEnCours);
                        // The code is the text before the first "-". "12-345-t.ext.wogz" gives 12,
                        // which is formatted as "out/00012". idx > 0 requires a non-empty prefix.
                        int idx = diTemp.Name.IndexOf("-");
                        if(idx > 0)
                        {
                            int codeEtab = -1;
                            if (int.TryParse(diTemp.Name.Substring(0, idx), out codeEtab))
                            {
                                string newDir = "out/" + codeEtab.ToString("00000");
                                // A non-null listing is taken to mean the folder exists. Otherwise
                                // the file stays aimed at out.
                                if (_ftp.GetFileList(newDir, true) != null)
                                    _directory_out = "out/" + codeEtab.ToString("00000");
                            }
                        }

                        // A failed upload is thrown with the FTP error as inner exception. The
                        // per-file catch logs it and the local file is kept.
                        if (!_ftp.Upload(fichierEnCours, _directory_out)) throw new Exception("WorkSync.EnvoiDesFichiersEnAttente", new Exception("Problème de transfert : " + fichierEnCours, _ftp.Exception));
                        File.Delete(fichierEnCours);
                        _journal_log.WriteJouralLog("Works.EnvoiDesFichiersEnAttente", "AutreEtab : " + fichierEnCours);
                        ni++;
                    }
                    else
                    {
                        // Standard exports for the server all go to the in folder.
                        if (!_ftp.Upload(fichierEnCours, "in")) throw new Exception("WorkSync.EnvoiDesFichiersEnAttente", new Exception("Problème de transfert : " + fichierEnCours, _ftp.Exception));
                        File.Delete(fichierEnCours);

                        _journal_log.WriteJouralLog("Works.EnvoiDesFichiersEnAttente", "Standard : " + fichierEnCours);
                        ni++;


                        ////---------------
                        //// Enregistrement temporaire des derniers traitements de synchro UP
                        DateTime d = DateTime.Now;
                        // The last upload time is recorded only for standard files, not for files
                        // sent to other establishments.
                        mySession.ParamsCommuns.SetValueToParamCommun("date_last_synchro_up", d.ToShortDateString() + " " + d.ToShortTimeString());
                        ////---------------

                    }
                }
                catch (Exception ex)
                {
                    _error_sync.WriteError("EnvoiDesFichiersEnAttente", ex);
                }
            }

            // The summary shows files sent against files found, for example "3/4".
            _journal_log.WriteJouralLog("EnvoiDesFichiersEnAttente", ni + "/" + lstfichiers.Length + " ont été envoyé au serveur FTP");
        }

    }
}
