// Direct client creation (011 FrmSaisieCnil, opened as the cashier module does: ControleSaisieBorne.SaisieBorne(Creation)),
// through the real form under Xvfb on the SQL Server stand-in, driven by the shared operator (Common/Pilote.cs): it taps
// the skinned buttons, types into the skinned text boxes and answers the dialogs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdvancedControls;
using BeltaRo;
using ControleSaisieBorne;
using Xunit;
using static Tests.Donnees;

namespace Tests
{
    /// <summary>
    /// The tests in the xUnit collection "Forms" do not run in parallel with each other, so only
    /// one test drives WinForms at a time. Each test chains steps, and each step is a readiness
    /// condition paired with the action to take once it holds. The test then starts the form with
    /// Run and checks the rows the form wrote.
    /// </summary>
    [Collection("Forms")]
    public class KioskTests : Pilote<KioskTests>
    {
        static readonly object _init_lock = new object();
        static bool _init_done;

        /// <summary>
        /// xUnit builds a new instance for every test. The static flag, set under the lock, makes
        /// Preparer run once per process, even if instances are created from several threads.
        /// </summary>
        public KioskTests()
        {
            lock (_init_lock)
            {
                if (_init_done) return;
                Preparer();
                _init_done = true;
            }
        }

        #region pilote du formulaire
        /// <summary>
        /// The form is looked up by name on every access, so each step finds it as it is at that
        /// moment rather than through a reference kept from an earlier step.
        /// </summary>
        static Form Saisie { get { return Open("FrmSaisieCnil"); } }
        /// <summary>Appui sur un bouton habillé : le clic arrive sur son étiquette.</summary>
        static void Tap(string bouton) { Click(Ctl<RoundedButton>(Saisie, bouton).Controls[0]); }
        /// <summary>L'utilisateur touche la zone puis tape le texte (clavier à l'écran).</summary>
        static void Type(string zone, string texte)
        {
            // The zone gets focus first, as a finger on it would, then receives the whole text at
            // once rather than key by key.
            TextBox t = Ctl<AvancedTextBox>(Saisie, zone).txt;
            t.Focus();
            t.Text = texte;
        }

        /// <summary>
        /// The step waits until the entry form is on top and its civility panel is visible, then
        /// taps the chosen civility button.
        /// </summary>
        KioskTests Civilite(string bouton) { return On(() => OnTop("FrmSaisieCnil") && Ctl<Control>(Saisie, "pnlCivilite").Visible, () => Tap(bouton)); }
        KioskTests Saisir(params string[] zonesTextes)
        {
            return On(() => OnTop("FrmSaisieCnil") && Ctl<Control>(Saisie, "grpIdentity").Visible, () =>
            {
                // Arguments go in zone, text pairs: index i is a text box name and i + 1 is its
                // text, so the count must be even.
                for (int i = 0; i < zonesTextes.Length; i += 2) Type(zonesTextes[i], zonesTextes[i + 1]);
            });
        }
        KioskTests Ville(string ville)
        {
            // The step waits until the city combo holds at least one item, which follows the
            // postal code typed in the step before it.
            return On(() => OnTop("FrmSaisieCnil") && Ctl<AvancedComboBox>(Saisie, "AdcboVille").cbo.Items.Count > 0, () =>
            {
                ComboBox cbo = Ctl<AvancedComboBox>(Saisie, "AdcboVille").cbo;
                cbo.DroppedDown = false;
                // FindStringExact returns -1 for a city that is not listed, and index -1 leaves no
                // city selected.
                cbo.SelectedIndex = cbo.FindStringExact(ville);
            });
        }
        /// <summary>Adresse, ville et portable : obligatoires selon les paramètres (cmpobl_*) de la base partagée.</summary>
        KioskTests Contact(string portableConfirme = "0611223344")
        {
            // Postal code 99999 is typed before the city step, so the city combo can fill. The
            // confirmation defaults to the portable number itself; Portable_mal_confirme_refuse
            // passes a number that differs in its last digit to get a mismatch.
            return Saisir("AdtxtAdresse", "2 rue des Tests", "AdtxtCodePostal", "99999").Ville("VILLE TEST")
                .Saisir("AdtxtMail", "test@test.fr", "AdtxtPortable", "0611223344", "AdtxtPortableConfirm", portableConfirme);
        }
        /// <summary>
        /// Save is tapped whenever the entry form is on top. What follows depends on validation:
        /// either a message to answer or the CNIL panel.
        /// </summary>
        KioskTests Enregistrer() { return On(() => OnTop("FrmSaisieCnil"), () => Tap("btSave")); }
        /// <summary>Panneau CNIL : cocher « J'ACCEPTE » puis la flèche.</summary>
        KioskTests AccepterCnil()
        {
            return On(() => OnTop("FrmSaisieCnil") && Ctl<Control>(Saisie, "pnlAcceptCnil").Visible, () =>
            {
                // The acceptance picture is ticked before the arrow is clicked. Both are picture
                // boxes, so they get a plain click rather than a tap on a skinned button's label.
                Click(Ctl<PictureBox>(Saisie, "picAcceptCnil"));
                Click(Ctl<PictureBox>(Saisie, "picEnter"));
            });
        }
        /// <summary>Dialogue du badge (002) : scan du badge puis, en multi-fidélité, le bouton du type PASSAGE (sinon Entrée).</summary>
        KioskTests ScanBadge(string badge)
        {
            return On(() => OnTop("FrmAskBarCode"), () =>
            {
                TextBox t = Ctl<TextBox>(Open("FrmAskBarCode"), "txtBarCode");
                t.Text = badge;
                // FirstOrDefault returns null when the loyalty panel holds no PASSAGE button, and
                // the code is then sent through the Enter key instead.
                Button type = Ctl<Control>(Open("FrmAskBarCode"), "pnlFidel").Controls.OfType<Button>().FirstOrDefault(b => b.Text == "PASSAGE");
                // OnKeyUp with Return is raised directly on the text box, so the dialog reads the
                // code just typed into it.
                if (type != null) Click(type); else Raise(t, "OnKeyUp", new KeyEventArgs(Keys.Return));
            });
        }
        KioskTests Annuler() { return On(() => OnTop("FrmSaisieCnil"), () => Tap("btReset")); }

