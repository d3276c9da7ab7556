using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Session start as the program does it (mySession.InitSession, then the schema upgrade
    /// ManageConfig.AlterConfigOld) on the SQL Server stand-in, with a test user and two loyalty
    /// types: T013P (visit: 10 points a visit) and T013D (spend: 2 points a euro), 0.5 € a point.
    /// </summary>
    public class TelroNorFixture
    {
        public const string Pwd = "t013pwd";
        public telroNor.User User;

        public TelroNorFixture()
        {
            Operateur.Pendant(() =>
            {
                BeltaRo.mySession.InitSession();
                BeltaRo.ManageConfig.AlterConfigOld();
            });
            BeltaRo.mySession.Conf.DoitFideliser = true;
            // No missing-details alert over FrmFideliser (local setting alerte_infos, on in a fresh settings file).
            BeltaRo.mySession.Conf.AfficherInfosManquantes = false;
            // The station's establishment name, written into each history row (poste_his).
            new telroNor.AppConfiguration(false).SetAppSettings("Etablissement", "CAISSE");
            if (!telroNor.CBdd.ExistRow("SELECT id_user FROM utilisateurs WHERE nom_user = 'T013'"))
                telroNor.CBdd.ExecuteNonQuery("INSERT INTO utilisateurs (nom_user, pass_user) VALUES ('T013', "
                    + telroNor.CBdd.SqlText(telroNor.Crypt.GenerateMD5(Pwd)) + ")");
            User = new telroNor.User(Pwd);
            Param("T013P", "fidel_passage", "1");
            Param("T013P", "fidel_passage_pts", "10");
            Param("T013P", "fidel_pts_vers_euros_pts", "0.5");
            Param("T013D", "fidel_depense", "1");
            Param("T013D", "fidel_depense_pts_par_euro", "2");
            Param("T013D", "fidel_pts_vers_euros_pts", "0.5");
        }

        /// <summary>A loyalty parameter as the settings control stores it: decimals with the culture's separator.</summary>
        static void Param(string typeFidel, string nom, string valeur)
        {
            telroNor.CBdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param = " + telroNor.CBdd.SqlText(nom)
                + " AND TypeFidel = " + telroNor.CBdd.SqlText(typeFidel));
            telroNor.CBdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ("
                + telroNor.CBdd.SqlText(nom) + ", " + telroNor.CBdd.SqlText(BeltaRo.WO.SetDecimalSeparator(valeur)) + ", 'ALL', " + telroNor.CBdd.SqlText(typeFidel) + ")");
        }

        /// <summary>A new client of the given loyalty type; returns its id.</summary>
        public int NouveauClient(string typeFidel, string nom, string badge = null)
        {
            DataTable dt = telroNor.CBdd.GetDataTable("INSERT INTO Clients (nom_cli, prenom_cli, TypeFidel_cli, solde_cli, points_cli, badge_cli) VALUES ("
                + telroNor.CBdd.SqlText(nom) + ", 'Test', " + telroNor.CBdd.SqlText(typeFidel) + ", 0, 0, "
                + (badge == null ? "NULL" : telroNor.CBdd.SqlText(badge)) + ");" + Environment.NewLine + "SELECT @@IDENTITY");
            return int.Parse(dt.Rows[0][0].ToString());
        }

        public static DataRow Ligne(string sql)
        {
            return telroNor.CBdd.GetDataRow(sql);
        }
    }

    [CollectionDefinition("TelroNor")]
    public class TelroNorCollection : ICollectionFixture<TelroNorFixture> { }

    /// <summary>
    /// The operator at the screen while an action runs on this thread: a timer answers each
    /// message box with the given answer, activates each other new window, lets agir work in it,
    /// and closes it once it has been up for a few ticks (so its Load/Activated work is done).
    /// </summary>
    public static class Operateur
    {
        static readonly System.Reflection.MethodInfo OnActivated = typeof(Form).GetMethod("OnActivated",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        public static void Pendant(Action action, DialogResult reponse = DialogResult.OK, Action<Form> agir = null)
        {
            var avant = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var vus = new Dictionary<Form, int>();
            var t = new Timer { Interval = 250 };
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
