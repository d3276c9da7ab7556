using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.IO;
using AppDataSettingsSpace;
using ControleClavierAlphaSpace;
using System.Management;

namespace BeltaRo
{
    /// <summary>
    /// Classe permettant de gŽrer les opŽrations pour chacune des fenetres
    /// </summary>
    public class Fenetres
    {
        //code pour l'affichage des messages d'erreur 
        public ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();

        //contextmenu pour le background
        private Control _ctr_parent_context_menu; // Conteneur parent pour le context menu

        /// <summary>
        /// Wrapped form; every layout, registry key and context-menu lookup below is keyed on its
        /// Name, so two forms with the same Name share saved position and background.
        /// </summary>
        private Form _frm = null;

        private ContextMenuStrip ctxForm;
        private ToolStripMenuItem ctxFormLoadImage;
        private ToolStripMenuItem ctxFormRemoveImage;

        /// <summary>
        /// Reference size used by CentrerPnlCont for centring; refreshed by CenterForm and by the
        /// non-touch constructor branch, so it must be set before centring runs.
        /// </summary>
        private int height;
        private int width;

        /// <summary>
        /// Initialise une instance de Fenetres (sans form)
        /// </summary>
        public Fenetres()
        {
            // Without a caller form a hidden Form sized to the primary working area is created, so
            // the wait control still has a host.
            _frm = new Form();
            this.height = Screen.PrimaryScreen.WorkingArea.Height;
            this.width = Screen.PrimaryScreen.WorkingArea.Width;
            _frm.Height = height;
            _frm.Width = width;
            this.InitControleWait();
        }

        /// <summary>
        /// Touch mode keeps the designed size and centres everything; desktop mode shrinks the form
        /// to pnlCont plus a margin (e.g. a 600x400 panel gives a 640x480 form), strips the
        /// touch-only controls, then restores the saved position.
        /// </summary>
        public Fenetres(Form Frm)
        {
            _frm = Frm;

            //calcul et centrage des controles dans la form selon leur nom (pour nouvelle taille de la form)
            if (mySession.Conf.ConfTactile.IsTactile)
            {
                //en tactile, on centre tout !
                this.CenterForm(true);
                //si mode tactile alors WinTopMost param aux configs
                if (mySession.Conf.IsPostePosteCaisse)
                    _frm.TopMost = mySession.Conf.ConfTactile.WinTopMostActivated;
            }
            else
            {
                //on enleve les controles visible de la form
                if (_frm.Controls["pnlCont"] != null)
                {
                    // The 40 and 80 pixel margins leave room for the border and caption that
                    // FixedSingle adds below.
                    _frm.Width = _frm.Controls["pnlCont"].Width + 40;
                    _frm.Height = _frm.Controls["pnlCont"].Height + 80;
                }
                // Controls are removed before CenterForm, so CentrerPnlCont finds no ctlClavier
                // and returns right after centring pnlCont.
                if (_frm.Controls["ctlClavier"] != null) _frm.Controls.Remove(_frm.Controls["ctlClavier"]);
                if (_frm.Controls["btQuit"] != null) _frm.Controls.Remove(_frm.Controls["btQuit"]);
                if (_frm.Controls["lblTitre"] != null) _frm.Controls.Remove(_frm.Controls["lblTitre"]);

                _frm.WindowState = FormWindowState.Normal;
                _frm.FormBorderStyle = FormBorderStyle.FixedSingle;

                _frm.ControlBox = true;
                _frm.MinimizeBox = true;
                _frm.MaximizeBox = true;

                // Saved size is applied before centring, so the form is centred with its restored
                // size and the saved Top and Left are overwritten.
                GetFormSettings();
                CenterForm(true);  //center controls

                // Re-read after CenterForm so the cached size matches the final desktop form.
                height = _frm.Height;
                width = _frm.Width;
            }
            //si mode SANS CLAVIER on ferme les claviers Speedtype et windows...
            if (mySession.Conf != null)
            {
                if (mySession.Conf.ConfTactile.DesactivateKeyBoard)
                {
                    // Only the keyboards are closed here; reopening them is left to other code.
                    mySession.Common.ActivateClavierVirtuelWindows(OpenClavierVirtuel.Close);
                }
            }

            // Runs last so the wait control attaches to the form in its final layout.
            this.InitControleWait();
        }

