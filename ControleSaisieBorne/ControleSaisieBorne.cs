using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ControleSaisieBorne
{
	/// <summary>
	/// Contrôle ouvrant la fenêtre de saisie de la borne.
	/// </summary>
	public class ControleSaisieBorne : UserControl
	{
		#region Objets internes
		private Label lblTitre;

		#endregion

		#region Variables Internes
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructeur
		public ControleSaisieBorne()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

		}

		/// <summary>
		/// Shows the entry dialog modally for FormFrom, so this call returns only after the user
		/// closes the dialog.
		/// </summary>
		public void SaisieBorne(FormCallSaisieCnil FormFrom)
		{
			FrmSaisieCnil frmSaisieCnil = new FrmSaisieCnil(FormFrom);
			frmSaisieCnil.ShowDialog();
		}
		#endregion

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
			this.lblTitre = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitre
			// 
			this.lblTitre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitre.ForeColor = System.Drawing.Color.Red;
			this.lblTitre.Location = new System.Drawing.Point(0, 0);
			this.lblTitre.Margin = new System.Windows.Forms.Padding(3);
			this.lblTitre.Name = "lblTitre";
			this.lblTitre.Size = new System.Drawing.Size(148, 20);
			this.lblTitre.TabIndex = 2;
			this.lblTitre.Text = "ControleSaisieBorne";
			this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ControleSaisieBorne
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.lblTitre);
			this.Name = "ControleSaisieBorne";
			this.Size = new System.Drawing.Size(148, 68);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
