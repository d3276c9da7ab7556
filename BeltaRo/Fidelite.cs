/*
 * Loads one loyalty scheme's settings and uses them to credit a client's points and balance,
 * either per visit (passage) or per amount spent. InitFidelite copies the matching OneFidelite
 * from mySession.AllFidelites, reads the gift lists and consent text from parametres_communs, and
 * throws when no scheme matches, so a constructed instance always has its settings loaded.
 * FideliserDepensePassage gets the points from RecupererPointsACrediterALaDepense or
 * RecupererPointsACrediterAuPassage, writes a historique row and the client update in one command,
 * then runs the SMS threshold check and reloads the client. CadeauItem holds one parsed gift entry
 * and updates the client's gift flags, balance and the Cadeaux table when a gift ticket is reset.
 * Result and LastFid carry the outcome of the latest crediting back to callers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace BeltaRo
{
    public class Fidelite
    {
        public const string TYPE_FIDELISATION_GENERAL = "_Générale_";

        /// <summary>
        /// Values written to historique.type_his; Carte shares the value 5 with Visite, so both
        /// names stand for the same stored code.
        /// </summary>
        public enum TypeHis
        {
            Creation = 0,
            Passage = 1,
            Depense = 2,
            Correction = 3,
            Visite = 5,
            Carte = Visite,
            Parrainage = 6,
            Anniversaire = 11,
            Fidelite = 12,
            Sms = 13,
            Mail = 14,
            Entree = 20,
            Compensation = 30,
            SmsMail = 99,
            Tous = 100
        }
        /// <summary>
        /// Gift kind; its integer value goes into the Cadeaux table, and Passage or Depense selects
        /// which client balance columns a gift reset changes.
        /// </summary>
        public enum TypeTicket
        {
            Passage = 0,
            Depense = 1,
            Cheque = 2,
            Cnil = 3
        }
        public enum TypeJobManual
        {
            Sms = 3,
            SmsFid = 5,
            Mail = 4,
            Courrier = 0
        }
        
        /// <summary>
        /// Receives the exceptions caught by CheckSendSmsFideliteSeuil,
        /// RecupererPointsACrediterALaDepense and FideliserDepensePassage, which then return
        /// instead of rethrowing.
        /// </summary>
        private Error _error = new Error("WoTools", TypeWritingLogAndError.WriteErrorOnly);
        /// <summary>
        /// Replaced by a new Result at the start of each FideliserDepensePassage call, so a
        /// returned object describes only that call.
        /// </summary>
        private Result _result = new Result();

        /// <summary>
        /// Mode flags copied from the scheme; when both are set, the passage branch of
        /// FideliserDepensePassage runs after the spending branch and its points, balance columns
        /// and history text win.
        /// </summary>
        public bool IsPassage;
        public bool IsDepense;
        public bool IsFidel_Courriers;
        public bool IsFidel_Local;
        public bool IsPointsVersEuros;

        /// <summary>
        /// IsDepenseSansPalliers takes precedence; the tier table in PallierDepenseListe applies
        /// only when isDepenseAvecPalliers is set and the no-tier flag is not.
        /// </summary>
        public bool isDepenseAvecPalliers;
        public bool IsDepenseSansPalliers;
        public bool IsFidelPassageOptionJour;
        public bool IsOptionDate;

        public float ValeurCheque = 0;
        
        /// <summary>
        /// total de points gagnés à la création d'un compte
        /// </summary>
        public int PointsCreation;
        /// <summary>
        /// total de points gagnés quand on a été parrainé
        /// </summary>
        public int PointsParrainage;
        /// <summary>
        /// total de points crédités pour 1 euros dépensé
        /// </summary>
        public float PointsParEuros;
        /// <summary>
        /// total de euros généré par point crédité
        /// </summary>
        public float PointsVersEuros;
        /// <summary>
        /// pour un passage, nb de points crédités
        /// </summary>
        public int PointsAuPassage;
        /// <summary>
        /// nb de jours pas le client ne peut revenir pour gagner des points bonus
        /// </summary>
        public int DelaiPassage;
        /// <summary>
        /// nb de points au passage selon le jour de passage
        /// </summary>
        public int[] PointsJoursSemaine;
        /// <summary>
        /// date de validité des points d'une fidelisation exceptionnelle
        /// </summary>
        public DateTime FideliserDate = new DateTime(1900, 01, 01);
        /// <summary>
        /// Points returned instead of the usual passage points on the day that starts at
        /// FideliserDate, when IsOptionDate is set.
        /// </summary>
        public int FideliserDatePoints;

        /// <summary>
        /// Pairs of bound and points separated by ';', e.g. "50;10;100;25": a spend below 50 €
        /// earns 10 points, below 100 € earns 25, anything higher the rate-based points.
        /// </summary>
        public string PallierDepenseListe;

        /// <summary>
        /// Wraps _fideliser; InitFidelite sets it to IsPassage || IsDepense, and
        /// FideliserDepensePassage credits nothing while it is false.
        /// </summary>
        public bool DoitFideliser
        {
            get { return _fideliser; }
            set { _fideliser = value; }
        }
        public bool ShowCadeauDepense
        {
            get { return _show_cadeau_depense; }
            set { _show_cadeau_depense = value; }
        }
        public bool ShowCadeauPassage
        {
            get { return _show_cadeau_passage; }
            set { _show_cadeau_passage = value; }
        }
        public bool ShowFicheClient
        {
            get { return _show_fiche_client; }
            set { _show_fiche_client = value; }
        }

        //SMS FIDELITE SEUIL
        //Si 1 Activation sms fid seuil
        public bool IsSmsFidelite;
        //Valeur du seuil pour declenchement du sms
        public int SmsFideliteSeuil;
        //si 1 remet les points a zero lors de l'envoi du sms
        public bool SmsFideliteRAZ;


        //permet d'identifiter un PV en particulier
        public User _user;
        public int CodeEtablissement;

        /// <summary>
        /// Scheme name; it also keys every parametres_communs lookup and the client gift column
        /// names.
        /// </summary>
        public string TypeFidel;

        //L'age minimal
        public int AgeMinimal;
        //L'age maximal
        public int AgeMaximal;

        /// <summary>
        /// True for the scheme named by an empty string whatever its modes; for any other scheme,
        /// true only when it is passage or spending based.
        /// </summary>
        public bool ClientDoitFidéliser;

        private bool _fideliser = true;
        private bool _show_cadeau_passage = true;
        private bool _show_cadeau_depense = true;
        private bool _show_fiche_client = true;

        /// <summary>
        /// Only Fidelite(Client) sets it; FideliserDepensePassage and CheckSendSmsFideliteSeuil
        /// read its Code and row, so they need an instance built from a client.
        /// </summary>
        public Client ClientFid = null;
        
        /// <summary>
        /// Filled by InitFidelite; stays null unless the scheme is local and its gift parameter has
        /// at least five fields.
        /// </summary>
        public CadeauItem[] CadeauxDepenseListe = null;
        public CadeauItem[] CadeauxPassageListe = null;

        public string CnilTexte = "";

        /// <summary>
        /// Uses the scheme configured for the session.
        /// </summary>
        public Fidelite()
        {
            string TypeFidel = mySession.Conf.FidelisationAssociee;
            InitFidelite(TypeFidel);
        }

        public Fidelite(string typeFidel)
        {
            InitFidelite(typeFidel);
        }
        /// <summary>
        /// The client is stored before InitFidelite runs, so the gift items built there can read
        /// this client's gift flags.
        /// </summary>
        public Fidelite(Client client)
        {
            ClientFid = client;
            InitFidelite(client.TypeFidel);
        }

        ~Fidelite()
        {
            mySession.Cbdd.Dispose();
        }

        /// <summary>
        /// Takes the first scheme whose name matches exactly; an unknown name throws, which makes
        /// the constructor fail.
        /// </summary>
        private void InitFidelite(string typeFidel)
        {
            TypeFidel = typeFidel;

            OneFidelite of = null;

            for (int i = 0; i < mySession.AllFidelites.Count; i++)
            {
                if (mySession.AllFidelites[i].TypeFidel == typeFidel)
                {
                    of = mySession.AllFidelites[i];
                    break;
                }
            }
            if (of == null)
                throw new Exception("Erreur sur la fidelisation du client");

            CodeEtablissement = mySession.ParamsCommuns.CodeEtablissement;

            _fideliser = true;
            this.IsPassage = of.IsPassage;
            this.IsDepense = of.IsDepense;
            // A scheme with neither mode leaves crediting disabled, overriding the true set just
            // above.
            DoitFideliser = IsPassage || IsDepense;
            this.IsFidel_Courriers = of.IsFidel_Courriers;
            this.IsFidel_Local = of.IsFidel_Local;
            this.IsPointsVersEuros =  of.IsPointsVersEuros;
            this.isDepenseAvecPalliers = of.isDepenseAvecPalliers;
            this.IsDepenseSansPalliers = of.IsDepenseSansPalliers;
            this.IsFidelPassageOptionJour = of.IsFidelPassageOptionJour;
            this.IsOptionDate = of.IsOptionDate;

            this.PointsParEuros = of.PointsParEuros;
            this.PointsVersEuros = of.PointsVersEuros;
            this.PointsCreation = of.PointsCreation;
            this.PointsParrainage = of.PointsParrainage;
            this.PointsAuPassage = of.PointsAuPassage;
            this.DelaiPassage = of.DelaiPassage;
            this.ValeurCheque = of.ValeurCheque;
            // Indexes 0 to 6 hold Monday to Sunday, the order RecupererPointsACrediterAuPassage
            // reads them in.
            this.PointsJoursSemaine = new int[12];
            for (int i = 0; i < 7; i++)
                this.PointsJoursSemaine[i] = of.PointsJoursSemaine[i];

            this.FideliserDate = of.FideliserDate;
            this.FideliserDatePoints = of.FideliserDatePoints;
            this.PallierDepenseListe = of.PallierDepenseListe;

            //sms
            IsSmsFidelite = of.IsSmsFidelite;
            //Valeur du seuil pour déclenchement du sms
            SmsFideliteSeuil = of.SmsFideliteSeuil;
            //si 1 remet les points a zero lors de l'envoi du sms
            SmsFideliteRAZ = of.SmsFideliteRAZ;

            // Must follow the IsFidel_Local assignment, which GetCadeauListe checks before parsing
            // anything.
            GetCadeauListe(TypeTicket.Passage, GetValueFromParamCommun("fidel_passage_cadeau_liste"), out CadeauxPassageListe);
            GetCadeauListe(TypeTicket.Depense, GetValueFromParamCommun("fidel_depense_cadeau_liste"), out CadeauxDepenseListe);

            this.AgeMaximal = of.AgeMaximal;
            this.AgeMinimal = of.AgeMinimal;

            // Reads the consent text directly from TexteRtf; with no row for this scheme,
            // CnilTexte stays empty.
            string SQL = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = 'fidel_local_bon_cnil' AND TypeFidel = " + mySession.Cbdd.SqlText(TypeFidel);
            DataRow dr = mySession.Cbdd.GetDataRow(SQL);
            if (dr != null)
                this.CnilTexte = dr[0].ToString();


            if (typeFidel != "")
                ClientDoitFidéliser = IsPassage || IsDepense;
            else
                ClientDoitFidéliser = true;
            
            // Starts with zeroed values so LastFid is never null after construction.
            this.LastFid = new LastFidStruct();
        }
 
        /// <summary>
        /// The parameter holds groups of five ';'-separated fields
        /// (name;threshold;reset;print;ticket). With 12 fields the array gets 12 / 5 = 2 slots and
        /// the incomplete trailing group is skipped.
        /// </summary>
        private void GetCadeauListe(TypeTicket TpTicket, string Param, out CadeauItem[] CdLst)
        {
            CdLst = null;
            // Non-local schemes get no gifts and the out array stays null.
            if (!this.IsFidel_Local)
                return;

            string[] ParamSplit = Param.Split(';');
            if (ParamSplit.Length < 5)
                return;

            CdLst = new CadeauItem[ParamSplit.Length / 5];
            int k = 0;
            for (int i = 0; i + 4 < ParamSplit.Length; i += 5)
            {
                // Each item gets the whole parameter string and its group index, plus its own five
                // fields joined again with ';'.
                CdLst[k++] = new CadeauItem(this, Param, i / 5, TpTicket, ParamSplit[i] + ";" + ParamSplit[i + 1] + ";" + ParamSplit[i + 2] + ";" + ParamSplit[i + 3] + ";" + ParamSplit[i + 4]);
            }
        }

        /// <summary>
        /// Queues a loyalty SMS in jobs_manuels when the given balance reaches SmsFideliteSeuil.
        /// With SmsFideliteRAZ it queues one SMS per threshold step and deducts the threshold and
        /// its points each time; without it, it queues once and flags the client with fid_seuil_cli
        /// = 1 so later calls stop early.
        /// </summary>
        public void CheckSendSmsFideliteSeuil(float Solde)
        {
            try
            {
                if (!IsSmsFidelite)
                    return;
                // A zero threshold turns the feature off.
                if (SmsFideliteSeuil == 0)
                    return;
                if (Solde < SmsFideliteSeuil)
                    return;

                // Example with reset, threshold 50, 0.5 € per point and balance 120: first pass
                // queues an SMS and leaves 70 and 100 fewer points, second pass leaves 20 and
                // another 100 fewer points, then the loop ends.
                while (Solde > SmsFideliteSeuil)
                {
                    // A new command each pass keeps the parameters from being added twice.
                    using (System.Data.SqlClient.SqlCommand cmd = new SqlCommand())
                    {
                        DataRow DtCli = mySession.Cbdd.GetDataRow("SELECT fid_seuil_cli FROM Clients WHERE id_cli = " + ClientFid.Code.ToString());
                        // A null row ends the method through the logging catch below, with nothing
                        // queued.
                        if (DtCli == null)
                        {
                            throw new Exception("La colonne fid_seuil_cli[Clients] n'a pas été trouvée dans la table [Clients]");
                        }
                        // Without reset, a client already flagged has had the SMS, so none is
                        // queued again.
                        if (!this.SmsFideliteRAZ)
                        {
                            if (DtCli["fid_seuil_cli"].ToString() == "1")
                                return;
                        }

                        //Insert le sms dans jobs_manuels 
                        string message = mySession.ParamsCommuns.GetValueFromParamCommun("sms_option_fid_message", "");
                        cmd.CommandText = "INSERT INTO jobs_manuels(type_job,date_job,modele_job,clients_job, designation_job) VALUES(@type,@date,@modele,@clients, @designation);";
                        
                        cmd.Parameters.Add(new SqlParameter("@type", Convert.ToInt32(Names.TypeJobManual.SmsFid)));
                        cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                        cmd.Parameters.Add(new SqlParameter("@modele", message));
                        cmd.Parameters.Add(new SqlParameter("@clients", ClientFid.Code.ToString()));
                        cmd.Parameters.Add(new SqlParameter("@designation", "Fidélité"));

                        // An ExecuteCommand result of -1 counts as failure, here and in
                        // FideliserDepensePassage.
                        if (mySession.Cbdd.ExecuteCommand(cmd) == -1)
                        {
                            throw new Exception("Problème sur l'insertion de la table [jobs_manuels]");
                        }
                        
                        if(SmsFideliteRAZ)
                        {
                            // Breaking matters here: the balance is only reduced further down, so
                            // without a point value the loop would keep queueing.
                            if (this.PointsVersEuros == 0)
                                break;
                            // Points to remove for one threshold step, e.g. threshold 50 with 0.5
                            // euro per point gives 100. A fractional result, e.g. 50 / 0.3, is
                            // truncated.
                            int PtToRaz = (int)(this.SmsFideliteSeuil / this.PointsVersEuros);
                            // Same reason: with zero points to remove, the loop ends after this
                            // SMS instead of repeating.
                            if (PtToRaz == 0)
                                break;

                            Solde -= this.SmsFideliteSeuil;

                            // The locally reduced balance is written back with its decimal comma
                            // turned into a dot for SQL; the flag is cleared and need_sync_cli set
                            // in the same statement.
                            string request = "UPDATE Clients SET fid_seuil_cli = 0, solde_cli = " + Solde.ToString().Replace(",", ".") + ", points_cli = points_cli - " + PtToRaz + ", need_sync_cli = 1 WHERE id_cli = " + ClientFid.Code.ToString();
                            mySession.Cbdd.ExecuteNonQuery(request);
                        }
                        else//pas de raz points
                        {
                            // The flag stops repeat sends on later calls; the loop must break
                            // because the balance is not reduced in this branch.
                            mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET fid_seuil_cli = 1 WHERE id_cli = " + ClientFid.Code.ToString());
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // All failures, including those thrown above, are logged and swallowed, so callers
                // never receive an exception from here.
                _error.WriteError("ToolBox.CheckSendSmsFideliteSeuil", e, false);
            }
        }

        /// <summary>
        /// Default result is montant × PointsParEuros truncated, e.g. 23.7 € at 2 points per euro
        /// gives 47, and it is replaced only when the tier table applies.
        /// </summary>
        public int RecupererPointsACrediterALaDepense(double fMontant)
        {
            try
            {
                int iPoints = (int)(fMontant * this.PointsParEuros);
                if (!this.IsDepense)
                    return iPoints;
                if (this.PointsParEuros == 0)
                    return iPoints;

                if (IsDepenseSansPalliers)
                    return iPoints;

                if (!this.isDepenseAvecPalliers)
                    return iPoints;

                if (this.PallierDepenseListe == "")
                    return iPoints;

                string[] ParamSplit = PallierDepenseListe.Split(';');
                // A single field uses montant × PointsVersEuros truncated instead of a tier
                // lookup.
                if(ParamSplit.Length < 2)
                    return (int)(fMontant * this.PointsVersEuros);

                // Pairs are read in order and the points of the first bound above the whole-euro
                // amount are returned, so bounds must ascend; 49.90 € against bound 50 counts as
                // 49. Pairs that fail to parse are skipped and a trailing odd field is ignored.
                for (int i = 0; i < ParamSplit.Length; i++)
                {
                    if (i % 2 != 0)
                        continue;
                    if (i + 1 >= ParamSplit.Length)
                        continue;
                    int Bound = 0;
                    int Recu = 0;
                    if (!int.TryParse(ParamSplit[i], out Bound))
                        continue;
                    if (!int.TryParse(ParamSplit[i + 1], out Recu))
                        continue;
                    if ((int)fMontant < Bound)
                        return Recu;
                }
                
                // Amounts at or above every bound earn the rate-based points.
                return iPoints;
            }
            catch (Exception e)
            {
                _error.WriteError("ToolBox.RecupererPointsACrediterALaDepense", e, false);
                // Any exception credits nothing.
                return 0;
            }
        }

        /// <summary>
        /// Priority is the dated bonus on its day, then the weekday table, then the flat
        /// PointsAuPassage; non-passage schemes get 0.
        /// </summary>
        public int RecupererPointsACrediterAuPassage()
        {

            if (!this.IsPassage)
                return 0;

            if (IsOptionDate)
            {
                // Whole days since FideliserDate are rounded down, so only a time within 24 hours
                // after it counts as day 0.
                if ((int)Math.Floor(DateTime.Now.Subtract(this.FideliserDate).TotalDays) == 0)
                {
                    return FideliserDatePoints;
                }
            }

            if (IsFidelPassageOptionJour)
            {
                // Monday is index 0 here, whereas DayOfWeek numbers Sunday as 0.
                switch (DateTime.Now.DayOfWeek)
                {
                    case DayOfWeek.Monday: return this.PointsJoursSemaine[0];
                    case DayOfWeek.Tuesday: return this.PointsJoursSemaine[1];
                    case DayOfWeek.Wednesday: return this.PointsJoursSemaine[2];
                    case DayOfWeek.Thursday: return this.PointsJoursSemaine[3];
                    case DayOfWeek.Friday: return this.PointsJoursSemaine[4];
                    case DayOfWeek.Saturday: return this.PointsJoursSemaine[5];
                    case DayOfWeek.Sunday: return this.PointsJoursSemaine[6];
                }
            }

            return this.PointsAuPassage;
        }
               
        /// <summary>
        /// Builds the historique info text, e.g. Montant 20, Points 40, SoldeHis 2 gives "+20€
        /// dépensés : +40 points, +2€"; passage schemes say "crédités" instead, and a scheme with
        /// neither mode gets an empty string.
        /// </summary>
        public string GetOperationInHis(DateTime date, Single Montant, Int32 Points, Single SoldeHis)
        {
            string Infos = "";
            if (this.IsDepense)
            {
                //Soldes
                Infos = "+" + Montant + "€ dépensés : +" +
                    Points + " points, +" + SoldeHis + "€";
            }

            if (this.IsPassage)
            {
                //Soldes
                Infos = "+" + Montant + "€ crédités : +" +
                        Points + " points, +" + SoldeHis + "€";
            }
            return Infos;
        }
 
        /// <summary>
        /// Credits the bound client for one visit or spend and returns the points and euros added;
        /// Ok is true only when the database command succeeded.
        /// </summary>
        public Fidelite.Result FideliserDepensePassage(DateTime date, float montant = 0, TypeHis tpHis = TypeHis.Tous)
        {
            try
            {
                // Both are reset first so an early return reports zeros and leaves no stale
                // LastFid.
                this._result = new Result();
                this.LastFid = new LastFidStruct();

                //on vérifie l'option pour savoir si on fidélise (dans le cas pos l'option ne permet pas de fic prendre en
                //compte les depenses)
                if (!this._fideliser)
                    return this._result;

                // Initial totals come from this cached row, not from a fresh query.
                DataRow drClient = this.ClientFid.RowCli;
                float fEurosGeneres = this.PointsVersEuros;
                float _soldeInitial = 0;
                int _pointsInitiaux = 0;
                int _pointsAAjouter = 0;

                if (this.IsDepense)
                    _pointsAAjouter = RecupererPointsACrediterALaDepense(montant);
                if (this.IsPassage)
                {
                    _pointsAAjouter = RecupererPointsACrediterAuPassage();
                    // For passages the points stand in for the amount, so valeur_his and the info
                    // text show the points.
                    montant = _pointsAAjouter;
                }

                // No points means nothing is written, not even a history line.
                if (_pointsAAjouter == 0)
                    return this._result;

                // Spending uses solde_cli and points_cli, passages the separate entree columns; a
                // value that fails to parse counts as 0.
                if (this.IsDepense)
                {
                    float.TryParse(drClient["solde_cli"].ToString(), out _soldeInitial);
                    int.TryParse(drClient["points_cli"].ToString(), out _pointsInitiaux);
                }
                if (IsPassage)
                {
                    float.TryParse(drClient["solde_entree_cli"].ToString(), out _soldeInitial);
                    int.TryParse(drClient["points_entree_cli"].ToString(), out _pointsInitiaux);
                }
                
                /***************
                 * Anciens calculs
                 * ***************/
                float _euroAGenerer = ((float)_pointsAAjouter) * fEurosGeneres;
                float _soldeFinal = _soldeInitial + _euroAGenerer;
                int _pointsFinaux = _pointsInitiaux + _pointsAAjouter;
                /***************************
                 * Fin anciens calculs
                 * *************************/
                
                string Header = GetOperationInHis(date, montant, _pointsAAjouter, _euroAGenerer);

                //On ajoute la ligne dans l'historique
                if (tpHis != TypeHis.Parrainage)
                    this.ClientFid.WriteVisiteInHistorique(date, TypeHis.Visite);
                // The historique insert and the client update share one command and its @id and
                // @date parameters, so a single ExecuteCommand runs both.
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = @"INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, solde_his, valeur_point_his, user_his, poste_his) VALUES(@id, @date, @type, @infos, @valeur, @solde_his, @valeur_point_his, @user_his, @poste_his); ";
                    string updateClientSql = "UPDATE clients SET solde_cli=@new_solde, points_cli=@new_points";
                    if (IsPassage)
                        updateClientSql = "UPDATE clients SET solde_entree_cli = @new_solde, points_entree_cli=@new_points";

                    // Both update variants also stamp derniere_visite_cli with the credited date
                    // and set need_sync_cli.
                    updateClientSql += ", derniere_visite_cli=@date, need_sync_cli=@sync WHERE id_cli=@id;";

                    cmd.Parameters.Add(new SqlParameter("@new_solde", _soldeFinal));
                    cmd.Parameters.Add(new SqlParameter("@new_points", _pointsFinaux));
                    cmd.Parameters.Add(new SqlParameter("@id", this.ClientFid.Code));
                    cmd.Parameters.Add(new SqlParameter("@sync", true));
                    cmd.Parameters.Add(new SqlParameter("@user_his", mySession.User.UserName));
                    cmd.Parameters.Add(new SqlParameter("@poste_his", mySession.Conf.Poste));
                    cmd.Parameters.Add(new SqlParameter("@infos", Header));
                    if (tpHis == TypeHis.Parrainage)
                        cmd.Parameters.Add(new SqlParameter("@type", (int)TypeHis.Parrainage));
                    else
                        cmd.Parameters.Add(new SqlParameter("@type", (int)(this.IsPassage ? TypeHis.Passage : TypeHis.Depense)));
                    cmd.Parameters.Add(new SqlParameter("@valeur", montant));
                    cmd.Parameters.Add(new SqlParameter("@solde_his", _euroAGenerer));
                    cmd.Parameters.Add(new SqlParameter("@valeur_point_his", fEurosGeneres));
                    // Ok is set from the command's outcome, so a failed execution reports failure.
                    this._result.Points = _pointsAAjouter;
                    this._result.Solde = _euroAGenerer;
                    cmd.Parameters.Add(new SqlParameter("@date", date));
                    cmd.CommandText += updateClientSql;
                    this._result.Ok = mySession.Cbdd.ExecuteCommand(cmd) != -1;
                }

                // LastFid keeps the totals from before this crediting and the points it added.
                this.LastFid.tmpPoints = _pointsInitiaux;
                this.LastFid.tmpSolde = _soldeInitial;
                this.LastFid.tmpPointsAAjouter = _pointsAAjouter;
                //ENVOI SMS SEUIL
                // The threshold is on the spending balance, which a passage does not change.
                CheckSendSmsFideliteSeuil(IsPassage ? this.ClientFid.SoldeDepense : _soldeFinal);
                // Reloads the client so RowCli reflects the new balance before the next crediting;
                // the client's new Fidelite keeps LastFid for the summary.
                this.ClientFid.InitClient(false);
                if (this.ClientFid.Fidelite != null) this.ClientFid.Fidelite.LastFid = this.LastFid;
                return this._result;
            }
            catch (Exception e)
            {
                // The partly filled _result is returned; Ok stays false unless the command had
                // already succeeded before the failure.
                _error.WriteError("Fideliser.Fideliser", e, false);
                return this._result;
            }
        }

        /// <summary>
        /// Outcome of one crediting: points and euros added, and whether the write succeeded.
        /// </summary>
        public class Result
        {
            public int Points = 0;
            public float Solde = 0;
            public bool Ok = false;
        }
        
        /// <summary>
        /// Client's points and balance before the latest crediting, and the points it added.
        /// </summary>
        public class LastFidStruct
        {
            public int tmpPointsAAjouter = 0;
            public int tmpPoints = 0;
            public float tmpSolde = 0;
        }

        /// <summary>
        /// Returns the highest-threshold gift the client's total has reached, scanning from the
        /// end, so the list must be sorted by ascending threshold. Total is the client's balance in
        /// the given column, whatever the mode.
        /// </summary>
        private CadeauItem GetCadeauListe(Client client, CadeauItem[] lst, string Param)
        {
            // The client row is read again so Param can name any Clients column holding the total.
            DataRow dr = mySession.Cbdd.GetDataRow("SELECT * FROM Clients WHERE id_cli = " + client.Code.ToString());
            if (dr == null)
                return null;
            if (!this.IsFidel_Local)
                return null;

            if (lst == null)
                return null;

            float Total = 0;
            // A null or non-numeric total yields no gift.
            if (!float.TryParse(dr[Param].ToString(), out Total))
                return null;

            for (int i = lst.Length - 1; i >= 0; i--)
            {
                // With thresholds 100, 200 and 300 and a total of 250, the 300 entry is skipped
                // and the 200 gift returned.
                if (Total < lst[i].Seuil)
                    continue;

                return lst[i];
            }
            return null;
        }

        /// <summary>
        /// One gift entry parsed from a five-field group; it keeps its parent scheme so it can read
        /// and update the bound client's gift flag.
        /// </summary>
        public class CadeauItem
        {
            /// <summary>
            /// Parent qui contient les informations sur la fidelite
            /// </summary>
            private Fidelite ParentFidelite;

            /// <summary>
            /// Index du cadeau dans la liste des cadeaux
            /// </summary>
            private Int32 Index;

            /// <summary>
            /// Type du Cadeau passage ou depense
            /// </summary>
            private TypeTicket TpTicket;

            /// <summary>
            /// La chaine de la liste des cadeau
            /// </summary>
            private string ParamListe = "";

            /// <summary>
            /// le nom du parametre Passage ou Depense
            /// </summary>
            private string NomParam = "";

            /// <summary>
            /// N'est pas vide si un cadeau est deja deja crédité
            /// </summary>
            public string Cadeau = "";
            /// <summary>
            /// valeur du seuil
            /// </summary>
            public Int32 Seuil = -1;
            /// <summary>
            /// si 1, on met le solde et les points à zero
            /// </summary>
            public bool Raz = false;
            /// <summary>
            /// si 1 cadeau est déja donné
            /// </summary>
            public bool CadeauDone = false;
            /// <summary>
            /// Valeur du ticket
            /// </summary>
            public string Ticket = "";
            /// <summary>
            /// si vrai imprime le ticket du cadeau
            /// </summary>
            public bool PrintTicket = false;


            /// <summary>
            /// Constructeur d'un cadeau en fonction de la fidelite
            /// </summary>
            /// <param name="fid"></param>
            /// <param name="paramListe"></param>
            /// <param name="index"></param>
            public CadeauItem(Fidelite fid, string paramListe, int index, TypeTicket Tp, string Value)
            {
                this.TpTicket = Tp;
                NomParam = (this.TpTicket == TypeTicket.Passage) ? "fidel_passage_cadeau_liste" : "fidel_depense_cadeau_liste";
                ParentFidelite = fid;

                ParamListe = paramListe;
                Index = index;

                string[] _param = Value.Split(';');
                // Fewer than five fields leave the defaults: empty name, threshold -1, no reset,
                // no print, not done.
                if (_param.Length < 5)
                    return;

                this.Cadeau = _param[0];
                // An unparsable threshold becomes 0, because TryParse sets its out value to 0 on
                // failure.
                Int32.TryParse(_param[1], out Seuil);
                Raz = _param[2] == "1";
                PrintTicket = _param[3] == "1";
                // Runs one query per gift at construction, using the parent's TypeFidel and
                // client.
                CadeauDone = GetCadeauDone();
                Ticket = _param[4];
            }


            /// <summary>
            /// The flag column is named by WO.GetColumnFidelCliName from scheme and gift name; both
            /// "1" and "True" count as done, so integer and bit columns both work. Any failure,
            /// including no bound client, gives false.
            /// </summary>
            private bool GetCadeauDone()
            {
                try
                {
                    string SQL = "SELECT " + WO.GetColumnFidelCliName(ParentFidelite.TypeFidel, Cadeau) + " FROM Clients WHERE id_cli = " + ParentFidelite.ClientFid.Code;
                    DataRow dr = mySession.Cbdd.GetDataRow(SQL);
                    if (dr == null)
                        return false;
                    return dr[0].ToString() == "1" || dr[0].ToString() == "True";
                }
                catch { return false; }
            }

            /// <summary>
            /// Permet de remettre a zero les points et l'historique d'un cadeau
            /// </summary>
            /// <param name="PointsVersEuros"> le paramètre des points vers euros</param>
            /// <returns></returns>
            public bool RazTicket(float PointsVersEuros)
            {
                // The Cadeaux row is written after the balance and flag change, whatever that step
                // returned.
                bool ret = RazSoldeEtpoints(PointsVersEuros);

                WriteInTableCadeaux();

                return ret;
            }

            /// <summary>
            /// With Raz, subtracts the threshold from the balance and threshold ÷ PointsVersEuros
            /// from the points, e.g. threshold 50 at 0.5 € per point removes 100 points, then
            /// clears the gift flags; without Raz it only marks this gift as done.
            /// </summary>
            private bool RazSoldeEtpoints(float PointsVersEuros)
            {
                string pointsColumn = "";
                string soldeColumn = "";

                if (TpTicket == TypeTicket.Passage)
                {
                    pointsColumn = "points_entree_cli";
                    soldeColumn = "solde_entree_cli";
                }
                if (TpTicket == TypeTicket.Depense)
                {
                    pointsColumn = "points_cli";
                    soldeColumn = "solde_cli";
                }

                if (Raz)
                {
                    string request = "UPDATE Clients SET " + pointsColumn + " = " + pointsColumn + " - " + mySession.Cbdd.SqlDouble(Seuil / PointsVersEuros) + ", " + soldeColumn + " = " + soldeColumn + " - " + Seuil.ToString() + " WHERE id_cli = " + ParentFidelite.ClientFid.Code.ToString();
                    mySession.Cbdd.ExecuteNonQuery(request);
                    // Passing "0" clears every gift flag of the scheme for this client, not just
                    // this gift's.
                    SetCadeauDone("0");
                    return true;
                }
                
                SetCadeauDone("1");
                return true;
            }
            /// <summary>
            /// Inserts by column position: date text, client id, ticket type, gift name, threshold,
            /// reset flag. SET DATEFORMAT dmy makes SQL Server read the date text as day, month,
            /// year.
            /// </summary>
            private void WriteInTableCadeaux()
            {
                string request = "SET DATEFORMAT dmy;INSERT INTO Cadeaux VALUES (" +
                    mySession.Cbdd.SqlText(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString()) + ", " +
                    ParentFidelite.ClientFid.Code.ToString() + ", " +
                    ((int)this.TpTicket).ToString() + ", " +
                    mySession.Cbdd.SqlText(Cadeau) + ", " +
                    Seuil.ToString() + "," +
                    (Raz ? "1" : "0") +
                    ")";
                mySession.Cbdd.ExecuteNonQuery(request);
            }

            /// <summary>
            /// With "1" only this gift's column is set. Any other value zeroes each Clients column
            /// whose name starts with "fidel_" plus the scheme name's hash code, with minus signs
            /// replaced by underscores.
            /// </summary>
            private void SetCadeauDone(string value)
            {
                string request = "";
                if (value == "1")
                {
                    request = "UPDATE Clients SET " + WO.GetColumnFidelCliName(ParentFidelite.TypeFidel, Cadeau) + " = " + value + " WHERE id_cli = " + ParentFidelite.ClientFid.Code;
                    mySession.Cbdd.ExecuteNonQuery(request);
                    CadeauDone = true;
                }
                else
                {
                    // The result is used only for its column list.
                    DataTable dt = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT TOP 1 * FROM Clients");
                    if (dt == null)
                        return;
                    foreach (DataColumn cols in dt.Columns)
                    {
                        if (!cols.ColumnName.StartsWith("fidel_" + ParentFidelite.TypeFidel.GetHashCode().ToString().Replace("-", "_")))
                            continue;
                        
                        request = "UPDATE Clients SET " + cols.ColumnName + " = 0 WHERE id_cli = " + ParentFidelite.ClientFid.Code;
                        mySession.Cbdd.ExecuteNonQuery(request);
                    }
                    CadeauDone = false;
                }
            }

            public string MiseEnFormeTicket(DataRow dtClient)
            {
                string ret = this.Ticket;
                
                foreach (DataColumn col in dtClient.Table.Columns)
                {
                    if (dtClient[col] == null)
                    {
                        ret = ret.Replace("[@" + col.ColumnName + "@]", "");
                        continue;
                    }

                    if (col.DataType != typeof(DateTime))
                    {
                        ret = ret.Replace("[@" + col.ColumnName + "@]", dtClient[col].ToString());
                        continue;
                    }

                    DateTime dt = new DateTime();
                    if (DateTime.TryParse(dtClient[col].ToString(), out dt))
                        ret = ret.Replace("[@" + col.ColumnName + "@]", dt.ToString("dd/MM/yyyy"));
                    else
                    {
                        ret = ret.Replace("[@" + col.ColumnName + "@]", dtClient[col].ToString());
                    }
                }

                ret = ret.ToLower().Replace("[@cadeau@]", Cadeau);
                ret = ret.ToLower().Replace("[@date@]", System.DateTime.Now.ToShortDateString() + " à " + System.DateTime.Now.ToShortTimeString());
                return ret;
            }
        }

        /// <summary>
        /// The two gift lists and the consent text are read from TexteRtf, every other parameter
        /// from str_param; a missing row gives an empty string. Failures are rethrown wrapped,
        /// unlike in the crediting methods, which log them.
        /// </summary>
        public string GetValueFromParamCommun(string ParamName)
        {
            try
            {
                string SQL = "";
                 if(ParamName == "fidel_depense_cadeau_liste" || ParamName == "fidel_passage_cadeau_liste" || ParamName == "fidel_local_bon_cnil")
                     SQL = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND TypeFidel = " + mySession.Cbdd.SqlText(this.TypeFidel);
                 else
                    SQL = "SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND TypeFidel = " + mySession.Cbdd.SqlText(this.TypeFidel);
                DataRow dr = mySession.Cbdd.GetDataRow(SQL);
                if (dr == null)
                    return "";
                return dr[0].ToString();
            }
            catch (Exception e)
            {
                throw new Exception("csFidelite.GetValueFromParamCommun", e);
            }
        }
        
        /// <summary>
        /// Writes str_param only and creates no row, so a parameter missing for this scheme stays
        /// missing.
        /// </summary>
        public void SetValueFromParamCommun(string ParamName, string value)
        {
            try
            {
                string SQL = "UPDATE parametres_communs SET str_param = " + mySession.Cbdd.SqlText(value) + "  WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND TypeFidel = " + mySession.Cbdd.SqlText(this.TypeFidel);
                mySession.Cbdd.ExecuteNonQuery(SQL);
            }
            catch (Exception e)
            {
                throw new Exception("csFidelite.GetValueFromParamCommun", e);
            }
        }

        public bool IsLocalAndPassage
        {
            get
            {
                return this.IsFidel_Local && this.IsPassage;
            }
        }

        public bool IsLocalAndDepense
        {
            get
            {
                return this.IsFidel_Local && IsDepense;
            }
        }

        public bool IsCourrierAndPassage
        {
            get
            {
                return this.IsFidel_Courriers && IsPassage;
            }
        }

        public bool IsCourrierAndDepense
        {
            get
            {
                return this.IsFidel_Courriers && this.IsDepense;
            }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Set by InitFidelite and on each crediting; FideliserDepensePassage also copies it onto
        /// the reloaded client's Fidelite.
        /// </summary>
        public LastFidStruct LastFid;
    }
}
