/*
 * Connects a checkout register to the loyalty and customer tables. Fidelisation either opens the
 * barcode scan dialog in one of three modes, or takes a known barcode and amount and credits
 * loyalty points with no scan dialog. FicheClient creates, updates or deletes customer rows keyed
 * by the register's integer id. Before inserting, it checks the name, civility and badge, finds or
 * creates the country row, and picks a loyalty programme. Each public operation catches its
 * exceptions and reports them through CodeRetour and ErrorMessage on the object it returns. The
 * shared mySession object supplies the database access, configuration, journal and error log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using FidelTools;
using telroNor;
using BeltaRo;
using Fidelite = telroNor.Fidelite;


namespace InterfaceWoCaisse
{
	public class Fidelisation
    {
        /// <summary>
        /// Only SetMontantCaisse writes this field, and it replaces it on each call so an earlier
        /// result does not carry over. The dialog-based methods return the dialog's own result and
        /// leave this field untouched.
        /// </summary>
        public Result ResultScan = new Result();

        public Fidelisation()
        {
            
        }

        /// <summary>
        /// Dans un magasin avec plusieurs caisses c'est l'autonome qui lance la saisie du code barre
        /// </summary>
        public Result FideliseAutonome()
        {
            // This is only a fallback. On success it is replaced by the dialog's result, so it is
            // returned as-is only after an exception.
            Result result = new Result();

            try
            {
                frmScanCodeGen frm = new frmScanCodeGen(TypeOperation.Autonome, null);
                // ShowDialog blocks until the form closes, so ResultScan read on the next step
                // already holds the final outcome of the scan.
                frm.ShowDialog();

               result = frm.ResultScan;
            }
            catch (Exception ex)
            {
                result.CodeRetour = TypeCodeRetour.Erreur;
                // Unlike FideliseCaisse, this path returns the message but writes no entry to the
                // error log.
                result.ErrorMessage = mySession.Error.GetFullErrorMessage(ex);
            }

            return result;
        }

        /// <summary>
        /// En mode caisse, c'est la caisse qui va faire lancer la saisie du numero de code-barre
        /// </summary>
        public Result FideliseCaisse()
        {
            Result result = new Result();

            try
            {
                frmScanCodeGen frm = new frmScanCodeGen(TypeOperation.Caisse, null);
                frm.ShowDialog();

                // The dialog's result is returned directly. The local result is reached only
                // through the catch block.
                return frm.ResultScan;
            }
            catch (Exception ex)
            {
                result.CodeRetour = TypeCodeRetour.Erreur;
                result.ErrorMessage = mySession.Error.GetFullErrorMessage(ex);
                mySession.Error.WriteError("FideliseCaisse", ex, false);
            }

            return result;
        }

        /// <summary>
        /// Connaissant le montant de la transaction on envoie l'info pour fidélisation sans HMI
        /// </summary>
        public Result SetMontantCaisse(string CodeBarre, double Montant) 
        {
            ResultScan = new Result();
            try
            {
                // Parsing the raw string gives Code, TypeCode and CodeClient, which drive every
                // branch below.
                telroNor.CodeBarre Bc = new telroNor.CodeBarre(CodeBarre);
                ResultScan.CodeBarre = Bc.Code;
                ResultScan.CodeRetour = TypeCodeRetour.Ok;
                ResultScan.Montant = Montant; //Même si le client n'est pas trouvé on renvoi quand même le montant initial

                // The journal entry is written before any branching, so every attempt is logged,
                // including ones for unknown clients.
                mySession.Journal.WriteJouralLog("SetMontantCaisse", "Badge = " + Bc.Code + " " + Environment.NewLine +
                                                                     "TypeCode = " + Bc.TypeCode.ToString() + " " + Environment.NewLine +
                                                                     "Montant = " + Montant.ToString());

                // Barcodes of type AutrePV skip the client lookup. The amount is sent as a float
                // through CommonWO, and the result is reported as type Internet with CodeRetour
                // still Ok.
                if (Bc.TypeCode == telroNor.CodeBarre.TypeCodeBarre.AutrePV)
                {
                    CommonWO.EnvoyerFidAutrePV(Bc, (float)Montant);

                    ResultScan.TypeCode = TypeCodeBarre.Internet;
                    return ResultScan;
                }

                telroNor.Client cli = new telroNor.Client(Bc.CodeClient, true);

                // A null RowCli means no client matches the badge. The result is Erreur with type
                // FideliteExterne, and Montant stays filled in.
                if (cli.RowCli == null)
                {
                    ResultScan.CodeRetour = TypeCodeRetour.Erreur;
                    ResultScan.ErrorMessage = "Aucun client ne correstond au badge scanné";
                    ResultScan.TypeCode = TypeCodeBarre.FideliteExterne;

                    mySession.Journal.WriteJouralLog("SetMontantCaisse", "Aucun client ne correstond au badge scann : " + Bc.Code + " - Montant : " + Montant.ToString("0.00"));
                    return ResultScan;
                }

                // The user is attached before the alert form and Fideliser run, because both go
                // through cli.Fidelite, which now carries this User.
                cli.Fidelite.User = new telroNor.User(mySession.User.pwd);
                Fidelite f = cli.Fidelite;

                // When enabled in configuration, this modal form blocks until closed, and only
                // then are the points credited.
                if (mySession.Conf.AfficherInfosManquantes)
                {
                    FrmAlerteInfosManquantes FormInfos = new FrmAlerteInfosManquantes(cli.Fidelite.User, cli);
                    FormInfos.ShowDialog();
                }

                // Fideliser reports success as a bool. On true, CodeRetour stays Ok as set at the
                // start, and only the type is added.
                if (f.Fideliser((float)Montant))
                {
                    ResultScan.TypeCode = TypeCodeBarre.Interne ;
                    return ResultScan;
                }
                else
                {
                    // The failure branch does not return here. It falls through to the final
                    // return with Erreur and type Interne.
                    mySession.Journal.WriteJouralLog("SetMontantCaisse", "Erreur ! Code client : " + f.ClientFid.Code.ToString() + " - Montant : " + Montant.ToString("0.00"));
                    ResultScan.TypeCode = TypeCodeBarre.Interne;
                    ResultScan.CodeRetour = TypeCodeRetour.Erreur;
                    ResultScan.ErrorMessage = "Erreur à la fidélisation";
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the operator and logged. CodeBarre and Montant keep
                // whatever values were set before the exception.
                string s = mySession.Error.GetFullErrorMessage(ex);
                MessageBox.Show("Erreur : " + s);
                mySession.Error.WriteError("SetMontantCaisse", ex, false);
                ResultScan.CodeRetour = TypeCodeRetour.Erreur;
                ResultScan.ErrorMessage = s;
            }
            return ResultScan;
        }
       
        /// <summary>
        /// FrmOrg is optional and is passed unchanged to the scan dialog opened in FicheClient
        /// mode.
        /// </summary>
        public Result AfficheFicheClient(Form FrmOrg = null) 
        {
            Result result = new Result();

            try
            {
                frmScanCodeGen frm = new frmScanCodeGen(TypeOperation.FicheClient, FrmOrg);
                frm.ShowDialog();

                return frm.ResultScan;
            }
            catch (Exception ex)
            {
                result.CodeRetour = TypeCodeRetour.Erreur;
                result.ErrorMessage = mySession.Error.GetFullErrorMessage(ex);
            }

            return result;
        }
 	}

    //*********************************************************************************************************
    public class FicheClientCaisse 
    {
        /// <summary>
        /// Civilite defaults to Mr. ManageFicheClientCaisse accepts only Mlle, Mme or Mr.
        /// </summary>
        public CiviliteClient Civilite = CiviliteClient.Mr;
        /// <summary>
        /// IdCaisse must parse as an int, or both FicheClient operations return Erreur.
        /// </summary>
        public string IdCaisse;
        /// <summary>
        /// Only Nom and Pays have non-null defaults. ManageFicheClientCaisse calls methods on
        /// Telephone, DateNaissance and Prenom directly, so null values there end in Erreur through
        /// the catch.
        /// </summary>
        public string Nom = "";
        public string Prenom;
        public string Adresse;
        public string CodePostal;
        public string Ville;
        public string Pays = "FRANCE";
        public string Indicatif;
        /// <summary>
        /// This accepts either an 8-character yyyyMMdd string or any text DateTime.TryParse
        /// understands. Anything else stores a null birth date.
        /// </summary>
        public string DateNaissance;
        public string Telephone;
        public string Mail;
        public string Societe;
        /// <summary>
        /// An empty Badge is allowed. Otherwise it must be a barcode that BeltaRo.CodeBarre reports
        /// as valid.
        /// </summary>
        public string Badge;
    }
    //*********************************************************************************************************
    public class ReturnFicheClientCaisse
    {
        public string IdCaisse;
        /// <summary>
        /// This receives the id_cli of the created, updated or deleted row.
        /// </summary>
        public string IdLanlerix;
        /// <summary>
        /// This is set only when the operator declines to create a second record with the same name
        /// and first name.
        /// </summary>
        public bool Doublon = false;
        /// <summary>
        /// Both FicheClient operations overwrite this with Valide right away, so NonTraite is never
        /// returned by them.
        /// </summary>
        public TypeCodeRetour CodeRetour = TypeCodeRetour.NonTraite ;
        public string ErrorMessage = "";
    }
    //*********************************************************************************************************
    public class FicheClient
    {
        /// <summary>
        /// This is assigned only on the insert path of ManageFicheClientCaisse, and it stays on the
        /// instance between calls.
        /// </summary>
        OneFidelite Fidel = null;

        public FicheClient()
        {
        }

        /// <summary>
        /// id_cli is read before the delete so it can be returned, and so the call fails with
        /// Erreur when no row has this register id.
        /// </summary>
        public ReturnFicheClientCaisse DeleteFicheClientCaisse(string IdCaisse)
        {
            ReturnFicheClientCaisse RetFicheClientCaisse = new ReturnFicheClientCaisse();
            RetFicheClientCaisse.CodeRetour = TypeCodeRetour.Valide; 

            try
            {
                int _IdCaisse;
                // A non-integer id fails before any query runs. Only the parsed integer is put
                // into the SQL text.
                if (!int.TryParse(IdCaisse, out _IdCaisse))
                {
                    throw new Exception("L'identifiant caisse n'est pas un entier");
                }

                string sql;
                sql = "SELECT id_cli FROM Clients WHERE id_caisse_cli = " + _IdCaisse.ToString() ;
                DataRow dr = mySession.Cbdd.GetDataRow(sql);
                if (dr == null) throw new Exception("Aucun client n'a été trouvé dans Weapon Office pour l'identifaint caisse N° " + IdCaisse);

                sql = "DELETE FROM Clients WHERE id_caisse_cli = " + _IdCaisse.ToString();
                mySession.Cbdd.ExecuteNonQuery(sql);

                RetFicheClientCaisse.CodeRetour = TypeCodeRetour.Valide;
                
                RetFicheClientCaisse.IdCaisse = IdCaisse;
                RetFicheClientCaisse.IdLanlerix = dr["id_cli"].ToString() ;

                mySession.Journal.WriteJouralLog("DeleteFicheClientCaisse", "IdCaisse : " + IdCaisse.ToString());
            }
            catch (Exception ex)
            {
                RetFicheClientCaisse.CodeRetour = TypeCodeRetour.Erreur;
                RetFicheClientCaisse.ErrorMessage = telroNor.Error.GetFullErrorMessage(ex);
                mySession.Error.WriteError("DeleteFicheClientCaisse", ex, false);
            }
            return RetFicheClientCaisse;
        }
        
        /// <summary>
        /// Returns the single configured programme without asking. With zero or several programmes,
        /// the operator picks one in FrmAskBarCode, and the caller treats a null pick as the
        /// general programme.
        /// </summary>
        private OneFidelite GetFidelite()
        {
            if (mySession.AllFidelites.Count() == 1)
            {
                return mySession.AllFidelites[0];
            }
            else
            {
                FrmAskBarCode frm = new FrmAskBarCode();
                frm.ShowDialog();

                return frm.Fidel ;
            }
        }
        
        /// <summary>
        /// Returns the id_pays, as a string, of the country named in FC.Pays, compared without
        /// regard to case. An unknown name is inserted in upper case along with FC.Indicatif. A
        /// blank Pays is rewritten on FC itself before the lookup.
        /// </summary>
        private string GetIdPays(FicheClientCaisse FC)
        {
            try
            {

                if (FC.Pays.Trim() == "") FC.Pays = "FRANCE";

                string sql = "SELECT * FROM Pays WHERE UPPER (lib_pays) = " + CBdd.SqlText(FC.Pays.ToUpper(), 0);
                DataRow dr = mySession.Cbdd.GetDataRow(sql);

                if (dr == null)
                {
                    // The insert and SELECT @@IDENTITY run as one batch, so the first cell of the
                    // result is the new id_pays. A null Indicatif is sent as DBNull.
                    sql = "INSERT INTO Pays VALUES (" + CBdd.SqlText(FC.Pays.ToUpper(), 0) + ", @Indicatif);" + Environment.NewLine +
                          "SELECT @@IDENTITY";

                    using (SqlCommand cmd = new SqlCommand(sql))
                    {
                        cmd.Parameters.AddWithValue("@Indicatif", (object)FC.Indicatif ?? DBNull.Value);
                        DataTable dt = mySession.Cbdd.GetDataTableFromCommand(cmd);
                        if (dt == null)
                        {
                            return "1"; // France le pays de base
                        }
                        else
                        {
                            return dt.Rows[0][0].ToString();
                        }
                    }
                }
                else
                {
                    return dr["id_pays"].ToString();
                }
            }
            catch(Exception ex)
            {
                // Any failure here, including a null Pays, reaches ManageFicheClientCaisse as this
                // exception, with the original kept as the inner exception.
                throw new Exception("Problème sur la recherche du pays", ex);
            }
        }
         
        /// <summary>
        /// Checks the input in a fixed order: register id, civility, name, then badge. It then
        /// inserts a new row when no client has this id_caisse_cli and updates the existing row
        /// otherwise. The first failed check becomes Erreur with its message.
        /// </summary>
        public ReturnFicheClientCaisse ManageFicheClientCaisse(FicheClientCaisse FC)
        {
            ReturnFicheClientCaisse RetFicheClientCaisse = new ReturnFicheClientCaisse();
            // sql is declared outside the try so the catch can log the last statement that was
            // built.
            string sql = "";

            try
            {
                RetFicheClientCaisse.CodeRetour = TypeCodeRetour.Valide;

                // Nom and Pays are normalised in place on the caller's object, so the caller sees
                // the upper-cased, trimmed values. A null Nom throws and becomes Erreur.
                FC.Nom = FC.Nom.ToUpper().Trim();
                FC.Pays = FC.Pays.ToUpper().Trim();

                int _IdCaisse = -1;
                if (!int.TryParse(FC.IdCaisse, out _IdCaisse))
                {
                    throw new Exception("L'identifiant caisse n'est pas un entier");
                }

                if (FC.Civilite != CiviliteClient.Mlle && FC.Civilite != CiviliteClient.Mme && FC.Civilite != CiviliteClient.Mr)
                {
                    RetFicheClientCaisse.CodeRetour = TypeCodeRetour.Erreur;
                    throw new Exception("La civilité est mal renseignée");
                }

                if (FC.Nom.Trim() == "")
                {
                    throw new Exception("Le nom du client n'est pas renseigné");
                }

                BeltaRo.CodeBarre cbBadge = new BeltaRo.CodeBarre(FC.Badge);
                if (cbBadge.EstCodeBarreValide())
                {
                    if (cbBadge.TypeCode != TypeCodeBarre.Interne && cbBadge.TypeCode != TypeCodeBarre.Internet && cbBadge.TypeCode != TypeCodeBarre.PriceMinister)
                    {
                        throw new Exception("Le code barre est mal renseigné");
                    }

                    if (cbBadge.TypeCode != TypeCodeBarre.Internet) // la verif de l'établissement n'est pas effectuee pour les cartes internet 
                    {
                        if (mySession.Conf.CodeEtablissement != cbBadge.CodeEtablissement)
                        {
                            throw new Exception("Ce badge ne correspond pas à cet établissement");
                        }
                    }

                    // A badge already stored is accepted only when its row has the same surname,
                    // compared without regard to case. So resending the same client passes, and a
                    // different surname is rejected.
                    sql = "SELECT * FROM Clients WHERE badge_cli = " + CBdd.SqlText(FC.Badge, 0);
                    DataRow dr = mySession.Cbdd.GetDataRow(sql);
                    if (dr != null)
                    {
                        if (dr["nom_cli"].ToString().ToUpper() != FC.Nom.ToUpper())
                        {
                            throw new Exception("Le badge '" + FC.Badge + "' attribué à " + FC.Nom + " " + FC.Prenom + " est déjà utilisé " +
                                                " Pour le client '" + dr["nom_cli"].ToString() + " " + dr["prenom_cli"].ToString() + "'");
                        }
                    }
                }
                else
                {
                    // An invalid barcode is tolerated only when Badge is exactly the empty string.
                    if (FC.Badge != "")
                    {
                        throw new Exception("Le code barre est mal renseigné");
                    }
                }

                // Pour préparer adresse
                String[] Adresse = new string[2] { FC.Adresse, "" };
                // Long addresses are split at 45 characters. For example, a 60-character address
                // puts characters 0–44 in adresse_cli and the remaining 15 in adresse_2_cli.
                // Shorter ones leave the second part "".
                if (Adresse[0] != null && Adresse[0].Length > 45)
                {
                    Adresse[1] = Adresse[0].Substring(45);
                    Adresse[0] = Adresse[0].Substring(0, 45);
                }

                // One leading zero is removed, so "0612345678" becomes "612345678". A null
                // Telephone throws here.
                if (FC.Telephone.StartsWith("0")) FC.Telephone = FC.Telephone.Substring(1);

                // Préparation des données
                string _Civ = (FC.Civilite == CiviliteClient.Mlle ? "1" : (FC.Civilite == CiviliteClient.Mme ? "3" : (FC.Civilite == CiviliteClient.Mr ? "2" : "4")));
                // Civility maps to the stored code Mlle "1", Mr "2", Mme "3". Sex is "F" for Mlle
                // and Mme and "M" for Mr.
                string _Sex = (FC.Civilite == CiviliteClient.Mlle ? "F" : (FC.Civilite == CiviliteClient.Mme ? "F" : (FC.Civilite == CiviliteClient.Mr ? "M" : "X")));
                // This runs before the duplicate-name prompt, so a new country row can be inserted
                // even when creating the client is declined afterwards.
                string _Pays = GetIdPays(FC);
                string _Naissance = null;
                // An 8-character value is reordered as day/month/year, so "19850312" becomes
                // "12/03/1985" before parsing.
                if (FC.DateNaissance.Length == 8) FC.DateNaissance = FC.DateNaissance.Substring(6, 2) + "/" +
                                                                     FC.DateNaissance.Substring(4, 2) + "/" +
                                                                     FC.DateNaissance.Substring(0, 4);
                DateTime dateval = new DateTime(1900, 1, 1);
                // The parsed date is rebuilt with the current culture's short date and time
                // formats. When parsing fails, _Naissance stays null.
                if (DateTime.TryParse(FC.DateNaissance, out dateval)) _Naissance = dateval.ToShortDateString() + " " + dateval.ToShortTimeString();

                // Validation des donnée suite 
                sql = "SELECT id_cli FROM Clients WHERE id_caisse_cli = " + _IdCaisse.ToString();
                // Whether a row exists for this register id decides between the insert branch and
                // the update branch.
                DataRow dr0 = mySession.Cbdd.GetDataRow(sql);
                if (dr0 == null)
                {
                    // Nom is already upper case. Prenom is upper-cased here, so a null Prenom
                    // throws. The duplicate check only runs when creating.
                    sql = "SELECT * FROM Clients WHERE UPPER (nom_cli) = " + CBdd.SqlText(FC.Nom, 0) + 
                          " AND UPPER (prenom_cli) = " + CBdd.SqlText(FC.Prenom.ToUpper(), 0);
                    DataRow dr = mySession.Cbdd.GetDataRow(sql);
                    if (dr != null)
                    {
                        string msg = "Une fiche existe déjà pour ce nom et prénom : " + Environment.NewLine +
                            dr["nom_cli"].ToString() + " " + dr["prenom_cli"].ToString() + Environment.NewLine +
                            "à l'adresse " + dr["adresse_cli"].ToString() + " " + Environment.NewLine +
                            dr["cp_cli"].ToString() + " " + dr["ville_cli"].ToString() + Environment.NewLine +
                            Environment.NewLine + "Voulez-vous créer tout de même cette fiche ?";

                        // Answering No marks Doublon and aborts with an exception, so the caller
                        // gets Erreur with Doublon true. Answering Yes continues with the insert.
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            RetFicheClientCaisse.Doublon = true;
                            throw new Exception("La fiche pour le client '" + dr["nom_cli"].ToString() + " " + dr["prenom_cli"].ToString() + "' existe déjà");
                        }
                    }

                    // The loyalty programme is chosen only when creating. The update branch leaves
                    // TypeFidel_cli unchanged.
                    Fidel = GetFidelite();
                    string Fd = (Fidel == null ? BeltaRo.Fidelite.TYPE_FIDELISATION_GENERAL : Fidel.TypeFidel);

                    // SET DATEFORMAT dmy makes SQL Server read the day-first date strings built
                    // above. need_sync_cli is set to 1, and the closing SELECT @@IDENTITY returns
                    // the new id_cli in the same batch.
                    sql = "SET DATEFORMAT dmy;" + Environment.NewLine +
                          "INSERT INTO Clients (id_caisse_cli, creation_cli, civilite_cli, sexe_cli, nom_cli, prenom_cli, adresse_cli, adresse_2_cli, cp_cli, ville_cli, pays_cli, naissance_cli, gsm_cli, mail_cli, societe_cli, etablissement_cli, badge_cli, TypeFidel_cli, need_sync_cli) VALUES (" + Environment.NewLine +
                          _IdCaisse.ToString() + ", " + Environment.NewLine +
                          CBdd.SqlText(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), 0) + "," + Environment.NewLine +
                          _Civ + "," + Environment.NewLine +
                          CBdd.SqlText(_Sex, 0) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.Nom, 40) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.Prenom, 40) + "," + Environment.NewLine +
                          CBdd.SqlText(Adresse[0], 45) + "," + Environment.NewLine +
                          CBdd.SqlText(Adresse[1], 45) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.CodePostal,0) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.Ville, 30) + "," + Environment.NewLine +
                          CBdd.SqlText(_Pays, 0) + "," + Environment.NewLine +
                          CBdd.SqlText(_Naissance, 0) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.Telephone, 16) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.Mail, 100) + "," + Environment.NewLine +
                          CBdd.SqlText(FC.Societe, 30) + ", " + Environment.NewLine +
                          CBdd.SqlText(mySession.Conf.Poste, 50) + ", " + Environment.NewLine +
                          CBdd.SqlText(FC.Badge, 13) + ", " + Environment.NewLine +
                          CBdd.SqlText(Fd, 0) + ", " + Environment.NewLine +
                          "1);" + Environment.NewLine +
                          "SELECT @@IDENTITY";

                    using (SqlCommand cmd = new SqlCommand(sql))
                    {
                        DataTable dt = mySession.Cbdd.GetDataTableFromCommand(cmd);
                        // A null table means the creation failed. The exception turns it into
                        // Erreur, and the SQL is logged.
                        if (dt == null) throw new Exception("Erreur à la création de la fiche client !");
                        RetFicheClientCaisse.IdCaisse = FC.IdCaisse;
                        RetFicheClientCaisse.IdLanlerix = dt.Rows[0][0].ToString();

                        // ChampAssocie names a column on the new row that is set to 1 when the
                        // chosen programme defines one.
                        if (Fidel != null && Fidel.ChampAssocie != "")
                        {
                            sql = "UPDATE Clients set " + Fidel.ChampAssocie + " = 1 WHERE id_cli = " + RetFicheClientCaisse.IdLanlerix;
                            mySession.Cbdd.ExecuteNonQuery(sql);
                        }

                        if (mySession.Conf.ChampPersoAssocies != null)
                        {
                            // Each column listed in configuration is also set to 1 on the new row,
                            // one UPDATE per column.
                            foreach (string s in mySession.Conf.ChampPersoAssocies)
                            {
                                sql = "UPDATE Clients set " + s + " = 1 WHERE id_cli = " + RetFicheClientCaisse.IdLanlerix;
                                mySession.Cbdd.ExecuteNonQuery(sql);
                            }
                        }

                        mySession.Journal.WriteJouralLog("ManageFicheClientCaisse", "Création du client : " + FC.Nom + " " + FC.Prenom + " : IdCaisse = " + FC.IdCaisse.ToString());
                        return RetFicheClientCaisse;
                    }
                }
                else
                {
                    // The update rewrites the contact fields, sets maj_cli and need_sync_cli. It
                    // leaves sexe_cli, creation_cli, etablissement_cli and TypeFidel_cli as
                    // stored, even when the civility changes.
                    sql = "SET DATEFORMAT dmy;" + Environment.NewLine +
                          "UPDATE Clients SET " + Environment.NewLine +
                          "maj_cli = " + CBdd.SqlText(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), 0) + "," + Environment.NewLine +
                          "civilite_cli = " + _Civ + "," + Environment.NewLine +
                          "nom_cli = " + CBdd.SqlText(FC.Nom, 40) + "," + Environment.NewLine +
                          "prenom_cli = " + CBdd.SqlText(FC.Prenom, 40) + "," + Environment.NewLine +
                          "adresse_cli = " + CBdd.SqlText(Adresse[0], 45) + "," + Environment.NewLine +
                          "adresse_2_cli = " + CBdd.SqlText(Adresse[1], 45) + "," + Environment.NewLine +
                          "cp_cli = " + CBdd.SqlText(FC.CodePostal, 0) + "," + Environment.NewLine +
                          "ville_cli = " + CBdd.SqlText(FC.Ville, 30) + "," + Environment.NewLine +
                          "pays_cli = " + CBdd.SqlText(_Pays, 0) + "," + Environment.NewLine +
                          "naissance_cli = " + CBdd.SqlText(_Naissance, 0) + "," + Environment.NewLine +
                          "gsm_cli = " + CBdd.SqlText(FC.Telephone, 16) + "," + Environment.NewLine +
                          "mail_cli = " + CBdd.SqlText(FC.Mail, 100) + "," + Environment.NewLine +
                          "societe_cli = " + CBdd.SqlText(FC.Societe, 30) + ", " + Environment.NewLine +
                          "badge_cli = " + CBdd.SqlText(FC.Badge, 13) + ", " + Environment.NewLine +
                          "need_sync_cli = 1 " + Environment.NewLine +
                          "WHERE id_cli = " + dr0["id_cli"].ToString();

                    mySession.Cbdd.ExecuteNonQuery(sql);
                    mySession.Journal.WriteJouralLog("ManageFicheClientCaisse", "Modification du client : " + FC.Nom + " " + FC.Prenom + " : IdCaisse = " + FC.IdCaisse.ToString());
                    RetFicheClientCaisse.IdCaisse = FC.IdCaisse;
                    // For an update, the id returned is the existing row's id_cli.
                    RetFicheClientCaisse.IdLanlerix = dr0["id_cli"].ToString();
                    return RetFicheClientCaisse;
                }
            }
            catch (Exception ex)
            {
                RetFicheClientCaisse.CodeRetour = TypeCodeRetour.Erreur;
                RetFicheClientCaisse.ErrorMessage = telroNor.Error.GetFullErrorMessage(ex);
                // The logged message starts with the last SQL built, which is empty when the
                // failure happened before any statement was prepared.
                mySession.Error.WriteError("ManageFicheClientCaisse", new Exception("Sql = " + sql + Environment.NewLine + mySession.Error.GetFullErrorMessage(ex)), false);
                return RetFicheClientCaisse;
            }
        }
    }
}
