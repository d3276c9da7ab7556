/*
 * Modal dialog that asks for a loyalty type and a badge barcode, then leaves the result in Return
 * for the caller to read after ShowDialog. Load lays out the form, showing the on-screen keyboard
 * only on touch setups, and SetFidelisations adds one button per loyalty type when there is more
 * than one. Enter, the keyboard's Valid key, or a type button calls Valide. Valide settles the
 * type, closes at once for types that need no badge, and otherwise checks the scanned code and its
 * uniqueness among clients before closing. TypeFidel, ChampAssocie and _one_fid are shared between
 * the layout code, the handlers and Valide.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeltaRo;
using ControleClavierAlphaSpace;
using System.Data.SqlClient;

namespace ControleAskBadge
{
    public partial class FrmAskBarCode : Form
    {


        /// <summary>
        /// Only two distinct values exist: All and No equal Show, and Authorize equals Hide, so any
        /// comparison with Show also matches All and No.
        /// </summary>
        public enum ShowFidelites
        {
            Show,
            Hide,
            All = Show,
            Authorize = Hide,
            // FrmSaisieCnil (ControleSaisieBorne), après création : la fiche n'a pas encore de type (TypeFidel_cli vide en multi-fidélité), on le choisit ici
            No = Show
        }
        /// <summary>
        /// Holder for the dialog's outcome; fields left unset stay null when the dialog closes
        /// without a valid choice.
        /// </summary>
        public class csReturn
        {
            public CodeBarre CB;
            public String TypeFidel;
            public String ChampAssocie;
            public OneFidelite Fidelite;
        }
        public csReturn Return= new csReturn();




        /// <summary>
        /// The control that on-screen keyboard input is written to; it is set only when txtBarCode
        /// receives focus.
        /// </summary>
        private Control _active_control;

        CodeBarre CB;
        /// <summary>
        /// Stays null until a type button is clicked or a single type exists; Valide then falls
        /// back to the client's own type.
        /// </summary>
        string TypeFidel = null;
        string ChampAssocie;
        /// <summary>
        /// Becomes false once type buttons are built; while false and in Show mode, Enter and the
        /// Valid key do not validate, so the user must pick a type button.
        /// </summary>
        private bool _one_fid = true;
        FrmAskBarCode.ShowFidelites _show_fidel = FrmAskBarCode.ShowFidelites.Show;

        csConfiguration _conf = new csConfiguration();



        Client _client;
        Fenetres _fenetre;




        public FrmAskBarCode(Client objClient ,FrmAskBarCode.ShowFidelites ShowFidel)
        {
            InitializeComponent();            
            _show_fidel=ShowFidel;

            _client = objClient;
        }

        /// <summary>
        /// _fenetre is created here because SetFidelisations uses it to centre the panel and may
        /// run before Load.
        /// </summary>
        public FrmAskBarCode(Client objClient, bool ShowFidel) : this(objClient, ShowFidel ? ShowFidelites.Show : ShowFidelites.Hide)
        {
            // SetFidelisations peut être appelé avant le Load
            _fenetre = new BeltaRo.Fenetres(this);
        }

        private void InitLoad()
        {
                        

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            ControlBox = false;            

            _fenetre = new BeltaRo.Fenetres(this);

            //On cache les éléments de choix de fidélisation
            pnlFidel.Visible = false;
            btnValid.Visible = false;



            //Si on n'est pas en tactile on cache le clavier
            if (!mySession.Conf.ConfTactile.IsTactile)
            {
                // Without touch input the form shrinks to 140 pixels and hides the keyboard; with
                // touch input it is 480 pixels high.
                this.Height = 140;
                ctlClavier.Visible = false;
            }
            else
                this.Height = 480;



            
            if (_show_fidel == ShowFidelites.Show)
                SetFidelisations();


            // Keeps the quit button 20 pixels from the right edge after the width is final.
            btQuit.Left = this.Width - btQuit.Width - 20;



            txtBarCode.Select();

            this.Refresh();
        }

        public void SetFidelisations()
        {
            // With exactly one type it is preselected and _one_fid stays true, so the barcode can
            // be validated directly.
            if (mySession.AllFidelites.Count == 1)
            {
                TypeFidel = mySession.AllFidelites[0].TypeFidel;
            }
            else
            {
                ////On défini la place du panel de fidélisaiton
                pnlFidel.Top = pnlCont.Top + pnlCont.Height + 20;



                _fenetre.CentrerControlSurParent(pnlFidel, Fenetres.CentrerControl.Horizontal);

                //On crée un bouton par type de fidélisation
                int top = lblFidel.Top + lblFidel.Height + 10;
                int i = 0;
                // bt ends up as the last button added, and its position gives the panel height.
                // For example, with three types, lblFidel at Top 0 and Height 31, the buttons sit
                // at 41, 91 and 141, so the panel height is 141 + 40 + 10 = 191.
                Button bt = new Button();
                foreach (OneFidelite fid in mySession.AllFidelites)
                {
                    bt = new Button();
                    // The button is added to the panel first so that bt.Parent is set when its
                    // width is computed below.
                    pnlFidel.Controls.Add(bt);
                    bt.Click += new EventHandler(btnValid_Click);
                    bt.Name = "bt_" + i.ToString();
                    // Tag carries the associated field and Text carries the type name;
                    // btnValid_Click reads both back.
                    bt.Tag = fid.ChampAssocie;
                    bt.Text = fid.TypeFidel;
                    bt.BackColor = Color.DarkSlateGray;
                    bt.ForeColor = Color.White;
                    bt.Font = new Font("Arial", 14, FontStyle.Bold);

                    bt.Left = 10;
                    bt.Width = bt.Parent.Width - 20;
                    bt.Height = 40;
                    bt.Top = top;

                    top = top + bt.Height + 10;
                    i++;
                }


                //On calcule la hauteur du panel
                int height = bt.Top + bt.Height + 10;
                pnlFidel.Height = height;


                //On  affiche le panel
                pnlFidel.Visible = true;

                this.Controls["pnlFidel"].Visible = true;
                
                ctlClavier.Top = pnlFidel.Top + pnlFidel.Height + 10;
                // The form ends 50 pixels below the panel, and the keyboard height is added only
                // when the keyboard is shown.
                this.Height = pnlFidel.Top + pnlFidel.Height + 50;
                if (ctlClavier.Visible)
                    this.Height += ctlClavier.Height;

                _one_fid = false;
            }
        }

      

        /// <summary>
        /// Settles the loyalty type first, then the barcode. Rejections throw, which shows a
        /// warning and leaves the form open. The finally block always clears and refocuses the text
        /// box, even after Close.
        /// </summary>
        private void Valide()
        {
          try
          {
                //On vérifie du fait de la configuration et de l'existence du champ -_type_fidel- que le type_fidel a été correctement renseigné            
                try
                {
                    // Any exception while reading the client's type is ignored, leaving TypeFidel
                    // null, which then matches no loyalty type.
                    if (TypeFidel == null)
                    {
                        try
                        {
                            //On récupère celui du client
                            TypeFidel = _client.TypeFidel;
                        }
                        catch {}
                    }
                               
                    //On test le type scanné pour récupérer le champ associé
                    foreach (var fid in mySession.AllFidelites)
                    {
                        // If no type matches, Return.Fidelite keeps its previous value and barcode
                        // checks still run.
                        if (fid.TypeFidel != TypeFidel)
                            continue;
                        else
                        {
                            Return.Fidelite = fid;
                            
                            // Types that need no badge close immediately with CB null, whatever
                            // has been typed.
                            if( !fid.DoitFideliser)
                            {
                                Return.CB = null;
                                Return.TypeFidel = TypeFidel;
                                Return.ChampAssocie = ChampAssocie;

                                this.Close();
                                return;
                            }
                            break;
                        }
                    }

                    //On raisonne sur le code barre du coup

                    if (this.txtBarCode.Text.Trim() == "")
                        return ;


                    this.CB = new CodeBarre(this.txtBarCode.Text);
                    this.txtBarCode.Text = CB.BarCode;

                    // Only codes of unknown type or EAN13 pass; the checksum and establishment
                    // checks follow.
                    if (CB.TypeCode != TypeCodeBarre.Unknwown && CB.TypeCode != TypeCodeBarre.EAN13)
                    {
                        throw new Exception("1 : Le code barre scanné n'est pas valide ");                        
                    }


                    if (!CB.EstCodeBarreValide())
                    {
                        throw new Exception("2 : Le code barre scanné n'est pas valide"); 
                    }


                     if ( CB.CodeEtablissement != mySession.ParamsCommuns.CodeEtablissement )
                    {
                        throw new Exception("Le code barre sacnné n'est pas valable pour cet établissement");
                    }

                    
                    //Si le code barre foured est déja affecté à un autre client on annule
                    string req = "SELECT id_cli FROM clients WHERE badge_cli = " + mySession.Cbdd.SqlText(CB.BarCode);
                    // A badge already stored on any client row is refused.
                    if (mySession.Cbdd.ExistRow(req) )
                    {
                        throw new Exception("Impossible d'affecter ce badge. Il est déjà utilisé pour un autre client.");
                    }


                    this.Return.CB = CB;
                    this.Return.TypeFidel = TypeFidel;
                    this.Return.ChampAssocie = ChampAssocie;

                    this.Close();
                }
                catch (Exception ex)
                {
                    _fenetre.ShowMessage(mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // CB is reset so that a rejected code cannot remain as the form's current
                    // barcode.
                    CB = null;
                }
            }
            finally
            {
                txtBarCode.Text = "";
                txtBarCode.Focus();
            }
        }




        private void FrmAskBarCode_Load(object sender, EventArgs e)
        {
            InitLoad();
            if (_show_fidel == ShowFidelites.Show)
                SetFidelisations();
        }
        
        private void txtBarCode_KeyUp(object sender, KeyEventArgs e)
        {

            // Escape closes without filling Return.
            if( e.KeyData==Keys.Escape)
                this.Close();

            // Enter validates only with a single type or in Hide mode; otherwise a type button
            // must be used.
            if (e.KeyData == Keys.Return && ( _one_fid || _show_fidel == ShowFidelites.Hide ))
            {
                Valide();
            }

        }       

        private void btQuit_Click(object sender, EventArgs e)
        {
            this.CB = null;
            this.Close();
        }

        private void FrmAskBarCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The quit button's image is released when the form closes.
            btQuit.Image.Dispose();
            btQuit.Image = null;
        }

        private void txtBarCode_Enter(object sender, EventArgs e)
        {
            _active_control = (Control)sender;

            // The keyboard starts from the text box's current content.
            ctlClavier.Value = ((TextBox)sender).Text;
        }
        
        private void ctlAlpha_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // The keyboard sends the whole text, which replaces the control's content; the cursor
            // is then restored from SelStart and SelEnd.
            _active_control.Text = e.Text;

            if (_active_control is TextBox)
            {
                TextBox txt = (TextBox)_active_control;

                //Positionner le curseur
                txt.SelectionStart = e.SelStart;
                txt.SelectionLength = e.SelEnd;
            }
        }

        private void ctlAlpha_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // The Valid key follows the same rule as Enter; any other motion moves focus,
            // backwards for Up and forwards otherwise.
            if (e.KeyMotion == ControleClavierAlpha.KeyMotion.Valid && ( _one_fid || _show_fidel == ShowFidelites.Hide )  )
            {
                Valide();
                return;
            }

            bool Sens = e.KeyMotion != ControleClavierAlpha.KeyMotion.Up;
            SelectNextControl(_active_control, Sens, true, true, true);
        }

        private void btnValid_Click(object sender, EventArgs e)
        {
            // The type name and associated field come from the clicked button's Text and Tag.
            this.TypeFidel = ((Button)sender).Text;
            ChampAssocie = ((Button)sender).Tag.ToString();
            Valide();
        }

        private void btQuit_Click_1(object sender, EventArgs e)
        {
            // Closes without touching Return, so the caller sees whatever Valide last stored.
            Close();
        }

        private void ctlClavier_Load(object sender, EventArgs e)
        {

        }
    }
}
