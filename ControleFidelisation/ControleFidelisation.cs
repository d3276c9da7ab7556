/*
 * Routes one scanned loyalty barcode to the handling that fits its type, inside a WinForms user
 * control. Fideliser resets the shared Return holder (barcode plus client) and switches on the
 * barcode type to a handler. The handlers are client search, entry for another establishment,
 * establishment loyalty, CNIL cards, checkbooks, sponsorship or cheques. Each handler reads Return
 * and either shows the client sheet, shows a loyalty summary, opens a modal dialog, writes through
 * mySession.Cbdd, or fills the public Result. SearchClient can hand over to FideliserEtab with
 * Return.Client already loaded. Errors are shown in a message box by Fideliser and TreatCnil, but
 * only logged by EnvoyerFidAutrePV.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using ControleMessageBox;
using ControleAskBadge;
using BeltaRo;

namespace ControleFidelisation
{
    public class ControleFidelisation : System.Windows.Forms.UserControl
    {
        private ControleFicheClient.ControleFicheClient ctlFicheClient;
        private System.Windows.Forms.Label label1;
        private ControleResumeFidelisation.ControleResumeFidelisation ctlResumeFidelsation;
        /// <summary>
        /// Outcome read by the host. It is filled field by field in PV mode and for a passage
        /// visit, or replaced by a dialog's Result. Fideliser does not reset it, so a scan that
        /// sets nothing leaves the previous outcome in place.
        /// </summary>
        public BeltaRo.Result Result = new Result();
        private BeltaRo.Error _error = new BeltaRo.Error("Errors");
        /// <summary>
        /// Per-scan state shared by every handler. Fideliser replaces it with a new instance before
        /// dispatching.
        /// </summary>
        private ControleFidelisation.csReturn Return = new csReturn();
        /// <summary>
        /// When true, SearchClient and FideliserEtab show the client sheet instead of recording any
        /// loyalty.
        /// </summary>
        public bool ShowFicheOnly = false;
        private ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ControleFidelisation()
        {
            // Cet appel est requis par le Concepteur de formulaires Windows.
            InitializeComponent();
        }

        /// <summary>
        /// The sheet is shown only for the Caisse and PV applications; for any other AppFrom
        /// nothing is displayed.
        /// </summary>
        private void ShowFicheClient(ControleFicheClient.FromForm fromform)
        {
            if (BeltaRo.mySession.AppFrom == BeltaRo.ApplicationFrom.QuateroFidelisationCaisse)
               ctlFicheClient.ShowFicheClient(Return.Client, fromform);
            if (BeltaRo.mySession.AppFrom == BeltaRo.ApplicationFrom.QuateroFidelisationPV)
               ctlFicheClient.ShowFicheClient(Return.Client, fromform);
        }   

        /// <summary>
        /// Recherche et affichage du client
        /// </summary>
        private void SearchClient()
        {
            // The scanned text is used as the name to search for. A null result, for example when
            // nothing is found, ends the scan silently.
            csSeachClient csSearch = new csSeachClient();
            Return.Client = csSearch.SearchClientByName(Return.CB.BarCode);
            if (Return.Client == null)
                return;
            // The order matters: sheet-only mode or a client without a badge wins first, then PV
            // mode only reports the client, and only Normal or Special badges go on to loyalty.
            // Any other type does nothing.
            if (ShowFicheOnly || Return.Client.CB.TypeCode == TypeCodeBarre.SansBadge)
            {
                    ShowFicheClient(ControleFicheClient.FromForm.ControleFidelisation);
            } 
            else if (BeltaRo.mySession.AppFrom == BeltaRo.ApplicationFrom.QuateroFidelisationPV)
            {
                Result.CodeBarre = Return.Client.CB.BarCode;
                Result.TypeCode = Return.Client.CB.TypeCode;
                Result.PrenomClient = Return.Client.Prenom;
                Result.NomClient = Return.Client.Nom;
                Result.CodeRetour = TypeCodeRetour.ClientTrouvePV_ok;
            }
            // Quatero : pas de fidélisation pour les badges n'appartenant pas à l'etab
            else if (Return.Client.CB.TypeCode == TypeCodeBarre.Normal || Return.Client.CB.TypeCode == TypeCodeBarre.Special)
            {
                // A client who need not be credited only gets the sheet. Otherwise FideliserEtab
                // keeps this already-found client because Return.Client is not null.
                if (!Return.Client.Fidelite.ClientDoitFidéliser)
                {
                    ShowFicheClient(ControleFicheClient.FromForm.ControleFidelisation);
                }
                else
                    FideliserEtab();
            }
        }

        /// <summary>
        /// Saisie de la carte fidélité provenant d'un autre Etab
        /// </summary>
        public void EnvoyerFidAutrePV()
        {
            try
            {
                // The establishment code must exist in EtablissementsAutorises. With no matching
                // row the user is warned and nothing is recorded.
                string sql = "SELECT Societe_etab FROM EtablissementsAutorises WHERE Code_etab = " + Return.CB.CodeEtablissement.ToString();
                DataRow dr = mySession.Cbdd.GetDataRow(sql);
                if (dr == null)
                {
                    ctlMessageBox.ShowMessage("Ce badge ne correspont à aucun établissement.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Dépense client :
                FrmFideliserCarteAutrePV Frm = new FrmFideliserCarteAutrePV(Return.CB.CodeEtablissement);
                // Cancelling the dialog, or leaving Tag null, ends the entry without writing
                // anything.
                DialogResult res = Frm.ShowDialog();
                if (res != DialogResult.OK)
                    return;
                if (Frm.Tag == null)
                {
                    return;
                }
                // The cast needs Tag to hold a boxed double; any other type throws and ends in the
                // catch below.
                double montant = (double)Frm.Tag;

                using (SqlCommand com = new SqlCommand())
                {
                    // The date and badge are parameters; a null badge is stored as an empty
                    // string. The new history row starts with Utilise = 0, and the amount is
                    // formatted by SqlDouble.
                    com.Parameters.Add(new SqlParameter("@date", System.DateTime.Now));
                    com.Parameters.Add(new SqlParameter("@badge", Return.CB.BarCode ?? ""));
                    sql = "INSERT INTO HistoriqueAutrePv (Id_Etab_hap, badge_hap, date_hap, montant_hap, Utilise) ";
                    sql += " VALUES (" + Return.CB.CodeEtablissement.ToString() + ", @badge, @date, " + mySession.Cbdd.SqlDouble(montant) + ", 0)";
                    com.CommandText = sql;
                    mySession.Cbdd.ExecuteCommand(com);
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged; the user sees no message.
                this._error.WriteError("", ex);
            }
        }

        /// <summary>
        /// Fidélisation d'un Client
        /// </summary>
        private void FideliserEtab()
        {
            // A client is built from the barcode only when none was set earlier. Fideliser clears
            // it, so Normal and Special scans always build it here.
            if (Return.Client == null)
                Return.Client = new BeltaRo.Client(Return.CB.BarCode, true);
            // A client with no loyalty data is treated as a badge that belongs to no client of
            // this establishment.
            if (Return.Client.Fidelite == null)
            {
                ctlMessageBox.ShowMessage("Ce badge ne correspond à aucun client de cet établissement.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Sheet-only mode and PV mode both stop before any loyalty is recorded.
            if (this.ShowFicheOnly)
            {
                ShowFicheClient(ControleFicheClient.FromForm.ControleFidelisation);
                return;
            }
            if (BeltaRo.mySession.AppFrom == BeltaRo.ApplicationFrom.QuateroFidelisationPV)
            {
                Result.CodeBarre = Return.Client.CB.BarCode;
                Result.TypeCode = Return.Client.CB.TypeCode;
                Result.PrenomClient = Return.Client.Prenom;
                Result.NomClient = Return.Client.Nom;
                Result.CodeRetour = TypeCodeRetour.ClientTrouvePV_ok;
                return;
            }

            // A passage client is credited with a zero-amount Passage entry at the current time,
            // and the summary is shown. Any other client enters a spend in the dialog, whose
            // Result replaces this control's Result.
            if (Return.Client.Fidelite.IsPassage)
            {
                Return.Client.Fidelite.FideliserDepensePassage(DateTime.Now, 0F, BeltaRo.Fidelite.TypeHis.Passage);
                ctlResumeFidelsation.ShowResumeFidelisation(Return.Client);
                Result.CodeBarre = Return.Client.CB.BarCode;
                Result.TypeCode = Return.Client.CB.TypeCode;
                Result.PrenomClient = Return.Client.Prenom;
                Result.NomClient = Return.Client.Nom;
                Result.CodeRetour = TypeCodeRetour.FidelisationPassage;
            }
            else
            {
                FrmFideliserDepense FrmFid = new FrmFideliserDepense(Return.Client, null);
                FrmFid.ShowDialog();
                Result = FrmFid.Result;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Gestion des cartes CNIL
        /// </summary>
        private void TreatCnil()
        {
            try
            {
                // Looks up the client by CNIL code. When none exists, a web CNIL code is refused
                // and any other code creates a client, then the row is read again.
                Return.Client = new BeltaRo.Client(false);
                string sql = "SELECT * FROM Clients WHERE cnil_cli = '" + SqlEscape(Return.CB.BarCode) + "'";
                DataRow dr = mySession.Cbdd.GetDataRow(sql);
                // cas ou il s'agit d'un badge cnil inexistant
                if (dr == null)
                {
                    // Gestion des CNIL WEB
                    if (Return.CB.BarCode.StartsWith(CodeBarre.RAD_CNIL_WEB))
                    {
                        ctlMessageBox.ShowMessage("Ce code cnil ne correspond pas à un Return.Client inscrit sur le site WEB.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    Return.Client.CreerClientFromCnil(Return.CB.BarCode);
                    sql = "SELECT * FROM Clients WHERE cnil_cli = '" + SqlEscape(Return.CB.BarCode) + "'";
                    dr = mySession.Cbdd.GetDataRow(sql);
                }
                int idCli;
                // An id_cli that does not parse as an int throws, and the catch below shows the
                // message.
                if (!int.TryParse(dr["id_cli"].ToString(), out idCli))
                    throw new Exception("Erreur sur le code barre");
                Return.Client = new BeltaRo.Client(idCli, false);
                // A client marked NO_BADGE only gets the sheet.
                if (Return.Client.CB.BarCode == BeltaRo.Names.NO_BADGE)
                {
                    ShowFicheClient(ControleFicheClient.FromForm.ControleFidelisation);
                    return;
                }

                // With no badge stored, the user is asked for a barcode and a loyalty type. A null
                // CB means the dialog gave nothing and the client is left unchanged.
                if (dr["badge_cli"].ToString() == "")
                {
                    using FrmAskBarCode frm = new FrmAskBarCode(Return.Client, true);
                    frm.SetFidelisations();
                    frm.ShowDialog();
                    if (frm.Return.CB == null)
                        return;
                    using (SqlCommand com = new SqlCommand())
                    {
                        com.Parameters.Add(new SqlParameter("@badge", (object)frm.Return.CB.BarCode ?? DBNull.Value));
                        com.Parameters.Add(new SqlParameter("@typeFidel", Convert.ToString(frm.Return.TypeFidel)));
                        sql = "UPDATE Clients SET badge_cli = @badge, ";
                        if (frm.Return.ChampAssocie != null)
                        {
                            using (SqlCommandBuilder builder = new SqlCommandBuilder())
                            {
                                // QuoteIdentifier wraps the column name in brackets and doubles
                                // any closing bracket, so Champ]X becomes [Champ]]X]. The chosen
                                // field is then set to 1.
                                sql += builder.QuoteIdentifier(frm.Return.ChampAssocie) + " = 1, ";
                            }
                        }
                        sql += " TypeFidel_cli = @typeFidel";
                        sql += " WHERE id_cli = " + Return.Client.Code.ToString();
                        com.CommandText = sql;
                        mySession.Cbdd.ExecuteCommand(com);
                    }
                    // After the update the client is reloaded and given its creation points.
                    Return.Client.InitClient(true);
                    Return.Client.SetPointsACreation();
                }
                else
                {
                    // A client who already has a badge is reloaded with loyalty data and shown on
                    // the sheet.
                    Return.Client = new BeltaRo.Client(idCli, true);
                    ShowFicheClient(ControleFicheClient.FromForm.ControleFidelisation);
                }
            }
            catch (Exception ex)
            {
                // The message text comes from the session's error object, not from this control's
                // _error.
                ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Gestion des chequier
        /// </summary>
        private void TreatChequier()
        {
            // The dialog receives the scanned barcode; nothing is read back into Result.
            FrmAskCodeBarForChequier Frm = new FrmAskCodeBarForChequier(Return.CB);
            Frm.ShowDialog();
        }

        /// <summary>
        /// Gestion des parrainages
        /// </summary>
        private void TreatParrainage()
        {
            // As for checkbooks, nothing from this dialog reaches Result.
            FrmParrainage frm = new FrmParrainage(Return.CB);
            frm.ShowDialog();
        }

        /// <summary>
        /// Gestion des cheques
        /// </summary>
        private void TreatCheque()
        {
            // Serves both Cheque and BonsDAchat scans, and its Result replaces this control's
            // Result.
            FrmChequeVisu Frm = new FrmChequeVisu(Return.CB);
            Frm.ShowDialog();
            Result = Frm.Result;
        }

        /// <summary>
        /// Fidelisation du client
        /// </summary>
        /// <param name="CB"></param>
        public void Fideliser(BeltaRo.CodeBarre CB)
        {
            try
            {
                // A fresh holder keeps a previous scan's client from reaching the handlers.
                // Barcode types without a case fall through and do nothing.
                Return = new csReturn();
                Return.CB = CB;
                Return.Client = null;
                switch (Return.CB.TypeCode)
                {
                    case TypeCodeBarre.Text:
                    case TypeCodeBarre.ProSante:
                        SearchClient();
                        break;
                    case TypeCodeBarre.AutrePv:
                        EnvoyerFidAutrePV();
                        break;
                    case TypeCodeBarre.Normal:
                        FideliserEtab();
                        break;
                    case TypeCodeBarre.Special:
                        FideliserEtab();
                        break;
                    case TypeCodeBarre.Cnil:
                        TreatCnil();
                        break;
                    case TypeCodeBarre.CourrierChequier:
                        TreatChequier();
                        break;
                    case TypeCodeBarre.Parrainage:
                        TreatParrainage();
                        break;
                    case TypeCodeBarre.Cheque:
                        TreatCheque();
                        break;
                    case TypeCodeBarre.BonsDAchat:
                        TreatCheque();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from handlers without their own catch, such as SearchClient
                // and FideliserEtab, and shows them with a Stop icon.
                ctlMessageBox.ShowMessage("Erreur : " + _error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        #region Composants Désigner
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; child controls are released by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a red title label docked at the top, the client sheet, and a summary
        /// control that starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ctlResumeFidelsation = new ControleResumeFidelisation.ControleResumeFidelisation();
            this.ctlFicheClient = new ControleFicheClient.ControleFicheClient();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "ControleFidelisation";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlResumeFidelsation
            // 
            this.ctlResumeFidelsation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlResumeFidelsation.Location = new System.Drawing.Point(9, 136);
            this.ctlResumeFidelsation.Name = "ctlResumeFidelsation";
            this.ctlResumeFidelsation.Size = new System.Drawing.Size(150, 52);
            this.ctlResumeFidelsation.TabIndex = 5;
            this.ctlResumeFidelsation.Visible = false;
            // 
            // ctlFicheClient
            // 
            this.ctlFicheClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlFicheClient.Location = new System.Drawing.Point(22, 43);
            this.ctlFicheClient.Name = "ctlFicheClient";
            this.ctlFicheClient.Size = new System.Drawing.Size(113, 31);
            this.ctlFicheClient.TabIndex = 1;
            // 
            // ControleFidelisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ctlResumeFidelsation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlFicheClient);
            this.Name = "ControleFidelisation";
            this.Size = new System.Drawing.Size(171, 197);
            this.ResumeLayout(false);

        }
        #endregion

        #region Classe csReturn
        /// <summary>
        /// Holder for the current scan: the barcode as given to Fideliser and the client the
        /// handlers find or build.
        /// </summary>
        public class csReturn
        {
            public BeltaRo.CodeBarre CB;
            public BeltaRo.Client Client;
            public float Montant = 0;
        }
        #endregion

    }      

    #region Classe csSeachClient
    /// <summary>
    /// Runs a client search through a new ControleSearchClient on each call, keeping the last
    /// result in _client as well as returning it.
    /// </summary>
    public class csSeachClient
    {
        private BeltaRo.Client _client;

        public BeltaRo.Client SearchClientByName(string Nom)
        {
            ControleSearchClient.ControleSearchClient ctlRetrievClient = new ControleSearchClient.ControleSearchClient();
            _client = ctlRetrievClient.SearchClient(Nom, ControleSearchClient.SearchClientFrom.ControleFidelisation, null);
            return _client;
        }
    }
    #endregion
}
