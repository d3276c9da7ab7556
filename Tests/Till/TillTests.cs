// The till interface (016) through its real classes on the SQL Server stand-in: the session is opened by
// InitFidelisation as frmLogin does; forms that a method opens are driven under Xvfb by the shared operator
// (Common/Pilote.cs): it fills the scan field and answers the dialogs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeltaRo;
using InterfaceWoCaisse;
using Xunit;
using static Tests.Donnees;

namespace Tests
{
    /// <summary>
    /// Every test in this class shares the same xUnit collection, so none of them runs in parallel
    /// with another. This matters because they all switch the session user and rewrite the same
    /// station settings file.
    /// </summary>
    [Collection("Forms")]
    public class TillTests : Pilote<TillTests>, IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the constructor runs every time. This
        /// static flag limits the database preparation and the cashier login to the first test that
        /// completes them in the process.
        /// </summary>
        static bool _init_done;
        // The till builds its SQL dates from culture text read as dmy: it runs in French culture.
        static readonly System.Globalization.CultureInfo Fr = new System.Globalization.CultureInfo("fr-FR");
        /// <summary>
        /// The culture that was active before the test switches to French. It is restored in
        /// Dispose, so later tests on the same thread are unaffected.
        /// </summary>
        readonly System.Globalization.CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// xUnit calls this after each test.
        /// </summary>
        public void Dispose() { Thread.CurrentThread.CurrentCulture = _culture; }

        /// <summary>
        /// Every test runs in French culture. The database preparation, the spending rate, the
        /// station settings and the cashier login are done only once.
        /// </summary>
        public TillTests()
        {
            // The culture is set before the early return, so every test runs in French and not
            // only the first one.
            Thread.CurrentThread.CurrentCulture = Fr;
            if (_init_done) return;
            Preparer();
            // La dépense : 1 € par point.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param = 'fidel_pts_vers_euros_pts' AND TypeFidel = 'DEPENSE'");
            // The previous row was deleted first, so this is the only spending rate: 1 € a point.
            // The later checks that 30 points give a balance of 30 € depend on it.
            Param("fidel_pts_vers_euros_pts", "1", "DEPENSE");
            // Réglages du poste lus par les écrans de la caisse : pas d'alerte, pas de fiche au scan, saisie normale.
            foreach (string k in new[] { "alerte_infos", "afficher_fiche_cli_on_scan", "doit_fideliser_rapide", "tactile" })
                new AppDataSettingsSpace.AppLocalSettings("WeaponOffice.xml").SetParameter(k, "0");
            // The session is reset and then opened as the cashier, the same way the login form
            // does it.
            InitFidelisation.SetSession("", null);
            // The assert makes a failed login fail here, at setup, rather than as a confusing
            // error further on.
            Assert.True(InitFidelisation.ValideLogin("", "Caisse", "caisse").Ok);
            // The flag is set only after the login succeeds, so a failed setup is tried again by
            // the next test.
            _init_done = true;
        }

        /// <summary>
        /// Builds a complete till card. An empty badge means the card carries none. The checks read
        /// these values back in stored form: DateNaissance "19850412" is read back as 1985-04-12,
        /// and the phone "0612345678" is read back from gsm_cli as "612345678".
        /// </summary>
        static FicheClientCaisse Fiche(string idCaisse, string nom, string prenom, string badge = "")
        {
            return new FicheClientCaisse { IdCaisse = idCaisse, Nom = nom, Prenom = prenom, Civilite = CiviliteClient.Mme, Adresse = "1 rue de la Caisse",
                CodePostal = "75001", Ville = "PARIS", Indicatif = "33", DateNaissance = "19850412", Telephone = "0612345678", Mail = "a@b.fr", Societe = "", Badge = badge };
        }

        #region pilote des formulaires
        /// <summary>Le lecteur de codes-barres : le code tapé dans la zone de scan, puis Entrée.</summary>
        TillTests Scan(string code)
        {
            // Registers one operator step: once the scan form is open, put the code in txtCode and
            // press Return. The same instance is returned, so further steps and Run can be chained
            // after it.
            return On(() => Open("frmScanCodeGen") != null, () => { TextBox t = Ctl<TextBox>(Open("frmScanCodeGen"), "txtCode"); t.Text = code; Key(t, Keys.Return); });
        }
        #endregion

