/*
 * Shows a live webcam feed in a window and lets the user capture a still, review it, then keep or
 * discard it. The feed draws into picPhoto, and a captured image is shown in picShowPhoto, which
 * is laid over it. The visibility of btnConfirmPhoto marks whether a capture is pending, and the
 * form's Tag holds that pending image. Confirming copies the image into the caller's PictureBox,
 * when one is given. Depending on MustCloseWindow, the form then either closes, which releases the
 * camera connection, or only hides. In both cases a given entry form is re-enabled and brought to
 * the front.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControleSaisieBorne
{
	/// <summary>
	/// Description résumée de FrmWebcam.
	/// </summary>
	public class FrmWebcam : Form
	{
		#region Objetw internes
		private BeltaRo.Fenetres _fenetre;
		private System.Windows.Forms.Button btnTakeShot;
		private System.Windows.Forms.Timer tmrTakeShot;
		private System.Windows.Forms.PictureBox picPhoto;
		private System.Windows.Forms.Button btnConfirmPhoto;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox picShowPhoto;
		private System.Windows.Forms.Button btClose;
	    private WebCamera.WebCam _web_cam = new WebCamera.WebCam();
		private System.Windows.Forms.Form _frmSaisie = null;
		private bool _must_close = true;
		private PictureBox _picture_box = null;
		#endregion

		#region Variables internes
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region contructeur
		public FrmWebcam(PictureBox PicBox = null, bool MustCloseWindow = true, System.Windows.Forms.Form frmSaisie = null)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			_fenetre = new BeltaRo.Fenetres(this);
			_frmSaisie = frmSaisie;
			_must_close = MustCloseWindow;
			_picture_box = PicBox;
			// When the form is only hidden after use, the title-bar close box is removed, so the
			// user leaves through btClose or btnConfirmPhoto.
			if (!_must_close) ControlBox = false;
			TopMost = true;
			// The review box is placed exactly over the live view, so showing it masks the feed.
			picShowPhoto.Location = picPhoto.Location;
			picShowPhoto.Size = picPhoto.Size;
		    try
		    {
                // The camera renders its live image into picPhoto; if opening fails, the error is
                // shown and the form still opens without a feed.
                _web_cam.Container = picPhoto;
		        _web_cam.OpenConnection();
		    }
			catch (Exception er)
			{
				_fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(er), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
	    }

		/// <summary>
		/// Requires _frmSaisie to be non-null; every caller here checks that first.
		/// </summary>
		public void CloseFrmWebcam()
		{
			_fenetre.SetEnabledProperty(_frmSaisie,true);
			_frmSaisie.TopMost = true;
		}
		#endregion

		#region Evenement de la fenetre
		private void FrmWebcam_Load(object sender, EventArgs e)
		{
			_fenetre.CenterForm(true);
			this.picShowPhoto.Visible = false;
		}

		private void btnTakeShot_Click(object sender, EventArgs e)
		{
			try
			{
			    // Button visibility doubles as state: hidden means nothing is pending, so a click
			    // captures; visible means a click discards the pending capture.
			    if (!btnConfirmPhoto.Visible)
				{
					this.picShowPhoto.Image = _web_cam.Capture();
					this.picShowPhoto.Visible = true;
					this.Tag = picShowPhoto.Image; 
					btnConfirmPhoto.Visible = true;
				}
				else
				{
					this.picShowPhoto.Visible = false;
					this.Tag = null;
					btnConfirmPhoto.Visible = false;
				}
			}
			catch { ;}
		}
		#endregion

	    private void FrmWebcam_FormClosing(object sender, FormClosingEventArgs e)
	    {
	        // Runs only on Close, not on Hide, so in the hide mode the camera connection stays
	        // open.
	        _web_cam.CloseConnection();
	    }

		private void btnConfirmPhoto_Click(object sender, EventArgs e)
		{
			try
			{
				picShowPhoto.Visible = false;
				btnConfirmPhoto.Visible = false;
				DialogResult = DialogResult.OK;
				// Tag is null when nothing was captured, which leaves the caller's image
				// unchanged.
				if (_picture_box != null && Tag != null) _picture_box.Image = (Image)Tag;
                if (_must_close) Close(); else
                {
                    if (_frmSaisie != null) CloseFrmWebcam();
                    this.Hide();
                }
                if (_frmSaisie != null) CloseFrmWebcam();
			}
			catch (Exception er)
			{
				_fenetre.ShowMessage("Erreur btnConfirmPhoto_Click : " + BeltaRo.mySession.Error.GetFullErrorMessage(er), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			picShowPhoto.Visible = false;
			btnConfirmPhoto.Visible = false;
			if (_must_close) Close(); else this.Hide();
            if (_frmSaisie != null) CloseFrmWebcam();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Méthodes du Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnTakeShot = new System.Windows.Forms.Button();
			this.tmrTakeShot = new System.Windows.Forms.Timer(this.components);
			this.btnConfirmPhoto = new System.Windows.Forms.Button();
			this.picPhoto = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btClose = new System.Windows.Forms.Button();
			this.picShowPhoto = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picShowPhoto)).BeginInit();
			this.SuspendLayout();
			// 
			// btnTakeShot
			// 
			this.btnTakeShot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnTakeShot.Location = new System.Drawing.Point(12, 273);
			this.btnTakeShot.Name = "btnTakeShot";
			this.btnTakeShot.Size = new System.Drawing.Size(104, 102);
			this.btnTakeShot.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnTakeShot, "Prendre la photo");
			this.btnTakeShot.UseVisualStyleBackColor = true;
			this.btnTakeShot.Click += new System.EventHandler(this.btnTakeShot_Click);
			// 
			// tmrTakeShot
			// 
			this.tmrTakeShot.Interval = 250;
			// 
			// btnConfirmPhoto
			// 
			this.btnConfirmPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnConfirmPhoto.Location = new System.Drawing.Point(132, 273);
			this.btnConfirmPhoto.Name = "btnConfirmPhoto";
			this.btnConfirmPhoto.Size = new System.Drawing.Size(104, 102);
			this.btnConfirmPhoto.TabIndex = 4;
			this.toolTip1.SetToolTip(this.btnConfirmPhoto, "Garder la photo");
			this.btnConfirmPhoto.UseVisualStyleBackColor = true;
			this.btnConfirmPhoto.Visible = false;
			this.btnConfirmPhoto.Click += new System.EventHandler(this.btnConfirmPhoto_Click);
			// 
			// picPhoto
			// 
			this.picPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.picPhoto.BackColor = System.Drawing.Color.White;
			this.picPhoto.Location = new System.Drawing.Point(12, 22);
			this.picPhoto.Name = "picPhoto";
			this.picPhoto.Size = new System.Drawing.Size(422, 237);
			this.picPhoto.TabIndex = 3;
			this.picPhoto.TabStop = false;
			// 
			// btClose
			// 
			this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btClose.Location = new System.Drawing.Point(334, 273);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(104, 102);
			this.btClose.TabIndex = 6;
			this.toolTip1.SetToolTip(this.btClose, "Garder la photo");
			this.btClose.UseVisualStyleBackColor = true;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// picShowPhoto
			// 
			this.picShowPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.picShowPhoto.BackColor = System.Drawing.Color.White;
			this.picShowPhoto.Location = new System.Drawing.Point(11, 21);
			this.picShowPhoto.Name = "picShowPhoto";
			this.picShowPhoto.Size = new System.Drawing.Size(422, 237);
			this.picShowPhoto.TabIndex = 5;
			this.picShowPhoto.TabStop = false;
			// 
			// FrmWebcam
			// 
			this.AcceptButton = this.btnTakeShot;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(447, 384);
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
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picShowPhoto)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
