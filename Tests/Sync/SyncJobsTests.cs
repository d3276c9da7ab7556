/*
 * Integration tests that run each background job once through Synchronize against a local SQL
 * Server and the central server's FTP folder, then check database rows and the files left in the
 * in, out, backup and maj_weapon folders. The constructor starts either server with its bash
 * script only when its port does not answer, then calls Donnees.Demarrer before any test body
 * runs. Each test seeds rows and files marked with its own random Tag, runs a job, and queries
 * with that Tag so data left by other tests never matches. Cmd, Exec and Scalar take their SQL
 * parameters as alternating name and value arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using BeltaRo;
using LibSynchonize;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The four background jobs of 017, each run once by Synchronize (its timer fires at once) against the
    /// stand-ins: SQL Server (stubs/start-sqlserver.sh) and the central server (stubs/start-centralserver.sh,
    /// FTP folder .run/centralserver/ftp).
    /// </summary>
    public class SyncJobsTests
    {
        /// <summary>
        /// Folder of the test assembly, read from CodeBase as a URI and turned into a local path.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(SyncJobsTests).Assembly.CodeBase).LocalPath);
        /// <summary>
        /// Three levels up from the binaries folder, used as the repository root and as the working
        /// folder for the server scripts.
        /// </summary>
        static readonly string Repo = Path.GetFullPath(Path.Combine(Bin, "../../.."));
        /// <summary>
        /// WO_CENTRAL_ROOT overrides the central server root; without it the root is
        /// .run/centralserver under Repo. The ftp folder under that root holds in, out, backup and
        /// maj_weapon.
        /// </summary>
        static readonly string Ftp = Path.Combine(Environment.GetEnvironmentVariable("WO_CENTRAL_ROOT") ?? Path.Combine(Repo, ".run/centralserver"), "ftp");
        /// <summary>
        /// Eight hex characters from a fresh GUID. xUnit creates a new instance for each test, so
        /// each test gets its own value for names, ids and file names.
        /// </summary>
        readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public SyncJobsTests()
        {
            // Port 12345 is checked for SQL Server, and 21 and 80 for the central server. If
            // either central port fails, the whole central script runs again.
            if (!Answers(12345)) Start("stubs/start-sqlserver.sh");
            if (!Answers(21) || !Answers(80)) Start("stubs/start-centralserver.sh");
            Donnees.Demarrer();
        }

        /// <summary>
        /// Returns true when a TCP connection to the local port opens, and closes that connection
        /// at once. Only SocketException is caught, so other errors propagate.
        /// </summary>
        static bool Answers(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
        }

        static void Start(string script)
        {
            // Runs the script with bash from the repository root and waits up to 300000 ms (five
            // minutes). If the wait times out, nothing is reported and the test continues.
            Process.Start(new ProcessStartInfo("bash", script) { WorkingDirectory = Repo, UseShellExecute = false }).WaitForExit(300000);
        }

        /// <summary>
        /// The establishment code, used as the prefix of FTP file names (Etab-Tag plus an
        /// extension) and as the outlet id in seeded rows.
        /// </summary>
        int Etab { get { return mySession.ParamsCommuns.CodeEtablissement; } }

        /// <summary>Adds the job to a Synchronize with no period, waits for its one timed run to start, then stops it (mThread.Stop waits for the run).</summary>
        static void RunOnce(ThreadSynchro job)
        {
            var s = new Synchronize();
            s.AddSynchronizeThread(job, job.ToString(), job.ToString(), Timeout.Infinite);
            // The wait is capped at five seconds. If the run has not become active by then, Stop
            // is still called and the job may not have run at all.
            DateTime until = DateTime.Now.AddSeconds(5);
            while (!s.Threads[0].IsActive && DateTime.Now < until) Thread.Sleep(1);
            s.Threads[0].Stop();
        }

        static SqlCommand Cmd(string sql, params object[] nameValues)
        {
            var cmd = new SqlCommand(sql);
            // Arguments are read in pairs, name then value: Cmd("... @n", "@n", 5) adds one
            // parameter @n = 5. An odd count fails on the last index, and a name that is not a
            // string fails on the cast.
            for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
            return cmd;
        }

        static void Exec(string sql, params object[] nameValues) { mySession.Cbdd.ExecuteCommand(Cmd(sql, nameValues)); }

        static string Scalar(string sql, params object[] nameValues)
        {
            DataTable dt = mySession.Cbdd.GetDataTableFromCommand(Cmd(sql, nameValues));
            // Returns the first column of the first row as text, or null when there is no table or
            // no row. COUNT(*) results therefore come back as strings such as "0" and are compared
            // as strings.
            return dt == null || dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        static string Gunzip(string file)
        {
            // Reads the whole decompressed file as text. Disposing the reader also closes the GZip
            // stream and the file under it.
            using (var z = new GZipStream(File.OpenRead(file), CompressionMode.Decompress))
            using (var r = new StreamReader(z)) return r.ReadToEnd();
        }

        /// <summary>Puts a file for the outlets into out/ as the central server does: NAME.wogz, gzipped.</summary>
        static void PutOut(string name, Action<string> write)
        {
            // The plain file is written to the temp folder under the given name, compressed into
            // out/ with the compressed extension added, then deleted.
            string tmp = Path.Combine(Path.GetTempPath(), name);
            write(tmp);
            GZipCompressor.CompresssFile(tmp, Path.Combine(Ftp, "out", name + Names.ExtFileCompressed));
            File.Delete(tmp);
        }

        [Fact]
        public void Sync_sends_changed_clients_to_in_and_applies_then_deletes_the_files_in_out()
        {
            // Both flags are turned on before the run, because the assertions expect clients sent
            // to in/ and out/ files applied in the same run.
            mySession.Conf.MustSyncUp = true;
            mySession.Conf.MustSyncDn = true;
            // need_sync_cli = 1 marks this row as changed. After the run it must appear in a file
            // under in/ and the flag must be cleared.
            Exec("INSERT INTO Clients (nom_cli, prenom_cli, need_sync_cli) VALUES (@nom, N'Envoi', 1)", "@nom", "UP" + Tag);
            // the web client already here is flagged as changed on the web; the web file names it by the web's id, not ours
            Exec("INSERT INTO Clients (nom_cli, web_cnil_cli, need_sync_cli, web_sync_cli) VALUES (N'AVANT', @web, 0, 1)", "@web", "W" + Tag);
            // in/ is emptied so the search below reads only files written by this run.
            foreach (string f in Directory.GetFiles(Path.Combine(Ftp, "in"))) File.Delete(f);

            // The web file is a DataSet named NewDataSet with a Clients table whose row has id_cli
            // 0 and is matched through web_cnil_cli. The run must therefore rename AVANT to APRES.
            var ds = new DataSet("NewDataSet");
            DataTable dt = ds.Tables.Add("Clients");
            dt.Columns.Add("id_cli"); dt.Columns.Add("web_cnil_cli"); dt.Columns.Add("nom_cli");
            dt.Rows.Add("0", "W" + Tag, "APRES");
            PutOut(Etab + "-" + Tag + Names.ExtSynchroClientWeb, f => ds.WriteXml(f, XmlWriteMode.WriteSchema));
            // The assertion below expects exactly one MessageToWo row titled "Titre" + Tag from
            // this RTF text.
            PutOut(Etab + "-" + Tag + Names.ExtMessageToWo, f => File.WriteAllText(f, @"{\rtf1\ansi Titre" + Tag + @"@@\\\\\\///Bonjour}"));
            // a campaign return shared with outlet 2 goes to out/00002; one from outlet 2 comes in through out/
            int camp = new Random().Next(100000, 999999);
            Exec("INSERT INTO Campagnes (Numero_camp, Designation_camp, Valeur_camp, Date_camp, Date_validite_camp, total_clients_camp, TypeCampage_camp, ListEtabs_camp) VALUES (@n, N'Web', N'', @d, @d, 0, 1, @etabs)",
                "@n", camp, "@d", DateTime.Now, "@etabs", Etab + ",2");
            // This outlet's own return is flagged Need_sync = 1. The run must send it to outlet 2
            // as a 2-* file in out/00002.
            Exec("INSERT INTO CampagneWebRetours (NumeroCampagne, IdEtab, NomEtab, IdOffre, Date, Need_sync) VALUES (@n, @etab, N'Ici', 1, @d, 1)", "@n", camp, "@etab", Etab, "@d", DateTime.Now);
            // Created in advance so the run has a folder for outlet 2's files.
            Directory.CreateDirectory(Path.Combine(Ftp, "out", "00002"));
            var retours = new DataSet("NewDataSet");
            DataTable rt = retours.Tables.Add("CampagneWebRetours");
            rt.Columns.Add("NumeroCampagne", typeof(int)); rt.Columns.Add("IdEtab", typeof(int)); rt.Columns.Add("NomEtab"); rt.Columns.Add("IdOffre", typeof(int)); rt.Columns.Add("Date", typeof(DateTime));
            // Outlet 2's return with IdOffre 2. After the run it must be stored with IdEtab 2.
            rt.Rows.Add(camp, 2, "Autre", 2, DateTime.Now);
            PutOut(Etab + "-" + Tag + Names.ExtCampagneWebEtabs, f => retours.WriteXml(f, XmlWriteMode.WriteSchema));
            // two gift cheques of outlet 2 to send in the same run (the same second)
            long cheque = new Random().Next(100000, 999999) * 10L;
            foreach (long c in new[] { cheque, cheque + 1 })
                Exec("INSERT INTO ChequesAutreEtab (Date_cae, EtabDest_cae, EtabOrg_cae, IdCheque_cae, Sent_cae) VALUES (@d, 2, @etab, @c, 0)", "@d", DateTime.Now, "@etab", Etab, "@c", c);

            // Every row and file above must be in place before this single run.
            RunOnce(ThreadSynchro.Synchronize);

            Assert.Contains(Directory.GetFiles(Path.Combine(Ftp, "in"), "*" + Names.ExtFileCompressed), f => Gunzip(f).Contains("UP" + Tag));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Clients WHERE nom_cli = @nom AND need_sync_cli = 1", "@nom", "UP" + Tag));
            Assert.Equal("APRES", Scalar("SELECT nom_cli FROM Clients WHERE web_cnil_cli = @web", "@web", "W" + Tag));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Clients WHERE web_cnil_cli = @web AND web_sync_cli = 1", "@web", "W" + Tag));
            Assert.Equal("1", Scalar("SELECT COUNT(*) FROM MessageToWo WHERE Titre = @titre", "@titre", "Titre" + Tag));
            // No file whose name contains Tag may remain anywhere under out/, so each of the three
            // files put there was removed after it was applied.
            Assert.Empty(Directory.GetFiles(Path.Combine(Ftp, "out"), "*" + Tag + "*", SearchOption.AllDirectories));
            Assert.Contains(Directory.GetFiles(Path.Combine(Ftp, "out", "00002"), "2-*" + Names.ExtCampagneWebEtabs + Names.ExtFileCompressed), f => Gunzip(f).Contains("<NumeroCampagne>" + camp + "<"));
            Assert.Equal("2", Scalar("SELECT IdEtab FROM CampagneWebRetours WHERE NumeroCampagne = @n AND IdOffre = 2", "@n", camp));
            // Both cheques must appear somewhere among outlet 2's cheque files, whether they were
            // written to one file or to two.
            string[] cheques = Directory.GetFiles(Path.Combine(Ftp, "out", "00002"), "2-*" + Names.ExtChequesAutreEtab + Names.ExtFileCompressed).Select(Gunzip).ToArray();
            Assert.Contains(cheques, t => t.Contains("<IdCheque_cae>" + cheque + "<"));
            Assert.Contains(cheques, t => t.Contains("<IdCheque_cae>" + (cheque + 1) + "<"));
        }

        [Fact]
        public void StopThreads_runs_the_sync_a_last_time_and_closes_its_wait_window()
        {
            // The four jobs as WeaponOffice.exe starts them; their first timed runs (nothing to send) end before the stop.
            mySession.Conf.MustSyncUp = mySession.Conf.MustSyncDn = false;
            var s = new Synchronize();
            foreach (ThreadSynchro job in new[] { ThreadSynchro.Synchronize, ThreadSynchro.Backup, ThreadSynchro.AutoMaj, ThreadSynchro.MajFidelAge })
                s.AddSynchronizeThread(job, job.ToString(), job.ToString(), Timeout.Infinite);
            // Leaves one second for the first runs to finish before new work is added.
            Thread.Sleep(1000);
            // The flag is turned on only now, so only the final run at stop can send this client.
            mySession.Conf.MustSyncUp = true;
            Exec("INSERT INTO Clients (nom_cli, need_sync_cli) VALUES (@nom, 1)", "@nom", "STOP" + Tag);

            // The assertions below require that this call ran the sync once more, clearing the
            // client's flag, and left no frmWait form open.
            s.StopThreads(true);

            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Clients WHERE nom_cli = @nom AND need_sync_cli = 1", "@nom", "STOP" + Tag));
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<LibSynchronize.frmWait>());
        }

        [Fact]
        public void A_message_the_sync_applies_leaves_the_thread_that_ran_it_without_the_forms_context()
        {
            // The job runs on a pool thread, as its timer runs it; Treat_MESSAGE_TOWO makes a RichTextBox there, and Mono's pool
            // kept WinForms' context on that thread for later work, where the mail tab's HttpWebRequest then waited its full 100 s.
            mySession.Conf.MustSyncUp = mySession.Conf.MustSyncDn = false;
            var s = new Synchronize();
            s.AddSynchronizeThread(ThreadSynchro.Synchronize, "Synchronize", "Synchronize", Timeout.Infinite);
            Thread.Sleep(1000);
            mySession.Conf.MustSyncDn = true;
            PutOut(Etab + "-" + Tag + Names.ExtMessageToWo, f => File.WriteAllText(f, @"{\rtf1\ansi Titre" + Tag + @"@@\\\\\\///Bonjour}"));
            // Starts as a non-null context, so Assert.Null can only pass if the worker overwrote
            // it.
            SynchronizationContext after = new SynchronizationContext();
            var done = new ManualResetEvent(false);
            // The stop is called on a pool thread whose context is cleared first. The context read
            // on that same thread afterwards must still be null.
            ThreadPool.QueueUserWorkItem(_ => { SynchronizationContext.SetSynchronizationContext(null); s.Threads[0].Stop(true); after = SynchronizationContext.Current; done.Set(); });
            // Blocks until the worker has stored the context it read.
            done.WaitOne();

            Assert.Equal("1", Scalar("SELECT COUNT(*) FROM MessageToWo WHERE Titre = @titre", "@titre", "Titre" + Tag));
            Assert.Null(after);
        }

        void PutMajLists(int idClient, string file)
        {
            string dir = Path.Combine(Ftp, "maj_weapon");
            foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
            File.WriteAllText(Path.Combine(dir, FTPUtilities.CLIENTS_MAJ_FILE_NAME),
                "<CLIENTS><Client><idClient>" + idClient + "</idClient></Client></CLIENTS>");
            File.WriteAllText(Path.Combine(dir, FTPUtilities.DESCRIPTION_MAJ_FILE_NAME),
                "<FILES><File><Name>" + file + "</Name><Version>9.9.9.9</Version></File></FILES>");
            File.WriteAllText(Path.Combine(dir, file), "version 9.9.9.9");
        }

        [Fact]
        public void AutoMaj_downloads_a_newer_listed_file()
        {
            string file = "Maj" + Tag + ".dll";
            // The list names this outlet, unlike the next test, which lists Etab + 1.
            PutMajLists(Etab, file);

            RunOnce(ThreadSynchro.AutoMaj);

            // The file is expected in PATH_TEMP_MAJ, joined with a backslash, with its content
            // unchanged.
            Assert.Equal("version 9.9.9.9", File.ReadAllText(Names.PATH_TEMP_MAJ + "\\" + file));
        }

        [Fact]
        public void AutoMaj_skips_an_establishment_not_listed()
        {
            string file = "Maj" + Tag + ".dll";
            PutMajLists(Etab + 1, file);

            RunOnce(ThreadSynchro.AutoMaj);

            // When the outlet is not listed, neither the listed file nor the client list ends up
            // in PATH_TEMP_MAJ.
            Assert.False(File.Exists(Names.PATH_TEMP_MAJ + "\\" + file));
            Assert.False(File.Exists(Names.PATH_TEMP_MAJ + "\\" + FTPUtilities.CLIENTS_MAJ_FILE_NAME));
        }

        [Fact]
        public void Backup_leaves_a_bak_on_the_ftp_and_restore_brings_the_data_back()
        {
            mySession.Conf.MustBackup = true;
            // SQL credentials are copied into the local settings, and the last backup date is set
            // to 1 January 1900.
            mySession.Conf.LocalSettings.SetParameter("SqlUser", mySession.Conf.SqlConnection.User);
            mySession.Conf.LocalSettings.SetParameter("SqlPwd", mySession.Conf.SqlConnection.PassWord);
            mySession.ParamsCommuns.SetValueToParamCommun("date_last_backup", new DateTime(1900, 1, 1).ToShortDateString());
            // The code is padded to five digits, so 17 gives "00017-". The file is expected to end
            // in -telroNor.bak.
            string prefix = Etab.ToString("00000") + "-";
            foreach (string f in Directory.GetFiles(Path.Combine(Ftp, "backup"), prefix + "*")) File.Delete(f);
            Exec("INSERT INTO Clients (nom_cli, need_sync_cli) VALUES (@nom, 0)", "@nom", "BAK" + Tag);

            RunOnce(ThreadSynchro.Backup);

            // Exactly one matching backup must exist, which is why older ones with the same prefix
            // were deleted first.
            string bak = Assert.Single(Directory.GetFiles(Path.Combine(Ftp, "backup"), prefix + "*-telroNor.bak"));
            Assert.True(new FileInfo(bak).Length > 0);

            // The row is deleted after the backup, so only the restore can bring it back.
            Exec("DELETE FROM Clients WHERE nom_cli = @nom", "@nom", "BAK" + Tag);
            Assert.True(SqlServerUtilities.RestoreBdd("telroNor", mySession.Conf.SqlConnection.User, mySession.Conf.SqlConnection.PassWord));
            Assert.Equal("1", Scalar("SELECT COUNT(*) FROM Clients WHERE nom_cli = @nom", "@nom", "BAK" + Tag));
        }

        [Fact]
        public void MajFidelAge_moves_a_client_past_the_age_limit_and_leaves_a_younger_one()
        {
            // Two programmes of this test's own (perso_fidel_N_cli rows and perso_N_cli columns), on indexes 5 and 6 that no other
            // area uses: the job chains every programme in the table, so the rows other tests leave or remove (PASSAGE/DEPENSE on
            // 1 and 2) must not join the chain, and it moves only this test's clients. The first one is from 18 years: a client
            // of the second one aged 18 or more moves to the first.
            string first = "AGEA" + Tag, second = "AGEB" + Tag;
            // No age threshold row may exist beforehand, since the job would chain it with this
            // test's programmes.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_valeur_%'"));
            // Only columns missing from Clients are added, and only those are dropped in finally.
            string[] added = new[] { "perso_5_cli", "perso_6_cli" }.Where(col => mySession.Cbdd.GetColumnDefinition("Clients", col, null) == null).ToArray();
            foreach (string col in added)
                mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD " + col + " BIT NULL");
            Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES ('perso_fidel_5_cli', @fidel, 'ALL')", "@fidel", first);
            Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES ('perso_fidel_6_cli', @fidel, 'ALL')", "@fidel", second);
            // age_cli is computed from naissance_cli (telroNor.sql)
            Exec("INSERT INTO Clients (nom_cli, TypeFidel_cli, naissance_cli, perso_6_cli) VALUES (@nom, @fidel, @naissance, 1)", "@nom", "AGE19" + Tag, "@fidel", second, "@naissance", DateTime.Today.AddYears(-19));
            Exec("INSERT INTO Clients (nom_cli, TypeFidel_cli, naissance_cli, perso_6_cli) VALUES (@nom, @fidel, @naissance, 1)", "@nom", "AGE15" + Tag, "@fidel", second, "@naissance", DateTime.Today.AddYears(-15));
            // Programme 5 starts at 18 years and programme 6 at 0. The 19-year-old client should
            // move to first, and the 15-year-old should stay on second.
            Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES ('perso_fidel_valeur_5_cli', '18', 'ALL')");
            Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES ('perso_fidel_valeur_6_cli', '0', 'ALL')");
            // The setting is saved here and restored in finally.
            bool multi = mySession.Conf.IsMultiFidelisation;
            mySession.Conf.IsMultiFidelisation = true;
            try
            {
                RunOnce(ThreadSynchro.MajFidelAge);

                // The moved client must show TypeFidel_cli equal to first, perso_5_cli set and
                // perso_6_cli cleared.
                DataRow moved = mySession.Cbdd.GetDataTableFromCommand(Cmd("SELECT TypeFidel_cli, perso_5_cli, perso_6_cli FROM Clients WHERE nom_cli = @nom", "@nom", "AGE19" + Tag)).Rows[0];
                Assert.Equal(first, moved["TypeFidel_cli"].ToString());
                Assert.True(Convert.ToBoolean(moved["perso_5_cli"]));
                Assert.False(Convert.ToBoolean(moved["perso_6_cli"]));
                Assert.Equal(second, Scalar("SELECT TypeFidel_cli FROM Clients WHERE nom_cli = @nom", "@nom", "AGE15" + Tag));
            }
            finally
            {
                mySession.Conf.IsMultiFidelisation = multi;
                // Threshold rows are removed by name, and programme rows only where their text is
                // this test's. The two clients and any added columns are removed after that.
                Exec("DELETE FROM parametres_communs WHERE nom_param IN ('perso_fidel_valeur_5_cli', 'perso_fidel_valeur_6_cli') OR (nom_param IN ('perso_fidel_5_cli', 'perso_fidel_6_cli') AND str_param IN (@first, @second))", "@first", first, "@second", second);
                Exec("DELETE FROM Clients WHERE nom_cli IN (@a, @b)", "@a", "AGE19" + Tag, "@b", "AGE15" + Tag);
                foreach (string col in added)
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients DROP COLUMN " + col);
            }
        }
    }
}
