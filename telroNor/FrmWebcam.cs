/*
 * Shows a live camera preview in one picture box and lets the user freeze a frame in a second
 * picture box laid over it. Confirming copies the frozen image into a picture box the caller
 * passes in. The form's Tag holds the image between capture and confirmation. Depending on a
 * constructor flag, leaving through the buttons either closes the form or only hides it. When a
 * calling form is given, that form is re-enabled and brought to the front afterwards. The camera
 * connection is opened in the constructor and closed in FormClosing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace telroNor
{
    public class FrmWebcam : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnTakeShot;
        private System.Windows.Forms.Timer tmrTakeShot;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.Button btnConfirmPhoto;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picShowPhoto;
        private System.Windows.Forms.Button btClose;

        /// <summary>
        /// The camera object is created with the form and opened in the constructor, so one
        /// connection lasts for the form's whole life.
        /// </summary>
        private WebCamera.WebCam _web_cam = new WebCamera.WebCam();
        private Form _frmSaisie = null; // ON met cette variable a null car on affiche pas d'erreur si elle est null
        /// <summary>
        /// True closes the window on confirm or cancel. False only hides it, so the same instance
        /// can be shown again.
        /// </summary>
        private bool _must_close = true;
        /// <summary>
        /// Null means a confirmed photo is not copied anywhere. It only sets DialogResult.
        /// </summary>
        private PictureBox _picture_box = null;
        private System.ComponentModel.IContainer components = null;

        #region Public

        /// <summary>
        /// PicBox receives the confirmed photo. With MustCloseWindow false, the window hides
        /// instead of closing and has no control box, so only its buttons leave it.
        /// </summary>
        public FrmWebcam(PictureBox PicBox = null, bool MustCloseWindow = true, System.Windows.Forms.Form frmSaisie =null)
        {
            InitializeComponent();
            _frmSaisie = frmSaisie;

            _must_close = MustCloseWindow;
            _picture_box = PicBox;

            if (!_must_close) this.ControlBox = false;

            // Keeps the capture window above the calling form while it is open.
            this.TopMost = true;
            // The captured still sits over the live preview at the same place and size.
            picShowPhoto.Location = picPhoto.Location;
            picShowPhoto.Size = picPhoto.Size;

            // If the camera fails to open, only a message is shown; the form still opens.
            try
            {

                // The preview is drawn inside picPhoto, under picShowPhoto.
                _web_cam.Container = picPhoto;
                _web_cam.OpenConnection();
             
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + Error.GetFullErrorMessage(ex), "Attention");
            }
           
        }

        /// <summary>
        /// Re-enables the entry form and brings it on top. _frmSaisie must not be null here.
        /// </summary>
        public void CloseFrmWebcam()
        {            
            // Called only after a null check in this file's handlers. With a null form this line
            // would throw.
            Fenetres.SetEnabledProperty(_frmSaisie, true);

            _frmSaisie.TopMost = true;
        }

        #endregion

        #region Fonctions

        
        #endregion

        #region Fonctions
     

        #endregion

        #region Evènements

        private void FrmWebcam_Load(object sender, EventArgs e)
        {
            Fenetres.CenterForm(this);

            // The overlay starts hidden, so the live preview shows first.
            picShowPhoto.Visible = false;
        }

        /// <summary>
        /// Acts as a toggle. The first press freezes a frame, keeps it in Tag and offers
        /// confirmation. The second press discards it and returns to the live preview.
        /// </summary>
        private void btnTakeShot_Click(object sender, EventArgs e)
        {
     
            try
            {
                if (!btnConfirmPhoto.Visible)
                {
                    // Any exception from Capture is swallowed by the empty catch, and the form
                    // stays in preview mode.
                    picShowPhoto.Image = _web_cam.Capture();
                    picShowPhoto.Visible = true;
                    // Tag holds the image until confirm or discard, and btnConfirmPhoto_Click
                    // reads it from here.
                    this.Tag = picShowPhoto.Image;
                    btnConfirmPhoto.Visible = true;
                    
                }
                else
                {
                    picShowPhoto.Visible = false;
                    this.Tag = null;
                    btnConfirmPhoto.Visible = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// The camera connection is released only on a real close. Hiding the window keeps it open.
        /// </summary>
        private void FrmWebcam_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every real close, whether it comes from btClose, from confirm, or from the
            // window's own close.
            _web_cam.CloseConnection();
        }

        private void btnConfirmPhoto_Click(object sender, EventArgs e)
        {
            try
            {

                picShowPhoto.Visible = false;
                btnConfirmPhoto.Visible = false;

                // DialogResult is set before closing or hiding, so the caller sees OK after a
                // confirm.
                this.DialogResult = DialogResult.OK;

                // Tag is null when nothing was captured, so the target picture box keeps its
                // image.
                if (_picture_box != null && this.Tag != null) _picture_box.Image = (Image)this.Tag;

                if (_must_close) this.Close();
                else
                {
                    if (_frmSaisie != null) CloseFrmWebcam();
                    this.Hide();
                }

                if (_frmSaisie != null) CloseFrmWebcam();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur btnConfirmPhoto_Click : " + Error.GetFullErrorMessage(ex));
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {           
            // Resets the overlay and confirm button, so a hidden window reopens showing the live
            // preview.
            picShowPhoto.Visible = false;
            btnConfirmPhoto.Visible = false;

            // Leaving through this button sets no DialogResult, unlike confirm.
            if (_must_close) this.Close();
            else this.Hide();

            if (_frmSaisie != null) CloseFrmWebcam();

        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWebcam));
            this.tmrTakeShot = new System.Windows.Forms.Timer(this.components);
            this.btnConfirmPhoto = new System.Windows.Forms.Button();            
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnTakeShot = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.picShowPhoto = new System.Windows.Forms.PictureBox();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picShowPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrTakeShot
            // 
            this.tmrTakeShot.Interval = 250;
            // 
            // btnConfirmPhoto
            // 
            this.btnConfirmPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfirmPhoto.Image = global::FidelTools.Properties.Resources.Enregistrer;
            this.btnConfirmPhoto.Location = new System.Drawing.Point(132, 347);
            this.btnConfirmPhoto.Name = "btnConfirmPhoto";
            this.btnConfirmPhoto.Size = new System.Drawing.Size(104, 102);
            this.btnConfirmPhoto.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnConfirmPhoto, "Garder la photo");
            this.btnConfirmPhoto.UseVisualStyleBackColor = true;
            this.btnConfirmPhoto.Visible = false;
            this.btnConfirmPhoto.Click += new System.EventHandler(this.btnConfirmPhoto_Click);
            // 
            // btnTakeShot
            // 
            this.btnTakeShot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTakeShot.Image = global::FidelTools.Properties.Resources.webcam_96;
            this.btnTakeShot.Location = new System.Drawing.Point(12, 347);
            this.btnTakeShot.Name = "btnTakeShot";
            this.btnTakeShot.Size = new System.Drawing.Size(104, 102);
            this.btnTakeShot.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnTakeShot, "Prendre la photo");
            this.btnTakeShot.UseVisualStyleBackColor = true;
            this.btnTakeShot.Click += new System.EventHandler(this.btnTakeShot_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Image = global::FidelTools.Properties.Resources.Annuler;
            this.btClose.Location = new System.Drawing.Point(331, 347);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(104, 102);
            this.btClose.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btClose, "Garder la photo");
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // picShowPhoto
            // 
            this.picShowPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picShowPhoto.BackColor = System.Drawing.Color.White;
            this.picShowPhoto.Location = new System.Drawing.Point(12, 22);
            this.picShowPhoto.Name = "picShowPhoto";
            this.picShowPhoto.Size = new System.Drawing.Size(422, 319);
            this.picShowPhoto.TabIndex = 5;
            this.picShowPhoto.TabStop = false;
            // 
            // picPhoto
            // 
            this.picPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picPhoto.BackColor = System.Drawing.Color.White;
            this.picPhoto.Location = new System.Drawing.Point(12, 22);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(422, 319);
            this.picPhoto.TabIndex = 3;
            this.picPhoto.TabStop = false;
            // 
            // FrmWebcam
            // 
            this.AcceptButton = this.btnTakeShot;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(444, 455);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.picShowPhoto);
            this.Controls.Add(this.btnConfirmPhoto);
            this.Controls.Add(this.picPhoto);
            this.Controls.Add(this.btnTakeShot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmWebcam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Capture par WebCam";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWebcam_FormClosing);
            this.Load += new System.EventHandler(this.FrmWebcam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picShowPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
