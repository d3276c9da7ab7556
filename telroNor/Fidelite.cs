/*
 * Runs a customer loyalty scheme for one TypeFidel. It reads the scheme's settings from
 * parametres_communs, works out the points earned for a visit or for a purchase, and writes that
 * credit to the client and history tables. It then shows a summary dialog from which a gift can be
 * redeemed and its ticket printed. Each constructor calls InitFidelite, which loads every setting
 * and parses the two gift lists into CadeauItem arrays. Fideliser is the main entry point and
 * expects ClientFid and User to be set. It fills LastFid, checks the SMS threshold and calls
 * ShowResume. ShowResume uses LastFid and GetCadeauAtteint, and CadeauItem then deducts the
 * balance or marks the gift as given, logging it in Cadeaux.
 */
using System;
using System.Data ;
using System.Data.SqlClient ;
using System.Windows.Forms;

namespace telroNor
{
    public class Fidelite
    {
        /// <summary>
        /// Values stored in historique.type_his. Conso, ConsoAnnu and MessageInterne share the
        /// numbers of Creation, Depense and Visite, so a stored value cannot tell these pairs
        /// apart. Fideliser writes Entree, Passage or Depense.
        /// </summary>
        public enum TypeHis
        {
            Creation = 0,
            Passage = 1,
            Depense = 2,
            Visite = 5,
            Anniversaire = 11,
            Fidelite = 12,
            Sms = 13,
            Mail = 14,
            Entree = 20,
            SmsMail = 99,
            Tous = 100,
            Conso = Creation,
            ConsoAnnu = Depense,
            MessageInterne = Visite
        }

        /// <summary>
        /// Selects a gift list. Its integer value is written into Cadeaux, and it decides which
        /// points and balance columns RazSoldeEtpoints changes.
        /// </summary>
        public enum TypeTicket
        {
            Passage = 0,
            Depense = 1
        }

        /// <summary>
        /// Set through the User property. Fideliser reads nom_utilisateur from it for the history
        /// row and passes it to WriteVisiteInHistorique, so it must be assigned before Fideliser
        /// runs.
        /// </summary>
        private User _user ;

        /// <summary>
        /// Every constructor runs InitFidelite, which replaces this default with the session's
        /// configured post.
        /// </summary>
        public string Poste = "Defaut";
        /// <summary>
        /// Stays null unless the Client constructor is used or it is assigned later. Fideliser, the
        /// SMS check and the CadeauItem queries all use its Code.
        /// </summary>
        public Client ClientFid = null;
        public int CodeEtablissement;
        public string TypeFidel;
        /// <summary>
        /// True whenever TypeFidel is empty. Otherwise it is true only if passage or spending mode
        /// is switched on.
        /// </summary>
        public bool ClientDoitFidéliser;
        public bool IsPassage;
        public bool IsDepense;
        public bool IsFidel_Courriers;
        public bool IsFidel_Local;
        public bool IsPointsVersEuros;
        public bool isDepenseAvecPalliers;
        public bool IsDepenseSansPalliers;
        public bool IsFidelPassageOptionJour;
        public bool IsOptionDate;
        

        /// <summary>
        /// Logs the exceptions that the catch blocks in this class swallow.
        /// </summary>
        private Error _error = new Error("Errors");

        public int PointsCreation;
        public int PointsParrainage;
        /// <summary>
        /// Points earned per euro spent. RecupererPointsACrediterALaDepense multiplies it by the
        /// amount and truncates the result to an int.
        /// </summary>
        public float PointsParEuros;
        /// <summary>
        /// Euro value of one point. It is multiplied by the points credited to give the balance
        /// credit, and the SMS reset and RazSoldeEtpoints divide by it to turn a euro amount into
        /// points.
        /// </summary>
        public float PointsVersEuros;
        public int PointsAuPassage;
        /// <summary>
        /// Minimum number of hours between two passage credits for the same client. A value of 0
        /// turns the check off.
        /// </summary>
        public int DelaiPassage;
        /// <summary>
        /// Slots 0 to 6 hold Monday to Sunday. The array has twelve slots, but only the first seven
        /// are filled and read.
        /// </summary>
        public int[] PointsJoursSemaine;
        /// <summary>
        /// InitFidelite overwrites this with TryParse. A failed parse leaves DateTime.MinValue, so
        /// the date option then never matches today.
        /// </summary>
        public DateTime FideliserDate = new DateTime(1900, 01, 01);
        public int FideliserDatePoints;
        /// <summary>
        /// Semicolon-separated pairs "amount;points" in ascending amount order, used for tiered
        /// spending credit.
        /// </summary>
        public string PallierDepenseListe;

        public bool IsSmsFidelite;
        /// <summary>
        /// Balance at which an SMS job is queued. A value of 0 turns the SMS check off.
        /// </summary>
        public int SmsFideliteSeuil;
        /// <summary>
        /// When true, each SMS deducts the threshold from the balance and points, and the check
        /// repeats.
        /// </summary>
        public bool SmsFideliteRAZ;

        /// <summary>
        /// Null unless local loyalty is on and the parameter has at least five fields. Items keep
        /// the order of the parameter, and GetCadeauAtteint scans them from the end.
        /// </summary>
        public CadeauItem[] CadeauxDepenseListe = null;
        public CadeauItem[] CadeauxPassageListe = null;

        /// <summary>
        /// Loaded from Conf.DoitFideliser and exposed through DoitFideliser. When false, Fideliser
        /// returns false before doing anything.
        /// </summary>
        private bool _fideliser = true;
        private bool _show_cadeau_passage = true;
        private bool _show_cadeau_depense = true;
        private bool _show_fiche_client = true;
        /// <summary>
        /// Snapshot of the last Fideliser call: points and balance before the credit, plus the
        /// points added. ShowResume builds its totals from it.
        /// </summary>
        public LastFidStruct LastFid;

