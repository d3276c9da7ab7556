// The back-office start and the cashier module (010 → 005 → 002), through the real forms under Xvfb on the
// SQL Server stand-in: a scripted driver runs on the forms' own thread (a WinForms timer ticks inside every
// modal loop), types into the scan field and answers the dialogs the scan opens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeltaRo;
using Xunit;

namespace Tests
{
    [Collection("Forms")]
    public class CashierTests : IDisposable
    {
        static readonly object _init_lock = new object();
        static bool _init_done, _alter_done;
        static int _serial = new Random().Next(10000, 90000);
        static readonly List<string> Messages = new List<string>();
        /// <summary>Lignes ajoutées par le test en cours, effacées à la fin (la base est partagée).</summary>
        static readonly List<string> Cleanup = new List<string>();

        public CashierTests()
        {
            lock (_init_lock)
            {
                if (_init_done) return;
                mySession.InitSession("", "WeaponOffice", ApplicationFrom.Wo);
                if (!_alter_done) AlterConfig();
                _alter_done = true;
                // Deux fidélités : une au passage (10 points) et une à la dépense (1 point par euro).
                if (Row("SELECT str_param FROM parametres_communs WHERE nom_param = 'perso_fidel_1_cli'") == null)
                {
                    Param("perso_fidel_1_cli", "PASSAGE", null);
                    Param("perso_fidel_2_cli", "DEPENSE", null);
                    Cleanup.Add("DELETE FROM parametres_communs WHERE nom_param IN ('perso_fidel_1_cli', 'perso_fidel_2_cli')");
                }
                if (Row("SELECT str_param FROM parametres_communs WHERE nom_param = 'fidel_passage' AND TypeFidel = 'PASSAGE'") == null)
                {
                    Cleanup.Add("DELETE FROM parametres_communs WHERE nom_param IN ('fidel_passage', 'fidel_passage_pts', 'fidel_depense', 'fidel_depense_sans_palier', 'fidel_depense_pts_par_euro', 'fidel_valeur_cheque') AND TypeFidel IN ('PASSAGE', 'DEPENSE')");
                    Param("fidel_passage", "1", "PASSAGE");
                    Param("fidel_passage_pts", "10", "PASSAGE");
                    Param("fidel_depense", "1", "DEPENSE");
                    Param("fidel_depense_sans_palier", "1", "DEPENSE");
                    Param("fidel_depense_pts_par_euro", "1", "DEPENSE");
                    Param("fidel_valeur_cheque", "10", "PASSAGE");
                }
                if (Row("SELECT Code_etab FROM EtablissementsAutorises WHERE Code_etab = 777") == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("INSERT INTO EtablissementsAutorises (Code_etab, Societe_etab, Share_cheque_etab) VALUES (777, 'Autre PV', 0)");
                    Cleanup.Add("DELETE FROM EtablissementsAutorises WHERE Code_etab = 777");
                }
                // Les champs persos associés aux fidélités (colonnes que crée l'éditeur de champs persos).
                foreach (string col in new[] { "perso_1_cli", "perso_2_cli" })
                    if (mySession.Cbdd.GetColumnDefinition("Clients", col) == null)
                    {
                        mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD " + col + " bit NOT NULL DEFAULT 0");
                        Cleanup.Add("ALTER TABLE Clients DROP COLUMN " + col);
                    }
                mySession.InitSession("", "WeaponOffice", ApplicationFrom.Wo);
                mySession.User = new User("Caisse", "caisse");
                _init_done = true;
            }
        }

        /// <summary>AlterConfigOld peut poser une question (fidélisation générale) : répondue Non.</summary>
        static void AlterConfig()
        {
                Thread th = new Thread(() =>
                {
                    System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
                    t.Tick += (s, e) => { Form m = Open("MessageBoxForm"); if (m != null) m.DialogResult = DialogResult.No; };
                    t.Start();
                    ManageConfig.AlterConfigOld();
                    t.Stop();
                });
                th.SetApartmentState(ApartmentState.STA);
                th.Start();
                th.Join();
        }

        /// <summary>Ce que le test a ajouté ne reste que le temps du test (la base est partagée).</summary>
        public void Dispose()
        {
            _init_done = false;
            foreach (string sql in Cleanup) mySession.Cbdd.ExecuteNonQuery(sql);
            Cleanup.Clear();
        }

        static void Param(string nom, string valeur, string typeFidel)
        {
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ("
                + mySession.Cbdd.SqlText(nom) + ", " + mySession.Cbdd.SqlText(valeur) + ", 'ALL', " + (typeFidel == null ? "NULL" : mySession.Cbdd.SqlText(typeFidel)) + ")");
        }