        /// <summary>Ouvre la saisie comme le module caissier, sur un thread STA en culture française, et joue les étapes.</summary>
        void Run(int timeoutMs = 60000) { Run(() => new ControleSaisieBorne.ControleSaisieBorne().SaisieBorne(FormCallSaisieCnil.Creation), timeoutMs); }
        #endregion

        [Fact]
        public void Creation_depuis_le_module_caissier_enregistre_le_client_saisi()
        {
            string nom = Nom(), badge = Badge();
            // The test starts from the cashier module itself: its client-creation button opens the
            // entry form. After the badge dialog, control comes back to the module for the badge
            // search.
            On(() => OnTop("FrmModuleCaissier"), () => Click(Ctl<Control>(Open("FrmModuleCaissier"), "btCreaClient")))
                .Civilite("btCivMr")
                .Saisir("AdtxtPrenom", "Jean", "AdtxtNom", nom, "AdtxtNaissance", "24061980", "AdtxtAdresse", "1 rue des Tests", "AdtxtCodePostal", "99999")
                .Ville("AUTRE VILLE")
                .Saisir("AdtxtMail", "jean@test.fr", "AdtxtPortable", "0612345678", "AdtxtPortableConfirm", "0612345678")
                .Enregistrer().AccepterCnil().ScanBadge(badge)
                .On(() => OnTop("FrmModuleCaissier"), () =>
                {
                    // Le badge remis est scanné au module caissier : le client est retrouvé et son passage crédité.
                    TextBox t = Ctl<TextBox>(Open("FrmModuleCaissier"), "txtRechBadge");
                    t.Text = badge;
                    // The cashier search fires on KeyDown of Return, unlike the badge dialog,
                    // which is driven on KeyUp.
                    Raise(t, "OnKeyDown", new KeyEventArgs(Keys.Return));
                })
                .Answer(DialogResult.OK)
                .On(() => OnTop("FrmModuleCaissier"), () => Raise(Ctl<Control>(Open("FrmModuleCaissier"), "picLogin"), "OnDoubleClick", EventArgs.Empty));
            // Run opens the cashier module here instead of the entry form, and every step above
            // runs inside that session.
            Run(() => new ControleModuleCaissier.ControleModuleCaissier().ShowFrmCaisse(false));
            // The unique name from Nom() is the key of every lookup, so the row found belongs to
            // this test's client.
            DataRow r = Row("SELECT prenom_cli, civilite_cli, sexe_cli, gsm_cli, cp_cli, ville_cli, adresse_cli, mail_cli, naissance_cli, creation_cli FROM Clients WHERE nom_cli = " + Q(nom));
            Assert.NotNull(r);
            Assert.Equal("Jean", r["prenom_cli"].ToString());
            // Mr gives civility 2 and sex M; Mme gives civility 3 in the child test.
            Assert.Equal("2", r["civilite_cli"].ToString());
            Assert.Equal("M", r["sexe_cli"].ToString());
            // The portable was typed as 0612345678 and reads back as 612345678, so the leading
            // zero is not kept in gsm_cli.
            Assert.Equal("612345678", r["gsm_cli"].ToString());
            Assert.Equal("99999", r["cp_cli"].ToString());
            Assert.Equal("AUTRE VILLE", r["ville_cli"].ToString());
            Assert.Equal("1 rue des Tests", r["adresse_cli"].ToString());
            Assert.Equal("jean@test.fr", r["mail_cli"].ToString());
            // The birth date was typed as the digits 24061980, that is day, month, then year,
            // which gives 24 June 1980.
            Assert.Equal(new DateTime(1980, 6, 24), Convert.ToDateTime(r["naissance_cli"]).Date);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(r["creation_cli"]).Date);
            // The history row must belong to a client that has both this name and the scanned
            // badge, and it must have type_his 1.
            Assert.NotNull(Row("SELECT id_his FROM historique WHERE type_his = 1 AND client_his IN (SELECT id_cli FROM Clients WHERE nom_cli = " + Q(nom) + " AND badge_cli = " + Q(badge) + ")"));
        }

