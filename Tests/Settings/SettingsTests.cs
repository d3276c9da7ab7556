/*
 * Drives the till's preferences window through its real controls and checks what each action
 * leaves in the shared database, the local settings and the session. SettingsHost opens the
 * session, builds FrmPreferences, shows it modeless and runs a timer that answers the modal
 * dialogs a click raises, while a test sets values, selects tabs and calls the private handlers of
 * the ControleConfigWO it hosts through reflection. xUnit builds a SettingsTests per test: its
 * constructor records the highest Errors and journal ids, and its Dispose deletes the rows tagged
 * TST or tst and the log rows written after those ids. Tests that create loyalty types run inside
 * WithoutProgrammes, which moves the perso_fidel_ rows aside and puts them back afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeltaRo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opens 016 FrmPreferences as the till's "Paramètres" menu does (frmScanCodeGen.ShowParameters), shown
    /// modeless so the test drives it, and answers the modal boxes it opens: Yes to a question, Valider on a ticket.
    /// </summary>
    sealed class SettingsHost : IDisposable
    {
        public readonly InterfaceWoCaisse.FrmPreferences Form;
        public readonly ControleConfigWO.ControleConfigWO Ctl;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread inside the nested loop of a modal dialog
        /// too, so it can answer a dialog that a PerformClick opened while that click is still
        /// running.
        /// </summary>
        readonly Timer _modals = new Timer { Interval = 200 };
        /// <summary>
        /// Empty rather than null when the form has no msgbox_text field, since Convert.ToString of
        /// a null object returns an empty string.
        /// </summary>
        public string LastMessage = "";
        /// <summary>
        /// Consulted first for each modal form on every tick; when it returns true, the default
        /// handling below is skipped for that form on that tick.
        /// </summary>
        public Func<Form, bool> Answer; // a test's own answer to a dialog: true when it has dealt with it

        public SettingsHost()
        {
            // The form's constructor and its Load use mySession's connection, so the session must
            // be open before anything is built.
            CoreSession.Ensure();
            // The Tactile tab reads these Windows policy values, present on the tills it was written for.
            foreach (var k in new[] { new[] { @"Software\Policies\Microsoft\Windows\OneDrive", "DisableFileSync", "0" }, new[] { @"Software\Policies\Microsoft\Windows\EdgeUI", "AllowEdgeSwipe", "1" } })
                using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(k[0]))
                    if (key.GetValue(k[1]) == null) key.SetValue(k[1], k[2]);
            // Built with the session's establishment code; the Find with [0] throws if no
            // ctlConfigWO is found anywhere inside the form.
            Form = new InterfaceWoCaisse.FrmPreferences(mySession.Conf.CodeEtablissement);
            Ctl = (ControleConfigWO.ControleConfigWO)Form.Controls.Find("ctlConfigWO", true)[0];
            _modals.Tick += (s, e) =>
            {
                // OpenForms is copied first because answering or clicking closes forms, and that
                // changes the collection while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Only modal forms are handled; file dialogs, whose type name contains
                    // CommonDialog, are left to the test that opened them, as the CSV export does
                    // with its own timer.
                    if (!f.Modal || f.GetType().FullName.Contains("CommonDialog")) continue;
                    if (Answer != null && Answer(f)) continue;
                    var ok = f.Controls.Find("btValider", true);
                    // A form with a btValider button is confirmed by clicking it; every other
                    // modal form is handled as a message box below.
                    if (ok.Length > 0) { ((Button)ok[0]).PerformClick(); continue; }
                    LastMessage = Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                    // Setting DialogResult on a modal form closes it, and its ShowDialog caller
                    // receives Yes.
                    f.DialogResult = DialogResult.Yes;
                }
            };
            // Started before Show, so a dialog raised during Load is answered as well.
            _modals.Start();
            Form.Show(); // its Load sets the control's connection, OpenConnection, DisplayConfig
        }

        /// <summary>
        /// Searches Ctl recursively and takes the first match; it throws when the name is missing
        /// or when the control is not of type T.
        /// </summary>
        public T Get<T>(string name) where T : Control { return (T)Ctl.Controls.Find(name, true)[0]; }

        public void Tab(string name)
        {
            // Setting SelectedTab in code raises no mouse event, so the tab strip's private
            // MouseUp handler is called next with a null sender and null args, as a mouse release
            // on the strip would call it.
            Get<TabControl>("tabControlConfig").SelectedTab = Get<TabPage>(name);
            Call("tabControlConfig_MouseUp", null, null);
        }

        public void Click(string name) { Get<Button>(name).PerformClick(); }

        public object Call(string method, params object[] args)
        {
            // Finds a non-public instance method of ControleConfigWO by name and runs it on Ctl,
            // returning its result, or null for a void method; an unknown name makes GetMethod
            // return null, and the Invoke then throws.
            return typeof(ControleConfigWO.ControleConfigWO).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ctl, args);
        }

        public static void Select(ComboBox cbo, string text)
        {
            // Matches on the displayed item text, ignoring case, and the first match wins; for
            // example "errors" selects an item shown as "Errors". Setting SelectedIndex raises the
            // combo's change events as a user's choice would.
            for (int i = 0; i < cbo.Items.Count; i++)
                if (string.Equals(cbo.GetItemText(cbo.Items[i]), text, StringComparison.OrdinalIgnoreCase)) { cbo.SelectedIndex = i; return; }
            throw new Exception(cbo.Name + " : pas de " + text);
        }

        public void Dispose()
        {
            // The timer is stopped before the close, so no tick walks forms that are being torn
            // down.
            _modals.Stop();
            Form.Close(); // FormClosing: Stop, then the settings file from the table
        }
    }

    /// <summary>003 ControleConfigWO (with 007 ControleJournaux): the preferences the till opens.</summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The highest log ids when the test starts; Dispose deletes only rows above them, so log
        /// rows already present are kept.
        /// </summary>
        readonly int _errors, _journal;
        public SettingsTests()
        {
            CoreSession.Ensure();
            // COALESCE gives 0 on an empty table, so every row written during the test lies above
            // the recorded id.
            _errors = Convert.ToInt32(Scalar("SELECT COALESCE(MAX(Id), 0) FROM Errors"));
            _journal = Convert.ToInt32(Scalar("SELECT COALESCE(MAX(Id), 0) FROM journal"));
        }

        // The shared database is left as found: the tests' clients with their history, users, saved requests,
        // loyalty types, and the log rows that the refused login and the imports write.
        public void Dispose()
        {
            // History rows point at clients through client_his, so they are deleted while their
            // TST- clients still exist to find them.
            foreach (string sql in new[] {
                "DELETE FROM historique WHERE client_his IN (SELECT id_cli FROM Clients WHERE badge_cli LIKE 'TST-%')",
                "DELETE FROM Clients WHERE badge_cli LIKE 'TST-%'",
                "DELETE FROM utilisateurs WHERE nom_user LIKE 'tst%'",
                "DELETE FROM filtres WHERE nom_filtre LIKE 'tst%'",
                "DELETE FROM parametres_communs WHERE TypeFidel LIKE 'TST%'",
                "DELETE FROM Errors WHERE Id > " + _errors + " AND Source = 'Erreur User.InitUser'",
                "DELETE FROM journal WHERE Id > " + _journal + " AND Source = 'FrmImport.FinaliserImport'" })
                mySession.Cbdd.ExecuteNonQuery(sql);
        }

        static object Scalar(string sql) { return CoreSession.Scalar(sql); }
        /// <summary>
        /// Escapes text through the session's SqlText for the SQL that the tests build by
        /// concatenation.
        /// </summary>
        static string Q(string s) { return mySession.Cbdd.SqlText(s); }

        /// <summary>
        /// Removes any client with this badge first, so a row left by an earlier run cannot make
        /// the id lookup ambiguous. The client is then inserted with zero balances and points, and
        /// its id is read back by badge.
        /// </summary>
        internal static int NewClient(string nom, string prenom, string badge, string typeFidel = null)
        {
            typeFidel = typeFidel ?? Names.TYPE_FIDELISATION_GENERAL;
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM Clients WHERE badge_cli = " + Q(badge));
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Clients (nom_cli, prenom_cli, badge_cli, typefidel_cli, solde_cli, points_cli, solde_entree_cli, points_entree_cli) VALUES ("
                + Q(nom) + ", " + Q(prenom) + ", " + Q(badge) + ", " + Q(typeFidel) + ", 0, 0, 0, 0)");
            return Convert.ToInt32(Scalar("SELECT id_cli FROM Clients WHERE badge_cli = " + Q(badge)));
        }

        [Fact]
        public void Every_tab_opens_with_its_controls_placed()
        {
            using (var h = new SettingsHost())
            {
                foreach (TabPage p in h.Get<TabControl>("tabControlConfig").TabPages.Cast<TabPage>().ToArray())
                {
                    // Each tab goes through Tab, so its MouseUp handler runs before its controls
                    // and its caption are checked.
                    h.Tab(p.Name);
                    Assert.True(p.Controls.Count > 0, p.Name);
                    Assert.False(string.IsNullOrEmpty(p.Text), p.Name);
                }
                // Checks that the local config panel and the journals control sit on their own
                // pages rather than only somewhere in the form.
                Assert.Same(h.Get<TabPage>("tabPageConfigLocal"), h.Get<Panel>("pnlConfigLocal").Parent);
                Assert.Same(h.Get<TabPage>("tabPageJournaux"), h.Get<ControleJournaux.ControleJournaux>("ctlJournaux").Parent);
            }
        }

        // Programmes declared by perso_fidel_* rows (other tests' schemes) hide the types made here: put aside meanwhile.
        internal static void WithoutProgrammes(Action act)
        {
            // Columns are selected in the order nom_param, str_param, Poste, TypeFidel, and the
            // restore below reads them back by index in that order.
            DataTable saved = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT nom_param, str_param, Poste, TypeFidel FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%'");
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%'");
            try { act(); }
            finally
            {
                // A row is inserted again only if no row with the same name and value exists. The
                // values go in as command parameters, so a NULL TypeFidel or Poste is stored again
                // as NULL.
                foreach (DataRow r in saved.Rows)
                    if (Scalar("SELECT nom_param FROM parametres_communs WHERE nom_param = " + Q(r[0].ToString()) + " AND str_param = " + Q(r[1].ToString())) == null) // unless put back meanwhile
                        using (var cmd = new System.Data.SqlClient.SqlCommand("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES (@n, @s, @p, @t)"))
                        {
                            for (int i = 0; i < 4; i++) cmd.Parameters.AddWithValue(new[] { "@n", "@s", "@p", "@t" }[i], r[i]);
                            mySession.Cbdd.ExecuteCommand(cmd);
                        }
                // The session's list of loyalty programmes is reloaded from the restored rows.
                mySession.InitAllFidelites();
            }
        }

        internal static string AddType(SettingsHost h)
        {
            // For example, ticks ending in 42817 give TST42817; the TST prefix is what Dispose
            // matches when it deletes parametres_communs rows.
            string type = "TST" + DateTime.Now.Ticks % 100000;
            h.Tab("tabPageFid");
            h.Click("btGesTypeFidel");
            h.Get<TextBox>("txtNewTypeFidel").Text = type;
            h.Click("btSaveNewTypeFidel");
            // The combo showing the new name after the save shows that the type was created and
            // then selected.
            Assert.Equal(type, h.Get<ComboBox>("cboTypeFidelisation").Text);
            return type;
        }

        [Fact]
        public void Adding_a_loyalty_type_creates_its_parameters_and_deleting_it_resets_its_clients()
        {
            WithoutProgrammes(() =>
            {
                using (var h = new SettingsHost())
                {
                    string type = AddType(h);
                    // fidel_creation_pts set to "0" for the type is the parameter the test reads
                    // as proof that the type's parameters were created.
                    Assert.Equal("0", Convert.ToString(Scalar("SELECT str_param FROM parametres_communs WHERE nom_param = 'fidel_creation_pts' AND TypeFidel = " + Q(type))));

                    // A client of the new type is created before the delete, so the test can check
                    // what happens to that type's clients.
                    int id = NewClient("TYPE", "Fid", "TST-TYPE-1", type);
                    h.Click("btDelTypeFidel");

                    Assert.Null(Scalar("SELECT nom_param FROM parametres_communs WHERE TypeFidel = " + Q(type)));
                    // The client's type falls back to the general type constant rather than
                    // keeping the deleted type's name.
                    Assert.Equal(Names.TYPE_FIDELISATION_GENERAL, Convert.ToString(Scalar("SELECT typefidel_cli FROM Clients WHERE id_cli = " + id)));
                }
            });
        }

        [Fact]
        public void A_tier_and_a_gift_saved_are_read_back()
        {
            WithoutProgrammes(() =>
            {
                string type;
                using (var h = new SettingsHost())
                {
                    type = AddType(h);
                    h.Get<CheckBox>("chkFidelParDepense").Checked = true;
                    h.Get<RadioButton>("rdDepenseLocal").Checked = true;
                    h.Get<RadioButton>("radAvecPaliersDep").Checked = true;
                    // Checking the radio in code raises no MouseUp, so its handler is called
                    // directly to apply the tier mode.
                    h.Call("radAvecPaliersDep_MouseUp", null, null);
                    h.Get<NumericUpDown>("numDepenseA").Value = 50;
                    h.Get<NumericUpDown>("numDepensePoints").Value = 5;
                    h.Click("btnAjouterPalier");
                    h.Get<TextBox>("txtDepenseCadeau").Text = "Bon 10 euros";
                    h.Get<NumericUpDown>("numDepenseSeuil").Value = 100;
                    h.Click("btnAjouterCadeauDepense");

                    // The tier is stored as amount;points: numDepenseA 50 and numDepensePoints 5
                    // give "50;5".
                    Assert.Equal("50;5", Convert.ToString(Scalar("SELECT str_param FROM parametres_communs WHERE nom_param = 'fidel_depense_liste' AND TypeFidel = " + Q(type))));
                    Assert.StartsWith("Bon 10 euros;100;", Convert.ToString(Scalar("SELECT TexteRtf FROM parametres_communs WHERE nom_param = 'fidel_depense_cadeau_liste' AND TypeFidel = " + Q(type))));
                    // Saving the gift also adds a Clients column named by WO.GetColumnFidelCliName
                    // for this type and gift.
                    Assert.NotNull(mySession.Cbdd.GetColumnDefinition("Clients", WO.GetColumnFidelCliName(type, "Bon 10 euros")));
                }
                // A second window reads everything back from the database, so these asserts do not
                // depend on the first window's state.
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageFid");
                    SettingsHost.Select(h.Get<ComboBox>("cboTypeFidelisation"), type);
                    var palier = h.Get<ListView>("lstPalier");
                    Assert.Equal("50", palier.Items[0].Text);
                    Assert.Equal("5", palier.Items[0].SubItems[1].Text);
                    Assert.Contains(h.Get<ListView>("lstDepenseFid").Items.Cast<ListViewItem>(), i => i.Text == "Bon 10 euros" && i.SubItems[1].Text == "100");
                    h.Click("btDelTypeFidel"); // drops the type and its gift column again
                }
            });
        }

        [Fact]
        public void A_user_added_logs_in_with_the_initial_password_and_an_unticked_right_is_stored()
        {
            // The tst prefix is what Dispose matches when it deletes utilisateurs rows.
            string user = "tst" + DateTime.Now.Ticks % 100000;
            // the start (AlterConfigOld) creates the default users; new ids follow the last one
            if (Scalar("SELECT COUNT(*) FROM utilisateurs").ToString() == "0")
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO utilisateurs (nom_user, pass_user) VALUES ('Administrateur', " + Q(mySession.Crypt.GenerateMD5("admin")) + ")");
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageUtilisateurs");
                h.Click("btAddUser");
                var txt = h.Get<TextBox>("txtNewUtilisateur");
                txt.Text = user;
                // The Enter key is handled in the private KeyUp handler, which is called directly
                // with Keys.Return.
                h.Call("txtNewUtilisateur_KeyUp", txt, new KeyEventArgs(Keys.Return));
                // A non-null UserName means the login was accepted with the user's own name as the
                // password. The refused login below writes the 'Erreur User.InitUser' error row
                // that Dispose deletes.
                Assert.NotNull(new User(user, user).UserName);
                Assert.Null(new User(user, "autre").UserName);

                SettingsHost.Select(h.Get<ComboBox>("cmbUserNames"), user);
                var right = h.Get<CheckBox>("checkBox5"); // tag cal_user
                right.Checked = false;
                h.Click("btSaveUtilisateurs");
                // The right is saved unticked and then ticked, with the stored value checked each
                // time, so a save that ignores the box fails one of the two asserts.
                Assert.False(Convert.ToBoolean(Scalar("SELECT cal_user FROM utilisateurs WHERE nom_user = " + Q(user))));
                right.Checked = true;
                h.Click("btSaveUtilisateurs");
                Assert.True(Convert.ToBoolean(Scalar("SELECT cal_user FROM utilisateurs WHERE nom_user = " + Q(user))));
            }
        }

        [Fact]
        public void A_saved_sql_request_runs_and_exports_csv()
        {
            string name = "tst" + DateTime.Now.Ticks % 100000;
            // The one client that the request typed below selects.
            NewClient("REQ", "Csv", "TST-REQ-1");
            using (var h = new SettingsHost())
            using (var frm = new ControleConfigWO.FrmRequest())
            try
            {
                // Shown so that its Load runs before the controls are used.
                frm.Show();
                // Searches the form recursively and takes the first match; it throws if the name
                // is missing.
                Control Find(string n) => frm.Controls.Find(n, true)[0];
                Find("txtName").Text = name;
                Find("txtRequest").Text = "SELECT nom_cli, prenom_cli FROM Clients WHERE badge_cli = 'TST-REQ-1'";
                ((Button)Find("btExecute")).PerformClick();
                // Exactly one row is expected, because NewClient deleted any other client with
                // this badge.
                Assert.Equal(1, ((DataGridView)Find("dgvResult")).Rows.Count);
                ((Button)Find("btSave")).PerformClick();
                // The request is saved as typed, under the test's tst name, which Dispose matches
                // in filtres.
                Assert.Equal("SELECT nom_cli, prenom_cli FROM Clients WHERE badge_cli = 'TST-REQ-1'", Convert.ToString(Scalar("SELECT sql_filtre FROM filtres WHERE nom_filtre = " + Q(name))));

                ((Button)Find("btExecute")).PerformClick();
                // The export is run again first so the grid holds the result; the CSV goes to the
                // temp folder under the request's name.
                string csv = Path.Combine(Path.GetTempPath(), name + ".csv");
                // The host's timer skips CommonDialog forms, so this timer fills the save dialog:
                // it writes the path into the editable combos and clicks the button labelled Save.
                var pick = new Timer { Interval = 300 };
                pick.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.Modal && f.GetType().FullName.Contains("CommonDialog"))
                        {
                            foreach (var cbo in f.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown)) cbo.Text = csv;
                            f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                        }
                };
                // Started before the export click, which blocks in the dialog until the timer
                // answers it, and stopped once the click returns.
                pick.Start();
                ((Button)Find("btExport")).PerformClick();
                pick.Stop();
                string text = File.ReadAllText(csv);
                // Semicolons separate both the header and the data row.
                Assert.Contains("nom_cli;prenom_cli", text);
                Assert.Contains("REQ;Csv", text);
                File.Delete(csv);
            }
            finally { frm.Close(); } // closed as its close box does: disposed open, it would dispose the wait banner it hosts (mySession.ctlWait)
        }

        [Fact]
        public void A_csv_of_two_clients_is_imported_and_a_duplicate_is_skipped()
        {
            // Leftovers from an earlier run are deleted, so the counts below start from zero.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM Clients WHERE badge_cli LIKE 'TST-IMP-%' OR badge_cli = 'TST-IMN-1'");
            string csv = Path.Combine(Path.GetTempPath(), "import" + DateTime.Now.Ticks % 100000 + ".csv");
            string visit = "15/03/" + DateTime.Now.Year; // a date of this year, beside one whose year is missing
            // Row one has a full date and postcode 01000; row two has a date without a year and
            // postcode 33000.
            File.WriteAllText(csv, "nom_cli;prenom_cli;badge_cli;cp_cli;derniere_visite_cli\r\nIMPORT;Un;TST-IMP-1;01000;" + visit + "\r\nIMPORT;Deux;TST-IMP-2;33000;15/03\r\n");
            string byNames = csv + ".noms.csv"; // the "Nom cols" mode, where the file's headers name the columns
            File.WriteAllText(byNames, "nom_cli;prenom_cli;badge_cli;derniere_visite_cli\r\nIMPORT;Trois;TST-IMN-1;15/03\r\n");
            using (var h = new SettingsHost())
            {
                mySession.Cbdd.GetDescriptionFields("Clients"); // as at start: gifts added by other tests add client columns
                // Passes 0 and 1 import the same file, so every row of pass 1 is a duplicate and
                // is skipped because chkDoublons is ticked; pass 2 imports the second file in the
                // by-name mode.
                for (int pass = 0; pass < 3; pass++)
                    using (var frm = new ControleConfigWO.FrmImport())
                    try
                    {
                        frm.Show();
                        Control Find(string n) => frm.Controls.Find(n, true)[0];
                        // The path is written into the label, so no file dialog is opened.
                        Find("lblCheminFichier").Text = pass < 2 ? csv : byNames;
                        // Picks the first separator entry whose text contains ';'.
                        SettingsHost.Select((ComboBox)Find("cmbSeparateur"), ((ComboBox)Find("cmbSeparateur")).Items.Cast<object>().Select(o => o.ToString()).First(s => s.Contains(";")));
                        ((CheckBox)Find("chkFlush")).Checked = false;
                        ((CheckBox)Find("chkDoublons")).Checked = true;
                        ((Button)Find("btnPrevisualiser")).PerformClick();
                        // After the preview, panelCols holds one combo per grid column, named by
                        // that column's index.
                        var cols = (Panel)Find("panelCols");
                        var grid = (DataGridView)Find("dgvPreview");
                        foreach (DataGridViewColumn c in grid.Columns)
                        {
                            // Item 0 is skipped, and the item whose m_objKey equals the column
                            // header is selected; if several items match, the last one is kept.
                            var cbo = (ComboBox)cols.Controls[c.Index.ToString()];
                            for (int i = 1; i < cbo.Items.Count; i++)
                                if (Convert.ToString(cbo.Items[i].GetType().GetField("m_objKey").GetValue(cbo.Items[i])) == c.HeaderText) cbo.SelectedIndex = i;
                        }
                        ((RadioButton)Find("rdbColNom")).Checked = pass == 2;
                        ((Button)Find("btnImporter")).PerformClick();
                    }
                    finally { frm.Close(); }
            }
            File.Delete(csv);
            File.Delete(byNames);
            // Two rows rather than four, since the second pass of the same file adds nothing.
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Clients WHERE badge_cli LIKE 'TST-IMP-%'")));
            // The second client keeps the first name from the file.
            Assert.Equal("Deux", Convert.ToString(Scalar("SELECT prenom_cli FROM Clients WHERE badge_cli = 'TST-IMP-2'")));
            // a postcode keeps its leading 0 and 33, which a phone number loses
            Assert.Equal("01000", Convert.ToString(Scalar("SELECT cp_cli FROM Clients WHERE badge_cli = 'TST-IMP-1'")));
            Assert.Equal("33000", Convert.ToString(Scalar("SELECT cp_cli FROM Clients WHERE badge_cli = 'TST-IMP-2'")));
            // "15/03/" with the current year is stored as the 15th of March of that year.
            Assert.Equal(new DateTime(DateTime.Now.Year, 3, 15), Scalar("SELECT derniere_visite_cli FROM Clients WHERE badge_cli = 'TST-IMP-1'"));
            // A date without a year is stored as NULL, in the default mode here and in the by-name
            // mode on the next line.
            Assert.Equal(DBNull.Value, Scalar("SELECT derniere_visite_cli FROM Clients WHERE badge_cli = 'TST-IMP-2'"));
            Assert.Equal(DBNull.Value, Scalar("SELECT derniere_visite_cli FROM Clients WHERE badge_cli = 'TST-IMN-1'"));
        }

        [Fact]
        public void The_journals_tab_lists_the_error_rows_and_empties_them()
        {
            // Marks the rows this test inserts; deleting that source first makes the count below
            // exactly two.
            string source = "SettingsTests";
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM Errors WHERE ApplicationSource = " + Q(source));
            for (int i = 0; i < 2; i++)
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO Errors (Date, ApplicationSource, Source, Message, Stack) VALUES ('2024-01-0" + (i + 1) + "', " + Q(source) + ", 'test', 'erreur " + i + "', '')");
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageJournaux");
                var jnx = h.Get<ControleJournaux.ControleJournaux>("ctlJournaux");
                // The table is chosen before the source, so the source combo then lists the
                // sources of Errors.
                SettingsHost.Select((ComboBox)jnx.Controls.Find("cboTables", true)[0], "Errors");
                SettingsHost.Select((ComboBox)jnx.Controls.Find("cboJournal", true)[0], source);
                // The grid shows exactly the two inserted rows; the delete that follows must empty
                // that source in the database.
                Assert.Equal(2, ((DataGridView)jnx.Controls.Find("dgvJnx", true)[0]).Rows.Count);
                ((Button)jnx.Controls.Find("btDelete", true)[0]).PerformClick();
            }
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Errors WHERE ApplicationSource = " + Q(source))));
        }

        [Fact]
        public void The_workstation_tab_shows_the_close_hour_and_the_cashier_module_reads_the_one_saved()
        {
            mySession.Conf.LocalSettings.DeleteParameter("app_close_hour"); // a settings file from before the setting
            mySession.Conf.Init(); // read as at start
            // For example, 9 h gives 21 and 15 h gives 3, always twelve hours away from now.
            int hour = (DateTime.Now.Hour + 12) % 24; // not now: the cashier module would close
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageConfigLocal");
                    Assert.Equal(6, h.Get<NumericUpDown>("udAppClose").Value); // shown, not "Erreur DisplayControls (udAppClose)"
                    h.Get<NumericUpDown>("udAppClose").Value = hour;
                    h.Click("btSaveConfigLocal");
                }
                // AppCloseHour read from the session's configuration after the save must give the
                // hour entered in the tab.
                Assert.Equal(hour, mySession.Conf.AppCloseHour); // FrmModuleCaissier.CheckCloseApp
            }
            finally
            {
                // Restored to 6, the value the tab shows when the setting is missing.
                mySession.Conf.LocalSettings.SetParameter("app_close_hour", "6");
                mySession.Conf.Init();
            }
        }

        [Fact]
        public void A_new_sql_server_address_survives_closing_the_window()
        {
            // The current address, or the default when the setting is absent, is kept so that the
            // finally block can restore it.
            string server = mySession.Conf.LocalSettings.GetParameter("SqlDataSource", "127.0.0.1,12345");
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageUtilitaires");
                    h.Click("btnSetIPServer");
                    var ask = h.Get<ControleAskIp.ControleAskIp>("ctlAskIp");
                    ask.Controls.Find("txtServerSql", true)[0].Text = "localhost,12345"; // the same stand-in, named otherwise
                    ((Button)ask.Controls.Find("btValider", true)[0]).PerformClick(); // message, then the window closes
                    // Validating the address disposes the preferences window without the test
                    // closing it.
                    Assert.True(h.Form.IsDisposed);
                }
                Assert.Equal("localhost,12345", new csConfiguration().SqlConnection.Server); // the next start
            }
            finally
            {
                // Both the local settings and this workstation's common parameter are restored,
                // since the test changed both.
                mySession.Conf.LocalSettings.SetParameter("SqlDataSource", server);
                mySession.ParamsCommuns.SetValueToParamCommun("SqlDataSource", server, mySession.Conf.Poste);
            }
        }

        [Fact]
        public void The_identity_scanner_choice_ends_in_the_error_message_without_wia()
        {
            // Null when the row does not exist; the finally block then deletes the row instead of
            // writing a value into it.
            object ado = Scalar("SELECT str_param FROM parametres_communs WHERE nom_param = 'aut_ado_accomp'");
            mySession.ParamsCommuns.SetValueToParamCommun("aut_ado_accomp", "1"); // as its check box does
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageAdoAccomp");
                    h.LastMessage = "";
                    h.Call("lblScanner_Click", h.Get<Label>("lblScannerGen"), EventArgs.Empty); // "Scanner Identité"
                    Assert.StartsWith("Erreur : " + Environment.NewLine, h.LastMessage); // GetScanner's own catch
                }
            }
            finally
            {
                if (ado == null) mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param = 'aut_ado_accomp'");
                else mySession.ParamsCommuns.SetValueToParamCommun("aut_ado_accomp", ado.ToString());
            }
        }

        [Fact]
        public void Photo_ticked_in_the_touch_tab_shows_the_photo_panel_of_the_client_record()
        {
            Donnees.Preparer(); // the record lists the loyalty programmes: on a fresh database there are none yet
            // The current touch setting is kept so it can be restored.
            string tactile = mySession.Conf.LocalSettings.GetParameter("tactile", "0");
            // Created before the try so that the finally block can close it.
            var fiche = new FicheClient.frmFicheClient();
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageTactile");
                    h.Get<CheckBox>("chkTactile").Checked = true;
                    h.Get<CheckBox>("chkTactilePhoto").Checked = true;
                    h.Click("btSaveTactile");
                }
                // InitLoad runs after the save, so the record reads the saved touch settings
                // before it is shown.
                fiche.InitLoad();
                fiche.Show();
                Assert.True(fiche.Controls.Find("pnlPhoto", true)[0].Visible);
            }
            finally
            {
                fiche.Close();
                mySession.Conf.LocalSettings.SetParameter("tactile", tactile);
                // The photo setting is set back to 0, not to the value it had before the test;
                // Init then reloads the configuration.
                mySession.Conf.LocalSettings.SetParameter("tactile_photo", "0");
                mySession.Conf.Init();
            }
        }

        [Fact]
        public void Recompute_balances_gives_each_client_the_sum_of_their_history()
        {
            int a = NewClient("SOLDE", "A", "TST-SOLDE-1"), b = NewClient("SOLDE", "B", "TST-SOLDE-2");
            // Three history rows of type 2: client a gets 10 and 15, which sum to 25, and client b
            // gets 7.
            foreach (var (cli, val) in new[] { (a, 10), (a, 15), (b, 7) })
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO historique (client_his, date_his, type_his, valeur_his) VALUES (" + cli + ", '2024-01-01', 2, " + val + ")");
            // the session holds at least one loyalty programme, as on a configured till
            if (mySession.AllFidelites.Count == 0) mySession.AllFidelites.Add(new OneFidelite(Names.TYPE_FIDELISATION_GENERAL));
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageUtilitaires");
                // With a point value of 1, the test expects points equal to the balance, 25 for
                // client a; the unticked box below keeps balances from being reset first.
                h.Get<TextBox>("txtValPoint").Text = "1";
                h.Get<CheckBox>("chkRazSolde").Checked = false;
                h.Click("btMajSoldes");
            }
            // The loyalty programmes are reloaded in the session before the totals are read back.
            mySession.InitAllFidelites();
            Assert.Equal(25m, Convert.ToDecimal(Scalar("SELECT solde_cli FROM Clients WHERE id_cli = " + a)));
            Assert.Equal(7m, Convert.ToDecimal(Scalar("SELECT solde_cli FROM Clients WHERE id_cli = " + b)));
            Assert.Equal(25, Convert.ToInt32(Scalar("SELECT points_cli FROM Clients WHERE id_cli = " + a)));
        }
    }
}
