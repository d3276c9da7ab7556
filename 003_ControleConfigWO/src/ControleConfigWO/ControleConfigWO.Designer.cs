using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using ControleMessageBox;
using BeltaRo;
using System.ServiceProcess;

namespace ControleConfigWO
{
    public partial class ControleConfigWO : UserControl
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControleConfigWO));
            this.chkDepensePrint.Tag = "";
            this.chkDepensePrint.Text = "Impression";
            this.toolTip1.SetToolTip(this.chkDepensePrint, "Imprimer un ticket pour le cadeau");
            this.chkDepensePrint.UseVisualStyleBackColor = true;

            this.chkDepenseLocalRaz.AutoSize = true;
            this.chkDepenseLocalRaz.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDepenseLocalRaz.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.chkDepenseLocalRaz.Location = new Point(257, 99);
            this.chkDepenseLocalRaz.Name = "chkDepenseLocalRaz";
            this.chkDepenseLocalRaz.Size = new Size((int)48, (int)17);
            this.chkDepenseLocalRaz.TabIndex = 55;
            this.chkDepenseLocalRaz.Text = "RAZ";
            this.toolTip1.SetToolTip(this.chkDepenseLocalRaz, "Remise à zéro des points quand le seuil est atteint");
            this.chkDepenseLocalRaz.UseVisualStyleBackColor = true;


            this.btnDelKdo.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnDelKdo.Location = new Point(291, 3);
            this.btnDelKdo.Name = "btnDelKdo";
            this.btnDelKdo.Size = new Size(21, 20);
            this.btnDelKdo.TabIndex = 51;
            this.btnDelKdo.Text = "X";
            this.toolTip1.SetToolTip(this.btnDelKdo, "Supprimer la ligne sélectionnée");
            this.btnDelKdo.UseVisualStyleBackColor = true;
            this.btnDelKdo.Click += new System.EventHandler(this.btnDelListViewIem_Click);

            this.lblDepenseSeuil.AutoSize = true;
            this.lblDepenseSeuil.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.lblDepenseSeuil.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.lblDepenseSeuil.Location = new Point(100, 135);
            this.lblDepenseSeuil.Name = "lblDepenseSeuil";
            this.lblDepenseSeuil.Size = new Size(44, (int)13);
            this.lblDepenseSeuil.TabIndex = 53;
            this.lblDepenseSeuil.Text = "euros(s)";

            this.lstDepenseFid.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.lstDepenseFid.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.lstDepenseFid.Location = new Point(6, 17);
            this.lstDepenseFid.Name = "lstDepenseFid";
            this.lstDepenseFid.Size = new Size(299, 74);
            this.lstDepenseFid.TabIndex = 52;
            this.lstDepenseFid.Tag = "fidel_depense_cadeau_liste";
            this.lstDepenseFid.UseCompatibleStateImageBehavior = false;
            this.lstDepenseFid.DoubleClick += new EventHandler(this.lstPassageFid_DoubleClick);
 
            this.btnAjouterCadeauDepense.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.btnAjouterCadeauDepense.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnAjouterCadeauDepense.Location = new Point(158, 133);
            this.btnAjouterCadeauDepense.Name = "btnAjouterCadeauDepense";
            this.btnAjouterCadeauDepense.Size = new Size(51, 21);
            this.btnAjouterCadeauDepense.TabIndex = 45;
            this.btnAjouterCadeauDepense.Text = "Ajouter";
            this.btnAjouterCadeauDepense.UseVisualStyleBackColor = true;
            this.btnAjouterCadeauDepense.Click += new System.EventHandler(this.btnAddListViewIem_Click);

            this.txtDepenseCadeau.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.txtDepenseCadeau.Location = new Point(54, 100);
            this.txtDepenseCadeau.Name = "txtDepenseCadeau";
            this.txtDepenseCadeau.Size = new Size(152, 20);
            this.txtDepenseCadeau.TabIndex = 46;

            this.label37.AutoSize = true;
            this.label37.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label37.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.label37.Location = new Point(4, 100);
            this.label37.Name = "label37";
            this.label37.Size = new Size(44, (int)13);
            this.label37.TabIndex = 49;
            this.label37.Text = "Cadeau";

            this.numDepenseSeuil.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.numDepenseSeuil.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.numDepenseSeuil.Location = new Point(54, 133);
            this.numDepenseSeuil.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numDepenseSeuil.Name = "numDepenseSeuil";
            this.numDepenseSeuil.Size = new Size(46, 20);
            this.numDepenseSeuil.TabIndex = 47;
            this.numDepenseSeuil.TextAlign = HorizontalAlignment.Center;

            this.label39.AutoSize = true;
            this.label39.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label39.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.label39.Location = new Point(18, 135);
            this.label39.Name = "label39";
            this.label39.Size = new Size(30, (int)13);
            this.label39.TabIndex = 48;
            this.label39.Text = "Seuil";

            this.panelAvecPalier.BorderStyle = BorderStyle.FixedSingle;
            this.panelAvecPalier.Controls.Add(this.btnDelPallier);
            this.panelAvecPalier.Controls.Add(this.lstPalier);
            this.panelAvecPalier.Controls.Add(this.label69);
            this.panelAvecPalier.Controls.Add(this.label70);
            this.panelAvecPalier.Controls.Add(this.label71);
            this.panelAvecPalier.Controls.Add(this.label72);
            this.panelAvecPalier.Controls.Add(this.label73);
            this.panelAvecPalier.Controls.Add(this.numDepensePoints);
            this.panelAvecPalier.Controls.Add(this.numDepenseA);
            this.panelAvecPalier.Controls.Add(this.btnAjouterPalier);
            this.panelAvecPalier.Location = new Point(12, 90);
            this.panelAvecPalier.Name = "panelAvecPalier";
            this.panelAvecPalier.Size = new Size(305, 196);
            this.panelAvecPalier.TabIndex = 57;
            this.panelAvecPalier.Visible = false;

            this.btnDelPallier.ForeColor = System.Drawing.Color.DarkRed;
            this.btnDelPallier.Location = new Point(281, 24);
            this.btnDelPallier.Name = "btnDelPallier";
            this.btnDelPallier.Size = new Size(21, 20);
            this.btnDelPallier.TabIndex = 52;
            this.btnDelPallier.Text = "X";
            this.toolTip1.SetToolTip(this.btnDelPallier, "Supprimer la ligne sélectionnée");
            this.btnDelPallier.UseVisualStyleBackColor = true;
            this.btnDelPallier.Click += new System.EventHandler(this.btnDelListViewIem_Click);

            this.lstPalier.ForeColor = System.Drawing.Color.ForestGreen;
            this.lstPalier.Location = new Point(5, 38);
            this.lstPalier.Name = "lstPalier";
            this.lstPalier.Size = new Size(294, 92);
            this.lstPalier.TabIndex = 30;
            this.lstPalier.Tag = "fidel_depense_liste";
            this.lstPalier.UseCompatibleStateImageBehavior = false;

            this.label69.AutoSize = true;
            this.label69.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label69.ForeColor = System.Drawing.Color.Red;
            this.label69.Location = new Point(49, 13);
            this.label69.Name = "label69";
            this.label69.Size = new Size(194, 13);
            this.label69.TabIndex = 29;
            this.label69.Text = "Si le montant est inférieur à ces valeurs ";

            this.label70.AutoSize = true;
            this.label70.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label70.ForeColor = System.Drawing.Color.ForestGreen;
            this.label70.Location = new Point(195, 141);
            this.label70.Name = "label70";
            this.label70.Size = new Size(13, 13);
            this.label70.TabIndex = 28;
            this.label70.Text = "€";

            this.label71.AutoSize = true;
            this.label71.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label71.ForeColor = System.Drawing.Color.ForestGreen;
            this.label71.Location = new Point(192, 167);
            this.label71.Name = "label71";
            this.label71.Size = new Size(41, 13);
            this.label71.TabIndex = 8;
            this.label71.Text = "point(s)";

            this.label72.AutoSize = true;
            this.label72.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label72.ForeColor = System.Drawing.Color.ForestGreen;
            this.label72.Location = new Point(60, 167);
            this.label72.Name = "label72";
            this.label72.Size = new Size(43, 13);
            this.label72.TabIndex = 7;
            this.label72.Text = "Créditer";

            this.label73.AutoSize = true;
            this.label73.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label73.ForeColor = System.Drawing.Color.ForestGreen;
            this.label73.Location = new Point(4, 141);
            this.label73.Name = "label73";
            this.label73.Size = new Size(95, 13);
            this.label73.TabIndex = 6;
            this.label73.Text = "Montant inférieur à";

            this.numDepensePoints.ForeColor = System.Drawing.Color.ForestGreen;
            this.numDepensePoints.Location = new Point(124, 165);
            this.numDepensePoints.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numDepensePoints.Name = "numDepensePoints";
            this.numDepensePoints.Size = new Size(66, 20);
            this.numDepensePoints.TabIndex = 4;
            
            this.numDepenseA.ForeColor = System.Drawing.Color.ForestGreen;
            this.numDepenseA.Location = new Point(124, 139);
            this.numDepenseA.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numDepenseA.Name = "numDepenseA";
            this.numDepenseA.Size = new Size(66, 20);
            this.numDepenseA.TabIndex = 3;

            this.btnAjouterPalier.Font = new Font("Microsoft Sans Serif", (float)8.25);
            this.btnAjouterPalier.ForeColor = System.Drawing.Color.ForestGreen;
            this.btnAjouterPalier.Location = new Point(247, 163);
            this.btnAjouterPalier.Name = "btnAjouterPalier";
            this.btnAjouterPalier.Size = new Size(52, 24);
            this.btnAjouterPalier.TabIndex = 1;
            this.btnAjouterPalier.Text = "Ajouter";
            this.btnAjouterPalier.UseVisualStyleBackColor = true;
            this.btnAjouterPalier.Click += new System.EventHandler(this.btnAddListViewIem_Click);

            this.panelSansPalier.BorderStyle = BorderStyle.FixedSingle;
            this.panelSansPalier.Controls.Add(this.numericUpDown12);
            this.panelSansPalier.Controls.Add(this.label67);
            this.panelSansPalier.Controls.Add(this.label68);
            this.panelSansPalier.Location = new Point(12, 87);
            this.panelSansPalier.Name = "panelSansPalier";
            this.panelSansPalier.Size = new Size(305, 34);
            this.panelSansPalier.TabIndex = 2;

            this.numericUpDown12.ForeColor = System.Drawing.Color.ForestGreen;
            this.numericUpDown12.Location = new Point(52, 6);
            this.numericUpDown12.Name = "numericUpDown12";
            this.numericUpDown12.Size = new Size(76, 20);
            this.numericUpDown12.TabIndex = 28;
            this.numericUpDown12.Tag = "fidel_depense_pts_par_euro";
            this.numericUpDown12.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown12.Value = new decimal(new int[] { 1, 0, 0, 0 });

            this.label67.AutoSize = true;
            this.label67.ForeColor = System.Drawing.Color.ForestGreen;
            this.label67.Location = new Point(140, 9);
            this.label67.Name = "label67";
            this.label67.Size = new Size(137, 13);
            this.label67.TabIndex = 1;
            this.label67.Text = "point(s) par 1 Euro dépensé";

            this.label68.AutoSize = true;
            this.label68.ForeColor = System.Drawing.Color.ForestGreen;
            this.label68.Location = new Point(13, 9);
            this.label68.Name = "label68";
            this.label68.Size = new Size(29, 13);
            this.label68.TabIndex = 0;
            this.label68.Text = "Offrir";

            this.radSansPaliersDep.AutoSize = true;
            this.radSansPaliersDep.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.radSansPaliersDep.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.radSansPaliersDep.Location = new Point(21, 60);
            this.radSansPaliersDep.Name = "radSansPaliersDep";
            this.radSansPaliersDep.Size = new Size(94, 17);
            this.radSansPaliersDep.TabIndex = 1;
            this.radSansPaliersDep.Tag = "fidel_depense_sans_palier";
            this.radSansPaliersDep.Text = "Sans paliers";
            this.radSansPaliersDep.UseVisualStyleBackColor = true;
            this.radSansPaliersDep.MouseUp += new MouseEventHandler(this.radAvecPaliersDep_MouseUp);

            this.radAvecPaliersDep.AutoSize = true;
            this.radAvecPaliersDep.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.radAvecPaliersDep.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.radAvecPaliersDep.Location = new Point(151, 60);
            this.radAvecPaliersDep.Name = "radAvecPaliersDep";
            this.radAvecPaliersDep.Size = new Size(161, 17);
            this.radAvecPaliersDep.TabIndex = 0;
            this.radAvecPaliersDep.Tag = "fidel_depense_avec_paliers";
            this.radAvecPaliersDep.Text = "Par paliers de dépenses";
            this.radAvecPaliersDep.UseVisualStyleBackColor = true;
            this.radAvecPaliersDep.CheckedChanged += new System.EventHandler(this.rdbFidelCourrier_CheckedChanged);
            this.radAvecPaliersDep.MouseUp += new MouseEventHandler(this.radAvecPaliersDep_MouseUp);

            this.numericUpDown10.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.numericUpDown10.ForeColor = System.Drawing.Color.Navy;
            this.numericUpDown10.Location = new Point(270, 569);
            this.numericUpDown10.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown10.Name = "numericUpDown10";
            this.numericUpDown10.Size = new Size(76, 20);
            this.numericUpDown10.TabIndex = 41;
            this.numericUpDown10.Tag = "fidel_creation_pts";
            this.numericUpDown10.TextAlign = HorizontalAlignment.Center;

            this.numericUpDown9.ForeColor = System.Drawing.Color.SteelBlue;
            this.numericUpDown9.Location = new Point(833, 144);
            this.numericUpDown9.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown9.Name = "numericUpDown9";
            this.numericUpDown9.Size = new Size(76, 20);
            this.numericUpDown9.TabIndex = 42;
            this.numericUpDown9.Tag = "fidel_parrainage_pts";
            this.numericUpDown9.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown9.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDown9.Visible = false;

            this.label41.AutoSize = true;
            this.label41.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label41.ForeColor = System.Drawing.Color.SteelBlue;
            this.label41.Location = new Point(915, 146);
            this.label41.Name = "label41";
            this.label41.Size = new Size(52, 16);
            this.label41.TabIndex = 39;
            this.label41.Text = "point(s)";
            this.label41.Visible = false;

            this.chkFidelParPassage.AutoSize = true;
            this.chkFidelParPassage.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Bold);
            this.chkFidelParPassage.ForeColor = System.Drawing.Color.Peru;
            this.chkFidelParPassage.Location = new Point(17, 80);
            this.chkFidelParPassage.Name = "chkFidelParPassage";
            this.chkFidelParPassage.Size = new Size(279, 20);
            this.chkFidelParPassage.TabIndex = 36;
            this.chkFidelParPassage.Tag = "fidel_passage";
            this.chkFidelParPassage.Text = "Fidéliser le client à chaque passage";
            this.chkFidelParPassage.UseVisualStyleBackColor = true;
            this.chkFidelParPassage.CheckedChanged += new System.EventHandler(this.chkFidelParPassage_CheckedChanged);

            this.gpFidelParPassage.Controls.Add(this.chkDisplayInfosPassage);
            this.gpFidelParPassage.Controls.Add(this.grpParrinageValCheque);
            this.gpFidelParPassage.Controls.Add(this.grpFidelPassage);
            this.gpFidelParPassage.Controls.Add(this.chkOptionDate);
            this.gpFidelParPassage.Controls.Add(this.gpOptionDate);
            this.gpFidelParPassage.Controls.Add(this.chkOptionJour);
            this.gpFidelParPassage.Controls.Add(this.numericUpDown11);
            this.gpFidelParPassage.Controls.Add(this.label47);
            this.gpFidelParPassage.Controls.Add(this.label48);
            this.gpFidelParPassage.Controls.Add(this.numPtsOffertParPassage);
            this.gpFidelParPassage.Controls.Add(this.label49);
            this.gpFidelParPassage.Controls.Add(this.label50);
            this.gpFidelParPassage.Controls.Add(this.gpOptionJour);
            this.gpFidelParPassage.Location = new Point(8, 85);
            this.gpFidelParPassage.Name = "gpFidelParPassage";
            this.gpFidelParPassage.Size = new Size(366, 457);
            this.gpFidelParPassage.TabIndex = 35;
            this.gpFidelParPassage.TabStop = false;

            this.chkDisplayInfosPassage.AutoSize = true;
            this.chkDisplayInfosPassage.ForeColor = System.Drawing.Color.FromArgb(128, 64, 0);
            this.chkDisplayInfosPassage.Location = new Point(238, 228);
            this.chkDisplayInfosPassage.Name = "chkDisplayInfosPassage";
            this.chkDisplayInfosPassage.Size = new Size(120, 17);
            this.chkDisplayInfosPassage.TabIndex = 59;
            this.chkDisplayInfosPassage.Tag = "fidel_passage_display_infos";
            this.chkDisplayInfosPassage.Text = "Afficher infos clients";
            this.chkDisplayInfosPassage.UseVisualStyleBackColor = true;

            this.grpParrinageValCheque.Controls.Add(this.chkDeduireCheque);
            this.grpParrinageValCheque.Controls.Add(this.chkParrain);
            this.grpParrinageValCheque.Controls.Add(this.grpParrain);
            this.grpParrinageValCheque.Controls.Add(this.udValeurCheque);
            this.grpParrinageValCheque.Controls.Add(this.label155);
            this.grpParrinageValCheque.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.grpParrinageValCheque.ForeColor = System.Drawing.Color.Maroon;
            this.grpParrinageValCheque.Location = new Point(3, 243);
            this.grpParrinageValCheque.Name = "grpParrinageValCheque";
            this.grpParrinageValCheque.Size = new Size(312, 162);
            this.grpParrinageValCheque.TabIndex = 58;
            this.grpParrinageValCheque.TabStop = false;
            this.grpParrinageValCheque.Text = "Paramètres Courriers";

            this.chkDeduireCheque.AutoSize = true;
            this.chkDeduireCheque.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDeduireCheque.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Bold);
            this.chkDeduireCheque.ForeColor = System.Drawing.Color.Maroon;
            this.chkDeduireCheque.Location = new Point(193, 119);
            this.chkDeduireCheque.Name = "chkDeduireCheque";
            this.chkDeduireCheque.Size = new Size(82, 20);
            this.chkDeduireCheque.TabIndex = 65;
            this.chkDeduireCheque.Tag = "fidel_deduire_cheque";
            this.chkDeduireCheque.Text = "Déduire";
            this.chkDeduireCheque.UseVisualStyleBackColor = true;

            this.chkParrain.AutoSize = true;
            this.chkParrain.Font = new Font("Arial", (float)9.75, FontStyle.Bold);
            this.chkParrain.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.chkParrain.Location = new Point(17, 26);
            this.chkParrain.Name = "chkParrain";
            this.chkParrain.Size = new Size(129, 20);
            this.chkParrain.TabIndex = 64;
            this.chkParrain.Tag = "fidel_parrain";
            this.chkParrain.Text = "Parrainage actif";
            this.chkParrain.UseVisualStyleBackColor = true;
            this.chkParrain.CheckedChanged += new System.EventHandler(this.chkParrain_CheckedChanged);

            this.grpParrain.Controls.Add(this.label152);
            this.grpParrain.Controls.Add(this.upParrainPts);
            this.grpParrain.Font = new Font("Arial", (float)9.75, FontStyle.Bold);
            this.grpParrain.ForeColor = System.Drawing.Color.Teal;
            this.grpParrain.Location = new Point(17, 52);
            this.grpParrain.Name = "grpParrain";
            this.grpParrain.Size = new Size(274, 56);
            this.grpParrain.TabIndex = 63;
            this.grpParrain.TabStop = false;
            this.grpParrain.Text = "Parrainage";

            this.label152.AutoSize = true;
            this.label152.Font = new Font("Arial", (float)9.75, FontStyle.Bold);
            this.label152.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.label152.Location = new Point(14, 26);
            this.label152.Name = "label152";
            this.label152.Size = new Size(141, 16);
            this.label152.TabIndex = 59;
            this.label152.Text = "Nb points parrainage";

            this.upParrainPts.BorderStyle = BorderStyle.FixedSingle;
            this.upParrainPts.Font = new Font("Arial", (float)9.75, FontStyle.Bold);
            this.upParrainPts.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.upParrainPts.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.upParrainPts.Location = new Point(158, 24);
            this.upParrainPts.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.upParrainPts.Name = "upParrainPts";
            this.upParrainPts.Size = new Size(66, 22);
            this.upParrainPts.TabIndex = 58;
            this.upParrainPts.Tag = "fidel_parrain_pts";
            this.upParrainPts.TextAlign = HorizontalAlignment.Center;

            this.udValeurCheque.BorderStyle = BorderStyle.FixedSingle;
            this.udValeurCheque.Font = new Font("Arial", (float)9.75, FontStyle.Bold);
            this.udValeurCheque.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.udValeurCheque.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.udValeurCheque.Location = new Point(115, 117);
            this.udValeurCheque.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.udValeurCheque.Name = "udValeurCheque";
            this.udValeurCheque.Size = new Size(71, 22);
            this.udValeurCheque.TabIndex = 59;
            this.udValeurCheque.Tag = "fidel_valeur_cheque";
            this.udValeurCheque.TextAlign = HorizontalAlignment.Center;
            this.udValeurCheque.Value = new decimal(new int[] { 200, 0, 0, 0 });

            this.label155.AutoSize = true;
            this.label155.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.label155.ForeColor = System.Drawing.Color.Maroon;
            this.label155.Location = new Point(23, 121);
            this.label155.Name = "label155";
            this.label155.Size = new Size(89, 13);
            this.label155.TabIndex = 49;
            this.label155.Text = "Valeur chéque";

            this.grpFidelPassage.Controls.Add(this.chkPassagePrint);
            this.grpFidelPassage.Controls.Add(this.btnAjouterCadeauPassage);
            this.grpFidelPassage.Controls.Add(this.label95);
            this.grpFidelPassage.Controls.Add(this.chkPassageLocalRaz);
            this.grpFidelPassage.Controls.Add(this.btnDelPassageCadeau);
            this.grpFidelPassage.Controls.Add(this.lstPassageFid);
            this.grpFidelPassage.Controls.Add(this.txtPassageCadeau);
            this.grpFidelPassage.Controls.Add(this.label98);
            this.grpFidelPassage.Controls.Add(this.numPassageSeuil);
            this.grpFidelPassage.Controls.Add(this.label99);
            this.grpFidelPassage.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.grpFidelPassage.ForeColor = System.Drawing.Color.Maroon;
            this.grpFidelPassage.Location = new Point(9, 290);
            this.grpFidelPassage.Name = "grpFidelPassage";
            this.grpFidelPassage.Size = new Size(312, 162);
            this.grpFidelPassage.TabIndex = 56;
            this.grpFidelPassage.TabStop = false;
            this.grpFidelPassage.Text = "Fidélisation locale";

            this.chkPassagePrint.AutoSize = true;
            this.chkPassagePrint.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPassagePrint.Location = new Point(220, 140);
            this.chkPassagePrint.Name = "chkPassagePrint";
            this.chkPassagePrint.Size = new Size(86, 17);
            this.chkPassagePrint.TabIndex = 57;
            this.chkPassagePrint.Tag = "";
            this.chkPassagePrint.Text = "Impression";
            this.toolTip1.SetToolTip(this.chkPassagePrint, "Imprimer un ticket pour le cadeau");
            this.chkPassagePrint.UseVisualStyleBackColor = true;
            
            this.btnAjouterCadeauPassage.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.btnAjouterCadeauPassage.ForeColor = System.Drawing.Color.Maroon;
            this.btnAjouterCadeauPassage.Location = new Point(163, 136);
            this.btnAjouterCadeauPassage.Name = "btnAjouterCadeauPassage";
            this.btnAjouterCadeauPassage.Size = new Size(50, 21);
            this.btnAjouterCadeauPassage.TabIndex = 45;
            this.btnAjouterCadeauPassage.Text = "Ajouter";
            this.btnAjouterCadeauPassage.UseVisualStyleBackColor = true;
            this.btnAjouterCadeauPassage.Click += new System.EventHandler(this.btnAddListViewIem_Click);

            this.label95.AutoSize = true;
            this.label95.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label95.ForeColor = System.Drawing.Color.Maroon;
            this.label95.Location = new Point(100, 141);
            this.label95.Name = "label95";
            this.label95.Size = new Size(48, 13);
            this.label95.TabIndex = 55;
            this.label95.Text = "entrée(s)";

            this.chkPassageLocalRaz.AutoSize = true;
            this.chkPassageLocalRaz.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPassageLocalRaz.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.chkPassageLocalRaz.Location = new Point(257, 106);
            this.chkPassageLocalRaz.Name = "chkPassageLocalRaz";
            this.chkPassageLocalRaz.Size = new Size(48, 17);
            this.chkPassageLocalRaz.TabIndex = 54;
            this.chkPassageLocalRaz.Text = "RAZ";
            this.toolTip1.SetToolTip(this.chkPassageLocalRaz, "Remise à zéro des points quand le seuil est atteint");
            this.chkPassageLocalRaz.UseVisualStyleBackColor = true;

            this.btnDelPassageCadeau.ForeColor = System.Drawing.Color.DarkRed;
            this.btnDelPassageCadeau.Location = new Point(292, 7);
            this.btnDelPassageCadeau.Name = "btnDelPassageCadeau";
            this.btnDelPassageCadeau.Size = new Size(21, 20);
            this.btnDelPassageCadeau.TabIndex = 51;
            this.btnDelPassageCadeau.Text = "X";
            this.toolTip1.SetToolTip(this.btnDelPassageCadeau, "Supprimer la ligne sélectionnée");
            this.btnDelPassageCadeau.UseVisualStyleBackColor = true;
            this.btnDelPassageCadeau.Click += new System.EventHandler(this.btnDelListViewIem_Click);

            this.lstPassageFid.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.lstPassageFid.ForeColor = System.Drawing.Color.Maroon;
            this.lstPassageFid.Location = new Point(6, 21);
            this.lstPassageFid.Name = "lstPassageFid";
            this.lstPassageFid.Size = new Size(299, 74);
            this.lstPassageFid.TabIndex = 52;
            this.lstPassageFid.Tag = "fidel_passage_cadeau_liste";
            this.lstPassageFid.UseCompatibleStateImageBehavior = false;
            this.lstPassageFid.DoubleClick += new EventHandler(this.lstPassageFid_DoubleClick);

            this.txtPassageCadeau.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.txtPassageCadeau.ForeColor = System.Drawing.Color.Maroon;
            this.txtPassageCadeau.Location = new Point(54, 104);
            this.txtPassageCadeau.Name = "txtPassageCadeau";
            this.txtPassageCadeau.Size = new Size(189, 20);
            this.txtPassageCadeau.TabIndex = 46;
            this.txtPassageCadeau.Tag = "";

            this.label98.AutoSize = true;
            this.label98.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label98.ForeColor = System.Drawing.Color.Maroon;
            this.label98.Location = new Point(4, 104);
            this.label98.Name = "label98";
            this.label98.Size = new Size(44, (int)13);
            this.label98.TabIndex = 49;
            this.label98.Text = "Cadeau";

            this.numPassageSeuil.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.numPassageSeuil.ForeColor = System.Drawing.Color.Maroon;
            this.numPassageSeuil.Location = new Point(54, 137);
            this.numPassageSeuil.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numPassageSeuil.Name = "numPassageSeuil";
            this.numPassageSeuil.Size = new Size(46, 20);
            this.numPassageSeuil.TabIndex = 47;
            this.numPassageSeuil.Tag = "";
            this.numPassageSeuil.TextAlign = HorizontalAlignment.Center;

            this.label99.AutoSize = true;
            this.label99.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.label99.ForeColor = System.Drawing.Color.Maroon;
            this.label99.Location = new Point(18, 141);
            this.label99.Name = "label99";
            this.label99.Size = new Size(30, (int)13);
            this.label99.TabIndex = 48;
            this.label99.Text = "Seuil";
            
            this.chkOptionDate.AutoSize = true;
            this.chkOptionDate.Location = new Point(247, 86);
            this.chkOptionDate.Name = "chkOptionDate";
            this.chkOptionDate.Size = new Size(93, 17);
            this.chkOptionDate.TabIndex = 30;
            this.chkOptionDate.Tag = "fidel_passage_option_date";
            this.chkOptionDate.Text = "Option \"Date\"";
            this.chkOptionDate.UseVisualStyleBackColor = true;
            this.chkOptionDate.CheckedChanged += new System.EventHandler(chkOptionDate_CheckedChanged);

            this.gpOptionDate.Controls.Add(this.numPtsOffertACetteDate);
            this.gpOptionDate.Controls.Add(this.label44);
            this.gpOptionDate.Controls.Add(this.label45);
            this.gpOptionDate.Controls.Add(this.label46);
            this.gpOptionDate.Controls.Add(this.dtDateOptionVal);
            this.gpOptionDate.Enabled = false;
            this.gpOptionDate.Location = new Point(236, 88);
            this.gpOptionDate.Name = "gpOptionDate";
            this.gpOptionDate.Size = new Size(118, 122);
            this.gpOptionDate.TabIndex = 31;
            this.gpOptionDate.TabStop = false;
            
            this.numPtsOffertACetteDate.ForeColor = System.Drawing.Color.Peru;
            this.numPtsOffertACetteDate.Location = new Point(11, 88);
            this.numPtsOffertACetteDate.Name = "numPtsOffertACetteDate";
            this.numPtsOffertACetteDate.Size = new Size(45, 20);
            this.numPtsOffertACetteDate.TabIndex = 50;
            this.numPtsOffertACetteDate.Tag = "fidel_passage_date_pts";
            this.numPtsOffertACetteDate.TextAlign = HorizontalAlignment.Center;

            this.label44.AutoSize = true;
            this.label44.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label44.ForeColor = System.Drawing.Color.Peru;
            this.label44.Location = new Point(30, 69);
            this.label44.Name = "label44";
            this.label44.Size = new Size(41, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Offrir :";

            this.label45.AutoSize = true;
            this.label45.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label45.ForeColor = System.Drawing.Color.Peru;
            this.label45.Location = new Point(62, 90);
            this.label45.Name = "label45";
            this.label45.Size = new Size(52, 16);
            this.label45.TabIndex = 49;
            this.label45.Text = "point(s)";
            
            this.label46.AutoSize = true;
            this.label46.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label46.ForeColor = System.Drawing.Color.Peru;
            this.label46.Location = new Point(17, 20);
            this.label46.Name = "label46";
            this.label46.Size = new Size(79, 16);
            this.label46.TabIndex = 32;
            this.label46.Text = "À cette date";
            
            this.dtDateOptionVal.CustomFormat = "dd-MM-yyyy";
            this.dtDateOptionVal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDateOptionVal.Location = new Point(10, 39);
            this.dtDateOptionVal.Name = "dtDateOptionVal";
            this.dtDateOptionVal.Size = new Size(96, 20);
            this.dtDateOptionVal.TabIndex = 0;
            this.dtDateOptionVal.Tag = "fidel_passage_date";
            
            this.chkOptionJour.AutoSize = true;
            this.chkOptionJour.Location = new Point(20, 86);
            this.chkOptionJour.Name = "chkOptionJour";
            this.chkOptionJour.Size = new Size(149, 17);
            this.chkOptionJour.TabIndex = 28;
            this.chkOptionJour.Tag = "fidel_passage_option_jour";
            this.chkOptionJour.Text = "Option \"Jour de Semaine\"";
            this.chkOptionJour.UseVisualStyleBackColor = true;
            this.chkOptionJour.CheckedChanged += new System.EventHandler(chkOptionJour_CheckedChanged);

            this.numericUpDown11.ForeColor = System.Drawing.Color.Peru;
            this.numericUpDown11.Location = new Point(200, 43);
            this.numericUpDown11.Name = "numericUpDown11";
            this.numericUpDown11.Size = new Size(50, 20);
            this.numericUpDown11.TabIndex = 27;
            this.numericUpDown11.Tag = "fidel_passage_delai";
            this.numericUpDown11.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown11.Value = new decimal(new int[] { 24, 0, 0, 0 });

            this.label47.AutoSize = true;
            this.label47.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label47.ForeColor = System.Drawing.Color.Peru;
            this.label47.Location = new Point(81, 44);
            this.label47.Name = "label47";
            this.label47.Size = new Size(112, 16);
            this.label47.TabIndex = 25;
            this.label47.Text = "Delai avant crédit";

            this.label48.AutoSize = true;
            this.label48.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label48.ForeColor = System.Drawing.Color.Peru;
            this.label48.Location = new Point(253, 47);
            this.label48.Name = "label48";
            this.label48.Size = new Size(57, 16);
            this.label48.TabIndex = 26;
            this.label48.Text = "heure(s)";

            this.numPtsOffertParPassage.ForeColor = System.Drawing.Color.Peru;
            this.numPtsOffertParPassage.Location = new Point(200, 19);
            this.numPtsOffertParPassage.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numPtsOffertParPassage.Name = "numPtsOffertParPassage";
            this.numPtsOffertParPassage.Size = new Size(50, 20);
            this.numPtsOffertParPassage.TabIndex = 24;
            this.numPtsOffertParPassage.Tag = "fidel_passage_pts";
            this.numPtsOffertParPassage.TextAlign = HorizontalAlignment.Center;

            this.label49.AutoSize = true;
            this.label49.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label49.ForeColor = System.Drawing.Color.Peru;
            this.label49.Location = new Point(6, 16);
            this.label49.Name = "label49";
            this.label49.Size = new Size(190, 16);
            this.label49.TabIndex = 22;
            this.label49.Text = "Nombre de points au passage";

            this.label50.AutoSize = true;
            this.label50.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label50.ForeColor = System.Drawing.Color.Peru;
            this.label50.Location = new Point(253, 20);
            this.label50.Name = "label50";
            this.label50.Size = new Size(52, 16);
            this.label50.TabIndex = 23;
            this.label50.Text = "point(s)";

            this.gpOptionJour.Controls.Add(this.numDimanche);
            this.gpOptionJour.Controls.Add(this.label51);
            this.gpOptionJour.Controls.Add(this.numSamedi);
            this.gpOptionJour.Controls.Add(this.label52);
            this.gpOptionJour.Controls.Add(this.numVendredi);
            this.gpOptionJour.Controls.Add(this.label53);
            this.gpOptionJour.Controls.Add(this.numJeudi);
            this.gpOptionJour.Controls.Add(this.label54);
            this.gpOptionJour.Controls.Add(this.numMercredi);
            this.gpOptionJour.Controls.Add(this.label55);
            this.gpOptionJour.Controls.Add(this.numMardi);
            this.gpOptionJour.Controls.Add(this.label56);
            this.gpOptionJour.Controls.Add(this.numLundi);
            this.gpOptionJour.Controls.Add(this.label57);
            this.gpOptionJour.Controls.Add(this.label58);
            this.gpOptionJour.Controls.Add(this.label59);
            this.gpOptionJour.Controls.Add(this.label60);
            this.gpOptionJour.Controls.Add(this.label61);
            this.gpOptionJour.Controls.Add(this.label63);
            this.gpOptionJour.Controls.Add(this.label64);
            this.gpOptionJour.Controls.Add(this.label65);
            this.gpOptionJour.Location = new Point(9, 88);
            this.gpOptionJour.Name = "gpOptionJour";
            this.gpOptionJour.Size = new Size(221, 194);
            this.gpOptionJour.TabIndex = 29;
            this.gpOptionJour.TabStop = false;

            this.numDimanche.ForeColor = System.Drawing.Color.Peru;
            this.numDimanche.Location = new Point(75, 164);
            this.numDimanche.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numDimanche.Name = "numDimanche";
            this.numDimanche.Size = new Size(76, 20);
            this.numDimanche.TabIndex = 48;
            this.numDimanche.Tag = "fidel_passage_dimanche";
            this.numDimanche.TextAlign = HorizontalAlignment.Center;

            this.label51.AutoSize = true;
            this.label51.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label51.ForeColor = System.Drawing.Color.Peru;
            this.label51.Location = new Point(157, 166);
            this.label51.Name = "label51";
            this.label51.Size = new Size(52, 16);
            this.label51.TabIndex = 47;
            this.label51.Text = "point(s)";

            this.numSamedi.ForeColor = System.Drawing.Color.Peru;
            this.numSamedi.Location = new Point(75, 140);
            this.numSamedi.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numSamedi.Name = "numSamedi";
            this.numSamedi.Size = new Size(76, 20);
            this.numSamedi.TabIndex = 46;
            this.numSamedi.Tag = "fidel_passage_samedi";
            this.numSamedi.TextAlign = HorizontalAlignment.Center;

            this.label52.AutoSize = true;
            this.label52.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label52.ForeColor = System.Drawing.Color.Peru;
            this.label52.Location = new Point(157, 142);
            this.label52.Name = "label52";
            this.label52.Size = new Size(52, 16);
            this.label52.TabIndex = 45;
            this.label52.Text = "point(s)";

            this.numVendredi.ForeColor = System.Drawing.Color.Peru;
            this.numVendredi.Location = new Point(75, 116);
            this.numVendredi.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numVendredi.Name = "numVendredi";
            this.numVendredi.Size = new Size(76, 20);
            this.numVendredi.TabIndex = 44;
            this.numVendredi.Tag = "fidel_passage_vendredi";
            this.numVendredi.TextAlign = HorizontalAlignment.Center;

            this.label53.AutoSize = true;
            this.label53.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label53.ForeColor = System.Drawing.Color.Peru;
            this.label53.Location = new Point(157, 118);
            this.label53.Name = "label53";
            this.label53.Size = new Size(52, 16);
            this.label53.TabIndex = 43;
            this.label53.Text = "point(s)";

            this.numJeudi.ForeColor = System.Drawing.Color.Peru;
            this.numJeudi.Location = new Point(75, 92);
            this.numJeudi.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numJeudi.Name = "numJeudi";
            this.numJeudi.Size = new Size(76, 20);
            this.numJeudi.TabIndex = 42;
            this.numJeudi.Tag = "fidel_passage_jeudi";
            this.numJeudi.TextAlign = HorizontalAlignment.Center;

            this.label54.AutoSize = true;
            this.label54.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label54.ForeColor = System.Drawing.Color.Peru;
            this.label54.Location = new Point(157, 94);
            this.label54.Name = "label54";
            this.label54.Size = new Size(52, 16);
            this.label54.TabIndex = 41;
            this.label54.Text = "point(s)";

            this.numMercredi.ForeColor = System.Drawing.Color.Peru;
            this.numMercredi.Location = new Point(75, 68);
            this.numMercredi.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numMercredi.Name = "numMercredi";
            this.numMercredi.Size = new Size(76, 20);
            this.numMercredi.TabIndex = 40;
            this.numMercredi.Tag = "fidel_passage_mercredi";
            this.numMercredi.TextAlign = HorizontalAlignment.Center;

            this.label55.AutoSize = true;
            this.label55.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label55.ForeColor = System.Drawing.Color.Peru;
            this.label55.Location = new Point(157, 70);
            this.label55.Name = "label55";
            this.label55.Size = new Size(52, 16);
            this.label55.TabIndex = 39;
            this.label55.Text = "point(s)";

            this.numMardi.ForeColor = System.Drawing.Color.Peru;
            this.numMardi.Location = new Point(75, 44);
            this.numMardi.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numMardi.Name = "numMardi";
            this.numMardi.Size = new Size(76, 20);
            this.numMardi.TabIndex = 38;
            this.numMardi.Tag = "fidel_passage_mardi";
            this.numMardi.TextAlign = HorizontalAlignment.Center;

            this.label56.AutoSize = true;
            this.label56.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label56.ForeColor = System.Drawing.Color.Peru;
            this.label56.Location = new Point(157, 46);
            this.label56.Name = "label56";
            this.label56.Size = new Size(52, 16);
            this.label56.TabIndex = 37;
            this.label56.Text = "point(s)";

            this.numLundi.ForeColor = System.Drawing.Color.Peru;
            this.numLundi.Location = new Point(75, 20);
            this.numLundi.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numLundi.Name = "numLundi";
            this.numLundi.Size = new Size(76, 20);
            this.numLundi.TabIndex = 31;
            this.numLundi.Tag = "fidel_passage_lundi";
            this.numLundi.TextAlign = HorizontalAlignment.Center;

            this.label57.AutoSize = true;
            this.label57.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label57.ForeColor = System.Drawing.Color.Peru;
            this.label57.Location = new Point(37, 22);
            this.label57.Name = "label57";
            this.label57.Size = new Size(40, 16);
            this.label57.TabIndex = 36;
            this.label57.Text = "Lundi";

            this.label58.AutoSize = true;
            this.label58.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label58.ForeColor = System.Drawing.Color.Peru;
            this.label58.Location = new Point(157, 22);
            this.label58.Name = "label58";
            this.label58.Size = new Size(52, 16);
            this.label58.TabIndex = 30;
            this.label58.Text = "point(s)";

            this.label59.AutoSize = true;
            this.label59.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label59.ForeColor = System.Drawing.Color.Peru;
            this.label59.Location = new Point(8, 166);
            this.label59.Name = "label59";
            this.label59.Size = new Size(69, 16);
            this.label59.TabIndex = 35;
            this.label59.Text = "Dimanche";

            this.label60.AutoSize = true;
            this.label60.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label60.ForeColor = System.Drawing.Color.Peru;
            this.label60.Location = new Point(22, 142);
            this.label60.Name = "label60";
            this.label60.Size = new Size(55, 16);
            this.label60.TabIndex = 34;
            this.label60.Text = "Samedi";

            this.label61.AutoSize = true;
            this.label61.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label61.ForeColor = System.Drawing.Color.Peru;
            this.label61.Location = new Point(14, 118);
            this.label61.Name = "label61";
            this.label61.Size = new Size(63, 16);
            this.label61.TabIndex = 33;
            this.label61.Text = "Vendredi";

            this.label63.AutoSize = true;
            this.label63.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label63.ForeColor = System.Drawing.Color.Peru;
            this.label63.Location = new Point(36, 94);
            this.label63.Name = "label63";
            this.label63.Size = new Size(41, 16);
            this.label63.TabIndex = 32;
            this.label63.Text = "Jeudi";

            this.label64.AutoSize = true;
            this.label64.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label64.ForeColor = System.Drawing.Color.Peru;
            this.label64.Location = new Point(16, 70);
            this.label64.Name = "label64";
            this.label64.Size = new Size(61, 16);
            this.label64.TabIndex = 31;
            this.label64.Text = "Mercredi";

            this.label65.AutoSize = true;
            this.label65.Font = new Font("Microsoft Sans Serif", (float)9.75, FontStyle.Regular);
            this.label65.ForeColor = System.Drawing.Color.Peru;
            this.label65.Location = new Point(35, 46);
            this.label65.Name = "label65";
            this.label65.Size = new Size(42, 16);
            this.label65.TabIndex = 30;
            this.label65.Text = "Mardi";
            
            this.btSaveFidelEtab.BackColor = System.Drawing.Color.Gainsboro;
            this.btSaveFidelEtab.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.btSaveFidelEtab.ForeColor = System.Drawing.Color.Green;
            this.btSaveFidelEtab.Image = (Image)resources.GetObject("btSaveFidelEtab.Image");
            this.btSaveFidelEtab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSaveFidelEtab.Location = new Point(384, 552);
            this.btSaveFidelEtab.Name = "btSaveFidelEtab";
            this.btSaveFidelEtab.Size = new Size(327, 43);
            this.btSaveFidelEtab.TabIndex = 34;
            this.btSaveFidelEtab.Text = "Enregistrer la configuration";
            this.toolTip1.SetToolTip(this.btSaveFidelEtab, "Enregistrer la configuration");
            this.btSaveFidelEtab.UseVisualStyleBackColor = false;
            this.btSaveFidelEtab.Click += new System.EventHandler(this.btSaveFidelEtab_Click);

            this.tabPageConfigGeneral.Controls.Add(this.pnlConfigWO);
            this.tabPageConfigGeneral.Location = new Point(4, 22);
            this.tabPageConfigGeneral.Name = "tabPageConfigGeneral";
            this.tabPageConfigGeneral.Size = new Size(973, 605);
            this.tabPageConfigGeneral.TabIndex = 8;
            this.tabPageConfigGeneral.Text = "Config. Générale";
            this.tabPageConfigGeneral.UseVisualStyleBackColor = true;

            this.pnlConfigWO.Controls.Add(this.chkMultiPoste);
            this.pnlConfigWO.Controls.Add(this.btSaveConfigGeneral);
            this.pnlConfigWO.Controls.Add(this.grpEtabs);
            this.pnlConfigWO.Controls.Add(this.pnlLastSynchro);
            this.pnlConfigWO.Controls.Add(this.grpIPS);
            this.pnlConfigWO.Controls.Add(this.gpApparence);
            this.pnlConfigWO.Controls.Add(this.label25);
            this.pnlConfigWO.Controls.Add(this.picLogo);
            this.pnlConfigWO.Controls.Add(this.lblLogo);
            this.pnlConfigWO.Location = new Point(3, 6);
            this.pnlConfigWO.Name = "pnlConfigWO";
            this.pnlConfigWO.Size = new Size(899, 590);
            this.pnlConfigWO.TabIndex = 76;

            this.chkMultiPoste.AutoSize = true;
            this.chkMultiPoste.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.chkMultiPoste.ForeColor = System.Drawing.Color.Teal;
            this.chkMultiPoste.Location = new Point(299, 109);
            this.chkMultiPoste.Name = "chkMultiPoste";
            this.chkMultiPoste.Size = new Size(102, 21);
            this.chkMultiPoste.TabIndex = 81;
            this.chkMultiPoste.Tag = "MultiPoste";
            this.chkMultiPoste.Text = "MultiPoste";
            this.toolTip1.SetToolTip(this.chkMultiPoste, "OK pour une configuration TSE");
            this.chkMultiPoste.UseVisualStyleBackColor = true;

            this.btSaveConfigGeneral.BackColor = System.Drawing.Color.Gainsboro;
            this.btSaveConfigGeneral.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.btSaveConfigGeneral.ForeColor = System.Drawing.Color.Green;
            this.btSaveConfigGeneral.Image = (Image)resources.GetObject("btSaveConfigGeneral.Image");
            this.btSaveConfigGeneral.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSaveConfigGeneral.Location = new Point(6, 523);
            this.btSaveConfigGeneral.Name = "btSaveConfigGeneral";
            this.btSaveConfigGeneral.Size = new Size(445, 54);
            this.btSaveConfigGeneral.TabIndex = 77;
            this.btSaveConfigGeneral.Text = "Enregistrer la configuration";
            this.toolTip1.SetToolTip(this.btSaveConfigGeneral, "Enregistrer la configuration");
            this.btSaveConfigGeneral.UseVisualStyleBackColor = false;
            this.btSaveConfigGeneral.Click += new System.EventHandler(this.btSaveConfigGeneral_Click);

            this.grpEtabs.Controls.Add(this.chkShareCheques);
            this.grpEtabs.Controls.Add(this.label107);
            this.grpEtabs.Controls.Add(this.txtEtabsDes);
            this.grpEtabs.Controls.Add(this.label96);
            this.grpEtabs.Controls.Add(this.txtEtabsCode);
            this.grpEtabs.Controls.Add(this.btEtabsDel);
            this.grpEtabs.Controls.Add(this.btEtabsAdd);
            this.grpEtabs.Controls.Add(this.lstEtabs);
            this.grpEtabs.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.grpEtabs.Location = new Point(469, 8);
            this.grpEtabs.Name = "grpEtabs";
            this.grpEtabs.Size = new Size(425, 575);
            this.grpEtabs.TabIndex = 78;
            this.grpEtabs.TabStop = false;
            this.grpEtabs.Text = "Liste des établissements extérieurs";

            this.chkShareCheques.AutoSize = true;
            this.chkShareCheques.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold);
            this.chkShareCheques.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.chkShareCheques.Location = new Point(283, 484);
            this.chkShareCheques.Name = "chkShareCheques";
            this.chkShareCheques.Size = new Size(123, 17);
            this.chkShareCheques.TabIndex = 97;
            this.chkShareCheques.Tag = "";
            this.chkShareCheques.Text = "Partage Chèques";
            this.chkShareCheques.UseVisualStyleBackColor = true;

            this.label107.Font = new Font("Arial", (float)8.25, FontStyle.Bold);
            this.label107.ForeColor = System.Drawing.Color.Black;
            this.label107.Location = new Point(10, 517);
            this.label107.Name = "label107";
            this.label107.Size = new Size(91, 18);
            this.label107.TabIndex = 34;
            this.label107.Text = "Etablissement";
            this.label107.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtEtabsDes.BackColor = SystemColors.Control;
            this.txtEtabsDes.Font = new Font("Arial", (float)9, FontStyle.Bold);
            this.txtEtabsDes.Location = new Point(107, 515);
            this.txtEtabsDes.MaxLength = 50;
            this.txtEtabsDes.Name = "txtEtabsDes";
            this.txtEtabsDes.Size = new Size(305, 21);
            this.txtEtabsDes.TabIndex = 33;
            this.txtEtabsDes.Tag = "";
            this.toolTip1.SetToolTip(this.txtEtabsDes, "Adresse IP du serveur Web");
            this.txtEtabsDes.TextChanged += new System.EventHandler(this.txtEtabsCode_TextChanged);

            this.label96.Font = new Font("Arial", (float)8.25, FontStyle.Bold);
            this.label96.ForeColor = System.Drawing.Color.Black;
            this.label96.Location = new Point(49, 487);
            this.label96.Name = "label96";
            this.label96.Size = new Size(52, 18);
            this.label96.TabIndex = 32;
            this.label96.Text = "Code";
            this.label96.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtEtabsCode.BackColor = SystemColors.Control;
            this.txtEtabsCode.Font = new Font("Arial", (float)9, FontStyle.Bold);
            this.txtEtabsCode.Location = new Point(107, 485);
            this.txtEtabsCode.MaxLength = 5;
            this.txtEtabsCode.Name = "txtEtabsCode";
            this.txtEtabsCode.Size = new Size(78, 21);
            this.txtEtabsCode.TabIndex = 31;
            this.txtEtabsCode.Tag = "";
            this.toolTip1.SetToolTip(this.txtEtabsCode, "Adresse IP du serveur Web");
            this.txtEtabsCode.TextChanged += new System.EventHandler(this.txtEtabsCode_TextChanged);

            this.btEtabsDel.Location = new Point(201, 547);
            this.btEtabsDel.Name = "btEtabsDel";
            this.btEtabsDel.Size = new Size(78, 24);
            this.btEtabsDel.TabIndex = 2;
            this.btEtabsDel.Text = "Supprimer";
            this.btEtabsDel.UseVisualStyleBackColor = true;
            this.btEtabsDel.Click += new System.EventHandler(this.btEtabsDel_Click);

            this.btEtabsAdd.Location = new Point(107, 546);
            this.btEtabsAdd.Name = "btEtabsAdd";
            this.btEtabsAdd.Size = new Size(78, 24);
            this.btEtabsAdd.TabIndex = 1;
            this.btEtabsAdd.Text = "Ajouter";
            this.btEtabsAdd.UseVisualStyleBackColor = true;
            this.btEtabsAdd.Click += new System.EventHandler(this.btEtabsAdd_Click);

            this.lstEtabs.Location = new Point(10, 24);
            this.lstEtabs.Name = "lstEtabs";
            this.lstEtabs.Size = new Size(405, 453);
            this.lstEtabs.TabIndex = 0;
            this.lstEtabs.UseCompatibleStateImageBehavior = false;
        }
    }
}
