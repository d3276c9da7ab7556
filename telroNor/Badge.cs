/*
 * Links loyalty badges to clients stored in the Clients table, and finds or creates a client from
 * a CNIL code. GetOrCreateBonCnil looks the code up, creates the client when needed, then reloads
 * it through Client.GetClientFromCnil. AssocierBadge asks for a badge in a dialog, checks it,
 * writes it to the client row with need_sync_cli set, then updates the in-memory Client to match.
 * Both methods report a rejected or ambiguous case with a message box and a null or CnilState
 * result.
 */
using System;

using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;


namespace telroNor
{
    public class Badge
    {
        /// <summary>
        /// Read only by BadgeRetourCourrierChéquiers, for the establishment id.
        /// </summary>
        private static csConfiguration _conf = new csConfiguration();
        /// <summary>
        /// Used by AssocierBadge to log any exception before it returns CnilState.Error.
        /// </summary>
        private static Error _error = new Error("Errors");


        /// <summary>
        /// AssocierBadge returns five of these values; BadgeAssociated there means the scanned
        /// badge already belongs to some client.
        /// </summary>
        public enum CnilState
        {
            BadgeAssociated,
            BadgeNotAssociated,
            BadgeNotValide,
            CnilCreated,
            CnilFounded,
            CnilAssociated,
            NewBadgeAssociated,
            CnilNotCreated,
            Error
        };


        public static CodeBarre BadgeRetourCourrierChéquiers
        {
            get
            {
                // A 13-character code: "90", the establishment id padded to five digits, then six
                // zeros; id 42 gives "9000042000000".
                CodeBarre badge = new CodeBarre("90" + _conf.IdEtablissement.ToString("00000") + "000000");
                return badge;
            }
        }

        public static Client GetOrCreateBonCnil(string _cnil, ref bool Created)
        {
            Created = false;
            csConfiguration conf = new csConfiguration();

            Client lc = null;
            DataRowCollection rows = CBdd.GetDataRows("SELECT * FROM Clients WHERE cnil_cli = " + CBdd.SqlText(_cnil), null);
            // Several matches are refused, because picking one could attach the wrong client.
            if (rows != null && rows.Count > 1)
            {
                MessageBox.Show("Ce code cnil est associé à plusieurs clients, veuillez faire une recherche manuelle.");
                return null;
            }


            // A client is created only when the query yields null; a non-null result falls through
            // to the lookup below.
            if (rows == null)
            {
                lc = new Client(true);
                if (!lc.CreerClientFromCnil(_cnil))
                    return null;

                Created = true;
            }
        
            // The client is reloaded by CNIL code in both paths, so a freshly created client comes
            // back in its stored form.
            lc = Client.GetClientFromCnil(_cnil);
            return lc;
        }

        public static Badge.CnilState AssocierBadge(Client _client)
        {
            try {


                // A client who does not need loyalty counts as done, so the dialog is skipped.
                if (!_client.Fidelite.ClientDoitFidéliser)
                    return CnilState.NewBadgeAssociated;

                FrmAskBarCode fbar = new FrmAskBarCode(_client);
                fbar.SetCNILAffectMode();

                if(fbar.ShowDialog() != DialogResult.OK)
                    return CnilState.BadgeNotAssociated;

                // The dialog Tag holds up to three ';'-separated parts, for example "T;C;P":
                // loyalty type T, badge code C, and flag P.
                string[] affect_tag = fbar.Tag.ToString().Split(';');
                string perso_sql = "";

                // The pattern admits only letters, digits and underscores, because the part is
                // pasted into a column name, as in perso_P_cli.
                if (affect_tag.Length > 2 && affect_tag[2] != "" && Regex.IsMatch(affect_tag[2], "^[A-Za-z0-9_]+$"))
                {
                    perso_sql = ", perso_" + affect_tag[2] + "_cli = 1 ";
                }

                // When no badge is chosen, the marker is stored in badge_cli and the type comes
                // from the second part, with no card check.
                if (affect_tag[0] == Names.NO_BADGE)
                {
                    string sql = "UPDATE clients "
                                        + "SET badge_cli=" + CBdd.SqlText(Names.NO_BADGE) 
                                        + ", TypeFidel_cli = " + CBdd.SqlText(affect_tag[1])
                                        + ", need_sync_cli=1 "
                                        + perso_sql
                                        + "WHERE id_cli=" + _client.Code.ToString();

                    CBdd.ExecuteNonQuery(sql);
                    return CnilState.NewBadgeAssociated;
                    
                }

                csConfiguration conf = new csConfiguration();
                string type_fidelisation = conf.TypeFidelisation;
                CodeBarre cb_clear;

               // With two or more parts, the first is the loyalty type; a lone part is the badge
               // code, and the configured type applies.
               if(affect_tag.Length > 1)
                {
                    type_fidelisation = affect_tag[0];
                    cb_clear = new CodeBarre(affect_tag[1]);
                }
                else
                    cb_clear = new CodeBarre(affect_tag[0]);

                if (!cb_clear.EstCarteFideliteEtablissement(conf.IdEtablissement))  
                {
                    MessageBox.Show("Carte de fidélité non valide.");
                    return CnilState.BadgeNotValide;
                }

                string sql_test_badge = "SELECT id_cli FROM Clients WHERE badge_cli = " + CBdd.SqlText(cb_clear.Code);

                // The code is rejected if any client already holds it.
                if(CBdd.ExistRow(sql_test_badge))
                {
                    MessageBox.Show("Ce badge est déjà attribué");
                    return CnilState.BadgeAssociated;
                }

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "UPDATE clients "
                                        + "SET badge_cli=@badge, TypeFidel_cli = @TypeFidel_cli, need_sync_cli=@sync "
                                        + perso_sql
                                        + " WHERE id_cli=@id";

                    // An empty code is stored as NULL rather than an empty string.
                    if (cb_clear.Code.Length > 0)
                        cmd.Parameters.Add(new SqlParameter("@badge", cb_clear.Code));
                    else
                        cmd.Parameters.Add(new SqlParameter("@badge", System.DBNull.Value ));

                    cmd.Parameters.Add(new SqlParameter("@TypeFidel_cli", type_fidelisation));

                    cmd.Parameters.Add(new SqlParameter("@sync", true));
                    cmd.Parameters.Add(new SqlParameter("@id", _client.Code));

                    CBdd.ExecuteCommand(cmd);
                }
                Console.Beep();

                // The in-memory client is updated only after the write succeeds, so it matches the
                // row.
                _client.CB = new CodeBarre(cb_clear.Code);
                _client.Fidelite = new Fidelite(type_fidelisation);

                return CnilState.NewBadgeAssociated;
                
            }
            catch(Exception exc2)
            {
                // Any failure, including an error in the dialog or the database, becomes
                // CnilState.Error instead of reaching the caller.
                _error.WriteError("csClient.AssocierBadge", exc2, false);
                return CnilState.Error;
            }
        }
    }
}
