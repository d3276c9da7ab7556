/*
 * Loads the loyalty settings of one loyalty type from the parametres_communs table into public
 * fields. The constructor reads each setting through GetValueFromParamCommun, which looks a row up
 * by parameter name and TypeFidel. Flags count as set only when the stored text is "1", and
 * numbers are parsed with TryParse, so a missing or malformed value becomes 0 or false.
 * GetChampAssocie then finds the custom client field linked to this type, and that field's number
 * picks the setting read as AgeMinimal. The SMS options come from mySession.ParamsCommuns instead,
 * through its own lookup.
 */
using System;
using System.Data;
using AppDataSettingsSpace;

namespace BeltaRo
{
    /// <summary>
    /// Classe permettant de récupérer toutes les infos concernant la fidélité du client
    /// </summary>
    public class OneFidelite
    {
        public const int AGE_MAXIMAL = 150;

        public string TypeFidel;
        public int IndexInTable, AgeMinimal, AgeMaximal;
        public bool IsPassage, IsDepense, DoitFideliser, IsFidel_Courriers, IsFidel_Local, IsPointsVersEuros, isDepenseAvecPalliers, IsDepenseSansPalliers, IsFidelPassageOptionJour, IsOptionDate;
        /// <summary>
        /// The initial ValeurCheque of 0 is always overwritten: TryParse writes its out argument
        /// even on failure, so an empty setting also gives 0.
        /// </summary>
        public float ValeurCheque = 0, PointsParEuros, PointsVersEuros;
        public int PointsCreation, PointsParrainage, PointsAuPassage, DelaiPassage;
        public bool DeduireCheque;
        public int[] PointsJoursSemaine;

        /// <summary>
        /// The constructor replaces this initial value: DateTime.TryParse sets DateTime.MinValue
        /// when fidel_passage_date is empty or unreadable.
        /// </summary>
        public DateTime FideliserDate = new DateTime(1900, 1, 1);
        public int FideliserDatePoints;

        public string PallierDepenseListe;

        public string ChampAssocie = ""; //Champ persos associés à la fidélité