        private void InitControleWait()
        {
            mySession.ctlWait.Init(_frm);
        }

        /// <summary>
        /// Affiche le message d'attente
        /// </summary>
        /// <param name="Message"></param>
        public void ShowWaitProcess(string Message)
        {
            mySession.ctlWait.ShowMe(Message);
            // Forces a repaint so the wait message shows before the caller starts blocking work on
            // the UI thread.
            _frm.Refresh();
        }

        /// <summary>
        /// Masque le message d'attente
        /// </summary>
        public void HideWaitProcess()
        {
            mySession.ctlWait.HideMe();
        }

        /// <summary>
        /// Affiche un message avec le bon style et les couleurs de la chartre graphique
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="Titre"></param>
        /// <param name="Button"></param>
        /// <param name="Icon"></param>
        /// <returns></returns>
        public DialogResult ShowMessage(string Message, string Titre = "ATTENTION", MessageBoxButtons Button = MessageBoxButtons.OK, MessageBoxIcon Icon = MessageBoxIcon.Asterisk)
        {
            // Hides any wait notice first so it cannot cover the modal message.
            mySession.ctlWait.HideMe();
            return ctlMessageBox.ShowMessage(Message, Titre, Button, Icon);
        }

        /// <summary>
        /// Attache des evenement de menu contextuel sur le fond de la form
        /// </summary>
        /// <param name="ctlParent"></param>
        public void AttachContextMenuBackGroundImage(Control ctlParent = null)
        {
            // A null parent means the form itself carries the background and the menu.
            _ctr_parent_context_menu = ctlParent;
            if (_ctr_parent_context_menu == null) _ctr_parent_context_menu = _frm;

           
            //test pour savoir si on met un fond d'Žcran
            LoadBackGroundImage();

            // Users without parameter rights still get the saved background but no menu to change
            // it.
            if (!mySession.User.btn_parametres_ok) return;

            //initialisation du context menu 
            this.ctxForm = new System.Windows.Forms.ContextMenuStrip();
            this.ctxFormLoadImage = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFormRemoveImage = new System.Windows.Forms.ToolStripMenuItem();

            this.ctxForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                            this.ctxFormLoadImage,
                                            this.ctxFormRemoveImage});

            this.ctxForm.Name = "ctxForm";
            this.ctxForm.ShowImageMargin = false;
            this.ctxForm.Size = new System.Drawing.Size(244, 48);
            // ResumeLayout without a matching SuspendLayout; the call is harmless here.
            this.ctxForm.ResumeLayout();

            this.ctxFormLoadImage.Name = "ctxFormLoadImage";
            this.ctxFormLoadImage.Size = new System.Drawing.Size(243, 22);
            this.ctxFormLoadImage.Text = "Charger une image pour le fond";
            this.ctxFormLoadImage.Click += new System.EventHandler(ctxFormLoadImage_Click);
            this.ctxFormRemoveImage.Name = "ctxFormRemoveImage";
            this.ctxFormRemoveImage.Size = new System.Drawing.Size(243, 22);
            this.ctxFormRemoveImage.Text = "Supprimer l'image de fond";

            // TopLevel false lets the strip be added as a child control, which is how the click
            // handlers find it again by the name "ctxForm".
            this.ctxForm.TopLevel = false;
            this.ctxFormRemoveImage.Click += new System.EventHandler(ctxFormRemoveImage_Click);
            this.ctxForm.ResumeLayout(false);

            //on evite de l'afficher en cas de formlogin...
            if (_frm.Name != "frmLogin")
            {
                // The Click handler is added on every call, so calling this method twice on one
                // parent toggles the menu twice per click.
                _ctr_parent_context_menu.Controls.Add(ctxForm);
                _ctr_parent_context_menu.Click += new EventHandler(parent_context_menu_Click); 
            }

