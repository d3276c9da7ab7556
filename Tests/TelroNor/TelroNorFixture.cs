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
                // As Donnees.Demarrer: the database may be fresh while this machine's version says upgraded.
                BeltaRo.mySession.Conf.LocalSettings.SetParameter("maj_wo", "");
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
}
