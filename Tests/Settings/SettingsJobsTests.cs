/*
 * Drives jobs of the preferences form through SettingsHost against the shared database: each test
 * picks a tab, fills its controls, clicks a button, then reads the rows written. The Kept class
 * snapshots parametres_communs rows and, when disposed, rewrites the ones that changed. Several
 * tests delete their own rows in finally. Clients with a TSJ- badge are removed with their history
 * by Dispose after each test. Dialogs a button opens are filled by a handler set on h.Answer,
 * which returns true only for the form it handles.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeltaRo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The other jobs of 003 ControleConfigWO (C2–C14), each through FrmPreferences as the till opens it (SettingsHost).
    /// The shared database keeps others' rows: global settings a tab saves are put back after the test.
    /// </summary>
    public class SettingsJobsTests : IDisposable
    {
        /// <summary>
        /// The low six digits of the clock's ticks, without leading zeros, mark this test's names
        /// and badges, for example TSJP123456.
        /// </summary>
        readonly string _n = (DateTime.Now.Ticks % 1000000).ToString();

        /// <summary>
        /// The shared session is ensured before any member uses mySession.
        /// </summary>
        public SettingsJobsTests() { CoreSession.Ensure(); }

        public void Dispose()
        {
            // History is deleted first, because its subquery finds the test clients through
            // Clients, so they must still exist when it runs.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM historique WHERE client_his IN (SELECT id_cli FROM Clients WHERE badge_cli LIKE 'TSJ-%')");
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM Clients WHERE badge_cli LIKE 'TSJ-%'");
        }

        static object Scalar(string sql) { return CoreSession.Scalar(sql); }
        static string Q(string s) { return mySession.Cbdd.SqlText(s); }
        static string Param(string nom, string poste = "ALL")
        {
            // Poste defaults to ALL, the row that holds a setting for every workstation.
            // Convert.ToString turns a missing row's null into an empty string.
            return Convert.ToString(Scalar("SELECT str_param FROM parametres_communs WHERE nom_param = " + Q(nom) + " AND Poste = " + Q(poste)));
        }
        /// <summary>
        /// The search covers all descendants and takes the first match; a missing name throws on
        /// the empty array.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }
        static void Exec(string sql, params object[] nameValues)
        {
            using (var cmd = new SqlCommand(sql))
            {
                // Arguments alternate name and value, and a null value is sent as DBNull, which is
                // how ADO.NET passes SQL NULL.
                for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                mySession.Cbdd.ExecuteCommand(cmd);
            }
        }

        /// <summary>The settings a page holds: its controls' Tags.</summary>
        static string[] Tags(Control c)
        {
            // The walk is recursive: for each child, its descendants' tags come first, then its
            // own. Tags of two characters or fewer are skipped, and the starting control's own tag
            // is not read.
            return c.Controls.Cast<Control>().SelectMany(x => Tags(x).Concat(x.Tag != null && x.Tag.ToString().Length > 2 ? new[] { x.Tag.ToString() } : new string[0])).ToArray();
        }

        /// <summary>
        /// The parametres_communs rows of these settings (or that match a condition), put back on Dispose where they changed
        /// (a setting is briefly absent while it is rewritten, and others read it meanwhile).
        /// </summary>
        sealed class Kept : IDisposable
        {
            readonly string _where;
            readonly DataTable _rows;
            /// <summary>
            /// The names become a quoted IN list, giving the same kind of where clause as the other
            /// constructor.
            /// </summary>
            public Kept(string[] names) : this("nom_param IN (" + string.Join(", ", names.Select(Q)) + ")") { }
            /// <summary>
            /// The snapshot is taken at construction, so the using block must open before the tab
            /// writes anything.
            /// </summary>
            public Kept(string where) { _where = where; _rows = Rows(); }
            DataTable Rows() { return mySession.Cbdd.GetDataTableEnvenEmpty("SELECT nom_param, str_param, Poste, TypeFidel, TexteRtf, img_param FROM parametres_communs WHERE " + _where); }
            static string[] Of(DataTable t, string name)
            {
                // A row's fields are joined with |, with binary images as base64, and the rows of
                // one name are sorted. Two snapshots therefore compare equal whatever order the
                // database returns them in.
                return t.Rows.Cast<DataRow>().Where(r => r[0].ToString() == name)
                    .Select(r => string.Join("|", r.ItemArray.Select(v => v is byte[] ? Convert.ToBase64String((byte[])v) : Convert.ToString(v)))).OrderBy(x => x).ToArray();
            }
            public void Dispose()
            {
                DataTable now = Rows();
                // Names come from both snapshots: a name present only now was added inside the
                // block, so it is deleted and nothing is put back.
                foreach (string name in _rows.Rows.Cast<DataRow>().Concat(now.Rows.Cast<DataRow>()).Select(r => r[0].ToString()).Distinct().ToArray())
                {
                    // Unchanged names are skipped, so their rows are never deleted and rewritten.
                    if (Of(_rows, name).SequenceEqual(Of(now, name))) continue;
                    // The delete stays within the snapshot's where clause, so rows of the same
                    // name outside it are left alone.
                    Exec("DELETE FROM parametres_communs WHERE nom_param = @n AND (" + _where + ")", "@n", name);
                    foreach (DataRow r in _rows.Rows.Cast<DataRow>().Where(r => r[0].ToString() == name))
                        using (var cmd = new SqlCommand("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel, TexteRtf, img_param) VALUES (@n, @s, @p, @t, @r, @i)"))
                        {
                            // The first five columns are passed by value, DBNull included.
                            for (int i = 0; i < 5; i++) cmd.Parameters.AddWithValue(new[] { "@n", "@s", "@p", "@t", "@r" }[i], r[i]);
                            // The image column is given its SQL type explicitly, instead of a type
                            // inferred from the value.
                            cmd.Parameters.Add("@i", SqlDbType.Image).Value = r[5];
                            mySession.Cbdd.ExecuteCommand(cmd);
                        }
                }
            }
        }

        [Fact]
        public void A_gift_ticket_edited_in_the_ticket_editor_is_saved_with_the_gift()
        {
            // The test type is created inside WithoutProgrammes and deleted again before the
            // asserts, so a failed assert does not leave it behind.
            SettingsTests.WithoutProgrammes(() =>
            {
                using (var h = new SettingsHost())
                {
                    string type = SettingsTests.AddType(h);
                    h.Get<RadioButton>("rdDepenseLocal").Checked = true;
                    h.Get<TextBox>("txtPassageCadeau").Text = "Cafe";
                    h.Get<NumericUpDown>("numPassageSeuil").Value = 5;
                    h.Click("btnAjouterCadeauPassage"); // the editor opens on the initial ticket: Valider
                    var gifts = h.Get<ListView>("lstPassageFid");
                    gifts.Items[0].Selected = true;
                    // The handler acts only on the ticket editor: it types the ticket text,
                    // validates, and reports the form as handled. Any other form gets false.
                    h.Answer = f =>
                    {
                        if (!(f is ControleConfigWO.FrmTickets)) return false;
                        Find<RichTextBox>(f, "rtbTicket").Text = "Un cafe offert TSJ" + _n;
                        Find<Button>(f, "btValider").PerformClick();
                        return true;
                    };
                    // The private double-click handler is called directly with the first gift
                    // selected, which opens the editor.
                    h.Call("lstPassageFid_DoubleClick", gifts, EventArgs.Empty);
                    h.Click("btSaveFidelEtab");
                    // The gift is saved as one TexteRtf value on the type's
                    // fidel_passage_cadeau_liste row.
                    string saved = Convert.ToString(Scalar("SELECT TexteRtf FROM parametres_communs WHERE nom_param = 'fidel_passage_cadeau_liste' AND TypeFidel = " + Q(type)));
                    h.Click("btDelTypeFidel");
                    // Fields are separated by semicolons, with the name first and the threshold
                    // second, so Cafe and 5 lead the value.
                    Assert.StartsWith("Cafe;5;", saved);
                    // The ticket is field 4, with its own semicolons stored as ². Swapping them
                    // back gives RTF whose plain text is the line typed in the editor.
                    using (var ticket = new RichTextBox { Rtf = saved.Split(';')[4].Replace("²", ";") }) // as the gift ticket is printed
                        Assert.Equal("Un cafe offert TSJ" + _n, ticket.Text.Trim());
                }
            });
        }

        [Fact]
        public void General_settings_and_an_other_establishment_are_saved_then_the_establishment_removed()
        {
            // This keeps codes between 90000 and 99998: for _n 123456, 123456 % 9999 is 3468,
            // which gives 93468.
            int code = 90000 + int.Parse(_n) % 9999;
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageConfigGeneral");
                // The snapshot takes its setting names from the tags of the general panel, so
                // whatever this save rewrites is put back.
                using (new Kept(Tags(h.Get<Panel>("pnlConfigWO"))))
                {
                    var multi = h.Get<CheckBox>("chkMultiPoste");
                    // Toggling changes the value whatever it was, so the assert shows that the
                    // save wrote it.
                    multi.Checked = !multi.Checked;
                    h.Get<TextBox>("txtEtabsCode").Text = code.ToString();
                    h.Get<TextBox>("txtEtabsDes").Text = "TSJ " + _n;
                    h.Get<CheckBox>("chkShareCheques").Checked = true;
                    h.Click("btEtabsAdd");
                    h.Click("btSaveConfigGeneral");
                    Assert.Equal(multi.Checked ? "1" : "0", Param("MultiPoste"));
                    Assert.Equal("TSJ " + _n, Convert.ToString(Scalar("SELECT Societe_etab FROM EtablissementsAutorises WHERE Code_etab = " + code + " AND Share_cheque_etab = 1")));

                    // The establishment's code is in the second column, and First throws if the
                    // add did not list it.
                    h.Get<ListView>("lstEtabs").Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == code.ToString()).Selected = true;
                    h.Click("btEtabsDel");
                    // The removal only reaches the table with a second save.
                    h.Click("btSaveConfigGeneral");
                    Assert.Null(Scalar("SELECT Code_etab FROM EtablissementsAutorises WHERE Code_etab = " + code));
                }
            }
        }

        [Fact]
        public void A_workstation_saved_under_a_new_name_is_listed_with_its_settings_and_deleted()
        {
            string poste = "TSJP" + _n;
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageConfigLocal");
                    // Typing a new name makes the save write rows under that workstation.
                    h.Get<TextBox>("txtEtablissement").Text = poste;
                    h.Get<NumericUpDown>("numericUpDown2").Value = 77; // alerte_montant
                    h.Click("btSaveConfigLocal");
                    // alerte_montant is read for that workstation, not for ALL.
                    Assert.Equal("77", Param("alerte_montant", poste));

                    h.Tab("tabPageConfigLocal");
                    // Choosing the workstation in the combo loads its settings back into the tab,
                    // which then shows 77.
                    SettingsHost.Select(h.Get<ComboBox>("cboConfigPoste"), poste);
                    Assert.Equal(77, h.Get<NumericUpDown>("numericUpDown2").Value);
                    h.Click("btDeletePoste");
                    // The delete button removes every row of the workstation. The finally repeats
                    // the delete in case a step fails first.
                    Assert.Equal("0", Scalar("SELECT COUNT(*) FROM parametres_communs WHERE Poste = " + Q(poste)).ToString());
                }
            }
            finally { mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE Poste = " + Q(poste)); }
        }

        [Fact]
        public void The_touch_screen_settings_are_saved_for_the_chosen_workstation()
        {
            string poste = "TSJT" + _n; // a workstation of its own that has saved its settings
            // One Etablissement row, whose value is the workstation name, lets Select find the
            // workstation in the touch screen combo.
            Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES ('Etablissement', @p, @p)", "@p", poste);
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageTactile");
                    SettingsHost.Select(h.Get<ComboBox>("cboConfigTactile"), poste);
                    h.Get<CheckBox>("chkTactile").Checked = true;
                    h.Get<NumericUpDown>("udTactileTemporisation").Value = 45;
                    h.Click("btSaveTactile");
                }
                // Both values are read for that workstation after the host has been disposed.
                Assert.Equal("1", Param("tactile", poste));
                Assert.Equal("45", Param("tactile_temporisation", poste));
            }
            finally { mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE Poste = " + Q(poste)); }
        }

        [Fact]
        public void A_mandatory_client_field_ticked_is_saved_for_every_workstation()
        {
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageFicheClient");
                using (new Kept(Tags(h.Get<Panel>("pnlFicheClient"))))
                {
                    var fete = h.Get<CheckBox>("chkTctFete");
                    // Toggling changes the value whatever it was. The read uses the default Poste,
                    // ALL, which is what saving for every workstation means here.
                    fete.Checked = !fete.Checked;
                    h.Click("btSaveFicheClient");
                    Assert.Equal(fete.Checked ? "1" : "0", Param("cmpobl_fete"));
                }
            }
        }

        [Fact]
        public void An_sms_template_created_fills_the_message_it_is_chosen_for_and_is_deleted()
        {
            string nom = "TSJ sms " + _n, texte = "Bonjour [@prenom@] " + _n;
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageSms");
                // The handler fills the new template dialog and saves it. It is cleared right
                // after the click, so it answers no later form.
                h.Answer = f =>
                {
                    if (!(f is ControleConfigWO.FrmNouveauModeleSMS)) return false;
                    Find<TextBox>(f, "txtNomModele").Text = nom;
                    Find<TextBox>(f, "txtTexteModele").Text = texte;
                    Find<Button>(f, "btEnregistrer").PerformClick();
                    return true;
                };
                h.Click("btnNewModeleSMS");
                h.Answer = null;
                // The template is stored under its name, with the placeholder text unchanged.
                Assert.Equal(texte, Convert.ToString(Scalar("SELECT val_model_sms FROM models_sms WHERE nom_model_sms = " + Q(nom))));

                SettingsHost.Select(h.Get<ComboBox>("cmbSMSOptionFid"), nom);
                // Choosing a template for the loyalty option copies its text into the option's
                // message box.
                Assert.Equal(texte, h.Get<TextBox>("txtSMSOptionFid").Text);
                SettingsHost.Select(h.Get<ComboBox>("cmbModeleSMS"), nom);
                // Deletion goes through the other template combo, which must point at the template
                // first.
                h.Click("btnDelModeleSMS");
                Assert.Null(Scalar("SELECT nom_model_sms FROM models_sms WHERE nom_model_sms = " + Q(nom)));
            }
        }

        [Fact]
        public void A_mail_template_of_the_central_server_is_chosen_and_saved_with_its_option()
        {
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageMail"); // lists the central server's list_mails.php (stand-in on :80)
                // The snapshot covers every setting tagged anywhere on the mail tab.
                using (new Kept(Tags(h.Get<TabPage>("tabPageMail"))))
                {
                    h.Get<CheckBox>("chkMailOptionAnniv").Checked = true;
                    // The combo shows template titles, but the value saved is the file name,
                    // anniversaire.html.
                    SettingsHost.Select(h.Get<ComboBox>("comboModeleMailAnniv"), "Joyeux anniversaire"); // the template's title
                    h.Click("btnSaveMailsPrefs");
                    Assert.Equal("1", Param("mail_option_anniversaire"));
                    Assert.Equal("anniversaire.html", Param("mail_option_anniversaire_modele"));
                }
            }
        }

        [Fact]
        public void Contact_details_are_saved_for_every_workstation()
        {
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageCoordonnees");
                using (new Kept(Tags(h.Get<TabPage>("tabPageCoordonnees"))))
                {
                    // The number ends with the first two digits of _n, so a fresh value is written
                    // on each run.
                    h.Get<TextBox>("textBox13").Text = "04 72 00 " + _n.Substring(0, 2); // Téléphone
                    h.Get<TextBox>("txtVilleInfos").Text = "LYON";
                    h.Click("btSaveCoordonnees");
                    Assert.Equal("04 72 00 " + _n.Substring(0, 2), Param("info_tel"));
                    Assert.Equal("LYON", Param("info_ville"));
                }
            }
        }

        [Fact]
        public void A_journal_row_opens_in_detail_and_the_purge_empties_every_journal()
        {
            string source = "TSJ" + _n;
            // Each table gets one row under the source name, and the error's message carries _n.
            Exec("INSERT INTO Errors (Date, ApplicationSource, Source, Message, Stack) VALUES ('2024-01-01', @a, 'test', @m, '')", "@a", source, "@m", "erreur " + _n);
            Exec("INSERT INTO journal (Date, ApplicationSource, Source, Message) VALUES ('2024-01-01', @a, 'test', 'journal')", "@a", source);
            // The purge empties the whole tables: the rows of others are put back after it.
            DataTable errors = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT Date, Machine, ApplicationSource, Source, Message, Stack FROM Errors WHERE ApplicationSource <> " + Q(source));
            // The other rows are copied with the Machine column included, although the test's own
            // rows leave that column out.
            DataTable journal = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT Date, Machine, ApplicationSource, Source, Message FROM journal WHERE ApplicationSource <> " + Q(source));
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageJournaux");
                    var jnx = h.Get<ControleJournaux.ControleJournaux>("ctlJournaux");
                    // The table is chosen first, then the source. With the source chosen, row 0 of
                    // the grid is the error inserted above, as the detail assert shows.
                    SettingsHost.Select(Find<ComboBox>(jnx, "cboTables"), "Errors");
                    SettingsHost.Select(Find<ComboBox>(jnx, "cboJournal"), source);
                    string detail = null;
                    h.Answer = f =>
                    {
                        if (!(f is ControleJournaux.FrmDetailJournaux)) return false;
                        detail = Find<TextBox>(f, "txtDetail").Text;
                        Find<Button>(f, "btFermer").PerformClick();
                        return true;
                    };
                    // The grid's private handler is invoked through reflection with column 0 and
                    // row 0.
                    typeof(ControleJournaux.ControleJournaux).GetMethod("dgvJnx_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(jnx, new object[] { Find<DataGridView>(jnx, "dgvJnx"), new DataGridViewCellEventArgs(0, 0) });
                    Assert.Contains("Message : erreur " + _n, detail);

                    h.Answer = null;
                    Find<Button>(jnx, "btPurge").PerformClick();
                }
                // Both tables must be empty, not just of the test's rows.
                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM Errors").ToString());
                Assert.Equal("0", Scalar("SELECT COUNT(*) FROM journal").ToString());
            }
            finally
            {
                // The test's rows are deleted again in case the purge never ran. The copies of the
                // other rows are then inserted back with their saved values.
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM Errors WHERE ApplicationSource = " + Q(source));
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM journal WHERE ApplicationSource = " + Q(source));
                foreach (DataRow r in errors.Rows)
                    Exec("INSERT INTO Errors (Date, Machine, ApplicationSource, Source, Message, Stack) VALUES (@d, @m, @a, @s, @t, @p)", "@d", r[0], "@m", r[1], "@a", r[2], "@s", r[3], "@t", r[4], "@p", r[5]);
                foreach (DataRow r in journal.Rows)
                    Exec("INSERT INTO journal (Date, Machine, ApplicationSource, Source, Message) VALUES (@d, @m, @a, @s, @t)", "@d", r[0], "@m", r[1], "@a", r[2], "@s", r[3], "@t", r[4]);
            }
        }

        [Fact]
        public void The_system_tab_shows_the_stored_system_info_and_module_updates_of_a_workstation()
        {
            // "Relever la configuration du poste" reads them through WMI (System.Management), which Mono does not implement.
            string poste = "TSJS" + _n;
            // Three rows are inserted for one workstation: the OS name, the WO update version, and
            // a MAJ- row for one module.
            foreach (var kv in new[] { new[] { "sys_name", "Windows 10 Pro" }, new[] { "maj_wo", "2.1.0.0" }, new[] { "MAJ-telroNor.dll", "02/01/2024" } })
                Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES (@n, @s, @p)", "@n", kv[0], "@s", kv[1], "@p", poste);
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageSystem");
                    SettingsHost.Select(h.Get<ComboBox>("cboPosteSystem"), poste);
                    Assert.Equal("Windows 10 Pro", h.Get<Label>("lblSysOs").Text);
                    var maj = h.Get<GroupBox>("grpMajWo");
                    Assert.Equal("Mise à jour WO version : 2.1.0.0", maj.Text);
                    // The module row shows as two labels: its name without the MAJ- prefix, and
                    // its stored value.
                    Assert.Contains(maj.Controls.OfType<Label>(), l => l.Text == "telroNor.dll");
                    Assert.Contains(maj.Controls.OfType<Label>(), l => l.Text == "02/01/2024");
                }
            }
            finally { mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE Poste = " + Q(poste)); }
        }

        [Fact]
        public void Teen_companion_control_activated_splits_the_general_programme_into_adult_and_teen()
        {
            // Activation rewrites shared settings (the general programme, two columns, two tables): all put back after.
            string g = Names.TYPE_FIDELISATION_GENERAL, a = Names.TYPE_FIDELISATION_ADULTE, t = Names.TYPE_FIDELISATION_ADOLESCENT;
            // Precondition: no rows exist yet for the adult and teen types, so every such row
            // counted below was made by the activation.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM parametres_communs WHERE TypeFidel IN (" + Q(a) + ", " + Q(t) + ")").ToString());
            // Only columns missing now are remembered, so the finally drops what activation adds
            // and never a column that was already there.
            string[] cols = new[] { "perso_0_cli", "perso_1_cli" }.Where(c => mySession.Cbdd.GetColumnDefinition("Clients", c, null) == null).ToArray();
            try
            {
                // The outer snapshot covers the three programme types plus three setting names. It
                // is restored after the schema checks.
                using (new Kept("TypeFidel IN (" + Q(g) + ", " + Q(a) + ", " + Q(t) + ") OR nom_param IN ('aut_ado_accomp', 'perso_fidel_0_cli', 'perso_fidel_1_cli')"))
                {
                    int general = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM parametres_communs WHERE TypeFidel = " + Q(g)));
                    // If the general programme has no rows, one is inserted so the split has
                    // something to copy. Math.Max below counts that row: 0 rows gives 1 per new
                    // type.
                    if (general == 0) Exec("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_creation_pts', '5', 'ALL', @g)", "@g", g);
                    mySession.ParamsCommuns.SetValueToParamCommun("aut_ado_accomp", "1"); // shows the tab (its check box is hidden)
                    using (var h = new SettingsHost())
                    {
                        h.Tab("tabPageConfigGeneral"); // the Ado save also rewrites the allowed establishments from this tab's list
                        h.Tab("tabPageAdoAccomp");
                        // The inner snapshot covers the panel's own settings and is restored as
                        // soon as the save has been checked.
                        using (new Kept(Tags(h.Get<Panel>("pnlAdoAccomp"))))
                        {
                            h.Get<CheckBox>("chk_Ado_Actif").Checked = true;
                            h.Click("btSaveAdoAccomp");
                            Assert.Equal("1", Param("ado_ctl_actif"));
                        }
                    }
                    Assert.True(mySession.Cbdd.TableExists("AdoAccomp") && mySession.Cbdd.TableExists("Clients_Identity"));
                    // After activation no general rows remain, and the adult and teen types each
                    // hold as many as the general programme had.
                    Assert.Equal("0", Scalar("SELECT COUNT(*) FROM parametres_communs WHERE TypeFidel = " + Q(g)).ToString());
                    foreach (string type in new[] { a, t }) // each gets a copy of the general programme's settings
                        Assert.Equal(Math.Max(general, 1).ToString(), Scalar("SELECT COUNT(*) FROM parametres_communs WHERE TypeFidel = " + Q(type)).ToString());
                    // The first custom loyalty field now points at the adult type, and its client
                    // column exists.
                    Assert.Equal(a, Convert.ToString(Scalar("SELECT str_param FROM parametres_communs WHERE nom_param = 'perso_fidel_0_cli'")));
                    Assert.NotNull(mySession.Cbdd.GetColumnDefinition("Clients", "perso_0_cli", null));
                }
            }
            finally
            {
                // This runs after both Kept blocks have put the settings back. It drops the two
                // tables and the columns the activation added, then calls InitAllFidelites.
                foreach (string table in new[] { "AdoAccomp", "Clients_Identity" })
                    if (mySession.Cbdd.TableExists(table)) mySession.Cbdd.ExecuteNonQuery("DROP TABLE " + table);
                foreach (string col in cols)
                    if (mySession.Cbdd.GetColumnDefinition("Clients", col, null) != null) mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients DROP COLUMN " + col);
                mySession.InitAllFidelites();
            }
        }

        [Fact]
        public void A_column_moved_up_in_the_column_order_is_stored()
        {
            // The column order lives in local settings, not in the database; its old value is put
            // back in finally.
            var local = mySession.Conf.LocalSettings;
            string before = local.GetParameter("ordre_colonnes", "");
            // A known three-column order gives the move a fixed expected result.
            local.SetParameter("ordre_colonnes", "nom_cli,prenom_cli,ville_cli");
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageUtilitaires");
                    h.Answer = f =>
                    {
                        if (!(f is ControleConfigWO.FrmOrdreColonnes)) return false;
                        // Index 2 is ville_cli, and moving it up swaps it with prenom_cli, giving
                        // nom_cli,ville_cli,prenom_cli.
                        Find<ListBox>(f, "lstColonnes").SelectedIndex = 2;
                        Find<Button>(f, "btMonter").PerformClick();
                        Find<Button>(f, "btValider").PerformClick();
                        return true;
                    };
                    h.Click("btnModifierOrdreCols");
                    Assert.Equal("nom_cli,ville_cli,prenom_cli", local.GetParameter("ordre_colonnes", ""));
                }
            }
            finally { local.SetParameter("ordre_colonnes", before); }
        }

        [Fact]
        public void A_custom_field_added_becomes_a_labelled_client_column()
        {
            string col = null, label = "TSJ champ " + _n;
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageUtilitaires");
                    h.Answer = f =>
                    {
                        if (!(f is ControleConfigWO.FrmAlter)) return false;
                        // The new column is named from the count of fields listed before the add;
                        // with two fields listed, it is perso_2_cli.
                        col = "perso_" + Find<ListView>(f, "lstChamps").Items.Count + "_cli";
                        Find<TextBox>(f, "txtLibelle").Text = label;
                        Find<Button>(f, "btAjouter").PerformClick();
                        Find<Button>(f, "btFermer").PerformClick();
                        return true;
                    };
                    h.Click("btnSetChampsSpeciaux");
                }
                // The label is stored as the column's description, looked up by the column name.
                Assert.Equal(label, Convert.ToString(mySession.Cbdd.GetDescriptionFields("Clients")[col]));
            }
            finally
            {
                // The column is dropped only if it was actually created.
                if (col != null && mySession.Cbdd.GetColumnDefinition("Clients", col) != null)
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients DROP COLUMN " + col);
                mySession.Cbdd.GetDescriptionFields("Clients");
            }
        }

        [Fact]
        public void Sync_all_marks_every_client_to_be_sent()
        {
            int id = SettingsTests.NewClient("SYNC", "Tous", "TSJ-SYNC-" + _n);
            // This records the clients, other than the test one, that are not marked yet, so the
            // job's marking can be undone for exactly those clients.
            DataTable notMarked = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT id_cli FROM Clients WHERE need_sync_cli = 0 AND id_cli <> " + id);
            try
            {
                // The test client starts unmarked, so the assert shows that the job marked it.
                mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET need_sync_cli = 0 WHERE id_cli = " + id);
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageUtilitaires");
                    h.Click("button7"); // "Tout synchroniser"
                }
                Assert.True(Convert.ToBoolean(Scalar("SELECT need_sync_cli FROM Clients WHERE id_cli = " + id)));
                Assert.Equal("1", Param("need_sync"));
            }
            finally
            {
                // Only the previously unmarked clients are reset. The test client is removed by
                // Dispose through its TSJ- badge.
                foreach (DataRow r in notMarked.Rows) mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET need_sync_cli = 0 WHERE id_cli = " + r[0]);
            }
        }

        [Fact]
        public void Delete_duplicates_keeps_the_last_client_of_each_namesake_group()
        {
            string nom = "TSJDUP" + _n;
            // The two Jeans share both name and first name, so they form a namesake group. Paul
            // shares only the name and must survive.
            int first = SettingsTests.NewClient(nom, "Jean", "TSJ-DUP1-" + _n), last = SettingsTests.NewClient(nom, "Jean", "TSJ-DUP2-" + _n);
            int other = SettingsTests.NewClient(nom, "Paul", "TSJ-DUP3-" + _n);
            // The job deletes every namesake of the table: others' namesakes are set apart meanwhile (first name marked).
            DataTable others = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT DISTINCT t2.id_cli, t2.prenom_cli FROM Clients t1, Clients t2 WHERE t1.nom_cli = t2.nom_cli AND t1.prenom_cli = t2.prenom_cli AND t1.id_cli <> t2.id_cli AND t2.nom_cli <> " + Q(nom));
            Action<bool> setApart = apart =>
            {
                // Each row gives two parameter pairs. Set apart, Marie with id 42 becomes
                // Marie#42, and restoring writes Marie back.
                var batch = others.Rows.Cast<DataRow>().SelectMany((r, i) => new object[] { "@p" + i, apart ? r[1] + "#" + r[0] : r[1], "@i" + i, r[0] }).ToArray();
                // All updates go in one command, one statement per row; with no namesakes
                // elsewhere, nothing is sent.
                if (batch.Length > 0) Exec(string.Concat(others.Rows.Cast<DataRow>().Select((r, i) => "UPDATE Clients SET prenom_cli = @p" + i + " WHERE id_cli = @i" + i + ";\n")), batch);
            };
            setApart(true);
            try
            {
                using (var h = new SettingsHost())
                {
                    h.Tab("tabPageUtilitaires");
                    h.Click("btDelDoublons");
                }
            }
            finally { setApart(false); }
            // Names are restored before the asserts. Of the Jean pair, the first client is gone
            // and the last is kept.
            Assert.Null(Scalar("SELECT id_cli FROM Clients WHERE id_cli = " + first));
            Assert.NotNull(Scalar("SELECT id_cli FROM Clients WHERE id_cli = " + last));
            Assert.NotNull(Scalar("SELECT id_cli FROM Clients WHERE id_cli = " + other));
        }

        [Fact]
        public void Purge_history_deletes_the_history_before_the_chosen_date()
        {
            int id = SettingsTests.NewClient("PURGE", "His", "TSJ-PURGE-" + _n);
            foreach (int day in new[] { 1, 2 }) // before any other history of the shared base
                Exec("INSERT INTO historique (client_his, date_his, type_his, valeur_his) VALUES (@c, @d, 2, 1)", "@c", id, "@d", new DateTime(1990, 1, day));
            using (var h = new SettingsHost())
            {
                h.Tab("tabPageUtilitaires");
                // Rows dated before the chosen day are deleted; the row on that day stays.
                h.Get<DateTimePicker>("dtpSupHis").Value = new DateTime(1990, 1, 2);
                h.Click("btSupHis");
            }
            // The remaining row is the one on the second day, and it is the only one left.
            Assert.Equal(new DateTime(1990, 1, 2), Convert.ToDateTime(Scalar("SELECT MIN(date_his) FROM historique WHERE client_his = " + id)));
            Assert.Equal("1", Scalar("SELECT COUNT(*) FROM historique WHERE client_his = " + id).ToString());
        }
    }
}
