/*
 * Tests for loyalty crediting, spends on another point of sale's card, cheque scanning, CNIL
 * vouchers and barcode typing, all run against the shared TelroNor collection fixture (session,
 * test user, T013P and T013D parameters). Each test makes its own client rows with random or
 * per-test names, so earlier runs do not change the results. Calls that may show windows run
 * inside Operateur.Pendant, which is given the dialog reply and, where needed, a callback that
 * fills in a form. Row state is then read back through TelroNorFixture.Ligne.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("TelroNor")]
    public class TelroNorFideliteTests
    {
        readonly TelroNorFixture _fx;
        /// <summary>
        /// xUnit passes in the one collection fixture, so every test class here shares the same
        /// session and user.
        /// </summary>
        public TelroNorFideliteTests(TelroNorFixture fx) { _fx = fx; }

        /// <summary>
        /// The name gets eight random hex characters so each call inserts a distinct client. The
        /// fixture user is attached to the loyalty object before any Fideliser call.
        /// </summary>
        telroNor.Client ClientFidelise(string typeFidel)
        {
            var client = new telroNor.Client(_fx.NouveauClient(typeFidel, "FID" + Guid.NewGuid().ToString("N").Substring(0, 8)), true);
            client.Fidelite.User = _fx.User;
            return client;
        }

        [Fact]
        public void La_fenetre_de_fidelisation_credite_le_montant_saisi()
        {
            // Frees the badge from clients left by earlier runs, so the new client is its only
            // holder.
            telroNor.CBdd.ExecuteNonQuery("UPDATE Clients SET badge_cli = NULL WHERE badge_cli = '9000001005555'");
            int id = _fx.NouveauClient("T013D", "FRM" + Guid.NewGuid().ToString("N").Substring(0, 8), "9000001005555");
            var client = new telroNor.Client(id, true);
            telroNor.FrmFideliser frm = null;
            // The callback returns early for other forms. On FrmFideliser it enters a spend of 12
            // and clicks the spend validation button.
            Operateur.Pendant(() => { frm = new telroNor.FrmFideliser(client, _fx.User); frm.ShowDialog(); }, DialogResult.OK, f =>
            {
                if (!(f is telroNor.FrmFideliser)) return;
                f.Controls.Find("txtMontantDep", true)[0].Text = "12";
                ((Button)f.Controls.Find("btnValidDepense", true)[0]).PerformClick();
            });

            Assert.Equal(telroNor.Names.RecordState.Quit, frm.Tag);
            // T013D gives 2 points a euro, so 12 € × 2 = 24 points.
            Assert.Equal(24, Convert.ToInt32(TelroNorFixture.Ligne("SELECT points_cli FROM Clients WHERE id_cli = " + id)["points_cli"]));
        }

        [Fact]
        public void Une_depense_trop_petite_pour_un_point_ne_credite_rien()
        {
            var client = ClientFidelise("T013D");
            bool ok = true;
            // ok starts true, so the assertion below only passes if Fideliser really returned
            // false.
            Operateur.Pendant(() => ok = client.Fidelite.Fideliser(0.4f));

            // 0.4 € × 2 points a euro = 0.8 points, which is under one point. Nothing is credited:
            // no history row and the balance stays 0.
            Assert.False(ok);
            Assert.Null(TelroNorFixture.Ligne("SELECT id_his FROM historique WHERE client_his = " + client.Code));
            Assert.Equal(0, Convert.ToInt32(TelroNorFixture.Ligne("SELECT points_cli FROM Clients WHERE id_cli = " + client.Code)["points_cli"]));
        }

        [Fact]
        public void Un_second_passage_dans_le_delai_est_refuse()
        {
            // Update first, then insert if the row is absent, so the delay is 24 whatever state
            // the table is in. The finally block removes it so other T013P tests are not held
            // back.
            telroNor.CBdd.ExecuteNonQuery("UPDATE parametres_communs SET str_param = '24' WHERE nom_param = 'fidel_passage_delai' AND TypeFidel = 'T013P'");
            if (!telroNor.CBdd.ExistRow("SELECT nom_param FROM parametres_communs WHERE nom_param = 'fidel_passage_delai' AND TypeFidel = 'T013P'"))
                telroNor.CBdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_passage_delai', '24', 'ALL', 'T013P')");
            try
            {
                var client = ClientFidelise("T013P");
                // Each flag starts at the opposite of its expected value, so both assertions prove
                // the calls set them.
                bool premier = false, second = true;
                Operateur.Pendant(() => premier = client.Fidelite.Fideliser(0));
                Operateur.Pendant(() => second = client.Fidelite.Fideliser(0));

                Assert.True(premier);
                Assert.False(second);
                // Only the first visit counts: 10 points a visit × 1 = 10.
                Assert.Equal(10, Convert.ToInt32(TelroNorFixture.Ligne("SELECT points_cli FROM Clients WHERE id_cli = " + client.Code)["points_cli"]));
            }
            finally
            {
                telroNor.CBdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param = 'fidel_passage_delai' AND TypeFidel = 'T013P'");
            }
        }
    }

    [Collection("TelroNor")]
    public class TelroNorCommonWOTests
    {
        /// <summary>
        /// Takes the fixture so the session and parameters exist before the test runs.
        /// </summary>
        public TelroNorCommonWOTests(TelroNorFixture fx) { }

        [Fact]
        public void Une_depense_sur_une_carte_d_un_autre_point_de_vente_est_enregistree()
        {
            var cb = new telroNor.CodeBarre("9054321000424");
            // The count is taken before sending, so rows from earlier runs do not affect the
            // check.
            int avant = Convert.ToInt32(TelroNorFixture.Ligne("SELECT COUNT(*) FROM HistoriqueAutrePv WHERE badge_hap = '9054321000424'")[0]);

            telroNor.CommonWO.EnvoyerFidAutrePV(cb, 12.5f);

            Assert.Equal(avant + 1, Convert.ToInt32(TelroNorFixture.Ligne("SELECT COUNT(*) FROM HistoriqueAutrePv WHERE badge_hap = '9054321000424'")[0]));
            // 54321 is the partner establishment found in digits 3 to 7 of the card, and it is
            // expected back as Id_Etab_hap. A new row is not yet marked used.
            DataRow row = TelroNorFixture.Ligne("SELECT TOP 1 montant_hap, Id_Etab_hap, Utilise FROM HistoriqueAutrePv WHERE badge_hap = '9054321000424' ORDER BY Id_hap DESC");
            Assert.Equal(12.5, Convert.ToDouble(row["montant_hap"]), 2);
            Assert.Equal(54321, Convert.ToInt32(row["Id_Etab_hap"]));
            Assert.False(Convert.ToBoolean(row["Utilise"]));
        }
    }

    [Collection("TelroNor")]
    public class TelroNorChequeTests
    {
        readonly TelroNorFixture _fx;
        public TelroNorChequeTests(TelroNorFixture fx) { _fx = fx; }

        /// <summary>A cheque of a new client; returns the scanned code ("93" + 10-digit number + key).</summary>
        string Cheque(long num, int utilise, DateTime validite)
        {
            // Each cheque belongs to a new T013D client.
            int client = _fx.NouveauClient("T013D", "CHQ" + num);
            // Removes any cheque left with this number, so Utilise reads the one row inserted
            // here.
            telroNor.CBdd.ExecuteNonQuery("DELETE FROM cheques WHERE real_id_chq = " + num);
            using (var cmd = new System.Data.SqlClient.SqlCommand("INSERT INTO cheques (date_chq, client_chq, date_validite_chq, cadeau_chq, valeur_chq, real_id_chq, utilise_chq) "
                + "VALUES (@date, @client, @validite, @cadeau, '15', @num, @utilise)"))
            {
                cmd.Parameters.AddWithValue("@date", DateTime.Now);
                cmd.Parameters.AddWithValue("@client", client);
                cmd.Parameters.AddWithValue("@validite", validite);
                cmd.Parameters.AddWithValue("@cadeau", "Fidélité");
                cmd.Parameters.AddWithValue("@num", num);
                cmd.Parameters.AddWithValue("@utilise", utilise);
                telroNor.CBdd.ExecuteCommand(cmd);
            }
            // Example: 913003 gives "93" + "0000913003" + "0" = "9300009130030".
            return "93" + num.ToString("0000000000") + "0";
        }

        static telroNor.FrmChequeVisu Scanner(string code, DialogResult reponse)
        {
            telroNor.FrmChequeVisu frm = null;
            // The form is returned after it closes, so the test can read ResultScan.
            Operateur.Pendant(() => { frm = new telroNor.FrmChequeVisu(code); frm.ShowDialog(); }, reponse);
            return frm;
        }

        static int Utilise(long num)
        {
            return Convert.ToInt32(TelroNorFixture.Ligne("SELECT utilise_chq FROM cheques WHERE real_id_chq = " + num)["utilise_chq"]);
        }

        [Fact]
        public void Un_cheque_perime_est_refuse_quand_on_ne_l_accepte_pas()
        {
            long num = 913003;
            // The validity date is ten days in the past, and the operator answers No when asked.
            var frm = Scanner(Cheque(num, 0, DateTime.Now.AddDays(-10)), DialogResult.No);

            // A refused cheque stays unused (utilise_chq 0), is reported as expired and is worth
            // 0.
            Assert.Equal(0, Utilise(num));
            Assert.Equal(BeltaRo.TypeCodeRetour.ChequePerime, frm.ResultScan.CodeRetour);
            Assert.Equal(0.0, frm.ResultScan.Montant, 2);
        }
    }

    [Collection("TelroNor")]
    public class TelroNorBadgeTests
    {
        public TelroNorBadgeTests(TelroNorFixture fx) { }

        [Fact]
        public void Un_bon_cnil_inconnu_cree_le_client_puis_le_retrouve()
        {
            string cnil = "9112345" + new Random().Next(10000, 99999).ToString();
            // Removes any client already holding this code, so the first call has to create one.
            telroNor.CBdd.ExecuteNonQuery("DELETE FROM Clients WHERE cnil_cli = " + telroNor.CBdd.SqlText(cnil));
            bool cree = false;
            telroNor.Client client = null;
            Operateur.Pendant(() => client = telroNor.Badge.GetOrCreateBonCnil(cnil, ref cree));

            Assert.True(cree);
            Assert.NotNull(client);
            Assert.Equal(cnil, client.RowCli["cnil_cli"].ToString());

            // creeEncore starts true; the second call must clear it and return the same client
            // code.
            bool creeEncore = true;
            telroNor.Client retrouve = null;
            Operateur.Pendant(() => retrouve = telroNor.Badge.GetOrCreateBonCnil(cnil, ref creeEncore));
            Assert.False(creeEncore);
            Assert.Equal(client.Code, retrouve.Code);
        }
    }

    [Collection("TelroNor")]
    public class TelroNorCodeBarreTests
    {
        /// <summary>
        /// xUnit builds this class for each test case, so the establishment table is set before
        /// every case.
        /// </summary>
        public TelroNorCodeBarreTests(TelroNorFixture fx)
        {
            // 13013 is an own establishment here (not authorised as a partner), 54321 a partner.
            telroNor.CBdd.ExecuteNonQuery("DELETE FROM EtablissementsAutorises WHERE Code_etab = 13013");
            if (!telroNor.CBdd.ExistRow("SELECT Code_etab FROM EtablissementsAutorises WHERE Code_etab = 54321"))
                telroNor.CBdd.ExecuteNonQuery("INSERT INTO EtablissementsAutorises (Code_etab, Societe_etab) VALUES (54321, 'Partenaire')");
        }

        /// <summary>
        /// The cases pair each two-digit prefix with a type, using 13013 as an own establishment.
        /// 90 followed by partner 54321 is typed AutrePv. The last case differs from the first only
        /// in its final digit and is expected to be Unknwown.
        /// </summary>
        [Theory]
        [InlineData("9013013000425", telroNor.CodeBarre.TypeCodeBarre.Normal)]
        [InlineData("9913013000428", telroNor.CodeBarre.TypeCodeBarre.Special)]
        [InlineData("9113013000422", telroNor.CodeBarre.TypeCodeBarre.Cnil)]
        [InlineData("9313013000426", telroNor.CodeBarre.TypeCodeBarre.Cheque)]
        [InlineData("9413013000423", telroNor.CodeBarre.TypeCodeBarre.CourrierChequier)]
        [InlineData("9054321000424", telroNor.CodeBarre.TypeCodeBarre.AutrePv)]
        [InlineData("9013013000426", telroNor.CodeBarre.TypeCodeBarre.Unknwown)]
        public void Chaque_type_de_carte_est_reconnu(string code, telroNor.CodeBarre.TypeCodeBarre attendu)
        {
            Assert.Equal(attendu, new telroNor.CodeBarre(code).TypeCode);
        }
    }
}
