// What the form tests share: their data on the shared database (Donnees), the operator that plays a script on the real
// forms under Xvfb (Pilote) and the one that only answers and closes what an action opens (Operateur).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeltaRo;
using Xunit;

namespace Tests
{
    /// <summary>Test data: badges, clients, and what the form tests need in the database.</summary>
    public static class Donnees
    {
        static readonly object _lock = new object();
        static bool _demarre;
        public static int _serial = new Random().Next(10000, 90000);

        /// <summary>
        /// The start as WeaponOffice.exe makes it, once per run: the session, then the schema upgrade with its boxes answered
        /// (No to its question). maj_wo is cleared first: the database may be fresh while this machine's version says upgraded.
        /// </summary>
        public static void Demarrer()
        {
            lock (_lock)
            {
                if (_demarre) return;
                CoreSession.Ensure();
                mySession.Conf.LocalSettings.SetParameter("maj_wo", "");
                Operateur.Pendant(() => ManageConfig.AlterConfigOld(), DialogResult.No);
                _demarre = true;
            }
        }

        /// <summary>
        /// The start, then two loyalty programmes (PASSAGE: 10 points a visit; DEPENSE: a point a euro; a child link needs the
        /// child in another programme than its parent) with their perso_N_cli columns, an allowed outlet 777, postcode 99999 with
        /// two cities (the postcode table is loaded at start from CodePostaux.csv when one is shipped); then a session of Caisse.
        /// </summary>
        public static void Preparer()
        {
            Demarrer();
            if (Row("SELECT str_param FROM parametres_communs WHERE nom_param = 'perso_fidel_1_cli'") == null)
            {
                Param("perso_fidel_1_cli", "PASSAGE", null);
                Param("perso_fidel_2_cli", "DEPENSE", null);
            }
            if (Row("SELECT str_param FROM parametres_communs WHERE nom_param = 'fidel_passage' AND TypeFidel = 'PASSAGE'") == null)
            {
                Param("fidel_passage", "1", "PASSAGE");
                Param("fidel_passage_pts", "10", "PASSAGE");
                Param("fidel_depense", "1", "DEPENSE");
                Param("fidel_depense_sans_palier", "1", "DEPENSE");
                Param("fidel_depense_pts_par_euro", "1", "DEPENSE");
                Param("fidel_valeur_cheque", "10", "PASSAGE");
            }
            foreach (string col in new[] { "perso_1_cli", "perso_2_cli" })
                if (mySession.Cbdd.GetColumnDefinition("Clients", col) == null)
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD " + col + " bit NOT NULL DEFAULT 0");
            if (Row("SELECT Code_etab FROM EtablissementsAutorises WHERE Code_etab = 777") == null)
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO EtablissementsAutorises (Code_etab, Societe_etab, Share_cheque_etab) VALUES (777, 'Autre PV', 0)");
            if (!mySession.Cbdd.TableExists("CodePostaux"))
                mySession.Cbdd.ExecuteNonQuery("CREATE TABLE [dbo].[CodePostaux]([Ville] [varchar](100) NOT NULL,[CodePostal] [varchar](20) NOT NULL,[Departement] [varchar](100) NOT NULL,[CoideInsee] [varchar](10) NOT NULL)");
            if (Row("SELECT Ville FROM CodePostaux WHERE CodePostal = '99999'") == null)
            {
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO CodePostaux (Ville, CodePostal, Departement, CoideInsee) VALUES ('VILLE TEST', '99999', 'TEST', '99999')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO CodePostaux (Ville, CodePostal, Departement, CoideInsee) VALUES ('AUTRE VILLE', '99999', 'TEST', '99998')");
            }
            mySession.InitSession("", "WeaponOffice", ApplicationFrom.Wo);
            mySession.User = new User("Caisse", "caisse");
        }

        public static void Param(string nom, string valeur, string typeFidel)
        {
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ("
                + Q(nom) + ", " + Q(valeur) + ", 'ALL', " + (typeFidel == null ? "NULL" : Q(typeFidel)) + ")");
        }
        public static string Q(string s) { return mySession.Cbdd.SqlText(s); }
        public static DataRow Row(string sql) { return mySession.Cbdd.GetDataRow(sql); }

