namespace telroNor
{
	partial class FrmModifierChampsEtendus
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabCivilites;
		private System.Windows.Forms.TabPage tabGroupes;
		private System.Windows.Forms.TabPage tabActivites;
		private System.Windows.Forms.TabPage tabPays;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAjouterCiv;
		private System.Windows.Forms.ComboBox comboSexeCiv;
		private System.Windows.Forms.TextBox txtCiv;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnAjouterGroupe;
		private System.Windows.Forms.TextBox txtNomGroupe;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnAjouterActivite;
		private System.Windows.Forms.TextBox txtLibActivite;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.MaskedTextBox txtIndicatifPays;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnAjouterPays;
		private System.Windows.Forms.TextBox txtLibPays;
		private System.Windows.Forms.Button btDelete;
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabCivilites = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAjouterCiv = new System.Windows.Forms.Button();
			this.comboSexeCiv = new System.Windows.Forms.ComboBox();
			this.txtCiv = new System.Windows.Forms.TextBox();
			this.tabGroupes = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnAjouterGroupe = new System.Windows.Forms.Button();
			this.txtNomGroupe = new System.Windows.Forms.TextBox();
			this.tabActivites = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnAjouterActivite = new System.Windows.Forms.Button();
			this.txtLibActivite = new System.Windows.Forms.TextBox();
			this.tabPays = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtIndicatifPays = new System.Windows.Forms.MaskedTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.btnAjouterPays = new System.Windows.Forms.Button();
			this.txtLibPays = new System.Windows.Forms.TextBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.btDelete = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabCivilites.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabGroupes.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabActivites.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPays.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabCivilites);
			this.tabControl1.Controls.Add(this.tabGroupes);
			this.tabControl1.Controls.Add(this.tabActivites);
			this.tabControl1.Controls.Add(this.tabPays);
			this.tabControl1.Location = new System.Drawing.Point(9, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(309, 140);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabCivilites
			// 
			this.tabCivilites.Controls.Add(this.groupBox1);
			this.tabCivilites.Location = new System.Drawing.Point(4, 22);
			this.tabCivilites.Name = "tabCivilites";
			this.tabCivilites.Padding = new System.Windows.Forms.Padding(3);
			this.tabCivilites.Size = new System.Drawing.Size(301, 114);
			this.tabCivilites.TabIndex = 0;
			this.tabCivilites.Text = "Civilités";
			this.tabCivilites.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnAjouterCiv);
			this.groupBox1.Controls.Add(this.comboSexeCiv);
			this.groupBox1.Controls.Add(this.txtCiv);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 100);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Création";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Sexe";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Libellé";
			// 
			// btnAjouterCiv
			// 
			this.btnAjouterCiv.Location = new System.Drawing.Point(17, 72);
			this.btnAjouterCiv.Name = "btnAjouterCiv";
			this.btnAjouterCiv.Size = new System.Drawing.Size(167, 23);
			this.btnAjouterCiv.TabIndex = 2;
			this.btnAjouterCiv.Text = "Ajouter";
			this.btnAjouterCiv.UseVisualStyleBackColor = true;
			this.btnAjouterCiv.Click += new System.EventHandler(this.btnAjouterCiv_Click);
			// 
			// comboSexeCiv
			// 
			this.comboSexeCiv.FormattingEnabled = true;
			this.comboSexeCiv.Items.AddRange(new object[] {
									"X",
									"M",
									"F"});
			this.comboSexeCiv.Location = new System.Drawing.Point(59, 45);
			this.comboSexeCiv.Name = "comboSexeCiv";
			this.comboSexeCiv.Size = new System.Drawing.Size(125, 21);
			this.comboSexeCiv.TabIndex = 1;
			// 
			// txtCiv
			// 
			this.txtCiv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtCiv.Location = new System.Drawing.Point(59, 19);
			this.txtCiv.MaxLength = 15;
			this.txtCiv.Name = "txtCiv";
			this.txtCiv.Size = new System.Drawing.Size(125, 20);
			this.txtCiv.TabIndex = 0;
			// 
			// tabGroupes
			// 
			this.tabGroupes.Controls.Add(this.groupBox2);
			this.tabGroupes.Location = new System.Drawing.Point(4, 22);
			this.tabGroupes.Name = "tabGroupes";
			this.tabGroupes.Padding = new System.Windows.Forms.Padding(3);
			this.tabGroupes.Size = new System.Drawing.Size(301, 114);
			this.tabGroupes.TabIndex = 1;
			this.tabGroupes.Text = "Groupes";
			this.tabGroupes.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.btnAjouterGroupe);
			this.groupBox2.Controls.Add(this.txtNomGroupe);
			this.groupBox2.Location = new System.Drawing.Point(6, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(287, 100);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Création";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Nom";
			// 
			// btnAjouterGroupe
			// 
			this.btnAjouterGroupe.Location = new System.Drawing.Point(59, 62);
			this.btnAjouterGroupe.Name = "btnAjouterGroupe";
			this.btnAjouterGroupe.Size = new System.Drawing.Size(167, 23);
			this.btnAjouterGroupe.TabIndex = 2;
			this.btnAjouterGroupe.Text = "Ajouter";
			this.btnAjouterGroupe.UseVisualStyleBackColor = true;
			this.btnAjouterGroupe.Click += new System.EventHandler(this.btnAjouterGroupe_Click);
			// 
			// txtNomGroupe
			// 
			this.txtNomGroupe.Location = new System.Drawing.Point(59, 25);
			this.txtNomGroupe.MaxLength = 20;
			this.txtNomGroupe.Name = "txtNomGroupe";
			this.txtNomGroupe.Size = new System.Drawing.Size(210, 20);
			this.txtNomGroupe.TabIndex = 0;
			// 
			// tabActivites
			// 
			this.tabActivites.Controls.Add(this.groupBox3);
			this.tabActivites.Location = new System.Drawing.Point(4, 22);
			this.tabActivites.Name = "tabActivites";
			this.tabActivites.Size = new System.Drawing.Size(301, 114);
			this.tabActivites.TabIndex = 2;
			this.tabActivites.Text = "Activités";
			this.tabActivites.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.btnAjouterActivite);
			this.groupBox3.Controls.Add(this.txtLibActivite);
			this.groupBox3.Location = new System.Drawing.Point(6, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(287, 100);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Création";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(37, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Libellé";
			// 
			// btnAjouterActivite
			// 
			this.btnAjouterActivite.Location = new System.Drawing.Point(59, 62);
			this.btnAjouterActivite.Name = "btnAjouterActivite";
			this.btnAjouterActivite.Size = new System.Drawing.Size(167, 23);
			this.btnAjouterActivite.TabIndex = 2;
			this.btnAjouterActivite.Text = "Ajouter";
			this.btnAjouterActivite.UseVisualStyleBackColor = true;
			this.btnAjouterActivite.Click += new System.EventHandler(this.btnAjouterActivite_Click);
			// 
			// txtLibActivite
			// 
			this.txtLibActivite.Location = new System.Drawing.Point(59, 25);
			this.txtLibActivite.MaxLength = 30;
			this.txtLibActivite.Name = "txtLibActivite";
			this.txtLibActivite.Size = new System.Drawing.Size(210, 20);
			this.txtLibActivite.TabIndex = 0;
			// 
			// tabPays
			// 
			this.tabPays.Controls.Add(this.groupBox4);
			this.tabPays.Location = new System.Drawing.Point(4, 22);
			this.tabPays.Name = "tabPays";
			this.tabPays.Size = new System.Drawing.Size(301, 114);
			this.tabPays.TabIndex = 3;
			this.tabPays.Text = "Pays";
			this.tabPays.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtIndicatifPays);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.btnAjouterPays);
			this.groupBox4.Controls.Add(this.txtLibPays);
			this.groupBox4.Location = new System.Drawing.Point(6, 6);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(200, 100);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Création";
			// 
			// txtIndicatifPays
			// 
			this.txtIndicatifPays.Location = new System.Drawing.Point(59, 45);
			this.txtIndicatifPays.Mask = "999";
			this.txtIndicatifPays.Name = "txtIndicatifPays";
			this.txtIndicatifPays.Size = new System.Drawing.Size(125, 20);
			this.txtIndicatifPays.TabIndex = 5;
			this.txtIndicatifPays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(9, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Indicatif";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(37, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "Libellé";
			// 
			// btnAjouterPays
			// 
			this.btnAjouterPays.Location = new System.Drawing.Point(17, 72);
			this.btnAjouterPays.Name = "btnAjouterPays";
			this.btnAjouterPays.Size = new System.Drawing.Size(167, 23);
			this.btnAjouterPays.TabIndex = 2;
			this.btnAjouterPays.Text = "Ajouter";
			this.btnAjouterPays.UseVisualStyleBackColor = true;
			this.btnAjouterPays.Click += new System.EventHandler(this.btnAjouterPays_Click);
			// 
			// txtLibPays
			// 
			this.txtLibPays.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtLibPays.Location = new System.Drawing.Point(59, 19);
			this.txtLibPays.MaxLength = 15;
			this.txtLibPays.Name = "txtLibPays";
			this.txtLibPays.Size = new System.Drawing.Size(125, 20);
			this.txtLibPays.TabIndex = 0;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(9, 160);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(309, 306);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
			// 
			// btDelete
			// 
			this.btDelete.Location = new System.Drawing.Point(78, 472);
			this.btDelete.Name = "btDelete";
			this.btDelete.Size = new System.Drawing.Size(167, 23);
			this.btDelete.TabIndex = 3;
			this.btDelete.Text = "Supprimer";
			this.btDelete.UseVisualStyleBackColor = true;
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// FrmModifierChampsEtendus
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(326, 502);
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmModifierChampsEtendus";
			this.Text = "Modification des champs étendus";
			this.Load += new System.EventHandler(this.FrmModifierChampsEtendus_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabCivilites.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabGroupes.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabActivites.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPays.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			
		}
	}
}