        public OneFidelite(string typeFidel)
        {
            TypeFidel = typeFidel; //correspond au jour...

            //initialise les parames depuis les datas de clients...
            this.IsPassage = GetValueFromParamCommun("fidel_passage") == "1";
            this.IsDepense = GetValueFromParamCommun("fidel_depense") == "1";
            // Loyalty applies when points are earned per visit, per amount spent, or both.
            DoitFideliser = IsPassage || IsDepense;


            this.IsFidel_Courriers = GetValueFromParamCommun("fidel_courriers") == "1";
            this.IsFidel_Local = GetValueFromParamCommun("fidel_local") == "1";
            this.IsPointsVersEuros = GetValueFromParamCommun("fidel_pts_vers_euros") == "1";

            this.isDepenseAvecPalliers = GetValueFromParamCommun("fidel_depense_avec_paliers") == "1";
            this.IsDepenseSansPalliers = GetValueFromParamCommun("fidel_depense_sans_palier") == "1";

            this.IsFidelPassageOptionJour = GetValueFromParamCommun("fidel_passage_option_jour") == "1";
            this.IsOptionDate = GetValueFromParamCommun("fidel_passage_option_date") == "1";


            //valeurs de points
            float.TryParse(GetValueFromParamCommun("fidel_depense_pts_par_euro"), out this.PointsParEuros);
            float.TryParse(GetValueFromParamCommun("fidel_pts_vers_euros_pts"), out this.PointsVersEuros);
            int.TryParse(GetValueFromParamCommun("fidel_creation_pts"), out this.PointsCreation);
            int.TryParse(GetValueFromParamCommun("fidel_parrainage_pts"), out this.PointsParrainage);
            int.TryParse(GetValueFromParamCommun("fidel_passage_pts"), out this.PointsAuPassage);
            int.TryParse(GetValueFromParamCommun("fidel_passage_delai"), out this.DelaiPassage);

            float.TryParse(GetValueFromParamCommun("fidel_valeur_cheque"), out this.ValeurCheque);
            this.DeduireCheque = GetValueFromParamCommun("fidel_deduire_cheque") == "1";

            // Index 0 is lundi through 6 for dimanche; other slots stay 0. DayOfWeek numbers
            // Sunday as 0, so a caller indexing by DayOfWeek must shift the value.
            this.PointsJoursSemaine = new int[12];
            int.TryParse(GetValueFromParamCommun("fidel_passage_lundi"), out PointsJoursSemaine[0]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_mardi"), out PointsJoursSemaine[1]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_mercredi"), out PointsJoursSemaine[2]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_jeudi"), out PointsJoursSemaine[3]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_vendredi"), out PointsJoursSemaine[4]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_samedi"), out PointsJoursSemaine[5]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_dimanche"), out PointsJoursSemaine[6]);

            DateTime.TryParse(GetValueFromParamCommun("fidel_passage_date"), out FideliserDate);
            int.TryParse(GetValueFromParamCommun("fidel_passage_date_pts"), out FideliserDatePoints);

            this.PallierDepenseListe = GetValueFromParamCommun("fidel_depense_liste");


            //gestion des sms de fidelité
            this.IsSmsFidelite = mySession.ParamsCommuns.GetValueFromParamCommun("sms_option_fid", "") == "1";
            // These SMS settings are read through ParamsCommuns with an empty default, not through
            // this class's TypeFidel-filtered query.
            int.TryParse(mySession.ParamsCommuns.GetValueFromParamCommun("sms_option_fid_seuil", ""), out this.SmsFideliteSeuil);
            this.SmsFideliteRAZ = mySession.ParamsCommuns.GetValueFromParamCommun("raz_points_fid", "") == "1";


            // For example, a matching nom_param "perso_fidel_3_cli" becomes "perso_3_cli", the
            // replaces below leave "3", and IndexInTable is 3. int.Parse throws if the remainder
            // is not a number.
            this.ChampAssocie = GetChampAssocie();
            if (ChampAssocie != "")
            {
                //retourner l'id du champ persos
                string ct_champ = ChampAssocie.Replace("perso_", "").Replace("_cli", "");
                this.IndexInTable = int.Parse(ct_champ);
            }

            this.AgeMaximal = AGE_MAXIMAL;
            this.AgeMinimal = 0;
            // With no linked field, IndexInTable stays 0 and the key read is
            // "perso_fidel_valeur_0_cli". A failed parse resets AgeMinimal to 0.
            int.TryParse(GetValueFromParamCommun("perso_fidel_valeur_" + this.IndexInTable.ToString() + "_cli"), out AgeMinimal);

        }

        public bool IsSmsFidelite, SmsFideliteRAZ;
        public int SmsFideliteSeuil;

        /// <summary>
        /// Retourne la table des persos associés à une fidelité
        /// </summary>
        /// <returns>Nom du champ persos</returns>
        private string GetChampAssocie()
        {
            // Searches every perso_fidel_ parameter whose value equals this type, so the link is
            // stored as name to type, not type to name.
            string sql = "SELECT nom_param, str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND str_param = " + mySession.Cbdd.SqlText(TypeFidel);
            DataRow dr = mySession.Cbdd.GetDataRow(sql);
            if (dr == null) return "";
            // Only "fidel_" is removed here; the constructor strips the rest to get the index.
            return dr["nom_param"].ToString().Replace("fidel_", "");
        }



        /// <summary>
        /// Permet de récupérer les paramètres au niveau de la fidélité
        /// </summary>
        /// <param name="ParamName"></param>
        /// <param name="tpFidel"></param>
        /// <returns></returns>
        private string GetValueFromParamCommun(string ParamName, string tpFidel = null)
        {
            try
            {
                string Sql="";
                if (tpFidel == null) tpFidel = TypeFidel;

                // These three settings hold rich text, so their value is in TexteRtf rather than
                // str_param.
                if (ParamName == "fidel_depense_cadeau_liste" || ParamName == "fidel_passage_cadeau_liste" || ParamName == "fidel_local_bon_cnil")
                {
                    //type la et texte rtf
                    Sql = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND TypeFidel = " + mySession.Cbdd.SqlText(tpFidel);
                }
                else
                {
                    // Only the rich-text query uses tpFidel; this query always filters on the
                    // instance's TypeFidel.
                    Sql = "SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND TypeFidel = " + mySession.Cbdd.SqlText(TypeFidel);
                }


                DataRow tmpRow = mySession.Cbdd.GetDataRow(Sql);
                // A missing row yields "", so the caller's flag is false and its TryParse gives 0.
                if (tmpRow == null) return "";
                return tmpRow[0].ToString();
            }
            catch (Exception ex)
            {
                // Any query failure is rethrown with this label and the original exception kept as
                // InnerException, so construction fails rather than using partial settings.
                throw new Exception("csFidelite.GetValueFromParamCommun", ex);
            }
        }
    }
}