        /// <summary>
        /// One call with a known badge credits it. A second call with a badge that no client holds
        /// is refused.
        /// </summary>
        [Fact]
        public void SetMontantCaisse_credite_un_badge_connu_et_refuse_un_inconnu()
        {
            string badge = Badge();
            // A client with spending loyalty, so the amount passed in turns into points.
            int id = NewClient("DEPENSE", badge);
            Result r = new Fidelisation().SetMontantCaisse(badge, 30);
            Assert.Equal(TypeCodeRetour.Ok, r.CodeRetour);
            // A badge found among the clients is classed as internal.
            Assert.Equal(TypeCodeBarre.Interne, r.TypeCode);
            Assert.Equal(30, r.Montant);
            DataRow cli = Row("SELECT points_cli, solde_cli FROM Clients WHERE id_cli = " + id);
            // 30 € at the rate set in the constructor gives 30 points, and the balance checked
            // just below is 30 €.
            Assert.Equal(30, Convert.ToInt32(cli["points_cli"]));
            Assert.Equal(30.0, Convert.ToDouble(cli["solde_cli"]), 2);
            // The history row of type 2 for this client holds the credited amount.
            Assert.Equal(30.0, Convert.ToDouble(Row("SELECT valeur_his FROM historique WHERE type_his = 2 AND client_his = " + id)[0]), 2);

            // A newly made badge that no client has been given.
            string inconnu = Badge();
            r = new Fidelisation().SetMontantCaisse(inconnu, 12);
            Assert.Equal(TypeCodeRetour.Erreur, r.CodeRetour);
            // An unknown badge is classed as an external loyalty code. The amount is still passed
            // back unchanged.
            Assert.Equal(TypeCodeBarre.FideliteExterne, r.TypeCode);
            Assert.Equal("Aucun client ne correstond au badge scanné", r.ErrorMessage);
            Assert.Equal(12, r.Montant);
        }

        /// <summary>
        /// The first call creates the client and asks which loyalty to use. A second call with the
        /// same till id must update that row, not add a new one.
        /// </summary>
        [Fact]
        public void ManageFicheClientCaisse_cree_puis_met_a_jour_par_l_id_caisse()
        {
            string idCaisse = (_serial++).ToString();
            string badge = Badge();
            // Deux fidélités : la création demande laquelle (FrmAskBarCode), on choisit la dépense.
            ReturnFicheClientCaisse r = On(() => Open("FrmAskBarCode") != null,
                    () => Open("FrmAskBarCode").Controls.Find("pnlFidel", true)[0].Controls.OfType<Button>().First(b => b.Text == "DEPENSE").PerformClick())
                .Run(() => new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche(idCaisse, "Caisse" + idCaisse, "Anne", badge)));
            // Creating the client reports Valide with an empty error message.
            Assert.Equal(TypeCodeRetour.Valide, r.CodeRetour);
            Assert.Equal("", r.ErrorMessage);
            DataRow cli = Row("SELECT * FROM Clients WHERE id_caisse_cli = " + idCaisse);
            // IdLanlerix returns the id_cli of the new row.
            Assert.Equal(r.IdLanlerix, cli["id_cli"].ToString());
            // The surname is stored in upper case.
            Assert.Equal("CAISSE" + idCaisse, cli["nom_cli"].ToString());
            // CiviliteClient.Mme is stored as "3".
            Assert.Equal("3", cli["civilite_cli"].ToString());
            // The mobile number is stored without its leading zero.
            Assert.Equal("612345678", cli["gsm_cli"].ToString());
            Assert.Equal(badge, cli["badge_cli"].ToString());
            Assert.Equal("DEPENSE", cli["TypeFidel_cli"].ToString());
            Assert.Equal("1985-04-12", Convert.ToDateTime(cli["naissance_cli"]).ToString("yyyy-MM-dd"));
            // The creation date is set to the day of the call.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(cli["creation_cli"]).Date);