        [Fact]
        public void Nom_manquant_refuse_et_rien_n_est_enregistre()
        {
            // The unique value goes into the first name, because the last name is left empty on
            // purpose and the final query needs something to find.
            string prenom = Nom();
            // Answer(OK) dismisses the validation message, then the reset button is tapped.
            Civilite("btCivMmme").Saisir("AdtxtPrenom", prenom).Contact().Enregistrer().Answer(DialogResult.OK).Annuler();
            Run();
            Assert.Contains(Messages, m => m.Contains("Le nom est obligatoire"));
            // The absence of any row with that first name shows that the refusal stopped the save.
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE prenom_cli = " + Q(prenom)));
        }

        [Fact]
        public void Portable_mal_confirme_refuse()
        {
            string nom = Nom();
            // Contact gets a confirmation that differs in its last digit from the portable
            // 0611223344.
            Civilite("btCivMlle").Saisir("AdtxtPrenom", "Anne", "AdtxtNom", nom).Contact("0611223345")
                .Enregistrer().Answer(DialogResult.OK).Annuler();
            Run();
            Assert.Contains(Messages, m => m.Contains("La confirmation du portable ne correspond pas"));
            Assert.Null(Row("SELECT id_cli FROM Clients WHERE nom_cli = " + Q(nom)));
        }

        [Fact]
        public void Enfant_ajoute_a_sa_fiche_et_le_lien_parent()
        {
            string nom = Nom();
            // The current value is kept so that the finally block can put it back, even if a step
            // fails.
            bool ficheEnfant = mySession.ParamsCommuns.FicheEnfant;
            mySession.ParamsCommuns.FicheEnfant = true; // fc_fiche_enfant = 1 (en mémoire seulement : la base est partagée)
            try
            {
                Civilite("btCivMmme")
                    .Saisir("AdtxtPrenom", "Marie", "AdtxtNom", nom).Contact()
                    .Saisir("AdtxtPrenomEnfant", "Lea", "AdtxtNeLeEnfant", "01022015")
                    .On(() => OnTop("FrmSaisieCnil"), () => { Ctl<RadioButton>(Saisie, "rdbFille").Checked = true; Tap("btAjouter"); })
                    .Enregistrer().AccepterCnil().ScanBadge(Badge());
                Run();
            }
            finally { mySession.ParamsCommuns.FicheEnfant = ficheEnfant; }
            DataRow parent = Row("SELECT id_cli, civilite_cli, sexe_cli FROM Clients WHERE nom_cli = " + Q(nom) + " AND prenom_cli = 'Marie'");
            Assert.NotNull(parent);
            // The parent's civility 3 comes from Mme. The child's sex F comes from the girl radio
            // button, and its birth date comes from the digits 01022015.
            Assert.Equal("3", parent["civilite_cli"].ToString());
            DataRow enfant = Row("SELECT id_cli, sexe_cli, civilite_cli, naissance_cli FROM Clients WHERE nom_cli = " + Q(nom) + " AND prenom_cli = 'Lea'");
            Assert.NotNull(enfant);
            Assert.Equal("F", enfant["sexe_cli"].ToString());
            Assert.Equal(new DateTime(2015, 2, 1), Convert.ToDateTime(enfant["naissance_cli"]).Date);
            // The link table must hold a row joining exactly these two ids, parent first and child
            // second.
            Assert.NotNull(Row("SELECT IdEnfant FROM IdsParentsEnfants WHERE IdParent = " + parent["id_cli"] + " AND IdEnfant = " + enfant["id_cli"]));
        }
    
        [Fact]
        public void Borne_enregistre_puis_revient_a_l_ecran_de_veille()
        {
            string nom = Nom(), confirme = null;
            // In kiosk mode the form starts on the idle panel, so the first step clicks that panel
            // to begin an entry.
            On(() => OnTop("FrmSaisieCnil") && Ctl<Control>(Saisie, "pnlInactive").Visible, () => Click(Ctl<Control>(Saisie, "pnlInactive")))
                .Civilite("btCivMr").Saisir("AdtxtPrenom", "Paul", "AdtxtNom", nom).Contact().Enregistrer().AccepterCnil()
                .On(() => Ctl<Control>(Saisie, "pnlConfirm").Visible, () => confirme = Ctl<Label>(Saisie, "lblConfirm").Text)
                .On(() => !Ctl<Control>(Saisie, "pnlConfirm").Visible && Ctl<Control>(Saisie, "pnlInactive").Visible,
                    () => Raise(Ctl<Control>(Saisie, "pnlInactive"), "OnDoubleClick", EventArgs.Empty));
            // This test uses the SaisieBorne mode, where the other tests open the form with
            // Creation.
            Run(() => new ControleSaisieBorne.ControleSaisieBorne().SaisieBorne(FormCallSaisieCnil.SaisieBorne));
            Assert.StartsWith("Vous êtes enregistré.", confirme);
            Assert.NotNull(Row("SELECT id_cli FROM Clients WHERE nom_cli = " + Q(nom) + " AND prenom_cli = 'Paul'"));
        }
    }
}
