// The client record (004 frmFicheClient through ControleFicheClient), its medias (008), the client list (012
// FrmListeClients through ControleSearchClient) and the filter editor (006 frmCtlFiltres through ControleFiltre),
// run as real forms under Xvfb on the SQL Server stand-in, driven by the shared operator (Common/Pilote.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeltaRo;
using Xunit;
using static Tests.Donnees;

namespace Tests
{
    [Collection("Forms")]
    public class ClientRecordTests : Pilote<ClientRecordTests>
    {
        static readonly object _init_lock = new object();
        static bool _init_done;

        /// <summary>
        /// xUnit builds a new instance for each test, so the constructor holds the shared setup;
        /// the lock and the _init_done flag let only the first instance call Preparer and write the
        /// visible columns, while every instance clears the five mandatory-field flags that other
        /// test classes may have ticked in between.
        /// </summary>
        public ClientRecordTests()
        {
            lock (_init_lock)
            {
                // Mandatory fields are a setting (other tests may tick them): none here.
                if (mySession.ParamsCommuns != null)
                {
                    // ParamsCommuns can be null before the first instance has run Preparer, hence
                    // the check; the flags are cleared again once Preparer has run.
                    var obl = mySession.ParamsCommuns.ChampsObl;
                    obl.CmpOblAdresse = obl.CmpOblPortable = obl.CmpOblFete = obl.CmpOblNaissance = obl.CmpOblMail = false;
                }
                // Later instances stop here, after the mandatory flags have been cleared.
                if (_init_done) return;
                Preparer();
                mySession.Conf.LocalSettings.SetParameter("champs_visibles", "nom_cli,prenom_cli,cp_cli,ville_cli");
                var o = mySession.ParamsCommuns.ChampsObl;
                o.CmpOblAdresse = o.CmpOblPortable = o.CmpOblFete = o.CmpOblNaissance = o.CmpOblMail = false;
                // Set only after setup succeeds: if Preparer throws, the flag stays false and the
                // next test's constructor tries again.
                _init_done = true;
            }
        }

        /// <summary>
        /// Each client gets a fresh Badge() value. The default type is "PASSAGE" and the default
        /// first name "Jean"; the type comes first in Donnees.NewClient's argument order. Returns
        /// the new client's id.
        /// </summary>
        static int NewClient(string nom, string typeFidel = "PASSAGE", string prenom = "Jean") { return Donnees.NewClient(typeFidel, Badge(), nom, prenom); }

        #region pilote des formulaires
        /// <summary>Opens the record as the cashier module does (ControleFicheClient).</summary>
        void RunFiche(int id)
        {
            // The record opens on a Client loaded by id in Saisie mode; the steps registered with
            // On before this call are what fill it in and close it.
            Run(() => new ControleFicheClient.ControleFicheClient().ShowFicheClient(new Client(id, true), ControleFicheClient.FromForm.Saisie));
        }

        /// <summary>Opens the client list as the record and the cashier module do (ControleSearchClient).</summary>
        Client RunListe(string radical, ControleSearchClient.SearchClientFrom from = ControleSearchClient.SearchClientFrom.Manager)
        {
            // Set inside the lambda given to Run and read after Run returns; it stays null unless
            // SearchClient returns a client.
            Client c = null;
            Run(() => c = new ControleSearchClient.ControleSearchClient().SearchClient(radical, from));
            return c;
        }

        static List<string> Noms(Form liste)
        {
            DataGridView dgv = Ctl<DataGridView>(liste, "dgvListeClients");
            // With no DataSource, nothing has been loaded yet, so the result is an empty list
            // rather than an exception.
            if (dgv.DataSource == null) return new List<string>();
            // Reads the bound DataTable, not the grid rows, so any sort in the grid is ignored and
            // callers order the names before comparing; column 1 is taken as the name.
            return ((DataTable)dgv.DataSource).Rows.Cast<DataRow>().Select(r => r[1].ToString()).ToList();
        }

