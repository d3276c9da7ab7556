/*
 * Runs xUnit checks against the session that CoreSession opens: barcode parsing, allowed outlets,
 * address, mail and phone validation, loyalty crediting, history cleanup and the schema upgrade.
 * The helpers write rows straight to the database and then reload the session's caches
 * (InitAllFidelites, InitAllAutresPV), because the classes under test read those caches and not
 * the tables. Fixed badges and scheme slots are deleted before use, so a rerun on the same
 * database starts from the same state.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BeltaRo;
using Xunit;

namespace Tests
{
    /// <summary>001/021/022: session, barcodes, validation, loyalty crediting, schema upgrade, error log.</summary>
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds one instance per test, so this runs before every test, but only the first
        /// call opens the session.
        /// </summary>
        public CoreTests() { CoreSession.Ensure(); }

        static int NewClient(string badge, string typeFidel)
        {
            // Deleting by badge first keeps the badge unique on reruns, so the lookup by badge
            // below finds only the row inserted here.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM Clients WHERE badge_cli = " + mySession.Cbdd.SqlText(badge));
            // Balances and points start at zero, so a test can assert the points credited as an
            // absolute value.
            using (var cmd = new SqlCommand("INSERT INTO Clients (nom_cli, prenom_cli, badge_cli, typefidel_cli, solde_cli, points_cli, solde_entree_cli, points_entree_cli) VALUES ('TEST', 'Fid', @b, @t, 0, 0, 0, 0)"))
            {
                cmd.Parameters.AddWithValue("@b", badge);
                cmd.Parameters.AddWithValue("@t", typeFidel);
                mySession.Cbdd.ExecuteCommand(cmd);
            }
            return Convert.ToInt32(CoreSession.Scalar("SELECT id_cli FROM Clients WHERE badge_cli = " + mySession.Cbdd.SqlText(badge)));
        }

        /// <summary>A loyalty scheme as the settings control registers one: a perso_fidel_N_cli row naming it, and its parameters
        /// (decimals with the culture's separator, as the control stores them).</summary>
        static void SetScheme(int index, string typeFidel, params string[] nameValues)
        {
            // Dropping first stops reruns from stacking a second set of rows for the same scheme
            // or slot.
            DropScheme(index, typeFidel);
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param) VALUES ('perso_fidel_" + index + "_cli', " + mySession.Cbdd.SqlText(typeFidel) + ")");
            // nameValues holds name/value pairs, so an odd count throws at i + 1. For example,
            // ("fidel_depense", "1", "fidel_depense_pts_par_euro", "0") sets two parameters.
            for (int i = 0; i < nameValues.Length; i += 2)
                mySession.ParamsCommuns.SetValueToFidelite(nameValues[i], typeFidel, WO.SetDecimalSeparator(nameValues[i + 1]));
            // Reloads the schemes so that a Fidelite built afterwards sees the new parameters.
            mySession.InitAllFidelites();
        }

        static void DropScheme(int index, string typeFidel)
        {
            // Deletes by scheme and also by slot, so the slot is freed even if it named a
            // different scheme.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE TypeFidel = " + mySession.Cbdd.SqlText(typeFidel) + " OR nom_param = 'perso_fidel_" + index + "_cli'");
            mySession.InitAllFidelites();
        }

        [Fact]
        public void BeltaRo_barcode_type_establishment_and_checksum()
        {
            // The second digit selects the type, as these asserts show. The last digit is the
            // EAN-13 check: 2,0,0,0,0,4,2,0,0,0,1,7 weighted alternately 1 and 3 sum to 38, so the
            // check digit is (10 - 8) % 10 = 2.
            Assert.Equal(TypeCodeBarre.Normal, new CodeBarre("2000042000172").TypeCode);
            Assert.Equal(TypeCodeBarre.Cnil, new CodeBarre("2100042000179").TypeCode);
            Assert.Equal(TypeCodeBarre.Cheque, new CodeBarre("2300042000173").TypeCode);
            Assert.Equal(TypeCodeBarre.CourrierChequier, new CodeBarre("2400042000170").TypeCode);
            Assert.Equal(TypeCodeBarre.Special, new CodeBarre("2900042000175").TypeCode);
            // Digits three to seven, "00042", give the establishment code 42.
            Assert.Equal(42, new CodeBarre("2000042000172").CodeEtablissement);
            // the scanner's shifted digits (French keyboard) are read as digits
            Assert.Equal("2000042000172", new CodeBarre("éàààà'éààà&èé").BarCode);
            // Only the check digit differs from a valid code, and that alone makes the code Text
            // with establishment -1.
            var bad = new CodeBarre("2000042000173");
            Assert.False(bad.EstCodeBarreValide());
            Assert.Equal(TypeCodeBarre.Text, bad.TypeCode);
            Assert.Equal(-1, bad.CodeEtablissement);
            // An empty string gives Unknwown, which is distinct from the Text of a bad checksum.
            Assert.Equal(TypeCodeBarre.Unknwown, new CodeBarre("").TypeCode);
        }

        [Fact]
        public void BeltaRo_barcode_of_an_allowed_outlet_is_AutrePv()
        {
            // Deleting first lets the insert be repeated, and InitAllAutresPV reloads the list
            // that CodeBarre consults.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM EtablissementsAutorises WHERE Code_etab = '777'");
            mySession.Cbdd.ExecuteNonQuery("INSERT INTO EtablissementsAutorises (Code_etab, Societe_etab, Share_cheque_etab) VALUES ('777', 'Autre PV', '1')");
            mySession.InitAllAutresPV();
            // The digits 00777 carry the establishment code 777, which is now in the allowed list.
            var cb = new CodeBarre("2000777000171");
            Assert.Equal(TypeCodeBarre.AutrePv, cb.TypeCode);
            Assert.Equal("Autre PV", cb.AutrePV.DesignationEtab);
            // Removing the outlet and reloading makes the same barcode read as Normal again, which
            // shows the type follows the loaded list.
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM EtablissementsAutorises WHERE Code_etab = '777'");
            mySession.InitAllAutresPV();
            Assert.Equal(TypeCodeBarre.Normal, new CodeBarre("2000777000171").TypeCode);
        }

        [Fact]
        public void Mail_address_and_phone_validation()
        {
            Assert.Equal(AdresseMail.AdresseMailInvalid.Valid, new AdresseMail("jean.dupont@exemple.fr").IsAdresseMailValid);
            Assert.Equal(AdresseMail.AdresseMailInvalid.Vide, new AdresseMail(" ").IsAdresseMailValid);
            Assert.Equal(AdresseMail.AdresseMailInvalid.Arobase, new AdresseMail("jean.exemple.fr").IsAdresseMailValid);
            Assert.Equal(AdresseMail.AdresseMailInvalid.Identifiant, new AdresseMail("@exemple.fr").IsAdresseMailValid);
            Assert.Equal(AdresseMail.AdresseMailInvalid.Point, new AdresseMail("jean@exemple").IsAdresseMailValid);

            Assert.Equal(Adresse.AdresseInvalid.Valid, new Adresse("1 rue de la Paix", "", "75002", "PARIS", "FRANCE").IsAdresseValid);
            Assert.Equal(Adresse.AdresseInvalid.Vide, new Adresse("", "", "", "", "").IsAdresseValid);
            Assert.Equal(Adresse.AdresseInvalid.CodePostal, new Adresse("1 rue de la Paix", "", "", "PARIS", "FRANCE").IsAdresseValid);
            Assert.Equal(Adresse.AdresseInvalid.Ville, new Adresse("1 rue de la Paix", "", "75002", "", "FRANCE").IsAdresseValid);

            // The phone checks need country code 33 in pays. With no row, ?? 0 makes this assert
            // fail here instead of in the Telephone asserts.
            int indicatif = Convert.ToInt32(CoreSession.Scalar("SELECT indicatif_pays FROM pays WHERE indicatif_pays = 33") ?? 0);
            Assert.Equal(33, indicatif);
            Assert.Equal(Telephone.NumeroInvalid.Valid, new Telephone("0612345678", 33, Telephone.TypeNumero.Portable).IsNumeroPortableValid);
            // A number starting 05 is checked with IsNumeroPortableValid, so it reports
            // PasPortable.
            Assert.Equal(Telephone.NumeroInvalid.PasPortable, new Telephone("0512345678", 33, Telephone.TypeNumero.Fixe).IsNumeroPortableValid);
            Assert.Equal(Telephone.NumeroInvalid.Longueur, new Telephone("061234", 33, Telephone.TypeNumero.Portable).IsNumeroPortableValid);
            Assert.Equal(Telephone.NumeroInvalid.Numero, new Telephone("06123A5678", 33, Telephone.TypeNumero.Portable).IsNumeroPortableValid);
            Assert.Equal(Telephone.NumeroInvalid.Indicatif, new Telephone("0612345678", 999, Telephone.TypeNumero.Portable).IsNumeroPortableValid);
            Assert.Equal(Telephone.NumeroInvalid.Vide, new Telephone("", 33, Telephone.TypeNumero.Portable).IsNumeroPortableValid);
        }

        [Fact]
        public void A_scheme_without_points_credits_nothing()
        {
            // At 0 points per euro, a spend of 50 earns 0 points. The call reports not Ok, and
            // points_cli keeps the zero that NewClient wrote.
            SetScheme(9, "TestRien", "fidel_depense", "1", "fidel_depense_pts_par_euro", "0");
            mySession.User = new User("testcore", "testcore", true);
            int id = NewClient("2000042000175", "TestRien");
            var res = new Fidelite(new Client(id, false)).FideliserDepensePassage(DateTime.Now, 50);
            Assert.False(res.Ok);
            Assert.Equal(0, Convert.ToInt32(CoreSession.Scalar("SELECT points_cli FROM Clients WHERE id_cli = " + id)));
            DropScheme(9, "TestRien");
        }

        [Fact]
        public void A_day_s_duplicate_spend_rows_are_cut_to_one_and_its_other_rows_kept()
        {
            // Runs at every start (ManageConfig.AlterConfigOld): the row kept must be one of the duplicates
            int id = NewClient("2000042000199", "GENERAL");
            // This writes one type 1 row and two identical type 2 rows on the same day. Only the
            // type 2 pair counts as duplicates.
            foreach (int type in new[] { 1, 2, 2 })
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO historique (client_his, date_his, type_his, valeur_his) VALUES (" + id + ", GETDATE(), " + type + ", 10)");
            mySession.Common.DeleteDoublonsHistoriques();
            Assert.Equal(1, Convert.ToInt32(CoreSession.Scalar("SELECT COUNT(*) FROM historique WHERE type_his = 2 AND client_his = " + id)));
            Assert.Equal(1, Convert.ToInt32(CoreSession.Scalar("SELECT COUNT(*) FROM historique WHERE type_his = 1 AND client_his = " + id)));
        }

        [Fact]
        public void AlterConfigOld_upgrades_a_fresh_database()
        {
            // Database/telroNor.sql has neither these tables nor the default users: the upgrade makes them
            mySession.Cbdd.ExecuteNonQuery("DELETE FROM utilisateurs WHERE nom_user IN ('Administrateur', 'Utilisateur', 'Caisse', 'Borne', 'SUPPORT')");
            // An empty maj_wo differs from ProductVersion, so the upgrade runs. The assert further
            // down checks that the upgrade stored the version.
            mySession.Conf.LocalSettings.SetParameter("maj_wo", ""); // any value but this program's version

            var shown = new System.Collections.Generic.List<string>();
            // A WinForms timer ticks inside the modal loops that the upgrade opens on this thread.
            // Each tick notes the title of one modal form and closes it, and the next tick handles
            // the next form.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { shown.Add(f.Text); f.Close(); break; }
            };
            timer.Start();
            try
            {
                ManageConfig.AlterConfigOld(new csInitWO());
                timer.Stop();

                Assert.Contains("MISE A JOUR", shown);
                foreach (string t in new[] { "Cadeaux", "clients_supprimes", "Campagnes", "ChequesAutreEtab" })
                    Assert.True(mySession.Cbdd.TableExists(t), t);
                foreach (string u in new[] { "Administrateur", "Utilisateur", "Caisse", "Borne" })
                    Assert.NotNull(CoreSession.Scalar("SELECT id_user FROM utilisateurs WHERE nom_user = " + mySession.Cbdd.SqlText(u)));
                Assert.Equal(Application.ProductVersion, mySession.Conf.LocalSettings.GetParameter("maj_wo", ""));
                Assert.NotNull(new User("12345").UserName);
            }
            finally
            {
                // Stopping again in finally means a throwing upgrade cannot leave the timer
                // closing the modal forms of later code on this thread.
                timer.Stop();
            }
        }
    }
}