            FicheClientCaisse fc = Fiche(idCaisse, "Caisse" + idCaisse, "Anne-Marie", badge);
            fc.Ville = "LYON";
            fc.Adresse = null; // a till may send a card without address
            // No form step is registered before this call. The update must not ask for a loyalty
            // type, so it runs directly instead of through Run.
            ReturnFicheClientCaisse r2 = new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(fc);
            Assert.Equal(TypeCodeRetour.Valide, r2.CodeRetour);
            Assert.Equal(r.IdLanlerix, r2.IdLanlerix);
            cli = Row("SELECT * FROM Clients WHERE id_caisse_cli = " + idCaisse);
            Assert.Equal("Anne-Marie", cli["prenom_cli"].ToString());
            Assert.Equal("LYON", cli["ville_cli"].ToString());
            // The null address comes back as empty text. A NULL column also passes this check,
            // because DBNull converts to "".
            Assert.Equal("", cli["adresse_cli"].ToString());
            // Exactly one row for this till id proves the second call updated the client rather
            // than inserting a second one.
            Assert.Equal(1, Convert.ToInt32(Row("SELECT COUNT(*) FROM Clients WHERE id_caisse_cli = " + idCaisse)[0]));
        }

        /// <summary>
        /// Each bad card gets its own message. The last check confirms that none of them created a
        /// client.
        /// </summary>
        [Fact]
        public void ManageFicheClientCaisse_refuse_nom_vide_badge_faux_ou_pris_et_id_non_entier()
        {
            string idCaisse = (_serial++).ToString();
            // A surname made only of spaces counts as missing.
            ReturnFicheClientCaisse r = new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche(idCaisse, "  ", "Paul"));
            Assert.Equal(TypeCodeRetour.Erreur, r.CodeRetour);
            Assert.Equal("Le nom du client n'est pas renseigné", r.ErrorMessage);

            // "1234" is refused as a badge code.
            r = new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche(idCaisse, "MARTIN", "Paul", "1234"));
            Assert.Equal("Le code barre est mal renseigné", r.ErrorMessage);

            // Badge(42) produces a code that the method accepts as well formed but rejects for
            // this establishment.
            r = new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche(idCaisse, "MARTIN", "Paul", Badge(42)));
            Assert.Equal("Ce badge ne correspond pas à cet établissement", r.ErrorMessage);

            string pris = Badge();
            // This badge already belongs to DURAND, so MARTIN's card must be refused.
            NewClient("PASSAGE", pris, "DURAND");
            r = new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche(idCaisse, "MARTIN", "Paul", pris));
            // StartsWith is used because the message goes on past this prefix.
            Assert.StartsWith("Le badge '" + pris + "' attribué à MARTIN Paul est déjà utilisé", r.ErrorMessage);

            // A till id that is not a whole number is refused.
            r = new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche("A12", "MARTIN", "Paul"));
            Assert.Equal("L'identifiant caisse n'est pas un entier", r.ErrorMessage);
            // This is looked up by the numeric till id, so it covers the first four calls: none of
            // them left a client behind.
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE id_caisse_cli = " + idCaisse));
        }

        /// <summary>
        /// When the operator answers No to the same-name question, the result is flagged Doublon
        /// and nothing is saved.
        /// </summary>
        [Fact]
        public void ManageFicheClientCaisse_homonyme_refuse_par_l_operateur_rend_Doublon()
        {
            string nom = "HOMONYME" + _serial++;
            NewClient("PASSAGE", Badge(), nom);
            // Giving the existing client the first name Anne makes its surname and first name
            // match the incoming card.
            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET prenom_cli = 'Anne' WHERE nom_cli = " + mySession.Cbdd.SqlText(nom));
            string idCaisse = (_serial++).ToString();
            // Answer(DialogResult.No) declines the duplicate question. Messages keeps the text of
            // that dialog for the check below.
            ReturnFicheClientCaisse r = Answer(DialogResult.No).Run(() => new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(Fiche(idCaisse, nom, "Anne")));
            Assert.True(r.Doublon);
            Assert.Equal(TypeCodeRetour.Erreur, r.CodeRetour);
            Assert.StartsWith("Une fiche existe déjà pour ce nom et prénom", Messages[0]);
            // The declined card did not create a client.
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE id_caisse_cli = " + idCaisse));
        }

        /// <summary>
        /// Deleting by till id returns the removed id. A second delete with the same id reports
        /// that no client was found.
        /// </summary>
        [Fact]
        public void DeleteFicheClientCaisse_supprime_et_signale_un_id_inconnu()
        {
            string idCaisse = (_serial++).ToString();
            // The client is inserted directly, and the same batch returns its identity, so the
            // test knows which id_cli should disappear.
            int id = Convert.ToInt32(mySession.Cbdd.GetDataTable("INSERT INTO Clients (nom_cli, prenom_cli, id_caisse_cli) VALUES ('SUPPR', 'Caisse', " + idCaisse + "); SELECT @@IDENTITY").Rows[0][0]);
            ReturnFicheClientCaisse r = new InterfaceWoCaisse.FicheClient().DeleteFicheClientCaisse(idCaisse);
            Assert.Equal(TypeCodeRetour.Valide, r.CodeRetour);
            // IdLanlerix holds the id of the deleted client.
            Assert.Equal(id.ToString(), r.IdLanlerix);
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE id_cli = " + id));

            // The row is already gone, so the same till id is now unknown.
            r = new InterfaceWoCaisse.FicheClient().DeleteFicheClientCaisse(idCaisse);
            Assert.Equal(TypeCodeRetour.Erreur, r.CodeRetour);
            Assert.Equal("Aucun client n'a été trouvé dans Weapon Office pour l'identifaint caisse N° " + idCaisse, r.ErrorMessage);
        }

        /// <summary>
        /// Scanning a spending-loyalty badge returns its code and the client's name, and leaves the
        /// amount to be asked for later.
        /// </summary>
        [Fact]
        public void FideliseCaisse_rend_le_code_et_le_nom_du_client_scanne()
        {
            string badge = Badge();
            int id = NewClient("DEPENSE", badge, "CAISSIER");
            // The Scan step types the badge into the form that FideliseCaisse opens. Run then
            // performs the call while the operator works the form.
            Result r = Scan(badge).Run(() => new Fidelisation().FideliseCaisse());
            Assert.Equal(badge, r.CodeBarre);
            // NomClient puts the first name before the surname.
            Assert.Equal("Caisse CAISSIER", r.NomClient);
            // No barcode type is given back on this path.
            Assert.Equal(TypeCodeBarre.NON_DEFINI, r.TypeCode);
            // Fidélité à la dépense : la caisse demandera le montant (SetMontantCaisse).
            Assert.Equal(TypeCodeRetour.CONTINUE_ASK, r.CodeRetour);
        }

        /// <summary>
        /// In autonomous mode the amount is typed on the spending form itself, and the card is
        /// credited at once.
        /// </summary>
        [Fact]
        public void FideliseAutonome_credite_la_carte_scannee()
        {
            string badge = Badge();
            int id = NewClient("DEPENSE", badge);
            // Once the spending form opens, 25 is typed into the amount field and confirmed with
            // Enter.
            Result r = Scan(badge)
                .On(() => Open("FrmFideliserDepense") != null, () => { TextBox t = Ctl<TextBox>(Open("FrmFideliserDepense"), "txtMontantDep"); t.Text = "25"; Key(t, Keys.Enter); })
                .Run(() => new Fidelisation().FideliseAutonome());
            Assert.Equal(TypeCodeRetour.CONTINUE_ASK, r.CodeRetour);
            Assert.Equal(badge, r.CodeBarre);
            // The 25 € typed in gave 25 points, and the history row records 25.
            Assert.Equal(25, Convert.ToInt32(Row("SELECT points_cli FROM Clients WHERE id_cli = " + id)[0]));
            Assert.Equal(25.0, Convert.ToDouble(Row("SELECT valeur_his FROM historique WHERE type_his = 2 AND client_his = " + id)[0]), 2);
        }

        /// <summary>
        /// When text is typed that is not a badge code, the client search opens. The client picked
        /// there is then returned.
        /// </summary>
        [Fact]
        public void FideliseCaisse_un_nom_tape_ouvre_la_recherche_et_rend_le_client_choisi()
        {
            // The surname is made unique with the serial, so the search finds only this client in
            // its first row.
            string badge = Badge(), nom = "RECH" + _serial++;
            NewClient("DEPENSE", badge, nom);
            // The grid's private double-click handler is called through reflection with row 0,
            // which stands in for the operator picking the first result.
            Result r = Scan(nom).On(() => Open("FrmRechercheClients") != null, () =>
                typeof(telroNor.FrmRechercheClients).GetMethod("dataGridView1_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Open("FrmRechercheClients"), new object[] { null, new DataGridViewCellEventArgs(0, 0) }))
                .Run(() => new Fidelisation().FideliseCaisse());
            Assert.Equal(badge, r.CodeBarre);
            Assert.Equal("Caisse " + nom, r.NomClient);
        }

        /// <summary>
        /// A visit-loyalty client with no address, mail or mobile triggers the missing-details
        /// alert. Once the alert is passed, the visit is still credited.
        /// </summary>
        [Fact]
        public void FideliseCaisse_alerte_des_infos_manquantes_puis_credite_le_passage()
        {
            string badge = Badge();
            int id = NewClient("PASSAGE", badge);   // sans adresse, mail ni portable
            List<string> alertes = null;
            mySession.Conf.AfficherInfosManquantes = true; // réglage du poste alerte_infos
            Result r = Scan(badge).On(() => Open("FrmAlerteInfosManquantes") != null, () =>
            {
                Form f = Open("FrmAlerteInfosManquantes");
                // The alert lines are copied before the button closes the form.
                alertes = Ctl<ListBox>(f, "lstAlertes").Items.Cast<string>().ToList();
                // This button goes on from the alert to the crediting.
                Ctl<Button>(f, "btnValideDebitCarte").PerformClick();
            }).Run(() => new Fidelisation().FideliseCaisse());
            // The setting is switched back off before the asserts, so a failing assert cannot
            // leave the alert on for later tests.
            mySession.Conf.AfficherInfosManquantes = false;
            Assert.Contains("L'adresse postale est mal renseignée.", alertes);
            Assert.Contains("Le numéro de portable n'est pas renseigné.", alertes);
            // The visit was credited, and a single visit gave 10 points.
            Assert.Equal(TypeCodeRetour.FIDELISE, r.CodeRetour);
            Assert.Equal(10, Convert.ToInt32(Row("SELECT points_cli FROM Clients WHERE id_cli = " + id)[0]));
        }

        /// <summary>
        /// The first scan of a gift cheque shows it, returns its value and marks it as used. A
        /// second scan of the same cheque is refused.
        /// </summary>
        [Fact]
        public void FideliseCaisse_montre_le_cheque_cadeau_le_marque_utilise_puis_le_refuse()
        {
            int id = NewClient("PASSAGE", Badge());
            // Makes a cheque for the client. It returns the code to scan and, through num, the row
            // id used to check the cheque's used flag.
            string code = ChequeCadeau(id, out long num);
            // Xvfb sans gestionnaire de fenêtres : le clic de l'opérateur sur la visionneuse est joué (Activated).
            Action clic = () => typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Open("FrmChequeVisu"), new object[] { EventArgs.Empty });
            // The viewer is only closed once its alert label has text, meaning the cheque's status
            // has been shown.
            Func<bool> affiche = () => Ctl<Label>(Open("FrmChequeVisu"), "lblAlerte").Text != "";
            // The steps are scan the code, activate the viewer, then close it once the alert
            // appears.
            Result r = Scan(code).On(() => Open("FrmChequeVisu") != null, clic).On(affiche, () => Open("FrmChequeVisu").Close()).Run(() => new Fidelisation().FideliseCaisse());
            Assert.Equal(TypeCodeRetour.ChequeFidelite, r.CodeRetour);
            // The value of the cheque is returned in Montant.
            Assert.Equal(10, r.Montant);
            // After the first use, utilise_chq is 1.
            Assert.Equal("1", Row("SELECT utilise_chq FROM Cheques WHERE real_id_chq = " + num)[0].ToString());

            // The operator's step list is emptied so that only the steps registered for the second
            // scan remain.
            _steps.Clear();
            r = Scan(code).On(() => Open("FrmChequeVisu") != null, clic).On(affiche, () => Open("FrmChequeVisu").Close()).Run(() => new Fidelisation().FideliseCaisse());
            // The same cheque scanned again is reported as already used.
            Assert.Equal(TypeCodeRetour.ChequeDejaUtilise, r.CodeRetour);
        }

        /// <summary>
        /// A coupon scan asks for a badge and a loyalty type, and creates a client linked to the
        /// coupon.
        /// </summary>
        [Fact]
        public void FideliseCaisse_coupon_cnil_donne_le_badge_scanne_au_client_cree()
        {
            // The coupon code is "21", then the establishment code on five digits, then the serial
            // on five digits. For example, establishment 123 and serial 7 give "210012300007". The
            // modulo keeps the serial to five digits.
            string cnil = Ean("21" + mySession.ParamsCommuns.CodeEtablissement.ToString("00000") + (_serial++ % 100000).ToString("00000"));
            string badge = Badge();
            Result r = Scan(cnil).On(() => Open("FrmAskBarCode") != null, () =>
            {
                Form f = Open("FrmAskBarCode");
                // The operator types the new badge, then picks the visit loyalty with its button.
                Ctl<TextBox>(f, "txtBarCode").Text = badge;
                Ctl<Panel>(f, "pnlFidel").Controls.OfType<Button>().First(b => b.Text == "PASSAGE").PerformClick();
            }).Run(() => new Fidelisation().FideliseCaisse());
            Assert.Equal(badge, r.CodeBarre);
            // The new client is found by the coupon code stored in cnil_cli.
            DataRow cli = Row("SELECT badge_cli, TypeFidel_cli FROM Clients WHERE cnil_cli = " + mySession.Cbdd.SqlText(cnil));
            Assert.Equal(badge, cli[0].ToString());
            Assert.Equal("PASSAGE", cli[1].ToString());
        }

        /// <summary>
        /// When the station forces a loyalty type, a coupon scan creates the client with that type
        /// and shows no type buttons.
        /// </summary>
        [Fact]
        public void FideliseCaisse_coupon_cnil_prend_sans_le_demander_le_type_force_du_poste()
        {
            // Réglages du poste : type DEPENSE associé et forcé ("1"), lus à l'ouverture de la session.
            var local = new AppDataSettingsSpace.AppLocalSettings("WeaponOffice.xml");
            // The station's current values are saved so the finally block can put them back.
            string force = local.GetParameter("type_fidelisation_forcee", ""), associe = local.GetParameter("type_fidelisation_associee", "");
            local.SetParameter("type_fidelisation_forcee", "1");
            local.SetParameter("type_fidelisation_associee", "DEPENSE");
            try
            {
                // The session is opened again because it reads these station settings only at
                // login.
                InitFidelisation.SetSession("", null);
                Assert.True(InitFidelisation.ValideLogin("", "Caisse", "caisse").Ok);
                string cnil = Ean("21" + mySession.ParamsCommuns.CodeEtablissement.ToString("00000") + (_serial++ % 100000).ToString("00000"));
                string badge = Badge();
                Result r = Scan(cnil).On(() => Open("FrmAskBarCode") != null, () =>
                {
                    // Only the badge is typed and confirmed with Return. No type is picked, since
                    // the forced type is used.
                    TextBox t = Ctl<TextBox>(Open("FrmAskBarCode"), "txtBarCode");
                    t.Text = badge;
                    Key(t, Keys.Return);
                }).Run(() => new Fidelisation().FideliseCaisse());
                Assert.Equal(badge, r.CodeBarre);
                // The client got the forced type, DEPENSE.
                Assert.Equal("DEPENSE", Row("SELECT TypeFidel_cli FROM Clients WHERE cnil_cli = " + mySession.Cbdd.SqlText(cnil))[0].ToString());
            }
            finally
            {
                // The station settings are restored, and the next lines log in again so the
                // session goes back to the default type used by the other tests.
                local.SetParameter("type_fidelisation_forcee", force);
                local.SetParameter("type_fidelisation_associee", associe);
                InitFidelisation.SetSession("", null);
                InitFidelisation.ValideLogin("", "Caisse", "caisse");
            }
        }

        /// <summary>
        /// Reads a private menu item from the open scan form through reflection.
        /// </summary>
        static ToolStripMenuItem Menu(string name)
        {
            return (ToolStripMenuItem)typeof(frmScanCodeGen).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Open("frmScanCodeGen"));
        }

        /// <summary>
        /// The administrator sees the settings menu, which opens the shared settings table. After
        /// switching user to the cashier, that menu is hidden.
        /// </summary>
        [Fact]
        public void Menu_parametres_ouvre_les_preferences_puis_changer_d_utilisateur()
        {
            // Logging in as the administrator first is what makes the settings menu available on
            // the scan form.
            Assert.True(InitFidelisation.ValideLogin("", "Administrateur", "<ADMIN_PASSWORD>").Ok);
            string table = null;
            bool paramAdmin = false, paramCaisse = true;
            // The visibility is recorded before the click that opens the preferences.
            On(() => Open("frmScanCodeGen") != null, () => { paramAdmin = Menu("mnuParam").Available; Menu("mnuParam").PerformClick(); })
                .On(() => Open("FrmPreferences") != null, () =>
                {
                    Form f = Open("FrmPreferences");
                    // The preferences control must be editing parametres_communs.
                    table = ((ControleConfigWO.ControleConfigWO)f.Controls.Find("ctlConfigWO", true)[0]).ConfTableName;
                    f.Close();
                })
                .On(() => Open("FrmPreferences") == null && Open("frmScanCodeGen") != null, () => Menu("mnuUser").PerformClick())
                .On(() => Open("frmLogin") != null, () =>
                {
                    Form f = Open("frmLogin");
                    // The change-user prompt is answered with the cashier login, so the session
                    // ends in the same state as the other tests expect.
                    Ctl<ComboBox>(f, "cboUsers").Text = "Caisse";
                    Ctl<TextBox>(f, "txtPwd").Text = "caisse";
                    Ctl<Button>(f, "btValid").PerformClick();
                })
                .On(() => Open("frmLogin") == null && Open("frmScanCodeGen") != null, () => { paramCaisse = Menu("mnuParam").Available; Menu("mnuQuit").PerformClick(); })
                .Run(() => new Fidelisation().FideliseCaisse());
            // Visible for the administrator.
            Assert.True(paramAdmin);
            Assert.Equal("parametres_communs", table);
            // The user change took effect in the session.
            Assert.Equal("Caisse", mySession.User.UserName);
            // Hidden for the cashier. The last step then quits the scan form to end the call.
            Assert.False(paramCaisse);
        }

        /// <summary>
        /// Scanning a badge opens that client's record. Its surname is read from the form before
        /// the record is closed.
        /// </summary>
        [Fact]
        public void AfficheFicheClient_ouvre_la_fiche_du_badge_scanne()
        {
            string badge = Badge();
            NewClient("PASSAGE", badge, "FICHE");
            string nom = null;
            Result r = Scan(badge)
                .On(() => Open("frmClientCaisse") != null, () => { Form f = Open("frmClientCaisse"); nom = Ctl<TextBox>(f, "txtNom").Text; Ctl<Button>(f, "btQuit1").PerformClick(); })
                .Answer(DialogResult.Yes)
                .Run(() => new Fidelisation().AfficheFicheClient());
            // The record that opened belongs to the scanned client.
            Assert.Equal("FICHE", nom);
            // Showing the record ends the operation rather than crediting the card.
            Assert.Equal(TypeCodeRetour.STOP_OPERATION, r.CodeRetour);
        }

        /// <summary>
        /// Reaching a gift that has a ticket prints the ticket to the PDF queue and resets the
        /// client's count.
        /// </summary>
        [Fact]
        public void Le_cadeau_atteint_imprime_son_ticket_sur_la_file_PDF()
        {
            // Une fidélité de passage locale propre au test (10 points = 10 € la visite) et son cadeau à 10 € : remise à zéro,
            // ticket imprimé (le ticket qu'un cadeau reçoit à sa création dans l'écran des paramètres, ';' en '²').
            string type = "KDO" + _serial++, badge = Badge(), cadeau = "Bon " + type;
            // The loyalty parameters are stored under the test's own type, so they affect no other
            // client.
            foreach (string[] p in new[] { new[] { "fidel_local", "1" }, new[] { "fidel_passage", "1" }, new[] { "fidel_passage_pts", "10" }, new[] { "fidel_pts_vers_euros_pts", "1" } })
                Param(p[0], p[1], type);
            // The private static default ticket from the settings control.
            string ticket = (string)typeof(ControleConfigWO.ControleConfigWO).GetField("_TICKET_INIT", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The gift list row for the test type. Any ';' in the ticket is swapped for '²' so the
            // ticket's text cannot split the list's fields.
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, Poste, TypeFidel, TexteRtf) VALUES ('fidel_passage_cadeau_liste', 'ALL', "
                + mySession.Cbdd.SqlText(type) + ", " + mySession.Cbdd.SqlText(cadeau + ";10;1;1;" + ticket.Replace(";", "²")) + ")");
            NewClient(type, badge, "TICKET");
            // The station's printer is set to the PDF queue.
            new telroNor.AppConfiguration(false).SetAppSettings("Imprimante", "PDF");
            // cups-pdf range chaque travail dans ~/PDF de l'utilisateur qui imprime (stubs/start-printer.sh).
            string dossier = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // The start time is set two seconds back. Only PDFs written since then count, which
            // keeps out files from earlier runs.
            DateTime debut = DateTime.Now.AddSeconds(-2);
            try
            {
                // On the summary form, the operator clicks this gift's button.
                Result r = On(() => Open("FrmFideliserResume") != null, () => Open("FrmFideliserResume").Controls.OfType<FlowLayoutPanel>().Single()
                        .Controls.OfType<Button>().Single(b => b.Text == "Cadeau : " + cadeau).PerformClick())
                    .Run(() => new Fidelisation().SetMontantCaisse(badge, 0));
                Assert.Equal(TypeCodeRetour.Ok, r.CodeRetour);
                string[] textes = new string[0];
                // Printing happens outside the process, so the folder is polled up to 30 times,
                // one second apart, until a recent PDF holds the gift name.
                for (int i = 0; i < 30 && textes.Length == 0; i++, Thread.Sleep(1000))
                    textes = (System.IO.Directory.Exists(dossier) ? System.IO.Directory.GetFiles(dossier, "*.pdf") : new string[0])
                        .Where(f => System.IO.File.GetLastWriteTime(f) >= debut).Select(Pdftotext).Where(t => t.Contains(cadeau.ToLower())).ToArray();
                // Exactly one such PDF, and its trimmed text is exactly the gift name in lower
                // case.
                Assert.Equal(cadeau.ToLower(), Assert.Single(textes).Trim());
                // Reaching the gift reset the visit count to zero.
                Assert.Equal(0, Convert.ToInt32(Row("SELECT solde_entree_cli FROM Clients WHERE badge_cli = " + mySession.Cbdd.SqlText(badge))[0]));
            }
            finally { mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE TypeFidel = " + mySession.Cbdd.SqlText(type)); }
        }

        /// <summary>
        /// A spending-only loyalty offers its gift too. Taking it removes the gift's value from the
        /// balance.
        /// </summary>
        [Fact]
        public void Le_cadeau_atteint_d_une_fidelite_de_depense_seule_est_propose()
        {
            // Une fidélité locale de dépense seule (1 point = 1 € par euro) et son cadeau à 10 €, remis à zéro, sans ticket.
            string type = "DEP" + _serial++, badge = Badge(), cadeau = "Bon " + type;
            // These rows make the type local and spending-only, with no tiers, at 1 point a euro
            // and 1 € a point.
            foreach (string[] p in new[] { new[] { "fidel_local", "1" }, new[] { "fidel_depense", "1" }, new[] { "fidel_depense_sans_palier", "1" },
                new[] { "fidel_depense_pts_par_euro", "1" }, new[] { "fidel_pts_vers_euros_pts", "1" } })
                Param(p[0], p[1], type);
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, Poste, TypeFidel, TexteRtf) VALUES ('fidel_depense_cadeau_liste', 'ALL', "
                + mySession.Cbdd.SqlText(type) + ", " + mySession.Cbdd.SqlText(cadeau + ";10;1;0;Ticket") + ")");
            NewClient(type, badge, "DEPENSE");
            try
            {
                // 20 € at 1 point a euro and 1 € a point makes 20 €, so the 10 € gift is reached
                // and offered on the summary.
                Result r = On(() => Open("FrmFideliserResume") != null, () => Open("FrmFideliserResume").Controls.OfType<FlowLayoutPanel>().Single()
                        .Controls.OfType<Button>().Single(b => b.Text == "Cadeau : " + cadeau).PerformClick())
                    .Run(() => new Fidelisation().SetMontantCaisse(badge, 20));
                Assert.Equal(TypeCodeRetour.Ok, r.CodeRetour);
                // 20 € dépensés, le cadeau en prend 10.
                Assert.Equal(10.0, Convert.ToDouble(Row("SELECT solde_cli FROM Clients WHERE badge_cli = " + mySession.Cbdd.SqlText(badge))[0]), 2);
            }
            finally { mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE TypeFidel = " + mySession.Cbdd.SqlText(type)); }
        }

        /// <summary>
        /// Runs pdftotext with "-" as output, so the text comes back on standard output. All of it
        /// is read before waiting, so a full pipe cannot block the child process.
        /// </summary>
        static string Pdftotext(string pdf)
        {
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }
    }
}