        #region codes et clients
        static string Ean(string douze)
        {
            int total = 0;
            for (int i = douze.Length; i >= 1; i--)
                total += (douze[i - 1] - '0') * (i % 2 == 0 ? 3 : 1);
            return douze + ((10 - total % 10) % 10).ToString();
        }
        static string Badge(int etab = -1) { return Ean("20" + (etab == -1 ? mySession.ParamsCommuns.CodeEtablissement : etab).ToString("00000") + (_serial++).ToString("00000")); }

        static int NewClient(string typeFidel, string badge)
        {
            DataTable dt = mySession.Cbdd.GetDataTable("INSERT INTO Clients (nom_cli, prenom_cli, badge_cli, TypeFidel_cli, creation_cli) VALUES ('TEST', 'Caisse', "
                + mySession.Cbdd.SqlText(badge) + ", " + mySession.Cbdd.SqlText(typeFidel) + ", GETDATE()); SELECT @@IDENTITY");
            int id = Convert.ToInt32(dt.Rows[0][0]);
            Forget(id);
            return id;
        }
        static void Forget(int id)
        {
            foreach (string table in new[] { "historique WHERE client_his", "Cheques WHERE client_chq", "Clients WHERE id_cli" })
                Cleanup.Add("DELETE FROM " + table + " = " + id);
        }
        static DataRow Row(string sql) { return mySession.Cbdd.GetDataRow(sql); }
        #endregion

        #region pilote des formulaires
        class Step { public Func<bool> Ready; public Action Act; }
        readonly List<Step> _steps = new List<Step>();

        CashierTests On(Func<bool> ready, Action act) { _steps.Add(new Step { Ready = ready, Act = act }); return this; }