        /// <summary>Twelve digits and their EAN-13 check digit.</summary>
        public static string Ean(string douze)
        {
            int total = 0;
            for (int i = douze.Length; i >= 1; i--)
                total += (douze[i - 1] - '0') * (i % 2 == 0 ? 3 : 1);
            return douze + ((10 - total % 10) % 10).ToString();
        }
        /// <summary>A new card of this establishment (or of etab).</summary>
        public static string Badge(int etab = -1) { return Ean("20" + (etab == -1 ? mySession.ParamsCommuns.CodeEtablissement : etab).ToString("00000") + (_serial++ % 100000).ToString("00000")); }
        public static string Nom() { return "T" + (_serial++).ToString(); }

        public static int NewClient(string typeFidel, string badge, string nom = "TEST", string prenom = "Caisse")
        {
            DataTable dt = mySession.Cbdd.GetDataTable("INSERT INTO Clients (civilite_cli, nom_cli, prenom_cli, badge_cli, TypeFidel_cli, creation_cli) VALUES (1, "
                + Q(nom) + ", " + Q(prenom) + ", " + Q(badge) + ", " + Q(typeFidel) + ", GETDATE()); SELECT @@IDENTITY");
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>An unused 10 € gift cheque of the client, valid 30 days; returns its barcode (type digit 3) and its number.</summary>
        public static string ChequeCadeau(int client, out long num)
        {
            num = 1000000 + _serial++;
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO Cheques (date_chq, client_chq, date_validite_chq, cadeau_chq, valeur_chq, real_id_chq, utilise_chq) VALUES (GETDATE(), "
                + client + ", DATEADD(day, 30, GETDATE()), 'Fidélité', '10', " + num + ", 0)");
            return Ean("23" + num.ToString("0000000000"));
        }
    }

    /// <summary>
    /// The operator playing a test's script (On: when ready, do) on the forms a job opens. Run starts the job on an STA
    /// thread in French culture (the product's: its SQL dates are culture text read as dmy); a WinForms timer, which ticks
    /// inside every modal loop, activates each new window (Xvfb has no window manager to do it), answers Yes to a message
    /// box no step is ready for, and posts the steps in order, one at a time (Mono does not tick a timer again while its
    /// handler runs, so a dialog that a step opened inside the tick would never be answered). Boxes' texts go to Messages.
    /// </summary>
    public abstract class Pilote<P> where P : Pilote<P>
    {
        protected class Step { public Func<bool> Ready; public Action Act; }
        protected readonly List<Step> _steps = new List<Step>();
        protected readonly List<string> Messages = new List<string>();
        /// <summary>The windows shown during the last Run.</summary>
        protected readonly List<string> _vues = new List<string>();

        protected P On(Func<bool> ready, Action act) { _steps.Add(new Step { Ready = ready, Act = act }); return (P)this; }
        protected P On(string form, Action<Form> act) { return On(() => OnTop(form), () => act(Top())); }
        /// <summary>A message box: its text noted, then the answer.</summary>
        protected P Answer(DialogResult answer) { return On(() => OnTop("MessageBoxForm"), () => { Messages.Add(Texte(Top())); Top().DialogResult = answer; }); }

