namespace ControleFiltres
{
    using ControleClavierAlphaSpace;
    using System.Drawing;
    using System.Windows.Forms;

    partial class frmCtlFiltres
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbEtabAll = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btParEnd = new System.Windows.Forms.Button();
            this.comboANDorOR = new System.Windows.Forms.ComboBox();
            this.btParStart = new System.Windows.Forms.Button();
            this.rdbEtab = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboChamps = new System.Windows.Forms.ComboBox();
            this.chkGsmValide = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboOperateur = new System.Windows.Forms.ComboBox();
            this.btTransact = new System.Windows.Forms.Button();
            this.btnAjouterCond = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.gpVariables = new System.Windows.Forms.GroupBox();
            this.chkAdresseValide = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtConditions = new System.Windows.Forms.TextBox();
            this.btCheck = new System.Windows.Forms.Button();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.cboName = new System.Windows.Forms.ComboBox();
            this.lblNomFiltre = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btQuit = new System.Windows.Forms.Button();
            this.pnlCont.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlClavier.isNumeric = false;
            this.ctlClavier.Location = new System.Drawing.Point(0, 493);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(916, 292);
            this.ctlClavier.TabIndex = 42;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            // 
            // pnlCont
            // 
            this.pnlCont.Controls.Add(this.label1);
            this.pnlCont.Controls.Add(this.rdbEtabAll);
            this.pnlCont.Controls.Add(this.groupBox1);
            this.pnlCont.Controls.Add(this.rdbEtab);
            this.pnlCont.Controls.Add(this.groupBox2);
            this.pnlCont.Controls.Add(this.chkGsmValide);
            this.pnlCont.Controls.Add(this.groupBox3);
            this.pnlCont.Controls.Add(this.btTransact);
            this.pnlCont.Controls.Add(this.btnAjouterCond);
            this.pnlCont.Controls.Add(this.btClear);
            this.pnlCont.Controls.Add(this.gpVariables);
            this.pnlCont.Controls.Add(this.chkAdresseValide);
            this.pnlCont.Controls.Add(this.groupBox5);
            this.pnlCont.Controls.Add(this.btCheck);
            this.pnlCont.Controls.Add(this.btnEnregistrer);
            this.pnlCont.Controls.Add(this.cboName);
            this.pnlCont.Controls.Add(this.lblNomFiltre);
            this.pnlCont.Controls.Add(this.dateTimePicker1);
            this.pnlCont.Location = new System.Drawing.Point(34, 27);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(698, 451);
            this.pnlCont.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(677, 15);
            this.label1.TabIndex = 28;
            this.label1.Text = "Les filtres de recherche clients vous permettrons de réaliser des recherches multi" +
                "-critères mémorisables";
            // 
            // rdbEtabAll
            // 
            this.rdbEtabAll.AutoSize = true;
            this.rdbEtabAll.Location = new System.Drawing.Point(208, 65);
            this.rdbEtabAll.Name = "rdbEtabAll";
            this.rdbEtabAll.Size = new System.Drawing.Size(133, 17);
            this.rdbEtabAll.TabIndex = 38;
            this.rdbEtabAll.Text = "Tous les Etablissement";
            this.rdbEtabAll.UseVisualStyleBackColor = true;
            this.rdbEtabAll.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btParEnd);
            this.groupBox1.Controls.Add(this.comboANDorOR);
            this.groupBox1.Controls.Add(this.btParStart);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(75, 96);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Liaison";
            // 
            // btParEnd
            // 
            this.btParEnd.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btParEnd.Location = new System.Drawing.Point(44, 54);
            this.btParEnd.Name = "btParEnd";
            this.btParEnd.Size = new System.Drawing.Size(21, 32);
            this.btParEnd.TabIndex = 20;
            this.btParEnd.Text = ")";
            this.btParEnd.UseVisualStyleBackColor = true;
            this.btParEnd.Click += new System.EventHandler(this.btParEnd_Click);
            // 
            // comboANDorOR
            // 
            this.comboANDorOR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboANDorOR.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboANDorOR.FormattingEnabled = true;
            this.comboANDorOR.Items.AddRange(new object[] {
            "ET",
            "OU"});
            this.comboANDorOR.Location = new System.Drawing.Point(6, 19);
            this.comboANDorOR.Name = "comboANDorOR";
            this.comboANDorOR.Size = new System.Drawing.Size(59, 26);
            this.comboANDorOR.TabIndex = 2;
            // 
            // btParStart
            // 
            this.btParStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btParStart.Location = new System.Drawing.Point(7, 54);
            this.btParStart.Name = "btParStart";
            this.btParStart.Size = new System.Drawing.Size(21, 32);
            this.btParStart.TabIndex = 19;
            this.btParStart.Text = "(";
            this.btParStart.UseVisualStyleBackColor = true;
            this.btParStart.Click += new System.EventHandler(this.btParStart_Click);
            // 
            // rdbEtab
            // 
            this.rdbEtab.AutoSize = true;
            this.rdbEtab.Checked = true;
            this.rdbEtab.Location = new System.Drawing.Point(83, 65);
            this.rdbEtab.Name = "rdbEtab";
            this.rdbEtab.Size = new System.Drawing.Size(109, 17);
            this.rdbEtab.TabIndex = 37;
            this.rdbEtab.TabStop = true;
            this.rdbEtab.Text = "Cet Etablissement";
            this.rdbEtab.UseVisualStyleBackColor = true;
            this.rdbEtab.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboChamps);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(80, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(202, 51);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Champ de tri";
            // 
            // comboChamps
            // 
            this.comboChamps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboChamps.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboChamps.FormattingEnabled = true;
            this.comboChamps.Location = new System.Drawing.Point(6, 19);
            this.comboChamps.MaxDropDownItems = 10;
            this.comboChamps.Name = "comboChamps";
            this.comboChamps.Size = new System.Drawing.Size(189, 26);
            this.comboChamps.Sorted = true;
            this.comboChamps.TabIndex = 1;
            this.comboChamps.SelectedIndexChanged += new System.EventHandler(this.comboChamps_SelectedIndexChanged);
            // 
            // chkGsmValide
            // 
            this.chkGsmValide.AutoSize = true;
            this.chkGsmValide.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGsmValide.ForeColor = System.Drawing.Color.Maroon;
            this.chkGsmValide.Location = new System.Drawing.Point(83, 165);
            this.chkGsmValide.Name = "chkGsmValide";
            this.chkGsmValide.Size = new System.Drawing.Size(131, 22);
            this.chkGsmValide.TabIndex = 36;
            this.chkGsmValide.Text = "Portable valide";
            this.chkGsmValide.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboOperateur);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(285, 90);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(172, 51);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Condition";
            // 
            // comboOperateur
            // 
            this.comboOperateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOperateur.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboOperateur.FormattingEnabled = true;
            this.comboOperateur.Location = new System.Drawing.Point(6, 19);
            this.comboOperateur.Name = "comboOperateur";
            this.comboOperateur.Size = new System.Drawing.Size(159, 26);
            this.comboOperateur.TabIndex = 3;
            this.comboOperateur.SelectedIndexChanged += new System.EventHandler(this.comboOperateur_SelectedIndexChanged);
            // 
            // btTransact
            // 
            this.btTransact.BackColor = System.Drawing.Color.AliceBlue;
            this.btTransact.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btTransact.ForeColor = System.Drawing.Color.Black;
            this.btTransact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btTransact.Location = new System.Drawing.Point(296, 406);
            this.btTransact.Name = "btTransact";
            this.btTransact.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btTransact.Size = new System.Drawing.Size(128, 36);
            this.btTransact.TabIndex = 34;
            this.btTransact.Text = "Transact";
            this.btTransact.UseVisualStyleBackColor = false;
            this.btTransact.Click += new System.EventHandler(this.btTransact_Click);
            // 
            // btnAjouterCond
            // 
            this.btnAjouterCond.BackColor = System.Drawing.Color.SkyBlue;
            this.btnAjouterCond.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAjouterCond.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnAjouterCond.Location = new System.Drawing.Point(463, 143);
            this.btnAjouterCond.Name = "btnAjouterCond";
            this.btnAjouterCond.Size = new System.Drawing.Size(225, 36);
            this.btnAjouterCond.TabIndex = 22;
            this.btnAjouterCond.Text = "Ajouter cette condition";
            this.btnAjouterCond.UseVisualStyleBackColor = false;
            this.btnAjouterCond.Click += new System.EventHandler(this.btnAjouterCond_Click);
            // 
            // btClear
            // 
            this.btClear.BackColor = System.Drawing.Color.AliceBlue;
            this.btClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btClear.ForeColor = System.Drawing.Color.Black;
            this.btClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btClear.Location = new System.Drawing.Point(7, 406);
            this.btClear.Name = "btClear";
            this.btClear.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btClear.Size = new System.Drawing.Size(134, 36);
            this.btClear.TabIndex = 33;
            this.btClear.Text = "Supprimer";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // gpVariables
            // 
            this.gpVariables.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpVariables.Location = new System.Drawing.Point(463, 27);
            this.gpVariables.Name = "gpVariables";
            this.gpVariables.Size = new System.Drawing.Size(225, 112);
            this.gpVariables.TabIndex = 26;
            this.gpVariables.TabStop = false;
            this.gpVariables.Text = "Variables";
            // 
            // chkAdresseValide
            // 
            this.chkAdresseValide.AutoSize = true;
            this.chkAdresseValide.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAdresseValide.ForeColor = System.Drawing.Color.Maroon;
            this.chkAdresseValide.Location = new System.Drawing.Point(83, 143);
            this.chkAdresseValide.Name = "chkAdresseValide";
            this.chkAdresseValide.Size = new System.Drawing.Size(131, 22);
            this.chkAdresseValide.TabIndex = 35;
            this.chkAdresseValide.Text = "Adresse valide";
            this.chkAdresseValide.UseVisualStyleBackColor = true;
            this.chkAdresseValide.Click += new System.EventHandler(this.chkAdresseValide_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtConditions);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(0, 202);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(688, 198);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Conditions du filtre";
            // 
            // txtConditions
            // 
            this.txtConditions.BackColor = System.Drawing.Color.White;
            this.txtConditions.Font = new System.Drawing.Font("Arial", 10F);
            this.txtConditions.Location = new System.Drawing.Point(7, 20);
            this.txtConditions.Multiline = true;
            this.txtConditions.Name = "txtConditions";
            this.txtConditions.ReadOnly = true;
            this.txtConditions.Size = new System.Drawing.Size(681, 172);
            this.txtConditions.TabIndex = 0;
            this.txtConditions.TextChanged += new System.EventHandler(this.txtConditions_TextChanged);
            this.txtConditions.Enter += new System.EventHandler(this.txt_Enter);
            this.txtConditions.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // btCheck
            // 
            this.btCheck.BackColor = System.Drawing.Color.AliceBlue;
            this.btCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btCheck.ForeColor = System.Drawing.Color.Black;
            this.btCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCheck.Location = new System.Drawing.Point(147, 406);
            this.btCheck.Name = "btCheck";
            this.btCheck.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btCheck.Size = new System.Drawing.Size(143, 36);
            this.btCheck.TabIndex = 32;
            this.btCheck.Text = "Tester";
            this.btCheck.UseVisualStyleBackColor = false;
            this.btCheck.Click += new System.EventHandler(this.btCheck_Click);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.BackColor = System.Drawing.Color.Lavender;
            this.btnEnregistrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnregistrer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEnregistrer.Location = new System.Drawing.Point(463, 406);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnEnregistrer.Size = new System.Drawing.Size(225, 36);
            this.btnEnregistrer.TabIndex = 29;
            this.btnEnregistrer.Text = "Enregistrer le filtre";
            this.btnEnregistrer.UseVisualStyleBackColor = false;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // cboName
            // 
            this.cboName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboName.ForeColor = System.Drawing.Color.Red;
            this.cboName.FormattingEnabled = true;
            this.cboName.Location = new System.Drawing.Point(103, 34);
            this.cboName.MaxLength = 50;
            this.cboName.Name = "cboName";
            this.cboName.Size = new System.Drawing.Size(347, 26);
            this.cboName.TabIndex = 21;
            this.cboName.SelectedIndexChanged += new System.EventHandler(this.cboName_SelectedIndexChanged);
            this.cboName.Enter += new System.EventHandler(this.txt_Enter);
            this.cboName.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblNomFiltre
            // 
            this.lblNomFiltre.AutoSize = true;
            this.lblNomFiltre.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomFiltre.Location = new System.Drawing.Point(4, 37);
            this.lblNomFiltre.Name = "lblNomFiltre";
            this.lblNomFiltre.Size = new System.Drawing.Size(111, 17);
            this.lblNomFiltre.TabIndex = 30;
            this.lblNomFiltre.Text = "Nom du filtre :";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "";
            this.dateTimePicker1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(291, 149);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(159, 26);
            this.dateTimePicker1.TabIndex = 31;
            this.dateTimePicker1.Visible = false;
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btQuit.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit.ForeColor = System.Drawing.Color.Green;
            this.btQuit.Image = global::ControleFiltres.Properties.Resources.clear_all;
            this.btQuit.Location = new System.Drawing.Point(815, 27);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(78, 74);
            this.btQuit.TabIndex = 122;
            this.btQuit.Tag = "CLEAR";
            this.btQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
            // 
            // frmCtlFiltres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 785);
            this.Controls.Add(this.btQuit);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.pnlCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmCtlFiltres";
            this.Text = "frmCtlFiltres";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCtlFiltres_Load);
            this.pnlCont.ResumeLayout(false);
            this.pnlCont.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.Panel pnlCont;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbEtabAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btParEnd;
        private System.Windows.Forms.ComboBox comboANDorOR;
        private System.Windows.Forms.Button btParStart;
        private System.Windows.Forms.RadioButton rdbEtab;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboChamps;
        private System.Windows.Forms.CheckBox chkGsmValide;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboOperateur;
        private System.Windows.Forms.Button btTransact;
        private System.Windows.Forms.Button btnAjouterCond;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.GroupBox gpVariables;
        private System.Windows.Forms.CheckBox chkAdresseValide;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtConditions;
        private System.Windows.Forms.Button btCheck;
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.ComboBox cboName;
        private System.Windows.Forms.Label lblNomFiltre;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button btQuit;
    }
}
