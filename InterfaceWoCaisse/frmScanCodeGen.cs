/*
 * Reads a scanned or typed code in a full-screen form, works out which customer or voucher it
 * belongs to, and runs one of three flows chosen by the operation type: crediting loyalty points
 * on its own, handing the code back to a till, or opening the customer record. TreatCode is the
 * central path. It parses the text with two barcode parsers, tries the chequebook and cheque
 * cases, then the CNIL voucher case, then resolves the customer through GetCodeBarre, and finally
 * dispatches on _type_op. The outcome is written into the public ResultScan field for the caller
 * to read once the form has closed. _cb_old, _cb_new, _client and _fid are shared between these
 * steps and are overwritten as processing goes on, so the order of calls matters. The on-screen
 * keyboard mirrors the text box and can also start TreatCode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;
using telroNor;
using InterfaceWoCaisse.Properties;
using Fenetres = BeltaRo.Fenetres;
using Fidelite = telroNor.Fidelite;
using User = telroNor.User;
using Names = telroNor.Names;
using Error = telroNor.Error;
using csConfiguration = BeltaRo.csConfiguration;
using FrmFideliserCarteAutrePV = ControleFidelisation.FrmFideliserCarteAutrePV;

namespace InterfaceWoCaisse
{
    /// <summary>
    /// Modal scan window; the caller passes the operation type and the parent form, shows it, then
    /// reads ResultScan.
    /// </summary>
    public class frmScanCodeGen : Form
    {

        /// <summary>
        /// Target of the on-screen keyboard's keystrokes; set to txtCode in InitLoad and whenever a
        /// text box gets focus.
        /// </summary>
        private Control _active_control = null;
        /// <summary>
        /// Chooses the dispatch branch in TreatCode and decides whether the form closes after every
        /// scan.
        /// </summary>
        private TypeOperation _type_op;
        /// <summary>
        /// Two parsings of the same text: this one supplies TypeCode, Code and CodeEtablissement,
        /// the BeltaRo one supplies BarCode, CHEQUIER types and validity; they are always rebuilt
        /// together so they describe the same code.
        /// </summary>
        private telroNor.CodeBarre _cb_old = null;
        private BeltaRo.CodeBarre _cb_new = null;


        /// <summary>
        /// Filled by GetCodeBarre or IsCodeBarCnil; FideliseCommun requires its RowCli to be
        /// loaded.
        /// </summary>
        private telroNor.Client _client = null;
        /// <summary>
        /// Set inside FideliseCommun and read afterwards by FideliseAutonome, so the common step
        /// must run first.
        /// </summary>
        private Fidelite _fid = null;
        private csAdoAccomp _AdoAccomp = null;
        private Form _frm_mdi = null;
        private Fenetres _fenetre = null;
        /// <summary>
        /// Outcome of the scan; IsCodeBarFromCheque may replace the whole object with the one from
        /// the cheque view.
        /// </summary>
        public Result ResultScan = new Result();
        /// <summary>
        /// Built once with the form; its InitLoad runs only on the first DisplayFicheClient call,
        /// tracked by _client_caisse_loaded.
        /// </summary>
        private FidelTools.frmClientCaisse _frm_client_caisse = new FidelTools.frmClientCaisse();
        private bool _client_caisse_loaded = false;


        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Panel pnlContScan;
        private System.Windows.Forms.Panel pnlBord;
        private System.Windows.Forms.Panel pnlCommand;
        private System.Windows.Forms.Button btQuit;
        private System.Windows.Forms.Button btValid;
        private telroNor.ControleClavierAlpha ctlAlpha;
        private System.Windows.Forms.MenuStrip mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuGen;
        private System.Windows.Forms.ToolStripMenuItem mnuParam;
        private System.Windows.Forms.ToolStripMenuItem mnuQuit;
        private System.Windows.Forms.ToolStripMenuItem mnuUser;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        #region SubPrivee

        /// <summary>
        /// Any failure while building the controls is rethrown wrapped with the constructor's name
        /// as context.
        /// </summary>
        public frmScanCodeGen(TypeOperation TypeOp, Form FrmMdi)
        {
            try
            {
                InitializeComponent();
                _frm_mdi = FrmMdi;
                _type_op = TypeOp;
            }
            catch (Exception err)
            {
                throw new Exception("frmScanCodeGen Constructor", err);
            }
        }

        /// <summary>
        /// Till path: maps the parser's type onto the result type (CODE_WO_POINTS becomes
        /// AUTRE_PV_WO, everything else NON_DEFINI), stores the normalised barcode, then runs the
        /// common checks that set CodeRetour and NomClient; exceptions go up to TreatCode.
        /// </summary>
        private void GetCodeClientForCaisse()
        {

            if (_cb_old.TypeCode == telroNor.CodeBarre.TypeCodeBarre.CODE_WO_POINTS) ResultScan.TypeCode = BeltaRo.TypeCodeBarre.AUTRE_PV_WO;
            else ResultScan.TypeCode = BeltaRo.TypeCodeBarre.NON_DEFINI;
            ResultScan.CodeBarre = _cb_new.BarCode;
            FideliseCommun();
           

        }

        #region Fidélisation

        /// <summary>
        /// Checks shared by the till and standalone paths, in this order: other-shop points code,
        /// unknown type, missing record, devalidated client, record display option, then passage
        /// crediting. Each early exit sets CodeRetour; NomClient is filled only when the end is
        /// reached.
        /// </summary>
        private void FideliseCommun()
        {
            //Inutile le code barre vient sous forme de code barre donc on a deja fidelisé
            if (_cb_old.TypeCode == telroNor.CodeBarre.TypeCodeBarre.CODE_WO_POINTS)
            {
                ResultScan.CodeRetour = TypeCodeRetour.CONTINUE_ASK;
                return;
            }

            // Only plain codes and till client codes go on; any other type stops here with an
            // exception.
            if (_cb_old.TypeCode != telroNor.CodeBarre.TypeCodeBarre.NON_DEFINI && _cb_old.TypeCode != telroNor.CodeBarre.TypeCodeBarre.CODE_CLIENT_CAISSE)
                throw new Exception("Code barre inconnu");

            if (_client.RowCli == null) throw new Exception("Données de la fiche client introuvables");

            //Plus valide arret tout
            if (_client.Devalidated)
            {
                MessageBox.Show("Ce client est dévalidé !", "Attention");
                ResultScan.CodeRetour = TypeCodeRetour.CLIENT_DEVALIDE;
                return;
            }


            // The user must be attached before the dialogs below, which all receive
            // _client.Fidelite.User.
            _client.Fidelite.User = new User(mySession.User.pwd);

            // With this option on, showing the record ends the operation, so no points are
            // credited on this scan.
            if (mySession.Conf.DisplayFicheClientOnScan)
            {
                FrmNouveauClient fnc = new FrmNouveauClient(_client, true, _client.Fidelite.User);
                fnc.ShowDialog();
                //Affiche la fiche du client - On arrete le fonctionnement du programme
                ResultScan.CodeRetour = TypeCodeRetour.STOP_OPERATION;
                return;
            }

            _fid = _client.Fidelite;
            // Passage-only loyalty earns on the visit itself, so no amount is needed and 0 is
            // passed; spending loyalty is left to the caller or to FideliseAutonome.
            if (_fid.IsPassage && !_fid.IsDepense)
            {

                if (mySession.Conf.AfficherInfosManquantes)
                {
                    FrmAlerteInfosManquantes ifm = new FrmAlerteInfosManquantes(_client.Fidelite.User, _client);
                    ifm.Tag = this.Tag;
                    ifm.ShowDialog();

                }

                _fid.Fideliser(0);
                ResultScan.CodeRetour = TypeCodeRetour.FIDELISE;
            }
            else
            {
                ResultScan.CodeRetour = TypeCodeRetour.CONTINUE_ASK;
            }

            // First name, a space, then last name, taken from the client row.
            ResultScan.NomClient = _client.RowCli["prenom_cli"].ToString() + " " + _client.RowCli["nom_cli"].ToString();


        }

        /// <summary>
        /// Standalone path: sets defaults, runs the common checks, then either credits points from
        /// another shop's card or asks for the amount spent. Any exception turns into an ERROR
        /// result with its full message and is logged.
        /// </summary>
        private void FideliseAutonome()
        {
            try
            {

                ResultScan.TypeCode = TypeCodeBarre.NON_DEFINI;
                ResultScan.CodeBarre = _cb_old.Code;

                FideliseCommun();
                // A devalidated client or a displayed record ends the scan before any further
                // dialog.
                if (ResultScan.CodeRetour == TypeCodeRetour.CLIENT_DEVALIDE || ResultScan.CodeRetour == TypeCodeRetour.STOP_OPERATION) return;

                // For another shop's card the dialog returns the amount in Tag; a null Tag means
                // the user cancelled, and the exception below turns that into ERROR.
                if (_cb_old.TypeCode == telroNor.CodeBarre.TypeCodeBarre.CODE_WO_POINTS)
                {
                    FrmFideliserCarteAutrePV ffc = new FrmFideliserCarteAutrePV(_cb_old.CodeEtablissement);
                    ffc.ShowDialog();
                    if (ffc.Tag != null)
                    {
                        // Tag must hold a boxed double, otherwise the cast throws and the result
                        // becomes ERROR.
                        float pv = (float)(double)ffc.Tag;
                        //Envoi des points aux nouvelles cartes
                        CommonWO.EnvoyerFidAutrePV(_cb_old, pv);

                        ResultScan.CodeRetour = TypeCodeRetour.CONTINUE_ASK;
                        ResultScan.TypeCode = TypeCodeBarre.AUTRE_PV_WO;
                        ResultScan.Montant = pv;
                    }
                    else
                    {
                        throw new Exception("Fidélisation autre pv annulée");
                    }
                }
                else
                {


                    //Gestion des Ados - After la mise du code barre
                    if (_AdoAccomp != null && _AdoAccomp.Actif && _client.Adolescent)
                    {
                        //Adolescent.. on verifie l'accompagnant
                        if (!_AdoAccomp.GetIdAccomp(_client, _client.Fidelite.User))
                        {
                            ResultScan.CodeRetour = TypeCodeRetour.CANCEL;
                            return;
                        }
                    }

                    // Spending dialog, shown in both modes; if it does not confirm, CodeRetour
                    // keeps whatever FideliseCommun set.
                    if (_fid.IsDepense || (_fid.IsLocalAndPassage && _fid.IsLocalAndDepense))
                    {
                        if (!mySession.Conf.DoitFideliserRapide)
                        {
                            FrmFideliserDepense fid = new FrmFideliserDepense(_client, _client.Fidelite.User, this);
                            fid.ShowDialog();
                            // In normal mode the dialog's Tag must hold a RecordState, and only
                            // TRAITEMENT_OK confirms.
                            if ((Names.RecordState)fid.Tag == Names.RecordState.TRAITEMENT_OK)
                                ResultScan.CodeRetour = TypeCodeRetour.CONTINUE_ASK;
                        }
                        else
                        {

                            //Calcul des points rapide
                            FrmFideliserDepense fid = new FrmFideliserDepense(_client, _client.Fidelite.User, this);
                            fid.ShowDialog();

                            // In rapid mode Tag is read as text and parsed with the current
                            // culture; a Tag of 25 gives Montant 25 and CONTINUE_ASK, while a null
                            // or non-numeric Tag leaves both unchanged.
                            double dep = 0;
                            if ((fid.Tag != null ) && (double.TryParse(fid.Tag.ToString(), out dep)))
                            {
                                ResultScan.CodeRetour = TypeCodeRetour.CONTINUE_ASK;
                                ResultScan.Montant = dep;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The error message is kept for the caller, and the log call is told not to
                // display it.
                ResultScan.CodeRetour = TypeCodeRetour.ERROR;
                ResultScan.ErrorMessage = Error.GetFullErrorMessage(err);
                mySession.Error.WriteError("FideliseAutonome", err, false);
            }
        }

        #endregion

        #region Tests

        /// <summary>
        /// Returns true when the code is a cheque case, which makes TreatCode stop. Chequebook mail
        /// from this shop asks for the client barcode and only sets TypeCode; a cheque barcode
        /// opens the cheque view and adopts its entire result.
        /// </summary>
        private bool IsCodeBarFromCheque()
        {
            if (_cb_old.EstCourrierChequier(mySession.Conf.CodeEtablissement))
            {
                //Le code venant du courrier est bien le code client - on exploite le code client
                FrmAskCodeBarForChequier frm = new FrmAskCodeBarForChequier(_cb_old.Code);
                frm.ShowDialog();
                ResultScan.TypeCode = TypeCodeBarre.CHEQUIER; 
                return true;
            }
            else if (_cb_new.TypeCode == TypeCodeBarre.CHEQUIER)
            {
                ResultScan.TypeCode = TypeCodeBarre.CHEQUIER;
                FrmChequeVisu fcv = new FrmChequeVisu(_cb_new.BarCode);
                fcv.ShowDialog();
                ResultScan = fcv.ResultScan;
                return true;
            }
            return false;
        }

        private bool IsCodeBarCnil()
        {
            BeltaRo.Client client = null;
            if (_cb_new.TypeCode != TypeCodeBarre.CHEQUIER_RISTOURNE) return false;

            ResultScan.TypeCode = TypeCodeBarre.CHEQUIER_CNIL;
            ClientCommon.Result result_cnil = new ClientCommon().CreerClientFromCnil(_cb_new);
            if (!result_cnil.Ok)
            {
                // The voucher matches an existing client in another form: show that record and end
                // the operation.
                if (result_cnil.ResultCnil == ClientCommon.Result.ResuntBonCnil.ClientExistantAlternatif)
                {
                    _client = new telroNor.Client(result_cnil.CodeClient, true);
                    DisplayFicheClient();
                    ResultScan.CodeRetour = TypeCodeRetour.STOP_OPERATION;
                    return true;
                }
                else
                {
                    MessageBox.Show(result_cnil.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            else
            {
                // The client created from the voucher is reloaded by barcode; if no row is found
                // the scan ends silently.
                client = new BeltaRo.Client(_cb_new.BarCode, BeltaRo.Client.InitFrom.CodeBarre);

                if (client.RowCli == null) 
                {
                    return true;
                }

                FidelTools.FrmAskBarCode frm = new FidelTools.FrmAskBarCode(client, FidelTools.FrmAskBarCode.ShowFidelites.FidelitesDispo);
                frm.ShowDialog();

                // Closing the badge dialog without choosing a card ends the scan.
                if (frm.CB == null) return true;

                BeltaRo.Client.Result result = client.AssocierBadge(frm.CB.BarCode,frm.TypeFidel);
                if (!result.Ok)
                {
                    MessageBox.Show(result.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }


                // Reloads the client after the badge is attached, then grants the points given at
                // creation.
                client.InitClient(true);
                client.SetPointsACreation();

                // Hands back the new badge code with NON_DEFINI, so TreatCode re-parses it and
                // carries on as an ordinary scan.
                ResultScan.TypeCode = TypeCodeBarre.NON_DEFINI;
                ResultScan.CodeBarre = frm.CB.BarCode;

                return true;

            }

        }

        #endregion

        /// <summary>
        /// A blank text box returns null; otherwise the search dialog starts from the typed text,
        /// and a client is built from whatever code it returns. GetCodeBarre treats a Code of -1 as
        /// a cancelled search.
        /// </summary>
        public telroNor.Client SearchClient()
        {
            if (txtCode.Text.Trim() == "") return null;

            FidelTools.FrmRechercheClients frm = new FidelTools.FrmRechercheClients(txtCode.Text);
            frm.ShowDialog();

            return new telroNor.Client(frm.CodeClient,true);
        }

        #region code common
        /// <summary>
        /// Resolves _client from the text. CODE_WO_POINTS returns at once without a lookup, because
        /// the till and standalone paths handle that type without reading _client. Returns false
        /// with ASK_CODE when the search is cancelled or an error is shown.
        /// </summary>
        private bool GetCodeBarre()
        {
            try
            {

                if (_cb_old.TypeCode == telroNor.CodeBarre.TypeCodeBarre.CODE_WO_POINTS) return true;

                //On va chercher par recherche - le prénom le nom ou le aeroplan etc
                // On revient tout le temps sur la fiche client 
                if (!_cb_new.EstCodeBarreValide() || _type_op == TypeOperation.FicheClient)
                {
                    if (!_cb_new.EstCodeBarreValide())
                    {
                        _client = SearchClient();
                        if (_client == null || _client.Code == -1)
                        {

                            //recherche Annulée
                            ResultScan.CodeRetour = TypeCodeRetour.ASK_CODE;
                            txtCode.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        _client = new telroNor.Client(_cb_new.BarCode, true);
                    }
                }
                else
                {
                    _client = new telroNor.Client(_cb_new.BarCode, true);

                }

                // A client object without a row counts as not found; the exception below is
                // caught, logged, shown, and the result becomes ASK_CODE.
                if (_client != null && _client.RowCli == null) _client = null;

                if (_client == null)
                {
                    throw new Exception("Aucun client n'a été trouvé pour cette recherche");
                }

                // Both parsers are rebuilt from the client's own card code, so later steps and the
                // text box see the card rather than the search text; typing a surname, for
                // example, leaves the client's card code in txtCode.
                _cb_new = new BeltaRo.CodeBarre(_client.CB.Code);
                _cb_old = new telroNor.CodeBarre(_cb_new.BarCode);

                txtCode.Text = _cb_old.Code;
                this.Refresh();

                return true;

            }
            catch (Exception err)
            {
                mySession.Error.WriteError("GetCodeBarre", err, false);
                MessageBox.Show(mySession.Error.GetFullErrorMessage(err), "ATTENTION");
                ResultScan.CodeRetour = TypeCodeRetour.ASK_CODE;
                return false;
            }
        }

        /// <summary>
        /// Loads the record by client code into the reused dialog, then ends the operation and
        /// closes this form.
        /// </summary>
        private void DisplayFicheClient()
        {
            BeltaRo.Client clt = new BeltaRo.Client(_client.Code, true);
            if (!_client_caisse_loaded)
            {
                _frm_client_caisse.InitLoad(null);
                _client_caisse_loaded = true;
            }
            _frm_client_caisse.InitRecord(clt);
            _frm_client_caisse.ShowDialog();
            ResultScan.CodeRetour = TypeCodeRetour.STOP_OPERATION;
            Close();
        }

        /// <summary>
        /// Order matters: cheque cases come first, then the CNIL voucher, which may replace the
        /// text, and only then the client lookup. The finally block always clears the text, and
        /// outside record mode it closes the form, so one scan ends the dialog even on error,
        /// cancellation or ASK_CODE. In record mode a cancelled search or an error leaves the form
        /// open for another try.
        /// </summary>
        private void TreatCode()
        {
            try
            {
                txtCode.Focus();

                _cb_old = new telroNor.CodeBarre(txtCode.Text);
                _cb_new = new BeltaRo.CodeBarre(txtCode.Text);
                mySession.Journal.WriteJouralLog("TreatCode", "Badge = " + _cb_new.BarCode + " " + Environment.NewLine + "Source = " + _type_op.ToString());

                // The cheque checks read both parsers, so they must be built first.
                if (IsCodeBarFromCheque()) return;

                if (IsCodeBarCnil())
                {
                    // Only the successful badge association sets NON_DEFINI; then the new badge
                    // replaces the text and both parsers are rebuilt from it.
                    if (ResultScan.TypeCode != TypeCodeBarre.NON_DEFINI) return;
                    else
                    {
                        txtCode.Text = ResultScan.CodeBarre;
                        _cb_old = new telroNor.CodeBarre(txtCode.Text);
                        _cb_new = new BeltaRo.CodeBarre(txtCode.Text);
                    }
                }

                if (!GetCodeBarre()) return;

                switch (_type_op)
                {
                    case TypeOperation.Autonome:
                        FideliseAutonome();
                        break;
                    case TypeOperation.Caisse:
                        GetCodeClientForCaisse();
                        break;
                    case TypeOperation.FicheClient:
                        DisplayFicheClient();
                        break;

                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + mySession.Error.GetFullErrorMessage(err), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (_type_op != TypeOperation.FicheClient)  Close();
                txtCode.Text = "";
            }
        }

        #endregion

        #endregion

        #region SubsEvent
        /// <summary>
        /// Closes the form itself only in record mode; btQuit also carries DialogResult.Cancel,
        /// which closes the form when it is shown as a dialog.
        /// </summary>
        private void picQuitter_Click(object sender, EventArgs e)
        {
            if (_type_op == TypeOperation.FicheClient)
            {
                try
                {
                    Close();
                }
                catch { }
            }
        }

        private void frmScanCodeGen_Load(object sender, EventArgs e)
        {
            InitLoad();
        }

        /// <summary>
        /// On dispose les images
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmScanCodeGen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // _fenetre is created in InitLoad during Load, so these calls rely on Load having run.
            _fenetre.DisposeImage(btValid);
            _fenetre.DisposeImage(btQuit);
            _fenetre.DisposeImage(this);
        }

        private void picValide_Click(object sender, EventArgs e)
        {
            TreatCode();
        }

        private void mnuParam_Click(object sender, EventArgs e)
        {
            ShowParameters();
        }

        /// <summary>
        /// Efface la mémoire des form OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmScanCodeGen_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }


    
        #endregion

        private void mnuQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The keyboard sends the whole text and selection, not a single key; they are applied only
        /// when the active control is a TextBox.
        /// </summary>
        private void ctlAlpha_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (!(_active_control is TextBox)) return;

            _active_control.Text = e.Text;

            if (_active_control is TextBox)
            {
                TextBox txt = (TextBox)_active_control;
                txt.SelectionStart = e.SelStart;
                txt.SelectionLength = e.SelEnd;
            }

            _active_control.Focus();
        }

        /// <summary>
        /// Ok runs the scan; Up moves focus backwards, every other motion moves forwards, wrapping
        /// through tab-stop controls.
        /// </summary>
        private void ctlAlpha_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (e.KeyMotion == ControleClavierAlpha.KeyMotion.Ok)
            {
                TreatCode();
            }
            else
            {
                bool shift = e.KeyMotion == ControleClavierAlpha.KeyMotion.Up;

                this.SelectNextControl(_active_control, !shift, true, true, true);


            }
        }

        /// <summary>
        /// Remembers the focused box and copies its text into the keyboard's display so both show
        /// the same value.
        /// </summary>
        private void txtCltAlpha_Enter(object sender, EventArgs e)
        {
            _active_control = (Control)sender;
            if (sender is TextBox)
            {
                TextBox textBox = (TextBox)sender;
                ctlAlpha.Value = textBox.Text;
            }
        }

        /// <summary>
        /// Keeps the keyboard display in step with physical typing; Return starts the scan, just as
        /// the keyboard's Ok does.
        /// </summary>
        private void txtCltAlpha_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            ctlAlpha.Value = textBox.Text;
            if(e.KeyData == Keys.Return)
                TreatCode();
        }

        #region Zone Initializeur de procédures
        /// <summary>
        /// After the preferences dialog the configuration is reloaded so changes apply at once, and
        /// user rights are re-applied; a Tag of "EXIT" shuts the whole application down.
        /// </summary>
        private void ShowParameters()
        {
            try
            {
                FrmPreferences frm = new FrmPreferences(mySession.Conf.CodeEtablissement);
                frm.ShowDialog();

                mySession.Conf = new csConfiguration();

                InitUserLevel();

                txtCode.Focus();

                if (frm.Tag.ToString() == "EXIT")
                {
                    this.Tag = "EXIT";

                    //Fermeture de l'application
                    Application.Exit();



                }

            }
            catch (Exception err)
            {
                MessageBox.Show("Erreur : " + mySession.Error.GetFullErrorMessage(err), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                mySession.Error.WriteError("FrmPrincipale.toolStripMenuParams_Click", err, false);
            }
        }

        private void mnuUser_Click(object sender, EventArgs e)
        {
            ChangeUser();
        }

        /// <summary>
        /// Shows the parameters menu only if the current user holds that right.
        /// </summary>
        private void InitUserLevel()
        {
            mnuParam.Visible = mySession.User.btn_parametres_ok;
            _fenetre.AttachContextMenuBackGroundImage(null);
        }

        /// <summary>
        /// Must run before anything that uses _fenetre. The form is sized to 1024x768 and the
        /// keyboard is pinned to the bottom; at its designer height of 364 that gives a Top of 404.
        /// The inner border panel is 20 smaller than its container (392x235 gives 372x215), so
        /// centring it leaves a 10-pixel frame on each side.
        /// </summary>
        private void InitLoad()
        {
            _fenetre = new Fenetres(this);
            _fenetre.AttachContextMenuBackGroundImage(null);

            _fenetre.InitClavierAlpha();

            Width = 1024;
            Height = 768;

            ctlAlpha.Top = Height - ctlAlpha.Height;


            _fenetre.CenterForm();
            pnlBord.Width = pnlContScan.Width - 20;
            pnlBord.Height = pnlContScan.Height - 20;
            _fenetre.CentrerControlSurParent(pnlBord, Fenetres.CentrerControl.Les_Deux);

            _fenetre.CentrerControlSurParent(ctlAlpha, Fenetres.CentrerControl.CentrerVertical);
            _fenetre.CentrerControlSurParent(pnlContScan, Fenetres.CentrerControl.CentrerVertical);
            InitUserLevel();

            _active_control = txtCode;
            this.Focus();
            txtCode.Focus();
        }

        /// <summary>
        /// A failed login closes the form; a successful one re-applies the new user's rights.
        /// </summary>
        private void ChangeUser()
        {
            InitFidelisation.ResultValideLogin result = InitFidelisation.Login(_frm_mdi);

            if (!result.Ok)
            {
                MessageBox.Show(result.ErrorMessage, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            else
                InitUserLevel();
        }
        #endregion

        /// <summary>
        /// Passes the caret position to the keyboard so its edits start at the clicked point.
        /// </summary>
        private void txtCode_MouseClick(object sender, MouseEventArgs e)
        {
            ctlAlpha.MouseClickStart(((TextBox)sender).SelectionStart);
        }

        private void frmScanCodeGen_Activated(object sender, EventArgs e)
        {
            //obligatoire sinon ne recupere pas l'evenement keydown
            txtCode.Focus();
        }

        #region TestWindows generated code





        /// <summary>
        /// Releases the designer components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      

        /// <summary>
        /// Designer layout: builds the controls, wires their events, and makes btValid the accept
        /// button and btQuit the cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanCodeGen));
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.pnlContScan = new System.Windows.Forms.Panel();
            this.pnlBord = new System.Windows.Forms.Panel();
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.btQuit = new System.Windows.Forms.Button();
            this.btValid = new System.Windows.Forms.Button();
            this.mnuOptions = new System.Windows.Forms.MenuStrip();
            this.mnuGen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.ctlAlpha = new telroNor.ControleClavierAlpha();
            this.pnlContScan.SuspendLayout();
            this.pnlBord.SuspendLayout();
            this.pnlCommand.SuspendLayout();
            this.mnuOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.txtCode.Location = new System.Drawing.Point(34, 67);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(282, 30);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtCode_MouseClick);
            this.txtCode.Enter += new System.EventHandler(this.txtCltAlpha_Enter);
            this.txtCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCltAlpha_KeyUp);
            // 
            // lblTitre
            // 
            this.lblTitre.BackColor = System.Drawing.Color.Maroon;
            this.lblTitre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(0, 24);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(368, 34);
            this.lblTitre.TabIndex = 1;
            this.lblTitre.Text = "SCANNEZ UN CODE";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlContScan
            // 
            this.pnlContScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlContScan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContScan.Controls.Add(this.pnlBord);
            this.pnlContScan.Location = new System.Drawing.Point(443, 184);
            this.pnlContScan.Name = "pnlContScan";
            this.pnlContScan.Size = new System.Drawing.Size(392, 235);
            this.pnlContScan.TabIndex = 3;
            // 
            // pnlBord
            // 
            this.pnlBord.BackColor = System.Drawing.Color.White;
            this.pnlBord.Controls.Add(this.pnlCommand);
            this.pnlBord.Controls.Add(this.lblTitre);
            this.pnlBord.Controls.Add(this.txtCode);
            this.pnlBord.Controls.Add(this.mnuOptions);
            this.pnlBord.Location = new System.Drawing.Point(12, 12);
            this.pnlBord.Name = "pnlBord";
            this.pnlBord.Size = new System.Drawing.Size(368, 211);
            this.pnlBord.TabIndex = 3;
            // 
            // pnlCommand
            // 
            this.pnlCommand.BackColor = System.Drawing.Color.LightCoral;
            this.pnlCommand.Controls.Add(this.btQuit);
            this.pnlCommand.Controls.Add(this.btValid);
            this.pnlCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommand.Location = new System.Drawing.Point(0, 135);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(368, 76);
            this.pnlCommand.TabIndex = 7;
            // 
            // btQuit
            // 
            this.btQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btQuit.Image = Properties.Resources.Annuler;
            this.btQuit.Location = new System.Drawing.Point(284, 7);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(75, 65);
            this.btQuit.TabIndex = 1;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.picQuitter_Click);
            // 
            // btValid
            // 
            this.btValid.Image = Properties.Resources.Accepter;
            this.btValid.Location = new System.Drawing.Point(12, 7);
            this.btValid.Name = "btValid";
            this.btValid.Size = new System.Drawing.Size(75, 65);
            this.btValid.TabIndex = 0;
            this.btValid.UseVisualStyleBackColor = true;
            this.btValid.Click += new System.EventHandler(this.picValide_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGen});
            this.mnuOptions.Location = new System.Drawing.Point(0, 0);
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(368, 24);
            this.mnuOptions.TabIndex = 8;
            this.mnuOptions.Text = "menuStrip1";
            // 
            // mnuGen
            // 
            this.mnuGen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUser,
            this.mnuParam,
            this.toolStripSeparator1,
            this.mnuQuit});
            this.mnuGen.Name = "mnuGen";
            this.mnuGen.Size = new System.Drawing.Size(61, 20);
            this.mnuGen.Text = "Options";
            // 
            // mnuUser
            // 
            this.mnuUser.Name = "mnuUser";
            this.mnuUser.Size = new System.Drawing.Size(184, 22);
            this.mnuUser.Text = "Changer d\'utilisateur";
            this.mnuUser.Click += new System.EventHandler(this.mnuUser_Click);
            // 
            // mnuParam
            // 
            this.mnuParam.Name = "mnuParam";
            this.mnuParam.Size = new System.Drawing.Size(184, 22);
            this.mnuParam.Text = "Paramètres";
            this.mnuParam.Click += new System.EventHandler(this.mnuParam_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(184, 22);
            this.mnuQuit.Text = "Quitter";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // ctlAlpha
            // 
            this.ctlAlpha.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlAlpha.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorControlAlpha = System.Drawing.Color.Gray;
            this.ctlAlpha.BackGroundColorControlNumeric = System.Drawing.Color.Gray;
            this.ctlAlpha.DisplayZoneTexte = true;
            this.ctlAlpha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlAlpha.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlAlpha.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlAlpha.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlAlpha.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlAlpha.isNumeric = false;
            this.ctlAlpha.Location = new System.Drawing.Point(-13, 376);
            this.ctlAlpha.Name = "ctlAlpha";
            this.ctlAlpha.Size = new System.Drawing.Size(1257, 364);
            this.ctlAlpha.TabIndex = 4;
            this.ctlAlpha.TabStop = false;
            this.ctlAlpha.Value = "";
            this.ctlAlpha.BoutonKey_Click += new telroNor.ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlAlpha.BoutonKey_Move += new telroNor.ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            // 
            // frmScanCodeGen
            // 
            this.AcceptButton = this.btValid;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.CancelButton = this.btQuit;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.ctlAlpha);
            this.Controls.Add(this.pnlContScan);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuOptions;
            this.Name = "frmScanCodeGen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scanner le code";
            this.Activated += new System.EventHandler(this.frmScanCodeGen_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScanCodeGen_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScanCodeGen_FormClosed);
            this.Load += new System.EventHandler(this.frmScanCodeGen_Load);
            this.pnlContScan.ResumeLayout(false);
            this.pnlBord.ResumeLayout(false);
            this.pnlBord.PerformLayout();
            this.pnlCommand.ResumeLayout(false);
            this.mnuOptions.ResumeLayout(false);
            this.mnuOptions.PerformLayout();
            this.ResumeLayout(false);

        }

  
        #endregion
    }
}