        /// <summary>The clients the list shows once the saved filter is chosen in its combo.</summary>
        static List<string> Noms(Form liste, string filtre)
        {
            ComboBox cbo = Ctl<ComboBox>(liste, "cboFiltres");
            // IndexOf gives -1 for a filter name not in the combo, which leaves nothing selected.
            // The grid is read straight after, so the names are whatever the selection change has
            // loaded by then.
            cbo.SelectedIndex = cbo.Items.IndexOf(filtre);
            return Noms(liste);
        }
        #endregion

        [Fact]
        public void Record_edited_is_saved_with_the_new_values()
        {
            int id = NewClient(Nom());
            string nom = Nom();
            On("frmFicheClient", f =>
            {
                Ctl<TextBox>(f, "txtNom").Text = nom;
                Ctl<TextBox>(f, "txtAdresse").Text = "3 rue des Tests";
                Ctl<TextBox>(f, "txtCodePostal").Text = "99999";
                // Index 1 needs at least two cities for the typed postcode; 99999 yields two (see
                // the postcode test). Which city sits there is not fixed, so the assertion below
                // only checks the city is not empty.
                Ctl<ComboBox>(f, "cboVille").SelectedIndex = 1;
            }).On("frmFicheClient", f =>
            {
                // A second step on the same form saves after the first step's edits.
                Click(f, "btSave");
            });
            RunFiche(id);
            DataRow r = Row("SELECT nom_cli, adresse_cli, cp_cli, ville_cli FROM Clients WHERE id_cli = " + id);
            Assert.Equal(nom, r[0].ToString());
            Assert.Equal("3 rue des Tests", r[1].ToString());
            Assert.Equal("99999", r[2].ToString());
            Assert.False(string.IsNullOrEmpty(r[3].ToString()));
        }

        [Fact]
        public void Record_deleted_is_gone_and_archived()
        {
            int id = NewClient(Nom());
            // No confirmation step follows the delete click. The client must be gone from Clients
            // and must be found in clients_supprimes under client_del.
            On("frmFicheClient", f => Click(f, "btDeleteClient"));
            RunFiche(id);
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE id_cli = " + id));
            Assert.NotNull(Row("SELECT client_del FROM clients_supprimes WHERE client_del = " + id));
        }

        [Fact]
        public void Record_deactivated_for_30_days_sets_date_devalide()
        {
            int id = NewClient(Nom());
            On("frmFicheClient", f =>
            {
                ComboBox cbo = Ctl<ComboBox>(f, "cboStatutClient");
                // The status items are KeyValuePair<int, string>; the one keyed 30 is chosen, and
                // FindIndex gives -1 if there is none.
                cbo.SelectedIndex = cbo.Items.Cast<KeyValuePair<int, string>>().ToList().FindIndex(kv => kv.Key == 30);
            }).On("frmFicheClient", f => Click(f, "btQuit1"));
            // Nothing clicks btSave, so the checks below hold only if choosing the status or
            // quitting writes date_devalide.
            RunFiche(id);
            DateTime devalide = Convert.ToDateTime(Row("SELECT date_devalide FROM Clients WHERE id_cli = " + id)[0]);
            // Accepts about now plus 30 days, with slack for the time the run takes; set at 10:00
            // and checked at 10:01, the gap is about 29.999 days.
            Assert.InRange((devalide - DateTime.Now).TotalDays, 29.9, 30.1);
            Assert.True(new Client(id, true).Devalidated);
        }

        [Fact]
        public void Record_postcode_fills_the_city_list()
        {
            int id = NewClient(Nom());
            List<string> villes = null;
            On("frmFicheClient", f => Ctl<TextBox>(f, "txtCodePostal").Text = "99999")
            .On(() => true, () =>
            {
                // The step's predicate is always true, so it finds the open record itself and
                // hides it instead of clicking a quit button.
                Form f = Application.OpenForms.Cast<Form>().First(x => x.GetType().Name == "frmFicheClient");
                // The city combo is bound to DataRowViews, and each city name is read from the
                // row's Ville column.
                villes = Ctl<ComboBox>(f, "cboVille").Items.Cast<DataRowView>().Select(v => v["Ville"].ToString()).ToList();
                f.Hide();
            });
            RunFiche(id);
            Assert.Equal(new[] { "AUTRE VILLE", "VILLE TEST" }, villes.OrderBy(v => v));
        }