        static Form Open(string typeName)
        {
            Form active = Form.ActiveForm;
            if (active != null && active.GetType().Name == typeName && active.Visible) return active;
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible);
        }
        static T Ctl<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }
        static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }
        static void Key(Control c, Keys k) { Raise(c, "OnKeyDown", new KeyEventArgs(k)); Raise(c, "OnKeyUp", new KeyEventArgs(k)); }
        static void Click(Control c) { Raise(c, "OnClick", EventArgs.Empty); }

        /// <summary>Boîte de message ouverte (MessageBox de Mono) : texte relevé puis réponse.</summary>
        CashierTests Answer(DialogResult answer)
        {
            return On(() => Open("MessageBoxForm") != null, () =>
            {
                Form m = Open("MessageBoxForm");
                FieldInfo fi = m.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                lock (Messages) Messages.Add(m.Text + " : " + (fi == null ? "" : fi.GetValue(m)));
                m.DialogResult = answer;
            });
        }
        CashierTests Scan(string code)
        {
            return On(() => Open("FrmModuleCaissier") != null && Application.OpenForms.Cast<Form>().Last(f => f.Visible).GetType().Name == "FrmModuleCaissier", () =>
            {
                TextBox txt = Ctl<TextBox>(Open("FrmModuleCaissier"), "txtRechBadge");
                txt.Text = code;
                Key(txt, Keys.Return);
            });
        }
        CashierTests Type(string form, string box, string text, Keys k = Keys.Return)
        {
            return On(() => Open(form) != null, () => { TextBox t = Ctl<TextBox>(Open(form), box); t.Text = text; Key(t, k); });
        }
        CashierTests CloseCaisse()
        {
            return On(() => Open("FrmModuleCaissier") != null && Application.OpenForms.Cast<Form>().Last(f => f.Visible).GetType().Name == "FrmModuleCaissier",
                () => Raise(Ctl<Control>(Open("FrmModuleCaissier"), "picLogin"), "OnDoubleClick", EventArgs.Empty));
        }

        /// <summary>Lance start sur un thread STA et joue les étapes dans les boucles modales qu'il ouvre.</summary>
        void Run(Action start, int timeoutMs = 90000)
        {
            Exception error = null;
            int next = 0;
            HashSet<Form> vues = new HashSet<Form>();
            _vues.Clear();
            Thread th = new Thread(() =>
            {
                System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer { Interval = 150 };
                DateTime limit = DateTime.Now.AddMilliseconds(timeoutMs);
                tmr.Tick += (s, e) =>
                {
                    try
                    {
                        if (DateTime.Now > limit)
                        {
                            tmr.Stop();
                            error = new TimeoutException("étape " + next + " jamais prête; messages : " + string.Join(" | ", Messages));
                            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) { f.Tag = "LOGIN"; f.Close(); }
                            return;
                        }
                        // Xvfb n'a pas de gestionnaire de fenêtres : une fenêtre affichée n'est jamais
                        // activée, le clic de l'opérateur sur elle est joué ici (Activated).
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name != "MessageBoxForm" && vues.Add(f)).ToList())
                        {
                            _vues.Add(f.GetType().Name);
                            f.BeginInvoke(new Action(() => Raise(f, "OnActivated", EventArgs.Empty)));
                        }
                        if (next >= _steps.Count || !_steps[next].Ready()) return;
                        Step st = _steps[next++];
                        // Posted, so the modal loop the action opens does not run inside this tick.
                        Form host = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                        if (host != null) host.BeginInvoke(st.Act); else st.Act();
                    }
                    catch (Exception ex) { error = ex; }
                };
                tmr.Start();
                try { start(); } catch (Exception ex) { error = ex; }
                tmr.Stop();
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            Assert.True(th.Join(timeoutMs + 30000), "formulaires bloqués");
            if (error != null) throw new Exception("pilote", error);
            Assert.Equal(_steps.Count, next);
        }

        void RunCaisse() { Run(() => new ControleModuleCaissier.ControleModuleCaissier().ShowFrmCaisse(false)); }

        /// <summary>Fenêtres affichées pendant le dernier Run.</summary>
        readonly List<string> _vues = new List<string>();

        /// <summary>Le démarrage du back office (WeaponOffice.exe, Program.Main).</summary>
        void RunProgramme()
        {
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
            lock (Messages) Messages.Clear();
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
            Assert.NotNull(Row("SELECT id_his FROM historique WHERE client_his = " + id + " AND type_his = 1"));
            Assert.Equal("10", Row("SELECT points_entree_cli FROM Clients WHERE id_cli = " + id)[0].ToString());
            Assert.Contains(Messages, m => m.Contains("Points crédités : 10") && m.Contains("Total des points : 10"));
        }

        [Fact]
        public void Scan_badge_depense_credite_le_montant_saisi()
        {
            string badge = Badge();
            int id = NewClient("DEPENSE", badge);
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
            long num = 1000000 + _serial++;
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Cheques (date_chq, client_chq, date_validite_chq, cadeau_chq, valeur_chq, real_id_chq, utilise_chq) VALUES (GETDATE(), "
                + id + ", DATEADD(day, 30, GETDATE()), 'Fidélité', '10', " + num + ", 0)");
            string code = Ean("23" + num.ToString("0000000000"));
            Form visu = null;
            string alerte1 = null, alerte2 = null;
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
            int camp = 100 + _serial % 800;
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Campagnes (Numero_camp, Date_camp, Date_validite_camp, Designation_camp, Valeur_camp) VALUES ("
                + camp + ", DATEADD(day, -1, GETDATE()), DATEADD(day, 30, GETDATE()), 'Campagne test', '5')");
            Cleanup.Add("DELETE FROM Campagnes WHERE Numero_camp = " + camp);
            string code = Ean("24" + mySession.ParamsCommuns.CodeEtablissement.ToString("00000") + camp.ToString("00000"));
            // Le chèque attaché s'affiche trois secondes, puis la fenêtre se ferme seule.
            Scan(code).Type("FrmAskCodeBarForChequier", "txtBadge", badge).CloseCaisse();
            RunCaisse();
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
                Click(Ctl<Panel>(f, "pnlFidel").Controls.OfType<Button>().First(b => b.Text == "PASSAGE"));
            }).CloseCaisse();
            RunCaisse();
            DataRow r = Row("SELECT badge_cli, TypeFidel_cli, id_cli FROM Clients WHERE cnil_cli = " + mySession.Cbdd.SqlText(cnil));
            Assert.NotNull(r);
            Forget(Convert.ToInt32(r["id_cli"]));
            Assert.Equal(badge, r[0].ToString());
            Assert.Equal("PASSAGE", r[1].ToString());
            Assert.True(dialogue.IsDisposed);      // left to the finalizer, its Owner link crashed the program there
        }

        [Fact]
        public void Scan_badge_inconnu_est_signale()
        {
            lock (Messages) Messages.Clear();
            Scan(Badge()).Answer(DialogResult.OK).CloseCaisse();
            RunCaisse();
            Assert.Contains(Messages, m => m.Contains("aucun client"));
        }
    }
}