            LoadBackGroundImage();
        }

        /// <summary>
        /// Affiche le context menu en cas de clic sur le parent
        /// </summary>
        private void parent_context_menu_Click(object sender, EventArgs e)
        {
            // The cast fails if the strip was never added (no rights or frmLogin), but then this
            // handler is not attached either.
            ContextMenuStrip ctr = (ContextMenuStrip)_ctr_parent_context_menu.Controls["ctxForm"]; 
                    
            if (ctr.Visible) ctr.Hide();
            else ctr.Show(0, 0);
        }

        /// <summary>
        /// Charge un background si celui-ci a ‚t‚ choisi par l'utilisateur
        /// </summary>
        private void LoadBackGroundImage()
        {
            //charge la nouvelle frame de la skin...
            try
            {
                // Key is per form name under "WoCaisse"; an empty value means no background
                // chosen.
                string str_tmp = mySession.RegEdit.GetSettings("WoCaisse", "Form-" + _frm.Name, "BackGround", "");
                if ( str_tmp == "") return;

                // A stored path that no longer exists is ignored and the setting is kept.
                if (!File.Exists(str_tmp)) return;
               
                // Image.FromFile keeps the file locked while the image lives;
                // DisposeImage/DisposeForm release it.
                _ctr_parent_context_menu.BackgroundImage = Image.FromFile(str_tmp);
                _ctr_parent_context_menu.BackgroundImageLayout = ImageLayout.Stretch;
            }
            catch { }
        }

        /// <summary>
        /// Touch background comes from the local XML settings instead of the registry, and is put
        /// on the form, not the context-menu parent.
        /// </summary>
        public void LoadBackGroundImageFromSettings()
        {
            //charge la nouvelle frame de la skin...
            try
            {

                AppLocalSettings configTablet = new AppLocalSettings("WeaponOffice.xml", false);

                string tmp = configTablet.GetParameter("tactile_fond_ecran", "");
                if (tmp != "") _frm.BackgroundImage = Image.FromFile(tmp);

                configTablet.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Affiche une image provenant du panel choisi(Catalogue ou aide)
        /// </summary>
        public void ctxFormLoadImage_Click(System.Object sender, System.EventArgs e)
        {

            //Ouverture de l'image choisie
            try
            {
                OpenFileDialog FileDialog = new OpenFileDialog();
                FileDialog.Title = "Chargement de l'image de fond";
                FileDialog.Filter = "Images|*.jpg;*.jpeg;*.bmp;*.gif;*.png";
                FileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                FileDialog.CheckFileExists = true;
                FileDialog.DefaultExt = ".png";
                if (FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)return;

                string filename = FileDialog.FileName;
                // Chosen images are copied under the local application data folder so the stored
                // path stays valid if the original moves.
                string newpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Lanlerix";
                FileInfo file = new FileInfo(filename);

                //si le fichier n'est pas dans le directory, on le copie en local
                if (file.DirectoryName != newpath)
                {
                    filename = newpath + "\\" + file.Name;
                    // An existing file with the same name is reused, not overwritten, so a
                    // different image with a reused name keeps showing the old one.
                    if (!File.Exists(filename)) File.Copy(FileDialog.FileName, filename);
                }

                mySession.RegEdit.SetSettings("WoCaisse", "Form-" + _frm.Name, "BackGround", filename);

                // Reloads from the registry so the display always matches what was saved.
                LoadBackGroundImage();
            }
            catch (Exception ex) { ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }//erreur lors du chargement de l'image
            finally
            {
                //masque le context menu
                ContextMenuStrip ctr = (ContextMenuStrip)_ctr_parent_context_menu.Controls["ctxForm"];
                // Runs even on cancel or error so the menu never stays open.
                ctr.Hide();
            }

        }

        /// <summary>
        /// Supprime le fond
        /// </summary>
        private void ctxFormRemoveImage_Click(object sender, EventArgs e)
        {
            try
            {
                // This check sits inside the try, so the finally still dereferences the parent;
                // the handler is only attached once the parent is set.
                if (_ctr_parent_context_menu == null) return;
                _ctr_parent_context_menu.BackgroundImage = null;
                mySession.RegEdit.SetSettings("WoCaisse", "Form-" + _frm.Name , "BackGround", "");
            }
            finally
            {
                // The strip is found by name on the parent, as in parent_context_menu_Click.
                ContextMenuStrip ctr = (ContextMenuStrip)_ctr_parent_context_menu.Controls["ctxForm"];
                ctr.Hide(); 
            }
        }

        /// <summary>
        /// Récupère les valeurs de l'emplacement de la form
        /// </summary>
        public void GetFormSettings()
        {
            // Touch forms always use the designed layout; saved positions are ignored.
            if (mySession.Conf.ConfTactile.IsTactile ) return;
            
            // Registry keys use the product name, unlike the background which uses "WoCaisse"; the
            // current value is the default when nothing is saved.
            _frm.Top = mySession.RegEdit.GetSettings(Application.ProductName, "Form-" + _frm.Name, "Top", _frm.Top);
            _frm.Left = mySession.RegEdit.GetSettings(Application.ProductName, "Form-" + _frm.Name, "Left", _frm.Left);
            _frm.Width = mySession.RegEdit.GetSettings(Application.ProductName, "Form-" + _frm.Name, "Width", _frm.Width);
            _frm.Height = mySession.RegEdit.GetSettings(Application.ProductName, "Form-" + _frm.Name, "Height", _frm.Height);
            int State = mySession.RegEdit.GetSettings(Application.ProductName, "Form-" + _frm.Name, "State", (int)_frm.WindowState);
            // A saved minimised state is never restored, so the window cannot reopen invisible.
            if (State != (int)FormWindowState.Minimized ) _frm.WindowState = (FormWindowState)State;  

            _frm.Refresh(); 
        }

        /// <summary>
        /// Sauve les valeurs de l'emplacement de la form, uniquement en mode non tactile
        /// </summary>
        public void SetFormSettings()
        {
            // Intended for closing time: the wait notice is hidden even when nothing is saved.
            mySession.ctlWait.HideMe();
            if (mySession.Conf.ConfTactile.IsTactile ) return;
            // Unnamed forms would all share the key "Form-", so they are not saved.
            if (_frm.Name == "") return;

            mySession.RegEdit.SetSettings(Application.ProductName, "Form-" + _frm.Name, "State", (int)_frm.WindowState);
            // Bounds are stored only in Normal state, so maximising does not overwrite the last
            // normal size and position.
            if (_frm.WindowState != FormWindowState.Normal) return;

            mySession.RegEdit.SetSettings(Application.ProductName, "Form-" + _frm.Name, "Top", _frm.Top);
            mySession.RegEdit.SetSettings(Application.ProductName, "Form-" + _frm.Name, "Left", _frm.Left);
            mySession.RegEdit.SetSettings(Application.ProductName, "Form-" + _frm.Name, "Width", _frm.Width);
            mySession.RegEdit.SetSettings(Application.ProductName, "Form-" + _frm.Name, "Height", _frm.Height);
        }

        /// <summary>
        /// Initialise les dimensions et aspects du clavier en fonction du mode tactile ou non
        /// </summary>
        public void InitClavierAlpha(int mHeight = 260)
        {
            // Assumes the form has a ctlClavier or a ctlAlpha; the desktop constructor removes it,
            // so calling this afterwards on such a form throws.
            Control ctrAlpha = _frm.Controls["ctlClavier"] ?? _frm.Controls["ctlAlpha"];

            if (!mySession.Conf.ConfTactile.IsTactile)
            {
                ctrAlpha.Visible = false;
            }
            else
            {
                ctrAlpha.Left = 3;
                ctrAlpha.Width = _frm.Width;
                ctrAlpha.Height = mHeight;
                // Fixed top of 505 matches the touch layout's designed height; it does not follow
                // the form size.
                ctrAlpha.Top = 505;
                ctrAlpha.Visible = true;
            }
        }

        /// <summary>
        /// Libère les images de fond de la form et les images du control
        /// </summary>
        /// <param name="ctl"></param>
        public void DisposeImage(Control ctl)
        {
            if (_frm.BackgroundImage != null)
            {
                _frm.BackgroundImage.Dispose();
                _frm.BackgroundImage = null;
            }
            
            if (ctl.BackgroundImage != null)
            {
                ctl.BackgroundImage.Dispose();
                ctl.BackgroundImage = null;
            }

            // Casts throw for controls that are not PictureBox or Button, or when Image is null;
            // the empty catch skips those cases.
            try
            {
                ((PictureBox)ctl).Image.Dispose();
                ((PictureBox)ctl).Image = null;
            }
            catch{}

            try
            {
                ((Button)ctl).Image.Dispose();
                ((Button)ctl).Image = null;
            }
            catch { }
        }

        /// <summary>
        /// Parcours tous les controls d'une form afin de liberer les images
        /// </summary>
        /// <param name="Ctl"></param>
        public void DisposeForm(Control Ctl)
        {
            // Children are handled before the control's own images, depth first.
            foreach (Control ctl in Ctl.Controls)
            {
                if (ctl.HasChildren) DisposeForm(ctl); //boucle recursive pour les controles dans containers...

                if (ctl.BackgroundImage != null)
                {
                    ctl.BackgroundImage.Dispose();
                    ctl.BackgroundImage = null;
                }

                try
                {
                    ((PictureBox)ctl).Image.Dispose();
                    ((PictureBox)ctl).Image = null;
                }
                catch { }

                try
                {
                    ((Button)ctl).Image.Dispose();
                    ((Button)ctl).Image = null;
                }
                catch { }

            }

        }

        /// <summary>
        /// Donne l'index d'un combo d'après la key fournie
        /// </summary>
        /// <param name="cbo"></param>
        /// <param name="Key"></param>
        public void SetComboIndexFromKey(ComboBox cbo, string Key)
        {

            for (int i = 0; i < cbo.Items.Count; i++)
            {
                string Tmp = "";
                // Items may be KeyValuePair<string,string> or plain strings; unboxing to the wrong
                // type throws and falls back to a string cast.
                try
                {
                    Tmp = ((KeyValuePair<string, string>)cbo.Items[i]).Key;
                }
                catch
                {
                    Tmp = (string)cbo.Items[i];
                }
                // Only the first match is selected; with no match the selection stays unchanged.
                if (Tmp == Key)
                {
                    cbo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Donne l'index d'un combo d'après la valeur fournie
        /// </summary>
        /// <param name="cbo"></param>
        /// <param name="Value"></param>
        public void SetComboIndexFromValue(ComboBox cbo, string Value)
        {

            for (int i = 0; i < cbo.Items.Count; i++)
            {
                string Tmp = "";
                try
                {
                    Tmp = ((KeyValuePair<string, string>)cbo.Items[i]).Value;
                }
                catch
                {
                    Tmp = (string)cbo.Items[i];
                }
                if (Tmp == Value)
                {
                    cbo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Appel récursif pour retrouver un control a partir d'un nom ATTENTION Ùtous les controls doivent avoir un nom unique
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public Control FindControlFromName(Control ctl, string name)
        {
            foreach (Control ct in ctl.Controls)
            {
                // Comparison ignores case; the first match in depth-first order wins, hence the
                // need for unique names.
                if (ct.Name.ToUpper() == name.ToUpper()) return ct;

                if (ct.Controls.Count > 0)
                {
                    Control found = FindControlFromName(ct, name);
                    if (found != null) return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Centrer la form par rapport a l'ecran, centre les controles si besoin
        /// </summary>
        /// <param name="CenterControls"></param>
        public void CenterForm(bool CenterControls = true)
        {
            Rectangle wa = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

            height = _frm.Height;
            width = _frm.Width;

            // Uses working-area size but not its offset, so on a screen with a taskbar on the left
            // or top the form is off-centre by that offset.
            _frm.Left = (wa.Width - _frm.Width) / 2;
            _frm.Top = (wa.Height - _frm.Height) / 2;

            // Touch-style forms without pnlCont keep their controls and title as designed.
            if (CenterControls && _frm.Controls["pnlCont"] != null)
            {
                this.CentrerPnlCont();
                this.SetTexForm();
            }
        }

        public enum CentrerControl
        {
            Horizontal,
            Vertical,
            Both,
            All = Both,
            // noms de l'interface caisse : CentrerVertical = centré sur l'axe vertical (gauche/droite)
            Les_Deux = Both, CentrerVertical = Horizontal
        }

        /// <summary>
        /// Centrer un controle par rapport Ó son parent
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="TpCenter"></param>
        public void CentrerControlSurParent(Control Ctrl, CentrerControl TpCenter = CentrerControl.Both)
        {
            try
            {
                // Parent-less controls throw on Parent and are silently left in place.
                if (TpCenter == CentrerControl.Horizontal || TpCenter == CentrerControl.Both) Ctrl.Left = (Ctrl.Parent.Width - Ctrl.Width) / 2;
                if (TpCenter == CentrerControl.Vertical || TpCenter == CentrerControl.Both) Ctrl.Top = (Ctrl.Parent.Height - Ctrl.Height) / 2;
            }
            catch { }
        }

        /// <summary>
        /// Redimensionne un control par rapport Ó son parent
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="Coefx"></param>
        /// <param name="Coefy"></param>
        private void ResizeChildren(Control Ctrl, float Coefx, float Coefy)
        {
            // Coefficients divide, so a coefficient of 2 halves positions and sizes; Top of docked
            // controls is left to the docking.
            Ctrl.Left = (int)((float)Ctrl.Left / Coefx);
            if (Ctrl.Dock == DockStyle.None) Ctrl.Top = (int)((float)Ctrl.Top / Coefy);
            Ctrl.Width = (int)((float)Ctrl.Width / Coefx);
            Ctrl.Height = (int)((float)Ctrl.Height / Coefy);

            // Children that inherit this font keep it as their own, so each is scaled once below.
            foreach (Control ct in Ctrl.Controls)
                try { ct.Font = ct.Font; } catch { }
            try
            {
                // Font is scaled by the larger coefficient so text never grows relative to the
                // smaller axis.
                float CoefFont = (Coefx > Coefy) ? Coefx : Coefy;
                Ctrl.Font = new Font(Ctrl.Font.Name, Ctrl.Font.Size / CoefFont, Ctrl.Font.Style);
            }
            catch { } //ne pas bloquer sur un objet qui n'as pas de font...

            foreach (Control ct in Ctrl.Controls)
            {
                this.ResizeChildren(ct, Coefx, Coefy);
            }
        }

        /// <summary>
        /// Redimensionne un ctrl
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="newSize"></param>
        public void ResizeControl(Control Ctrl, SizeF newSize)
        {
            // Example: a 800x600 control resized to 400x300 gives coefficients 2 and 2, halving
            // everything.
            float Coefx = Ctrl.Width / newSize.Width;
            float Coefy = Ctrl.Height / newSize.Height;

            this.ResizeChildren(Ctrl, Coefx, Coefy);
        }

        /// <summary>
        /// Re calcul les positions  apres un resize form
        /// </summary>
        private void ResizeForm()
        {
        }

        /// <summary>
        /// Centre le panel contenant les infos Ó saisir sur la form au centre du clavier
        /// </summary>
        private void CentrerPnlCont()
        {
            //pour les formulaires qui n'ont pas de pnlContainer (ex mot de passe code barre et manupulation des points) on centre le contenu de la form   
            if (_frm.Controls["pnlCont"] != null)
            {
                Panel pnl = (Panel)_frm.Controls["pnlCont"];
                // Centred against the cached size, not the client area, so the title bar height is
                // included.
                pnl.Top = (height - pnl.Height) / 2;
                pnl.Left = (width - pnl.Width) / 2;
                // Forms without a keyboard stop after this plain centring.
                if (_frm.Controls["ctlClavier"] == null) return;
            }
            //si le pnlcontener ou le clavier n'exite pas sortir
            if (_frm.Controls["pnlCont"] == null || _frm.Controls["ctlClavier"] == null) { return; }

            //controle les dimensions et emplacements
            Panel pnlCnt = (Panel)_frm.Controls["pnlCont"];
            ControleClavierAlpha ctrlClavier = (ControleClavierAlpha)_frm.Controls["ctlClavier"];
            CentrerControlSurParent(pnlCnt, CentrerControl.Horizontal);

            if (!mySession.Conf.ConfTactile.IsTactile)
            {
                pnlCnt.Top = (height - pnlCnt.Height) / 2;
                ctrlClavier.Visible = false;
            }
            else
            {
                // In touch mode the panel is centred in the space above the keyboard; e.g. height
                // 768, keyboard 260, panel 300 gives Top 104.
                pnlCnt.Top = (height - ctrlClavier.Height - pnlCnt.Height) / 2;
                if (pnlCnt.Top < 0)
                {
                    pnlCnt.Top = 0;
                    // When the panel does not fit, it sticks to the top and the keyboard takes the
                    // remaining height plus 35.
                    ctrlClavier.Height = height - pnlCnt.Height + 35;
                }
            }

            if (_frm.Controls["btQuit"] != null)
            {
                Button ctr = (Button)_frm.Controls["btQuit"];
                ctr.Left = width - ctr.Width - 5;
                ctr.Top = 5;

                // These two forms must not close on Escape.
                if (_frm.Name != "Form1" && _frm.Name != "FrmModuleCaissier")
                    _frm.CancelButton = ctr;
            }

        }

        /// <summary>
        /// Ajoute le texte en haut à droite de la fenêtre et efface le code affiche dans le text si il reste apres le chargement de la form
        /// </summary>
        public void SetTexForm()
        {
            if (mySession.Conf.ConfTactile.IsTactile)
            {
                // Title bits throw if ParamsCommuns is not loaded yet; both branches then keep the
                // title built so far.
                try
                {
                    _frm.Text = "Weapon Office - Votre partenaire fidélité, ";
                    _frm.Text += "Etablissement : " + mySession.ParamsCommuns.CodeEtablissement.ToString() + " - " + mySession.ParamsCommuns.NomEtablissement + ", ";
                    _frm.Text += " [version : " + System.Windows.Forms.Application.ProductVersion + "]";
                    if (mySession.User != null) _frm.Text += " [utilisateur : " + mySession.User.UserName + "]";
                }
                catch { }
            }
            else
            {
                try
                {
                    _frm.Text = "Weapon Office";
                    _frm.Text += " - Etablissement : " + mySession.ParamsCommuns.CodeEtablissement.ToString() + " - " + mySession.ParamsCommuns.NomEtablissement + ", ";
                    _frm.Text += " [" + System.Windows.Forms.Application.ProductVersion + "]";
                    if (mySession.User != null) _frm.Text += " [" + mySession.User.UserName + "]";
                }
                catch { }
            }

            //sortir si pas encore établissement chargé
            if (mySession.ParamsCommuns == null) return;

            //si lablTitre, on l'affiche Ó gauche au dessus du clavier
            if (_frm.Controls["lblTitre"] != null)
            {
                Label lblTitre = (Label)_frm.Controls["lblTitre"];
                // Assumes ctlClavier exists whenever lblTitre does; in desktop mode both are
                // removed by the constructor.
                Control ctlClavier = _frm.Controls["ctlClavier"];
                
                lblTitre.Text = _frm.Text;
                lblTitre.Left = 5;
                lblTitre.Top = ctlClavier.Top - lblTitre.Height - 2;
            }
        }

        /// <summary>
        /// Active ou désactive le controle passé en param ainsi que tous les controles enfant de ce controle
        /// </summary>
        /// <param name="ControlToDisable"></param>
        public void SetEnabledProperty(Control ControlToDisable, bool Enabled)
        {
            // Forms themselves are never disabled, only their children, so a top-level form stays
            // reachable.
            if (!(ControlToDisable is Form)) ControlToDisable.Enabled = Enabled;

            foreach (Control ctrl in ControlToDisable.Controls)
            {
                // Recursion also sets the child's own Enabled, so it is set twice with the same
                // value.
                if (ctrl.Controls.Count > 0) SetEnabledProperty(ctrl, Enabled);
                if (ctrl is Form) { continue; }
                else ctrl.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Retourne sur la form la position absolue d'un controle
        /// </summary>
        /// <param name="ctl"></param>
        /// <returns></returns>
        public Point AbsoluteControlLocation(Control ctl)
        {
            // Form location is already in screen coordinates; for child controls the loop adds
            // every parent's Location including the form's, giving a screen-relative point.
            if (ctl is Form) return ctl.Location;
            else
            {
                Point relativeLocation = ctl.Location;
                Control p = ctl.Parent;
                while (true)
                {
                    relativeLocation.X += p.Location.X;
                    relativeLocation.Y += p.Location.Y;
                    p = p.Parent;
                    if (p == null)
                    {
                        break;
                    }
                }
                return relativeLocation;
            }
        }

    }
}