        /// <summary>
        /// Rich text loaded for this TypeFidel. It stays empty when there is no matching row.
        /// </summary>
        public string CnilTexte = "";


        /// <summary>
        /// Uses the scheme type set in the session configuration.
        /// </summary>
        public Fidelite()
        {
            string typeFidel = BeltaRo.mySession.Conf.TypeFidelisation;
            InitFidelite(typeFidel);
        }
        public Fidelite(string typeFidel)
        {
            InitFidelite(typeFidel);
        }
        /// <summary>
        /// The client must not be null. ClientFid is set before InitFidelite so that each
        /// CadeauItem built there can read this client's gift flags.
        /// </summary>
        public Fidelite(Client client)
        {
            ClientFid = client;
            InitFidelite(client.TypeFidel);
        }

        /// <summary>
        /// Runs one parametres_communs query per setting, filtered by TypeFidel. A missing
        /// parameter comes back as "", so flags read false and numbers stay 0. A database error is
        /// rethrown by GetValueFromParamCommun and escapes the constructor.
        /// </summary>
        private void InitFidelite(string typeFidel)
        {
            Poste = BeltaRo.mySession.Conf.Poste;
            TypeFidel = typeFidel;
            CodeEtablissement = -1;
            CodeEtablissement = BeltaRo.mySession.Conf.CodeEtablissement;
            _fideliser = BeltaRo.mySession.Conf.DoitFideliser;
            // Only the exact string "1" switches an option on.
            IsPassage = GetValueFromParamCommun("fidel_passage") == "1";
            IsDepense = GetValueFromParamCommun("fidel_depense") == "1";
            // An empty TypeFidel means the client is always loyalty-tracked.
            if (typeFidel != "")
                ClientDoitFidéliser = IsPassage || IsDepense;
            else
                ClientDoitFidéliser = true;
            IsFidel_Courriers = GetValueFromParamCommun("fidel_courriers") == "1";
            IsFidel_Local = GetValueFromParamCommun("fidel_local") == "1";
            IsPointsVersEuros = GetValueFromParamCommun("fidel_pts_vers_euros") == "1";
            isDepenseAvecPalliers = GetValueFromParamCommun("fidel_depense_avec_paliers") == "1";
            IsDepenseSansPalliers = GetValueFromParamCommun("fidel_depense_sans_palier") == "1";
            IsFidelPassageOptionJour = GetValueFromParamCommun("fidel_passage_option_jour") == "1";
            IsOptionDate = GetValueFromParamCommun("fidel_passage_option_date") == "1";
            // TryParse uses the current culture, so the decimal separator must match it. A failed
            // parse leaves 0.
            Single.TryParse(GetValueFromParamCommun("fidel_depense_pts_par_euro"),
                out PointsParEuros);
            Single.TryParse(GetValueFromParamCommun("fidel_pts_vers_euros_pts"), out PointsVersEuros);

            int.TryParse(GetValueFromParamCommun("fidel_creation_pts"), out PointsCreation);
            int.TryParse(GetValueFromParamCommun("fidel_parrainage_pts"), out PointsParrainage);
            int.TryParse(GetValueFromParamCommun("fidel_passage_pts"), out PointsAuPassage);
            int.TryParse(GetValueFromParamCommun("fidel_passage_delai"), out DelaiPassage);
            // The array is allocated before the TryParse calls write into its slots by reference.
            PointsJoursSemaine = new int[12];
            int.TryParse(GetValueFromParamCommun("fidel_passage_lundi"), out PointsJoursSemaine[0]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_mardi"), out PointsJoursSemaine[1]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_mercredi"), out PointsJoursSemaine[2]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_jeudi"), out PointsJoursSemaine[3]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_vendredi"), out PointsJoursSemaine[4]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_samedi"), out PointsJoursSemaine[5]);
            int.TryParse(GetValueFromParamCommun("fidel_passage_dimanche"), out PointsJoursSemaine[6]);
            DateTime.TryParse(GetValueFromParamCommun("fidel_passage_date"), out FideliserDate);
            int.TryParse(GetValueFromParamCommun("fidel_passage_date_pts"), out FideliserDatePoints);
            PallierDepenseListe = GetValueFromParamCommun("fidel_depense_liste");
            // Starts zeroed, so calling ShowResume before Fideliser shows a credit of zero.
            LastFid = new LastFidStruct();
            // Must come after IsFidel_Local is loaded, because GetCadeauListe returns null while
            // that flag is false.
            GetCadeauListe(TypeTicket.Passage, GetValueFromParamCommun("fidel_passage_cadeau_liste"),
                out CadeauxPassageListe);
            GetCadeauListe(TypeTicket.Depense, GetValueFromParamCommun("fidel_depense_cadeau_liste"),
                out CadeauxDepenseListe);


            // These SMS settings are read through Settings rather than the TypeFidel-filtered
            // helper in this class.
            IsSmsFidelite = Settings.GetValueFromParamCommun("sms_option_fid", "parametres_communs", "", "", "", "") == "1";
            int.TryParse(Settings.GetValueFromParamCommun("sms_option_fid_seuil", "parametres_communs", "", "", "", ""), out SmsFideliteSeuil);
            SmsFideliteRAZ = Settings.GetValueFromParamCommun("raz_points_fid", "parametres_communs", "", "", "", "") == "1";

            // Reads the TexteRtf column directly, which is the same column the private helper uses
            // for this name.
            string sql = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = 'fidel_local_bon_cnil' AND TypeFidel = " + CBdd.SqlText(TypeFidel);
            DataRow dr = CBdd.GetDataRow(sql);
            if (dr != null) CnilTexte = dr[0].ToString();
        }