        [Fact]
        public void Record_child_link_is_saved()
        {
            int parent = NewClient(Nom(), "PASSAGE");
            string nomEnfant = Nom();
            // The child has a different loyalty type and first name, and is searched by its own
            // generated name so that row 0 of the list is that child.
            int enfant = NewClient(nomEnfant, "DEPENSE", "Petit");
            On("frmFicheClient", f => Click(f, "btAddEnfantGen"))
            .On("FrmListeClients", f =>
            {
                Ctl<TextBox>(f, "txtRechClient").Text = nomEnfant;
                // InitDgvClients reruns the search with the typed text, and the double-click
                // handler is then called directly on column 1 of row 0.
                Call(f, "InitDgvClients", false, null);
                Ctl<DataGridView>(f, "dgvListeClients").Rows[0].Selected = true;
                Call(f, "dgvListeClients_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 0));
            })
            .On("frmFicheClient", f => Click(f, "btQuit1"))        // the child's record opened from the list
            .On("FrmListeClients", f => Click(f, "btQuit"))
            .On("frmFicheClient", f => Click(f, "btQuit1"));
            // Step order: the parent's record, the list, the child's record opened from it, back
            // to the list, then the parent's record, which is quit last.
            RunFiche(parent);
            Assert.NotNull(Row("SELECT IdParent FROM IdsParentsEnfants WHERE IdParent = " + parent + " AND IdEnfant = " + enfant));
            // The link is checked both in IdsParentsEnfants and through Client.IdEnfants as
            // reloaded from the database.
            Assert.Contains(enfant, new Client(parent, true).IdEnfants);
        }

        [Fact]
        public void Record_simulate_card_credits_the_visit()
        {
            int id = NewClient(Nom(), "PASSAGE");
            On("frmFicheClient", f => Click(f, "btnSimulerBadge"))
            .On("frmFicheClient", f => Click(f, "btQuit1"));
            RunFiche(id);
            // One simulated card read must add a Passage history row and leave points_entree_cli
            // at 10 for this new client.
            Assert.NotNull(Row("SELECT id_his FROM historique WHERE client_his = " + id + " AND type_his = " + (int)Fidelite.TypeHis.Passage));
            Assert.Equal("10", Row("SELECT points_entree_cli FROM Clients WHERE id_cli = " + id)[0].ToString());
        }

        [Fact]
        public void Record_history_lists_the_client_history()
        {
            int id = NewClient(Nom(), "PASSAGE");
            // One history row, one cheque and one gift are seeded, so the history grid shows 1 row
            // and the cheque grid 2.
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO historique (client_his, date_his, type_his, infos_his) VALUES (" + id + ", GETDATE(), " + (int)Fidelite.TypeHis.Passage + ", 'Visite test')");
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Cheques (date_chq, client_chq, date_validite_chq, cadeau_chq, valeur_chq) VALUES (GETDATE(), " + id + ", GETDATE() + 30, 'Fidélité', '10')");
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Cadeaux (Date_kdo, Client_kdo, Type_kdo, Cadeau_kdo, Montant_kdo, Raz_kdo) VALUES (GETDATE(), " + id + ", 'KDO', 'Cadeau test', 5, 0)");
            int lignes = -1, cheques = -1;
            On("frmFicheClient", f => Click(f, "btnHisto"))
            .On("FrmHistoriqueClient", f => { lignes = Ctl<DataGridView>(f, "dgvHisto").Rows.Count; cheques = Ctl<DataGridView>(f, "dgvHistoChq").Rows.Count; f.Close(); })
            .On("frmFicheClient", f => Click(f, "btQuit1"));
            RunFiche(id);
            Assert.Equal(1, lignes);
            Assert.Equal(2, cheques);       // the cheque and the gift (CONVERT (bigint, Id_kdo) merged into the bigint id_chq)
            // No entry may have reached Messages during the run.
            Assert.Empty(Messages);
        }

        [Fact]
        public void Record_cancel_last_spend_takes_its_points_back()
        {
            int id = NewClient(Nom(), "DEPENSE");
            // Worked numbers: 30 points and a 30 balance, minus the seeded spend of 25, leave 5
            // and 5.0 once the last spend is cancelled.
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET points_cli = 30, solde_cli = 30 WHERE id_cli = " + id);
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO historique (client_his, date_his, type_his, valeur_his, solde_his) VALUES (" + id + ", GETDATE(), " + (int)Fidelite.TypeHis.Depense + ", 25, 25)");
            On("frmFicheClient", f => Click(f, "btAnnluerDepense"))      // confirmed Yes
            .On("frmFicheClient", f => Click(f, "btQuit1"));
            RunFiche(id);
            DataRow r = Row("SELECT points_cli, solde_cli FROM Clients WHERE id_cli = " + id);
            Assert.Equal(5, Convert.ToInt32(r[0]));
            Assert.Equal(5.0, Convert.ToDouble(r[1]), 2);
            // The cancelled spend's history row must be flagged hide_media.
            Assert.True(Convert.ToBoolean(Row("SELECT hide_media FROM historique WHERE client_his = " + id)[0]));
        }

        [Fact]
        public void Record_custom_field_is_saved()
        {
            int id = NewClient(Nom(), "PASSAGE");
            On("frmFicheClient", f =>
            {
                ((CheckBox)Ctl<Control>(f, "ctlChampsPersos").Controls["perso_2_cli"]).Checked = true;
                Click(f, "btSave");
            });
            RunFiche(id);
            Assert.True(Convert.ToBoolean(Row("SELECT perso_2_cli FROM Clients WHERE id_cli = " + id)[0]));
        }

        [Fact]
        public void Record_photo_panel_takes_a_picture_from_a_file_and_from_the_webcam()
        {
            // The touch-screen boxes of the settings screen (ControleConfigWO) are stored as "1" and read from the local settings.
            var local = mySession.Conf.LocalSettings;
            // The touch settings are saved here so that finally restores them whatever happens.
            string tactile = local.GetParameter("tactile", "0"), photo = local.GetParameter("tactile_photo", "0");
            // Turns both touch settings on and reinitialises the session so the record reads them.
            Tactile("1", "1");
            try
            {
                // A PNG in a folder of its own, under a name the file dialog takes for no image: Mono's dialog makes thumbnails
                // of the images it lists on a thread that deadlocks with its Open button (its lock held across an Invoke).
                string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "photo" + (_serial++));
                // Each run gets its own folder through _serial; the .dat name keeps the dialog
                // from treating the file as an image, as explained above.
                string png = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(dir).FullName, "photo.dat");
                // A blank 40x40 bitmap is written in PNG format under that name.
                using (var bmp = new System.Drawing.Bitmap(40, 40)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                int parFichier = NewClient(Nom()), parCamera = NewClient(Nom());
                bool panneau = false;
                On("frmFicheClient", f => { panneau = Ctl<Panel>(f, "pnlPhoto").Visible; Click(f, "btFichier"); })
                .On("DialogForm", f =>      // the open-file dialog: file name typed, then "Open"
                {
                    // The dialog object is reached through the form's private owner field;
                    // DeclaredOnly requires the field to be declared on the form's own type.
                    object dlg = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).GetValue(f);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Text = png;
                    // OnClick is invoked on the Open button by reflection, as a click would, after
                    // the file name is typed into the name combo.
                    Call(typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg), "OnClick", EventArgs.Empty);
                })
                .On("frmFicheClient", f => Click(f, "btSave"));
                RunFiche(parFichier);
                // The step list is emptied before the camera run registers its own chain of steps.
                _steps.Clear();
                On("frmFicheClient", f => Click(f, "btCamera"))
                .On("FrmWebcam", f => Click(f, "btnTakeShot"))
                .On("FrmWebcam", f => Click(f, "btnConfirmPhoto"))
                .On("frmFicheClient", f => Click(f, "btSave"));
                RunFiche(parCamera);
                // The photo panel must have been visible when the record opened with the touch
                // settings on.
                Assert.True(panneau);
                Assert.NotEqual(DBNull.Value, Row("SELECT photo_cli FROM Clients WHERE id_cli = " + parFichier)[0]);
                Assert.NotEqual(DBNull.Value, Row("SELECT photo_cli FROM Clients WHERE id_cli = " + parCamera)[0]);
            }
            finally { Tactile(tactile, photo); }
        }

        [Fact]
        public void New_record_is_created_with_the_photo_taken_on_it()
        {
            var local = mySession.Conf.LocalSettings;
            string tactile = local.GetParameter("tactile", "0"), photo = local.GetParameter("tactile_photo", "0");
            Tactile("1", "1");
            try
            {
                string nom = Nom();
                On("frmFicheClient", f =>
                {
                    Ctl<ComboBox>(f, "cboCivilite").SelectedIndex = 0;
                    Ctl<TextBox>(f, "txtNom").Text = nom;
                    Ctl<TextBox>(f, "txtPrenom").Text = "Photo";
                    Click(f, "btCamera");
                })
                .On("FrmWebcam", f => Click(f, "btnTakeShot"))
                .On("FrmWebcam", f => Click(f, "btnConfirmPhoto"))
                .On("frmFicheClient", f => Click(f, "btSave"));
                // A new card: the control opens the record on no client.
                Run(() => new ControleFicheClient.ControleFicheClient().ShowFicheClient(null, ControleFicheClient.FromForm.Saisie), 30000);
                // The new client has no known id, so its row is looked up by its generated name,
                // passed through Q.
                Assert.NotEqual(DBNull.Value, Row("SELECT photo_cli FROM Clients WHERE nom_cli = " + Q(nom))[0]);
            }
            finally { Tactile(tactile, photo); }
        }

        [Fact]
        public void Record_of_1024_width_scales_each_font_once()
        {
            // The till's 1024-pixel client record (the local setting fiche_client_caisse) shrinks its container to 1024x550.
            var local = mySession.Conf.LocalSettings;
            // Only fiche_client_caisse changes; Tactile is called with the saved values just to
            // reinitialise the session so the record reads it.
            string tactile = local.GetParameter("tactile", "0"), photo = local.GetParameter("tactile_photo", "0");
            local.SetParameter("fiche_client_caisse", "1");
            Tactile(tactile, photo);
            try
            {
                float conteneur = 0, badge = 0, forme = 0;
                On("frmFicheClient", f =>
                {
                    forme = f.Font.Size;
                    conteneur = Ctl<Panel>(f, "pnlCont").Font.Size;
                    badge = Ctl<Panel>(f, "pnlBadge").Font.Size;      // pnlCont > pnlCommands > pnlBadge, all with the form's font
                    Click(f, "btQuit1");
                });
                RunFiche(NewClient(Nom()));
                // The container's font must be smaller than the form's, showing that it was
                // scaled.
                Assert.True(conteneur < forme);
                // A nested panel keeps the container's size. For example, with a form font of 10
                // scaled to 8, a second scaling of pnlBadge would give 6.4 instead of 8.
                Assert.Equal(conteneur, badge, 2);
            }
            finally
            {
                // Reset to 0 and the session reinitialised again, so later tests get the usual
                // record.
                local.SetParameter("fiche_client_caisse", "0");
                Tactile(tactile, photo);
            }
        }

        /// <summary>
        /// Writes both touch settings, reruns InitSession for the Wo application, puts back the
        /// Caisse user and clears the mandatory flags again, as the constructor does.
        /// </summary>
        static void Tactile(string tactile, string photo)
        {
            mySession.Conf.LocalSettings.SetParameter("tactile", tactile);
            mySession.Conf.LocalSettings.SetParameter("tactile_photo", photo);
            mySession.InitSession("", "WeaponOffice", ApplicationFrom.Wo);
            mySession.User = new User("Caisse", "caisse");
            var o = mySession.ParamsCommuns.ChampsObl;
            o.CmpOblAdresse = o.CmpOblPortable = o.CmpOblFete = o.CmpOblNaissance = o.CmpOblMail = false;
        }

        [Fact]
        public void Media_cheque_marked_used_is_stored()
        {
            int id = NewClient(Nom());
            // Insert and SELECT @@IDENTITY run in one batch, so the returned table holds the new
            // cheque's id.
            DataTable dt = mySession.Cbdd.GetDataTable("INSERT INTO Cheques (date_chq, client_chq, date_validite_chq, cadeau_chq, valeur_chq) VALUES (GETDATE(), " + id
                + ", GETDATE() + 30, 'Anniversaire', '10'); SELECT @@IDENTITY");
            long idChq = Convert.ToInt64(dt.Rows[0][0]);
            On("frmFicheClient", f =>
            {
                // Find with true searches all nested controls for the media panel; Single needs
                // exactly one check box whose Tag equals the cheque id and throws otherwise.
                CheckBox chk = Ctl<Control>(f, "ctlMedias").Controls.Find("panelDerniersMedias", true)[0].Controls.OfType<CheckBox>().Single(c => c.Tag.ToString() == idChq.ToString());
                // OnClick is called rather than setting Checked, so the media control's click
                // handling runs.
                Call(chk, "OnClick", EventArgs.Empty);
            }).On("frmFicheClient", f => Click(f, "btQuit1"));
            RunFiche(id);
            DataRow r = Row("SELECT utilise_chq, date_utilise_chq FROM Cheques WHERE id_chq = " + idChq);
            Assert.Equal("1", r[0].ToString());
            Assert.NotEqual(DBNull.Value, r[1]);
        }

        [Fact]
        public void Cashier_name_typed_in_the_scan_field_opens_the_list_then_the_record()
        {
            string nom = Nom();
            NewClient(nom, "PASSAGE");
            string nomFiche = null;
            On("FrmModuleCaissier", f =>
            {
                TextBox txt = Ctl<TextBox>(f, "txtRechBadge");
                txt.Text = nom;
                // Return is sent through OnKeyDown on the scan field, and a name there opens the
                // client list.
                Call(txt, "OnKeyDown", new KeyEventArgs(Keys.Return));
            })
            .On("FrmListeClients", f =>
            {
                Ctl<DataGridView>(f, "dgvListeClients").Rows[0].Selected = true;
                Call(f, "dgvListeClients_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 0));
            })
            .On("frmFicheClient", f => { nomFiche = Ctl<TextBox>(f, "txtNom").Text; Click(f, "btQuit1"); })
            .On("FrmListeClients", f => Click(f, "btQuit"))
            .On("FrmModuleCaissier", f => Call(Ctl<Control>(f, "picLogin"), "OnDoubleClick", EventArgs.Empty));
            // Steps: cashier screen, list, record (its name is read), list, then a double click on
            // picLogin that ends the cashier screen.
            Run(() => new ControleModuleCaissier.ControleModuleCaissier().ShowFrmCaisse(false));
            Assert.Equal(nom, nomFiche);
        }

        [Fact]
        public void Search_by_name_prefix_lists_the_matching_clients_only()
        {
            // Two names start with the unique prefix, and the third only contains it, so it must
            // not be listed.
            string prefixe = "PFX" + (_serial++);
            NewClient(prefixe + "A");
            NewClient(prefixe + "B");
            NewClient("X" + prefixe);
            List<string> noms = null;
            int attentes = -1;
            On("FrmListeClients", f =>
            {
                Call(f, "InitDgvClients", false, null);     // searched again from the list (Return)
                noms = Noms(f);
                // Counted by the Name property, unlike the steps, which match on the form type.
                attentes = Application.OpenForms.Cast<Form>().Count(w => w.Name == "FrmWorking");
                Click(f, "btQuit");
            });
            RunListe(prefixe);
            Assert.Equal(new[] { prefixe + "A", prefixe + "B" }, noms.OrderBy(n => n));
            Assert.Equal(0, attentes);      // no "Veuillez patienter" window outlives the search
        }

        [Fact]
        public void Saved_filter_lists_what_its_sql_selects()
        {
            string ville = "VF" + (_serial++);
            // Only the last two clients get the unique city, so FILTRE1 must be left out even
            // though the list starts unsearched.
            NewClient("FILTRE1");
            int a = NewClient("FILTRE2"), b = NewClient("FILTRE3");
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET ville_cli = " + Q(ville) + " WHERE id_cli IN (" + a + ", " + b + ")");
            string filtre = "Ville " + ville;
            // The saved filter is stored as the WHERE clause it applies.
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Filtres (nom_filtre, sql_filtre, sql_request, mod_filtre) VALUES (" + Q(filtre) + ", " + Q("WHERE ville_cli = '" + ville + "'") + ", 0, 1)");
            List<string> noms = null;
            On("FrmListeClients", f =>
            {
                noms = Noms(f, filtre);
                Click(f, "btQuit");
            });
            RunListe("");
            Assert.Equal(new[] { "FILTRE2", "FILTRE3" }, noms.OrderBy(n => n));
        }

        [Fact]
        public void Deleting_selected_clients_removes_them()
        {
            string prefixe = "DEL" + (_serial++);
            int a = NewClient(prefixe + "A"), b = NewClient(prefixe + "B");
            On("FrmListeClients", f =>
            {
                DataGridView dgv = Ctl<DataGridView>(f, "dgvListeClients");
                // Both clients listed for the unique prefix are selected, and
                // DeleteSelectedClients is called with no confirmation step.
                dgv.SelectAll();
                Call(f, "DeleteSelectedClients");
                Click(f, "btQuit");
            });
            RunListe(prefixe);
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE id_cli IN (" + a + ", " + b + ")"));
        }

        static void Condition(Form f, string colonne, int operateur, Action<Control> valeur)
        {
            ComboBox champs = Ctl<ComboBox>(f, "comboChamps");
            // The column is chosen by the label tradChampsBDD gives it; FindIndex is -1 when no
            // item matches.
            champs.SelectedIndex = champs.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == mySession.Cbdd.tradChampsBDD[colonne].ToString());
            Ctl<ComboBox>(f, "comboOperateur").SelectedIndex = operateur;
            // The first control in gpVariables takes the value: typed text in the callers here, or
            // a DateTimePicker for a date column; the condition is added after.
            valeur(Ctl<Control>(f, "gpVariables").Controls[0]);
            Click(f, "btnAjouterCond");
        }

        [Fact]
        public void First_filter_saved_creates_the_filter_table_and_is_listed()
        {
            string prefixe = "PREM" + (_serial++);
            NewClient(prefixe + "A");
            string nom = "Filtre" + (_serial++);
            List<string> noms = null;
            bool liste = false;
            On("FrmListeClients", f =>
            {
                // A database where no filter was saved yet: the editor creates the table.
                mySession.Cbdd.ExecuteNonQuery("DROP TABLE filtres");
                Click(f, "btFiltres");
            })
            .On("frmCtlFiltres", f =>
            {
                Ctl<ComboBox>(f, "cboName").Text = nom;
                Condition(f, "nom_cli", 1, v => v.Text = prefixe);                                          // COMMENCE PAR
                Click(f, "btnEnregistrer");
                f.Close();
            })
            .On("FrmListeClients", f =>
            {
                // The list is read through the newly saved filter, then the editor is reopened to
                // check that the filter is listed.
                noms = Noms(f, nom);
                Click(f, "btFiltres");
            })
            .On("frmCtlFiltres", f =>
            {
                liste = Ctl<ComboBox>(f, "cboName").Items.Contains(nom);
                f.Close();
            })
            .On("FrmListeClients", f => Click(f, "btQuit"));
            RunListe("");
            Assert.Equal(new[] { prefixe + "A" }, noms);
            Assert.True(liste);
        }

        [Fact]
        public void Filter_with_the_valid_address_ticked_first_and_a_filled_in_field_selects_those_clients()
        {
            string prefixe = "ADR" + (_serial++);
            int complet = NewClient(prefixe + "A"), sansMail = NewClient(prefixe + "B"), sansAdresse = NewClient(prefixe + "C");
            // A has an address and a mail, B an address and no mail, C a mail and no address, so
            // only A passes both the valid-address box and the mail condition.
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET adresse_cli = '1 rue des Filtres', cp_cli = '99999', ville_cli = 'VILLE TEST', mail_cli = 'a@b.fr' WHERE id_cli = " + complet);
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET adresse_cli = '1 rue des Filtres', cp_cli = '99999', ville_cli = 'VILLE TEST', mail_cli = '' WHERE id_cli = " + sansMail);
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET adresse_cli = '', cp_cli = '', ville_cli = '', mail_cli = 'c@d.fr' WHERE id_cli = " + sansAdresse);
            string nom = "Filtre" + (_serial++);
            List<string> noms = null;
            // The valid-address box shows for a user with the SQL requests right.
            mySession.User = new User("Administrateur", "<ADMIN_PASSWORD>");
            // The user is switched before the run and put back to Caisse in finally.
            On("FrmListeClients", f => Click(f, "btFiltres"))
            .On("frmCtlFiltres", f =>
            {
                Ctl<ComboBox>(f, "cboName").Text = nom;
                Click(f, "chkAdresseValide");
                Condition(f, "nom_cli", 1, v => v.Text = prefixe);                                          // COMMENCE PAR
                // Operator 5 needs no value, so the value action is empty.
                Condition(f, "mail_cli", 5, v => { });                                                     // EST RENSEIGNÉ
                Click(f, "btnEnregistrer");
                f.Close();
            })
            .On("FrmListeClients", f =>
            {
                noms = Noms(f, nom);
                Click(f, "btQuit");
            });
            try { RunListe(""); }
            finally { mySession.User = new User("Caisse", "caisse"); }
            Assert.Equal(new[] { prefixe + "A" }, noms);
        }

        [Fact]
        public void Filter_on_a_date_field_selects_by_that_field()
        {
            string prefixe = "DATE" + (_serial++);
            int vieux = NewClient(prefixe + "A"), jeune = NewClient(prefixe + "B");
            // The birth and visit dates run opposite ways, so a filter on the wrong date column
            // would select A instead of B.
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET naissance_cli = '1950-06-01', derniere_visite_cli = '2024-06-01' WHERE id_cli = " + vieux);
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET naissance_cli = '2001-06-01', derniere_visite_cli = '1990-06-01' WHERE id_cli = " + jeune);
            string nom = "Filtre" + (_serial++);
            List<string> noms = null;
            On("FrmListeClients", f => Click(f, "btFiltres"))
            .On("frmCtlFiltres", f =>
            {
                Ctl<ComboBox>(f, "cboName").Text = nom;
                Condition(f, "nom_cli", 1, v => v.Text = prefixe);                                          // COMMENCE PAR
                // Born after 2000-01-01 keeps B (2001) and drops A (1950).
                Condition(f, "naissance_cli", 1, v => ((DateTimePicker)v).Value = new DateTime(2000, 1, 1));  // SUPERIEURE A
                Click(f, "btnEnregistrer");
                f.Close();
            })
            .On("FrmListeClients", f =>
            {
                noms = Noms(f, nom);
                Click(f, "btQuit");
            });
            RunListe("");
            Assert.Equal(new[] { prefixe + "B" }, noms);
        }
    }
}