        /// <summary>The form on top: the last visible one opened on this thread (FrmWorking runs on its own).</summary>
        protected static Form Top() { return Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.InvokeRequired && f.Visible); }
        protected static bool OnTop(string typeName) { Form top = Top(); return top != null && top.GetType().Name == typeName; }
        protected static Form Open(string typeName) { return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible); }
        protected static T Ctl<T>(Form f, string name) where T : Control
        {
            Control[] found = f.Controls.Find(name, true);
            if (found.Length == 0) throw new Exception(f.GetType().Name + " : pas de " + name + " " + f.IsDisposed + " " + string.Join(",", f.Controls.Cast<Control>().Select(c => c.Name)));
            return (T)found[0];
        }
        protected static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }
        protected static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }
        protected static void Key(Control c, Keys k) { Raise(c, "OnKeyDown", new KeyEventArgs(k)); Raise(c, "OnKeyUp", new KeyEventArgs(k)); }
        protected static void Click(Control c) { Raise(c, "OnClick", EventArgs.Empty); }
        protected static void Click(Form f, string name) { Click(Ctl<Control>(f, name)); }
        static string Texte(Form box)
        {
            FieldInfo fi = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi == null ? box.Text : Convert.ToString(fi.GetValue(box));
        }

        protected void Run(Action start, int timeoutMs = 60000) { Run<object>(() => { start(); return null; }, timeoutMs); }
        protected R Run<R>(Func<R> call, int timeoutMs = 60000)
        {
            Exception error = null;
            R result = default(R);
            int next = 0;
            bool busy = false;
            var vues = new HashSet<Form>();
            _vues.Clear();
            Thread th = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer { Interval = 150 };
                DateTime limit = DateTime.Now.AddMilliseconds(timeoutMs);
                tmr.Tick += (s, e) =>
                {
                    try
                    {
                        if (DateTime.Now > limit || error != null)
                        {
                            tmr.Stop();
                            error = error ?? new TimeoutException("étape " + next + " jamais prête; fenêtres : "
                                + string.Join(", ", Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name)));
                            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) { f.Tag = "LOGIN"; f.Close(); }
                            return;
                        }
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired && f.GetType().Assembly != typeof(Form).Assembly && vues.Add(f)).ToList())
                        {
                            _vues.Add(f.GetType().Name);
                            f.BeginInvoke(new Action(() => Raise(f, "OnActivated", EventArgs.Empty)));
                        }
                        Form top = Top();
                        if (busy || top == null) return;
                        if (next >= _steps.Count || !_steps[next].Ready())
                        {
                            if (top.GetType().Name == "MessageBoxForm") { Messages.Add(Texte(top)); top.DialogResult = DialogResult.Yes; }
                            return;
                        }
                        Step st = _steps[next++];
                        busy = true;
                        top.BeginInvoke(new Action(() =>
                        {
                            busy = false;
                            try { st.Act(); } catch (Exception ex) { error = error ?? ex; }
                        }));
                    }
                    catch (Exception ex) { error = error ?? ex; }
                };
                tmr.Start();
                try { result = call(); } catch (Exception ex) { error = error ?? ex; }
                tmr.Stop();
            });
            // A forms thread that never ended holds Mono's X11 driver: the later runs would each wait their whole time.
            Assert.False(Operateur.Bloque != null && Operateur.Bloque.IsAlive, "formulaires bloqués par un test précédent");
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            bool fini = th.Join(timeoutMs + 30000);
            if (!fini) Operateur.Bloque = th;
            Assert.True(fini, "formulaires bloqués");
            if (error != null) throw new Exception("pilote; messages : " + string.Join(" | ", Messages), error);
            Assert.True(_steps.Count == next, "étapes jouées " + next + "/" + _steps.Count + "; messages : " + string.Join(" | ", Messages));
            return result;
        }
    }

    /// <summary>
    /// The operator at the screen while an action runs on this thread: a timer answers each
    /// message box with the given answer, activates each other new window, lets agir work in it,
    /// and closes it once it has been up for a few ticks (so its Load/Activated work is done).
    /// </summary>
    public static class Operateur
    {
        static readonly System.Reflection.MethodInfo OnActivated = typeof(Form).GetMethod("OnActivated",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        /// <summary>The forms thread of a Pilote run that never ended, if one did not.</summary>
        internal static Thread Bloque;

        public static void Pendant(Action action, DialogResult reponse = DialogResult.OK, Action<Form> agir = null)
        {
            var avant = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var vus = new Dictionary<Form, int>();
            var t = new System.Windows.Forms.Timer { Interval = 250 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (avant.Contains(f) || !f.Visible) continue;
                    if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = reponse; continue; }
                    vus[f] = vus.TryGetValue(f, out int n) ? n + 1 : 1;
                    // Xvfb has no window manager, so a shown window is never activated: the
                    // operator's click on it is played here.
                    if (vus[f] == 1) { Form g = f; g.BeginInvoke(new Action(() => OnActivated.Invoke(g, new object[] { EventArgs.Empty }))); }
                    if (vus[f] == 2 && agir != null) { Form g = f; g.BeginInvoke(new Action(() => agir(g))); }
                    if (vus[f] >= 4) f.Close();
                }
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
        }
    }
}