        /// <summary>
        /// Splits the parameter on ';' and builds one CadeauItem from each group of five fields:
        /// gift name, threshold, reset flag, print flag and ticket text. For example, 12 fields
        /// give 2 items and the last 2 fields are ignored. Fewer than 5 fields give null. Fields
        /// must not contain ';' or the groups shift.
        /// </summary>
        void GetCadeauListe(TypeTicket TpTicket, string Param, out CadeauItem[] CdLst)
        {
            CdLst = null;
            if (!IsFidel_Local) return;

            string[] Lst = Param.Split(';');
            if (Lst.Length < 5) return;

            CdLst = new CadeauItem[Lst.Length / 5];
            int indexlisteCadeau = 0;

            for (int i = 0; i + 4 < Lst.Length; i += 5)
            {
                // Each item gets the full list string and its position, plus its own five fields
                // joined back together.
                CdLst[indexlisteCadeau++] = new CadeauItem(this, Param, i / 5, TpTicket, Lst[i] + ";" 
                + Lst[i + 1] + ";" + Lst[i + 2] + ";" + Lst[i + 3] + ";" + Lst[i + 4]);
            }
        }

        /// <summary>
        /// Queues an SMS job in jobs_manuels when the balance passed in reaches SmsFideliteSeuil.
        /// Without reset, the client's fid_seuil_cli flag allows only one job until the flag is
        /// cleared. With reset, each job deducts the threshold and the loop continues. Example:
        /// threshold 50, PointsVersEuros 0.5 and Solde 120 queue a job and lower Solde to 70 and
        /// points by 100. A second job then leaves Solde at 20 and ends the loop. A Solde exactly
        /// equal to the threshold passes the first check but does not enter the loop.
        /// </summary>
        public void CheckSendSmsFideliteSeuil(float Solde)
        {
            try
            {
                if (!IsSmsFidelite) return;
                if (SmsFideliteSeuil == 0) return;
                if (Solde < SmsFideliteSeuil) return;

                while (Solde > SmsFideliteSeuil)
                {

                    using (SqlCommand cmd = new SqlCommand())
                    {

                        // No row makes this throw. The catch below logs the exception and the
                        // method returns.
                        DataRow dr = CBdd.GetDataRow("SELECT fid_seuil_cli FROM Clients WHERE id_cli = " + ClientFid.Code.ToString());
                        if (dr == null)
                        {
                            throw new Exception("La colonne fid_seuil_cli[Clients] n'a pas été trouvée dans la table [Clients]");
                        }

                        //si RAZ points = 0 alors déja fait
                        if (!SmsFideliteRAZ)
                        {
                            // Without reset, a flag of "1" means the SMS was already sent.
                            if (dr["fid_seuil_cli"].ToString() == "1") return;
                        }

                        cmd.CommandText = "INSERT INTO jobs_manuels" +
                            "(type_job,date_job,modele_job,clients_job, designation_job) VALUES(@type,@date,@modele,@clients, @designation);";
                        cmd.Parameters.Add(new SqlParameter("@type", Convert.ToInt32(Names.TypeJobManual.Sms)));
                        cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                        cmd.Parameters.Add(new SqlParameter("@modele", Settings.GetValueFromParamCommun("sms_option_fid_message", "parametres_communs", "", "", "", "")));
                        cmd.Parameters.Add(new SqlParameter("@clients", ClientFid.Code.ToString()));
                        cmd.Parameters.Add(new SqlParameter("@designation", "Fidélité"));

                        if (CBdd.ExecuteCommand(cmd) == -1)
                        {
                            throw new Exception("Problème sur l'insertion de la table [jobs_manuels]");
                        }

                        // Reads the same raz_points_fid parameter that set SmsFideliteRAZ.
                        if (Settings.GetValueFromParamCommun("raz_points_fid", "parametres_communs", "", "", "", "") == "1")
                        {
                            // RAZ POINTS ...
                            int NbPoint = 0;
                            int.TryParse(Settings.GetValueFromParamCommun
                                ("sms_option_fid_seuil", "parametres_communs", "", "", "", ""), out NbPoint);

                            // Leaving the loop here avoids dividing by zero.
                            if (this.PointsVersEuros == 0) break;
                            // Converts the euro threshold into points, for example 50 / 0.5 = 100
                            // points.
                            int NbPoitRaz = (int)(NbPoint / PointsVersEuros);
                            // When the quotient truncates to 0, as with threshold 1 and a point
                            // value of 2, the loop stops without deducting anything.
                            if(NbPoitRaz == 0) break ;

                            Solde -= NbPoint ;

                            // ToString follows the current culture, so a comma decimal separator
                            // is replaced with a dot for SQL.
                            string cmd2 = "UPDATE Clients SET fid_seuil_cli = 0, solde_cli = " + Solde.ToString().Replace(",", ".") + ", points_cli = points_cli - "
                                + NbPoitRaz.ToString() + ", need_sync_cli = 1 WHERE id_cli = " + ClientFid.Code.ToString();
                            CBdd.ExecuteNonQuery(cmd2);
                        }
                        else
                        {
                            // Marks the SMS as sent and ends the loop, so only one job is queued.
                            CBdd.ExecuteNonQuery("UPDATE Clients SET fid_seuil_cli = 1 WHERE id_cli = " + ClientFid.Code.ToString());
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("ToolBox.CheckSendSmsFideliteSeuil", ex);
            }
        }

        /// <summary>
        /// Single-shot form of the threshold check. It queues at most one job, sets fid_seuil_cli
        /// to 1 and never deducts points. A failed insert or update throws, and the exception is
        /// logged.
        /// </summary>
        public void _CheckSendSmsFideliteSeuil(double Montant)
        {
            try
            {
                if (!IsSmsFidelite) return;
                if (SmsFideliteSeuil == 0) return;
                if (Montant < SmsFideliteSeuil) return;
                using (SqlCommand cmd = new SqlCommand())
                {

                    DataRow dr = CBdd.GetDataRow("SELECT fid_seuil_cli FROM Clients WHERE id_cli = " + ClientFid.Code.ToString());
                    if (dr == null)
                    {
                        throw new Exception("La colonne fid_seuil_cli[Clients] n'a pas été trouvée dans la table [Clients]");
                    }

                    if (dr["fid_seuil_cli"].ToString() == "1") return;

                    cmd.CommandText = "INSERT INTO jobs_manuels" +
                        "(type_job,date_job,modele_job,clients_job, designation_job) VALUES(@type,@date,@modele,@clients, @designation);";
                    cmd.Parameters.Add(new SqlParameter("@type", Convert.ToInt32(Names.TypeJobManual.Sms)));
                    cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@modele", Settings.GetValueFromParamCommun("sms_option_fid_message", "parametres_communs", "", "", "", "")));
                    cmd.Parameters.Add(new SqlParameter("@clients", ClientFid.Code.ToString()));
                    cmd.Parameters.Add(new SqlParameter("@designation", "Fidélité"));

                    if (CBdd.ExecuteCommand(cmd) == -1)
                    {
                        throw new Exception("Problème sur l'insertion de la table [jobs_manuels]");
                    }

                    if (CBdd.ExecuteNonQuery("UPDATE Clients SET fid_seuil_cli = 1 WHERE id_cli = " + ClientFid.Code.ToString()) == -1)
                    {
                        throw new Exception("Problème sur la mise à jour de la table [Clients]");
                    }
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("ToolBox.CheckSendSmsFideliteSeuil", ex);
            }
        }

        /// <summary>
        /// The default result is the amount times PointsParEuros, truncated: 23.7 × 2 gives 47.
        /// Tiers apply only when spending mode is on, the rate is non-zero, tiers are enabled and
        /// "sans palier" is off. The first pair whose amount exceeds the truncated spend gives the
        /// points. With "10;5;50;20", a spend of 8 gives 5, a spend of 30 gives 20, and a spend of
        /// 60 falls back to the default. Any exception is logged and 0 is returned, which Fideliser
        /// treats as nothing to credit.
        /// </summary>
        public int RecupererPointsACrediterALaDepense(double fMontant)
        {
            try
            {
                int pointsToCrediter = (int)(fMontant * PointsParEuros);
                if (!IsDepense) return pointsToCrediter;
                if (PointsParEuros == 0) return pointsToCrediter;
                if (IsDepenseSansPalliers) return pointsToCrediter;
                if (!isDepenseAvecPalliers) return pointsToCrediter;
                if (PallierDepenseListe == "") return pointsToCrediter;
                string[] paliers = PallierDepenseListe.Split(';');
                // A single-field list multiplies by PointsVersEuros instead of PointsParEuros.
                if (paliers.Length < 2) return (int)(fMontant * PointsVersEuros);

                for (int i = 0; i < paliers.Length; i++)
                {
                    if ((i % 2 == 0) &&
                        (i + 1 < paliers.Length))
                    {
                        int pointMontant;
                        int pointValue;
                        // A pair that does not parse is skipped.
                        if (int.TryParse(paliers[i], out pointMontant) &&
                            int.TryParse(paliers[i + 1], out pointValue))
                        {
                            if ((int)fMontant < pointMontant) return pointValue;
                        }
                    }
                }
                return pointsToCrediter;
            }
            catch (Exception ex)
            {
                _error.WriteError("ToolBox.RecupererPointsACrediterALaDepense", ex);
                return 0;
            }
        }
        /// <summary>
        /// Returns 0 when passage mode is off. Otherwise the fixed-date option comes first, then
        /// the weekday table, then the flat PointsAuPassage.
        /// </summary>
        public int RecupererPointsACrediterAuPassage()
        {
            if (!IsPassage) return 0;
            if (IsOptionDate)
            {
                // Whole days are rounded down, so only a time within 24 hours after FideliserDate
                // counts as the special date. The date option is checked before the
                // weekday option and takes precedence.
                if ((int)Math.Floor(DateTime.Now.Subtract(FideliserDate).TotalDays) == 0)
                {
                    return FideliserDatePoints;
                }
            }
            if (IsFidelPassageOptionJour)
            {
                // DayOfWeek numbers Sunday as 0, so an explicit switch maps each day onto the
                // Monday-first array.
                switch (DateTime.Now.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        return PointsJoursSemaine[0];
                    case DayOfWeek.Tuesday:
                        return PointsJoursSemaine[1];
                    case DayOfWeek.Wednesday:
                        return PointsJoursSemaine[2];
                    case DayOfWeek.Thursday:
                        return PointsJoursSemaine[3];
                    case DayOfWeek.Friday:
                        return PointsJoursSemaine[4];
                    case DayOfWeek.Saturday:
                        return PointsJoursSemaine[5];
                    case DayOfWeek.Sunday:
                        return PointsJoursSemaine[6];
                }
            }
            return PointsAuPassage;
        }
        /// <summary>
        /// Returns true when date_devalide is 1900-01-01 or a date still in the future. It returns
        /// false when the value is null, DBNull, unparseable or in the past. It throws when the
        /// client row is not found.
        /// </summary>
        public bool ClientDevalidated(int IdClient)
        {
            DataRow dr = CBdd.GetDataRow("SELECT * FROM Clients WHERE id_cli = " + IdClient);
            if (dr == null) throw new Exception("ClientDevalidated : problème sur la recherche du client");
            if (dr["date_devalide"] == null) return false;
            if (dr["date_devalide"] == DBNull.Value) return false;
            DateTime dt;
            dt = new DateTime();
            if (!DateTime.TryParse(dr["date_devalide"].ToString(), out dt)) return false;
            if (dt.Year == 1900 && dt.Month == 1 && dt.Day == 1) return true;
            if (dt > DateTime.Now) return true;
            return false;
        }

        /// <summary>
        /// Credits one visit or one purchase to ClientFid. The history row and the client update go
        /// out as one two-statement command. LastFid is filled, the SMS threshold is checked, the
        /// client is re-initialised and the summary is shown. It returns false when disabled,
        /// cancelled, refused by the visit delay, when no points are earned, or on an exception,
        /// which is logged.
        /// </summary>
        public bool Fideliser(float montant)
        {
            try
            {
                if (!_fideliser) return false;
                // Reset first, so a run that stops early leaves zeros for ShowResume.
                LastFid = new LastFidStruct();

                DataRow drClient = ClientFid.RowCli;
                int alerteMontant = BeltaRo.mySession.Conf.AlerteMontant;

                // Only spending mode asks for confirmation of a large amount. Cancel aborts
                // without writing anything.
                if (montant > alerteMontant && !IsPassage)
                {
                    if (MessageBox.Show("Le montant que vous avez entré est supérieur à " + alerteMontant.ToString() +
                        " euros, confirmez-vous cette dépense ?", "Attention", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                float valPoint = PointsVersEuros;
                float solde = 0;
                int points = 0;
                int tmpPoints = 0;
                // A zero amount in passage mode counts as a visit. Any other case uses the
                // spending calculation, even in passage mode.
                if (IsPassage && montant == 0)
                {
                    DateTime dtTemp = new DateTime();
                    // Example: a last visit at 10:00 with a 24-hour delay is refused until 10:00
                    // the next day. A last-visit value that does not parse lets the credit
                    // through.
                    if (DelaiPassage > 0 &&
                        DateTime.TryParse(ClientFid.RowCli["derniere_visite_cli"].ToString(), out dtTemp) &&
                        dtTemp.AddHours(DelaiPassage) > DateTime.Now)
                    {
                        MessageBox.Show("Ce client a déjà été fidélisé voici moins de " + DelaiPassage.ToString() + " heures");
                        return false;
                    }
                    tmpPoints = this.RecupererPointsACrediterAuPassage();
                }
                else tmpPoints += RecupererPointsACrediterALaDepense(montant);
                // Zero points means nothing is written.
                if (tmpPoints == 0) return false;

                // A local visit credits the entry columns solde_entree_cli and points_entree_cli.
                // Everything else uses solde_cli and points_cli.
                if (IsPassage && montant == 0 && IsFidel_Local)
                {
                    float.TryParse(drClient["solde_entree_cli"].ToString(), out solde);
                    int.TryParse(drClient["points_entree_cli"].ToString(), out points);
                }
                else
                {
                    float.TryParse(drClient["solde_cli"].ToString(), out solde);
                    int.TryParse(drClient["points_cli"].ToString(), out points);
                }
                // Example: 10 points × 0.5 give a 5.00 credit, added to the old balance.
                float soldeCredite = valPoint * tmpPoints;
                float nouveauSolde = solde + soldeCredite;
                int tmpnewpoints = points + tmpPoints;

                // cmd2 is appended to CommandText further down, so the history insert and the
                // client update run in a single ExecuteCommand and share parameters such as @id
                // and @date.
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, solde_his, valeur_point_his, user_his, poste_his) VALUES(@id, @date, @type, @infos, @valeur, @solde_his, @valeur_point_his, @user_his, @poste_his); ";
                    string cmd2 = "UPDATE clients SET solde_cli=@new_solde, points_cli=@new_points, derniere_visite_cli=@date, need_sync_cli=@sync WHERE id_cli=@id;";
                    cmd.Parameters.Add(new SqlParameter("@new_solde", nouveauSolde));
                    cmd.Parameters.Add(new SqlParameter("@new_points", tmpnewpoints));
                    cmd.Parameters.Add(new SqlParameter("@id", ClientFid.Code));
                    cmd.Parameters.Add(new SqlParameter("@sync", true));
                    cmd.Parameters.Add(new SqlParameter("@user_his", this._user.nom_utilisateur));
                    cmd.Parameters.Add(new SqlParameter("@poste_his", this.Poste));
                    // A local visit is recorded with type Entree, and cmd2 is switched to update
                    // the entry columns.
                    if (IsPassage && montant == 0 && IsFidel_Local)
                    {
                        ClientFid.WriteVisiteInHistorique(_user);
                        if (IsFidel_Local)
                        {
                            cmd.Parameters.Add(new SqlParameter("@type", (int)TypeHis.Entree));
                            cmd2 = "UPDATE clients SET solde_entree_cli=@new_solde, points_entree_cli=@new_points, derniere_visite_cli=@date, need_sync_cli=@sync WHERE id_cli=@id;";
                        }
                        else
                            cmd.Parameters.Add(new SqlParameter("@type", (int)TypeHis.Passage));
                        // Produces text such as "+10 points, +5.00€".
                        cmd.Parameters.Add(new SqlParameter("@infos", "+" + tmpPoints + " points, +" + (soldeCredite).ToString("0.00") + "€"));
                        cmd.Parameters.Add(new SqlParameter("@valeur", tmpPoints));
                        cmd.Parameters.Add(new SqlParameter("@solde_his", soldeCredite));
                        cmd.Parameters.Add(new SqlParameter("@valeur_point_his", valPoint));
                    }
                    else
                    {
                        if (IsDepense)
                        {
                            ClientFid.WriteVisiteInHistorique(_user);
                            cmd.Parameters.Add(new SqlParameter("@infos", "+" + montant.ToString() + "€ dépensés : +" + tmpPoints + " points, +" + soldeCredite.ToString() + "€"));
                        }
                        else
                        {
                            // Outside spending mode, a zero amount is replaced by the points, so
                            // valeur_his holds the points.
                            if (montant == 0) montant = tmpPoints;
                            cmd.Parameters.Add(new SqlParameter("@infos", "+" + tmpPoints.ToString() + " points, +" + soldeCredite.ToString() + "€"));
                        }
                        cmd.Parameters.Add(new SqlParameter("@type", (IsPassage ? (int)TypeHis.Passage : (int)TypeHis.Depense)));
                        cmd.Parameters.Add(new SqlParameter("@valeur", montant));
                        cmd.Parameters.Add(new SqlParameter("@solde_his", soldeCredite));
                        cmd.Parameters.Add(new SqlParameter("@valeur_point_his", valPoint));
                    }
                    cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                    cmd.CommandText += cmd2;
                    CBdd.ExecuteCommand(cmd);
                }
                // Stores the values from before the credit together with the points added.
                // ShowResume adds them together again.
                LastFid.tmpPoints = points;
                LastFid.tmpSolde = solde;
                LastFid.tmpPointsAAjouter = tmpPoints;

                // For a local visit it passes ClientFid.SoldeDepense, read before InitClient runs.
                // Otherwise it passes the new main balance.
                CheckSendSmsFideliteSeuil(IsPassage && montant == 0 && IsFidel_Local ? ClientFid.SoldeDepense : nouveauSolde);

                // Called before ShowResume, whose ticket formatting reads ClientFid.RowCli.
                ClientFid.InitClient();
                ShowResume(ClientFid);
                return true;
            }
            catch (Exception ex)
            {
                _error.WriteError("Fideliser.Fideliser", ex);
                return false;
            }
        }

        /// <summary>
        /// Works out the credit, the new balance and the new points from LastFid. Example: 10
        /// points at 0.5 give 5, added to tmpSolde. It shows the dialog with the gift reached in
        /// each list. The dialog's Tag must start with "OK". Then RazTicket runs for every reached
        /// gift, and a ticket is printed only for the gift that matches the Tag. If both match
        /// their print conditions, the spending ticket replaces the passage one, so only one copy
        /// is printed.
        /// </summary>
        public void ShowResume(Client client)
        {
            try
            {
                float solde = PointsVersEuros * LastFid.tmpPointsAAjouter;
                float newsolde = LastFid.tmpSolde + solde;
                int newpoints = LastFid.tmpPoints + LastFid.tmpPointsAAjouter;

                FrmFideliserResume frm = new FrmFideliserResume(this, solde, LastFid.tmpPointsAAjouter, newsolde, newpoints, User);
                CadeauItem cadeauPassage = GetCadeauAtteint(client, this.CadeauxPassageListe, "solde_entree_cli");
                CadeauItem cadeauDepense = GetCadeauAtteint(client, this.CadeauxDepenseListe, "solde_cli");
                frm.CadeauPassage = cadeauPassage;
                frm.CadeauDepense = cadeauDepense;
                frm.ShowDialog();
                if (frm.Tag == null) return;
                if (!frm.Tag.ToString().StartsWith("OK")) return;

                PrintRtf prnt = null;

                if (cadeauPassage != null)
                {
                    // RazSoldeEtpoints as shown returns true in both branches, so the ticket check
                    // always follows.
                    if (cadeauPassage.RazTicket(PointsVersEuros))
                    {
                        if (cadeauPassage.PrintTicket && frm.Tag.ToString() == "OK_PASSAGE")
                        {
                            prnt = new PrintRtf
                            (cadeauPassage.MiseEnFormeTicket(ClientFid.RowCli));
                        }
                    }
                }

                if (cadeauDepense != null)
                {
                    if (cadeauDepense.RazTicket(PointsVersEuros))
                    {
                        if (cadeauDepense.PrintTicket && frm.Tag.ToString() == "OK_DEPENSE")
                        {
                            prnt = new PrintRtf
                            (cadeauDepense.MiseEnFormeTicket(ClientFid.RowCli));
                        }
                    }
                }
                if (prnt != null)
                {
                    prnt.Print(1);
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("ShowResume", ex);
            }
        }

        /// <summary>
        /// Reads the client row again and compares the named balance column with each item's
        /// threshold. It returns null when the row is missing, local loyalty is off, the list is
        /// null or the balance does not parse. The scan runs from last to first, so with thresholds
        /// 50, 100 and 200 and a balance of 130 it returns the 100 item.
        /// </summary>
        CadeauItem GetCadeauAtteint(Client client, CadeauItem[] lst, string colonneSolde)
        {

            DataRow dr = CBdd.GetDataRow("SELECT * FROM Clients WHERE id_cli = " + client.Code.ToString());
            if (dr == null) return null;

            if (!IsFidel_Local) return null;
            if (lst == null) return null;
            float solde = 0;
            // The balance of the given column is compared with each entry's threshold.
            if (!float.TryParse(dr[colonneSolde].ToString(), out solde))
                return null;

            for (int i = lst.Length - 1; i >= 0; i--)
            {
                if (solde < lst[i].Seuil) continue;
                return lst[i];
            }
            return null;
        }

        /// <summary>
        /// Returns one row per distinct non-null TypeFidel. Any error is wrapped and rethrown.
        /// </summary>
        public static DataTable TypeFidelTable()
        {
            try
            {

                string sql = "SELECT TypeFidel FROM parametres_communs WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                DataTable dBase = CBdd.GetDataTable(sql);
                return dBase;
            }
            catch (Exception ex)
            {
                throw new Exception("Erreur csFidelete.TypeFidelTable", ex);
            }
        }

        /// <summary>
        /// The two gift lists and the CNIL text are read from TexteRtf, and every other name from
        /// str_param, always filtered by TypeFidel. No row gives "", which callers read as off or
        /// zero. Errors are wrapped and rethrown.
        /// </summary>
        private string GetValueFromParamCommun(string ParamName)
        {
            try
            {
                string sql = "";
                if (ParamName == "fidel_depense_cadeau_liste" ||
                    ParamName == "fidel_passage_cadeau_liste" ||
                    ParamName == "fidel_local_bon_cnil")
                {
                    sql = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = '" +
                    ParamName + "' AND TypeFidel = " + CBdd.SqlText(TypeFidel);
                }
                else
                {
                    sql = "SELECT str_param FROM parametres_communs WHERE nom_param = '" +
                    ParamName + "' AND TypeFidel = " + CBdd.SqlText(TypeFidel);
                }
                DataRow dr = CBdd.GetDataRow(sql);
                if (dr == null) return "";
                return dr[0].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("csFidelite.GetValueFromParamCommun", ex);
            }
        }

        /// <summary>
        /// Updates only str_param. A name with no row for this TypeFidel changes nothing. Errors
        /// are wrapped and rethrown.
        /// </summary>
        public void SetValueFromParamCommun(string ParamName, string value)
        {
            try
            {
                string sql = "UPDATE parametres_communs SET str_param = " + CBdd.SqlText(value) +
                    "  WHERE nom_param = " + CBdd.SqlText(ParamName) + " AND TypeFidel = " + CBdd.SqlText(TypeFidel);
                CBdd.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                throw new Exception("csFidelite.GetValueFromParamCommun", ex);
            }
        }

        /// <summary>
        /// One gift tier of a list. Its threshold decides when it is reached, and its reset flag
        /// decides whether redeeming deducts the balance or only marks the gift as given.
        /// </summary>
        public class CadeauItem
        {
            private Fidelite ParentFidelite;
            private int Index;

            private string ParamListe = "";
            private string NomParam = "";

            private TypeTicket TpTicket = TypeTicket.Passage;
            public string Cadeau = "";
            /// <summary>
            /// Stays -1 until it is parsed. It is compared with a balance in GetCadeauAtteint and
            /// deducted from the balance on reset.
            /// </summary>
            public int Seuil = -1;
            public bool Raz = false;
            /// <summary>
            /// Loaded from the client's column for this gift when the item is built.
            /// </summary>
            public bool CadeauDone = false;

            public string Ticket = "";
            public bool PrintTicket = false;

            /// <summary>
            /// Value must hold the five fields in the order name, threshold, reset flag, print
            /// flag, ticket. With fewer fields the defaults stay and the done lookup is skipped.
            /// </summary>
            public CadeauItem(Fidelite fid, string paramListe, int index, TypeTicket Tp, string Value)
            {
                TpTicket = Tp;
                NomParam = TpTicket == TypeTicket.Passage ? "fidel_passage_cadeau_liste" : "fidel_depense_cadeau_liste";
                ParentFidelite = fid;
                ParamListe = paramListe;
                Index = index;

                string[] valeurSplit = Value.Split(';');
                if (valeurSplit.Length < 5) return;

                Cadeau = valeurSplit[0];
                int.TryParse(valeurSplit[1], out Seuil);
                Raz = valeurSplit[2] == "1";
                PrintTicket = valeurSplit[3] == "1";

                CadeauDone = GetCadeauDone();

                Ticket = valeurSplit[4];
            }

            /// <summary>
            /// The column name comes from Common.GetColumnFidelCliName for this TypeFidel and gift.
            /// Any exception, including one from a null ClientFid or a missing column, gives false.
            /// Both "1" and "True" count as done.
            /// </summary>
            bool GetCadeauDone()
            {
                try
                {
                    string sql = "SELECT " + Common.GetColumnFidelCliName(ParentFidelite.TypeFidel, Cadeau) +
                        " FROM Clients WHERE id_cli = " + ParentFidelite.ClientFid.Code;
                    DataRow dr = CBdd.GetDataRow(sql);
                    if (dr == null) return false;
                    return dr[0].ToString() == "1" || dr[0].ToString() == "True";
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Adjusts the balances, then always logs the gift in Cadeaux, whatever the adjustment
            /// returned.
            /// </summary>
            public bool RazTicket(float PointsVersEuros)
            {
                bool RetVal = RazSoldeEtpoints(PointsVersEuros);
                WriteInTableCadeaux();
                return RetVal;
            }

            /// <summary>
            /// Picks the entry columns for a passage gift and the main columns for a spending gift.
            /// With reset, it subtracts Seuil from the balance and Seuil / PointsVersEuros from the
            /// points. For example, Seuil 100 at 0.5 removes 200 points and 100 from the balance.
            /// It then clears the gift flags. Without reset, it only marks this gift as done.
            /// </summary>
            bool RazSoldeEtpoints(float PointsVersEuros)
            {
                string pointColumn = "";
                string soldeColumn = "";

                if (TpTicket == TypeTicket.Passage)
                {
                    pointColumn = "points_entree_cli";
                    soldeColumn = "solde_entree_cli";
                }

                if (TpTicket == TypeTicket.Depense)
                {
                    pointColumn = "points_cli";
                    soldeColumn = "solde_cli";
                }

                if (Raz)    // raz = 1 donc, on va mettre à 0 les points et le solde en fonction du cadeau choisi
                {
                    string sqlRaz = "UPDATE Clients SET " + pointColumn + " = " + pointColumn + " - " +
                        CBdd.SqlDouble(Seuil / PointsVersEuros) + ", "
                        + soldeColumn + " = " + soldeColumn + " - " + Seuil.ToString() +
                        " WHERE id_cli = " + ParentFidelite.ClientFid.Code.ToString();

                    CBdd.ExecuteNonQuery(sqlRaz);
                    SetCadeauDone("0");

                    return true;
                }
                else
                {
                    SetCadeauDone("1");
                    return true;
                }
            }
            /// <summary>
            /// Inserts a row without a column list, so the values must follow the column order of
            /// Cadeaux. The date is culture-formatted text, and SET DATEFORMAT dmy makes the server
            /// read it as day-month-year.
            /// </summary>
            void WriteInTableCadeaux()
            {
                string sql = "SET DATEFORMAT dmy;" +
                    "INSERT INTO Cadeaux VALUES (" + CBdd.SqlText(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()) + ", " +
                    ParentFidelite.ClientFid.Code.ToString() + ", " + ((int)TpTicket).ToString() + ", " +
                    CBdd.SqlText(Cadeau) + ", " + Seuil.ToString() + "," +
                    (Raz ? "1" : "0") + ")";
                CBdd.ExecuteNonQuery(sql);
            }
            /// <summary>
            /// "1" sets this gift's column. Any other value reads the column list of Clients, even
            /// from an empty table, and sets to 0 every column whose name starts with "fidel_" plus
            /// the TypeFidel hash code with '-' replaced by '_'. So more than this one gift can be
            /// cleared.
            /// </summary>
            void SetCadeauDone(string value)
            {
                string sql = "";
                if (value == "1")
                {
                    sql = "UPDATE Clients SET " +
                        Common.GetColumnFidelCliName(ParentFidelite.TypeFidel, Cadeau) + " = " +
                        value + " WHERE id_cli = " + ParentFidelite.ClientFid.Code;
                    CBdd.ExecuteNonQuery(sql);
                    CadeauDone = true;
                }
                else
                {
                    DataTable dt = CBdd.GetDataTableEnvenEmpty("SELECT TOP 1 * FROM Clients");
                    if (dt == null) return;

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!dc.ColumnName.StartsWith("fidel_" + ParentFidelite.TypeFidel.GetHashCode().ToString().Replace("-", "_")))
                            continue;
                        sql = "UPDATE Clients SET " + dc.ColumnName + " = 0 WHERE id_cli = " + ParentFidelite.ClientFid.Code;
                        CBdd.ExecuteNonQuery(sql);
                    }
                    CadeauDone = false;
                }
            }

            public string MiseEnFormeTicket(DataRow dtClient)
            {
                string TicketAPrinter = Ticket;
                foreach (DataColumn column in dtClient.Table.Columns)
                {
                    if (dtClient[column] == null)
                    {
                        TicketAPrinter = TicketAPrinter.Replace
                          ("[@" + column.ColumnName + "@]", "");
                        continue;
                    }
                    if (column.DataType != typeof(DateTime))
                    {
                        TicketAPrinter = TicketAPrinter.Replace
                            ("[@" + column.ColumnName + "@]", dtClient[column].ToString());
                        continue;
                    }
                    DateTime dt = new DateTime();
                    if (DateTime.TryParse(dtClient[column].ToString(), out dt))
                        TicketAPrinter = TicketAPrinter.Replace
                            ("[@" + column.ColumnName + "@]", dt.ToString("dd/MM/yyyy"));
                    else
                    {
                        TicketAPrinter = TicketAPrinter.Replace
                            ("[@" + column.ColumnName + "@]", dtClient[column].ToString());
                    }
                }

                // ToLower turns the whole ticket, substituted client values included, into lower
                // case, so [@cadeau@] and [@date@] match in any case.
                TicketAPrinter = TicketAPrinter.ToLower().Replace("[@cadeau@]", Cadeau);
                TicketAPrinter = TicketAPrinter.ToLower().Replace("[@date@]", DateTime.Now.ToShortDateString() + " à " + DateTime.Now.ToShortTimeString());
                return TicketAPrinter;
            }
        }

        /// <summary>
        /// Plain holder filled by Fideliser and read by ShowResume.
        /// </summary>
        public class LastFidStruct
        {
            public int tmpPointsAAjouter = 0;
            public int tmpPoints = 0;
            public float tmpSolde = 0;
            public LastFidStruct() { }
        }

        /// <summary>
        /// True when exactly one distinct TypeFidel exists. A null result or any error throws the
        /// same message, and the original exception is not kept.
        /// </summary>
        public static bool FidelisationUnique
        {
            get
            {
                try
                {
                    string sql = "SELECT TypeFidel FROM parametres_communs WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                    DataRowCollection dc = CBdd.GetDataRows(sql);
                    if (dc == null) throw new Exception("Problème sur la recherche de FidelisationUnique.");
                    return dc.Count == 1;
                }
                catch
                {
                    throw new Exception("Problème sur la recherche de FidelisationUnique.");
                }
            }
        }

        /// <summary>
        /// Combined flags for the local or mailing channel together with passage or spending mode.
        /// </summary>
        public bool IsLocalAndPassage { get { return IsFidel_Local && IsPassage; } }
        public bool IsLocalAndDepense { get { return IsFidel_Local && IsDepense; } }
        public bool IsCourrierAndPassage { get { return IsFidel_Courriers && IsPassage; } }
        public bool IsCourrierAndDepense { get { return IsFidel_Courriers && IsDepense; } }

        /// <summary>
        /// Setting this to false makes Fideliser return false straight away.
        /// </summary>
        public bool DoitFideliser { get { return _fideliser; } set { _fideliser = value; } }
        public bool ShowCadeauDepense { get { return _show_cadeau_depense; } set { _show_cadeau_depense = value; } }
        public bool ShowCadeauPassage { get { return _show_cadeau_passage; } set { _show_cadeau_passage = value; } }
        public bool ShowFicheClient { get { return _show_fiche_client; } set { _show_fiche_client = value; } }
        /// <summary>
        /// Must be set before Fideliser runs. ShowResume passes it to the summary dialog.
        /// </summary>
        public User User
        {
            get { return _user; }
            set { _user = value; }
        }
    }
}
