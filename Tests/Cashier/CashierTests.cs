// The back-office start and the cashier module (010 → 005 → 002), through the real forms under Xvfb on the
// SQL Server stand-in, driven by the shared operator (Common/Pilote.cs): it types into the scan field and answers
// the dialogs the scan opens.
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
    public class CashierTests : Pilote<CashierTests>, IDisposable
    {
        /// <summary>
        /// Static, so the flag outlives the per-test instances xUnit creates; the lock makes a
        /// second constructor wait until Preparer has finished.
        /// </summary>
        static readonly object _init_lock = new object();
        static bool _init_done;
        /// <summary>Lignes ajoutées par le test en cours, effacées à la fin (la base est partagée).</summary>
        static readonly List<string> Cleanup = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test and Dispose clears _init_done, so Preparer
        /// runs again before every test rather than once per class.
        /// </summary>
        public CashierTests()
        {
            lock (_init_lock)
            {
                if (_init_done) return;
                Preparer();
                _init_done = true;
            }
        }

        /// <summary>Ce que le test a ajouté ne reste que le temps du test (la base est partagée).</summary>
        public void Dispose()
        {
            _init_done = false;
            // Runs the queued deletes in the order they were added; for a client from NewClient
            // that means historique, then Cheques, then the Clients row itself.
            foreach (string sql in Cleanup) mySession.Cbdd.ExecuteNonQuery(sql);
            Cleanup.Clear();
        }

        static int NewClient(string typeFidel, string badge)
        {
            int id = Donnees.NewClient(typeFidel, badge);
            Forget(id);
            return id;
        }
        /// <summary>
        /// For id 42 this queues three statements such as "DELETE FROM historique WHERE client_his
        /// = 42", putting the rows that name the client before the client row.
        /// </summary>
        static void Forget(int id)
        {
            foreach (string table in new[] { "historique WHERE client_his", "Cheques WHERE client_chq", "Clients WHERE id_cli" })
                Cleanup.Add("DELETE FROM " + table + " = " + id);
        }

        #region pilote des formulaires
        /// <summary>
        /// Each driver step waits for its condition, then acts; here it waits until the cashier
        /// form is on top, fills txtRechBadge and presses Return.
        /// </summary>
        CashierTests Scan(string code)
        {
            return On(() => OnTop("FrmModuleCaissier"), () =>
            {
                TextBox txt = Ctl<TextBox>(Open("FrmModuleCaissier"), "txtRechBadge");
                txt.Text = code;
                Key(txt, Keys.Return);
            });
        }
        /// <summary>
        /// The generic form of the same step: it waits until the named form is open, fills the
        /// named text box, then sends k, which is Return unless another key is given.
        /// </summary>
        CashierTests Type(string form, string box, string text, Keys k = Keys.Return)
        {
            return On(() => Open(form) != null, () => { TextBox t = Ctl<TextBox>(Open(form), box); t.Text = text; Key(t, k); });
        }
        /// <summary>
        /// Double-clicks the picLogin logo, which the first test shows leads back to the login
        /// form; every script run through RunCaisse here ends with it.
        /// </summary>
        CashierTests CloseCaisse()
        {
            return On(() => OnTop("FrmModuleCaissier"), () => Raise(Ctl<Control>(Open("FrmModuleCaissier"), "picLogin"), "OnDoubleClick", EventArgs.Empty));
        }

        /// <summary>
        /// Opens the cashier module directly, with no login. It is called after the script is
        /// built, since the steps look up forms that only exist once it runs.
        /// </summary>
        void RunCaisse() { Run(() => new ControleModuleCaissier.ControleModuleCaissier().ShowFrmCaisse(false)); }

        /// <summary>Le démarrage du back office (WeaponOffice.exe, Program.Main).</summary>
        void RunProgramme()
        {
            // Invoke(null, null) passes no arguments, so this works only while the entry point
            // takes no parameters.
            MethodInfo main = typeof(ControleModuleCaissier.ControleModuleCaissier).Assembly.EntryPoint;
            Run(() => main.Invoke(null, null));
        }
        CashierTests Login(string user, string pwd)
        {
            return On(() => Open("frmLogin") != null, () =>
            {
                Form f = Open("frmLogin");
                Ctl<ComboBox>(f, "cboUsers").Text = user;
                Ctl<TextBox>(f, "txtPwd").Text = pwd;
                Click(Ctl<Button>(f, "btValid"));
            });
        }
        CashierTests QuitLogin() { return On(() => Open("frmLogin") != null, () => Click(Ctl<Button>(Open("frmLogin"), "btQuit"))); }
        #endregion

        [Fact]
        public void Demarrage_login_correct_ouvre_le_module_caissier()
        {
            // Double-clic sur le logo : retour au login (changement d'utilisateur), puis Quitter.
            Login("Caisse", "caisse").CloseCaisse().QuitLogin();
            RunProgramme();
            Assert.Contains("FrmModuleCaissier", _vues);
        }

        [Fact]
        public void Demarrage_mauvais_mot_de_passe_refuse()
        {
            // Cleared first, so that a message from an earlier test cannot satisfy the assertion;
            // this is done under the same lock that guards Messages throughout the class.
            lock (Messages) Messages.Clear();
            // Answer(OK) dismisses the refusal message, then QuitLogin closes the login form that
            // stays open after the refusal.
            Login("Caisse", "faux").Answer(DialogResult.OK).QuitLogin();
            RunProgramme();
            Assert.Contains(Messages, m => m.Contains("mot de passe est incorrect"));
            Assert.DoesNotContain("FrmModuleCaissier", _vues);
        }

        [Fact]
        public void Scan_badge_visite_credite_le_passage()
        {
            string badge = Badge();
            int id = NewClient("PASSAGE", badge);
            lock (Messages) Messages.Clear();
            Scan(badge).Answer(DialogResult.OK).CloseCaisse();
            RunCaisse();
            // A type_his 1 row must exist for this client, and its 10 entry points must equal the
            // total in the message, which means the new client started from 0.
            Assert.NotNull(Row("SELECT id_his FROM historique WHERE client_his = " + id + " AND type_his = 1"));
            Assert.Equal("10", Row("SELECT points_entree_cli FROM Clients WHERE id_cli = " + id)[0].ToString());
            Assert.Contains(Messages, m => m.Contains("Points crédités : 10") && m.Contains("Total des points : 10"));
        }

        [Fact]
        public void Scan_badge_depense_credite_le_montant_saisi()
        {
            string badge = Badge();
            int id = NewClient("DEPENSE", badge);
            // "25,50" uses a comma as the decimal separator; the assertions expect it to be read
            // as 25.5 and stored in historique with type_his 2, while points_cli becomes 25.
            Scan(badge).Type("FrmFideliserDepense", "txtMontant", "25,50")
                .On(() => Open("FrmFideliserDepense") != null, () => Click(Ctl<Button>(Open("FrmFideliserDepense"), "btnOK"))).CloseCaisse();
            RunCaisse();
            DataRow his = Row("SELECT valeur_his FROM historique WHERE client_his = " + id + " AND type_his = 2");
            Assert.Equal(25.5, Convert.ToDouble(his[0]), 3);
            Assert.Equal("25", Row("SELECT points_cli FROM Clients WHERE id_cli = " + id)[0].ToString());
        }

        [Fact]
        public void Scan_carte_autre_pv_enregistre_la_depense()
        {
            mySession.InitAllAutresPV();
            string badge = Badge(777);
            Cleanup.Add("DELETE FROM HistoriqueAutrePv WHERE badge_hap = " + mySession.Cbdd.SqlText(badge));
            Scan(badge).Type("FrmFideliserCarteAutrePV", "txtMontantDep", "12").CloseCaisse();
            RunCaisse();
            DataRow r = Row("SELECT montant_hap, Id_Etab_hap FROM HistoriqueAutrePv WHERE badge_hap = " + mySession.Cbdd.SqlText(badge));
            Assert.NotNull(r);
            Assert.Equal(12.0, Convert.ToDouble(r[0]), 3);
            Assert.Equal("777", r[1].ToString());
        }

        [Fact]
        public void Scan_cheque_cadeau_marque_utilise_puis_refuse()
        {
            int id = NewClient("PASSAGE", Badge());
            // ChequeCadeau returns the code to scan and, through num, the real_id_chq that the
            // last assertion uses to check utilise_chq.
            string code = ChequeCadeau(id, out long num);
            Form visu = null;
            string alerte1 = null, alerte2 = null;
            // The condition both finds the cheque form and waits for lblAlerte to be filled,
            // assigning visu so that the action reads and closes that same form; the same code
            // scanned twice must first show VALIDE, then DEJA UTILISÉ.
            Scan(code).On(() => (visu = Open("FrmChequeVisu")) != null && Ctl<Label>(visu, "lblAlerte").Text != "", () => { alerte1 = Ctl<Label>(visu, "lblAlerte").Text; visu.Close(); })
                .Scan(code).On(() => (visu = Open("FrmChequeVisu")) != null && Ctl<Label>(visu, "lblAlerte").Text != "", () => { alerte2 = Ctl<Label>(visu, "lblAlerte").Text; visu.Close(); })
                .CloseCaisse();
            RunCaisse();
            Assert.Equal("VALIDE", alerte1);
            Assert.Equal("DEJA UTILISÉ", alerte2);
            Assert.Equal("1", Row("SELECT utilise_chq FROM Cheques WHERE real_id_chq = " + num)[0].ToString());
        }

        [Fact]
        public void Scan_retour_chequier_attache_le_cheque_de_campagne()
        {
            string badge = Badge();
            int id = NewClient("PASSAGE", badge);
            // Keeps the number between 100 and 899 so that it fits five digits; with _serial 1234
            // it is 100 + 434 = 534, written 00534.
            int camp = 100 + _serial % 800;
            // Valid from yesterday to thirty days ahead, so the campaign is current whenever the
            // scan happens.
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Campagnes (Numero_camp, Date_camp, Date_validite_camp, Designation_camp, Valeur_camp) VALUES ("
                + camp + ", DATEADD(day, -1, GETDATE()), DATEADD(day, 30, GETDATE()), 'Campagne test', '5')");
            Cleanup.Add("DELETE FROM Campagnes WHERE Numero_camp = " + camp);
            string code = Ean("24" + mySession.ParamsCommuns.CodeEtablissement.ToString("00000") + camp.ToString("00000"));
            // Le chèque attaché s'affiche trois secondes, puis la fenêtre se ferme seule.
            Scan(code).Type("FrmAskCodeBarForChequier", "txtBadge", badge).CloseCaisse();
            RunCaisse();
            // The attached cheque has client_chq = id, so the Cheques delete queued by NewClient
            // removes it.
            Assert.NotNull(Row("SELECT id_chq FROM Cheques WHERE client_chq = " + id + " AND cadeau_chq LIKE '%Campagne test%'"));
        }

        [Fact]
        public void Scan_coupon_cnil_cree_le_client_et_demande_un_badge()
        {
            string cnil = Ean("21" + mySession.ParamsCommuns.CodeEtablissement.ToString("00000") + (_serial++).ToString("00000"));
            string badge = Badge();
            Form dialogue = null;
            Scan(cnil).On(() => Open("FrmAskBarCode") != null, () =>
            {
                Form f = dialogue = Open("FrmAskBarCode");
                Ctl<TextBox>(f, "txtBarCode").Text = badge;
                // Picks the PASSAGE button among those in pnlFidel by its text; First throws if no
                // button carries that text.
                Click(Ctl<Panel>(f, "pnlFidel").Controls.OfType<Button>().First(b => b.Text == "PASSAGE"));
            }).CloseCaisse();
            RunCaisse();
            DataRow r = Row("SELECT badge_cli, TypeFidel_cli, id_cli FROM Clients WHERE cnil_cli = " + mySession.Cbdd.SqlText(cnil));
            Assert.NotNull(r);
            // The program created this client, not NewClient, so its rows are queued here; because
            // this runs after Assert.NotNull, a missing row leaves nothing to queue.
            Forget(Convert.ToInt32(r["id_cli"]));
            Assert.Equal(badge, r[0].ToString());
            Assert.Equal("PASSAGE", r[1].ToString());
            Assert.True(dialogue.IsDisposed);      // left to the finalizer, its Owner link crashed the program there
        }

        [Fact]
        public void Le_dialogue_du_badge_ferme_peut_encore_etre_repeint()
        {
            // Sous Mono, un repeint en attente de son bouton Quitter peut arriver après la fermeture, que l'appelant traite encore :
            // l'image libérée à la fermeture ne doit plus y être (une exception de dessin, sans gestionnaire, quitte le programme).
            On("FrmAskBarCode", f => f.Close());
            Exception repeint = null;
            Run(() =>
            {
                // The using keeps the dialog undisposed while the paint below runs, after
                // ShowDialog has returned because the step above closed it.
                using (var dialogue = new ControleAskBadge.FrmAskBarCode(null, ControleAskBadge.FrmAskBarCode.ShowFidelites.Hide))
                {
                    dialogue.ShowDialog();
                    // btQuit is a private instance field, so it is read by reflection.
                    var quitter = (Button)dialogue.GetType().GetField("btQuit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialogue);
                    // A bitmap the size of the button gives OnPaint a real Graphics to draw on;
                    // Record.Exception captures any drawing exception instead of failing there, so
                    // the assertion below reports it.
                    using (var image = new System.Drawing.Bitmap(quitter.Width, quitter.Height))
                    using (var g = System.Drawing.Graphics.FromImage(image))
                        repeint = Record.Exception(() => Raise(quitter, "OnPaint", new PaintEventArgs(g, quitter.ClientRectangle)));
                }
            });
            Assert.Null(repeint);
        }

        [Fact]
        public void Scan_badge_inconnu_est_signale()
        {
            lock (Messages) Messages.Clear();
            // Badge() with no NewClient gives a badge that no client owns; Answer(OK) closes the
            // message it raises.
            Scan(Badge()).Answer(DialogResult.OK).CloseCaisse();
            RunCaisse();
            Assert.Contains(Messages, m => m.Contains("aucun client"));
        }
    }
}
