/*
 * Hosts the ControleConfigWO control on the parametres_communs settings of one client. On load,
 * the form calls GetFormSettings, copies the config file into the table, then points the control
 * at the database, the table names and the client id before it opens its connection and displays.
 * On closing, it calls SetFormSettings, stops the control, rewrites the file from the table and
 * flags a synchronisation. The control's exit event closes the form through that same closing
 * path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeltaRo;

namespace InterfaceWoCaisse
{
    /// <summary>
    /// Shows the shared settings of table parametres_communs for the given client id.
    /// </summary>
    public class FrmPreferences : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in the constructor around this form. Load calls GetFormSettings on it and
        /// FormClosing calls SetFormSettings.
        /// </summary>
        private Fenetres _fenetre;
        /// <summary>
        /// Client id from the constructor, passed to IdEtablissement as text at load (12 becomes
        /// "12").
        /// </summary>
        private int _id_cli;


        #region " Codes générés par le Concepteur Windows Form "

        public FrmPreferences(int IdClient)
        {

            InitializeComponent();
            _id_cli = IdClient;
            // Tag starts non-null, and the exit handler sets "EXIT". Both pass the test when
            // closing.
            this.Tag = "";
            _fenetre = new Fenetres(this);


            //'Ajoutez une initialisation quelconque après l'appel InitializeComponent() 
        }
        private void FrmPreferences_Load(object sender, System.EventArgs e)
        {
            _fenetre.GetFormSettings();

            // Copies the file into the table before the control reads the table.
            mySession.SaveConfigFileInTable("");

            // The designer leaves these properties empty. They are filled here, after the table
            // copy, so the control reads the table that was just written.
            ctlConfigWO.ConfTableName = "parametres_communs";
            ctlConfigWO.ClientsTableName = "Clients";
            ctlConfigWO.ConnectionString = mySession.Cbdd.GetConnectionString();
            ctlConfigWO.DataBaseName = mySession.Cbdd.DataBaseName;
            ctlConfigWO.SaveConfigEnabled = true;

            ctlConfigWO.IdEtablissement = _id_cli.ToString();
            ctlConfigWO.ApplicationSource = ControleConfigWO.ControleConfigWO.FromApplication.WOCAISSE;
            // Needs the connection string and database name set just above.
            ctlConfigWO.OpenConnection();
            ctlConfigWO.DisplayConfig();
        }

        private void FrmPreferences_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            _fenetre.SetFormSettings();
            // Stopped before the table is written back to the file.
            ctlConfigWO.Stop();
            if (this.Tag != null)
            {
                // The file is rewritten from the table first, then synchronisation is flagged.
                mySession.SaveConfigFileFromTable("");
                mySession.Common.NeedSynchronise();
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Panel panelTest;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ToolTip toolTipPref;
        private System.Windows.Forms.FolderBrowserDialog fldDirectory;
        private ControleConfigWO.ControleConfigWO ctlConfigWO;
        private System.Windows.Forms.Panel pnlCont;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A 45-pixel title band is docked at the top, and the config control fills the scrolling
        /// panel below it. The Load and FormClosing handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.toolTipPref = new System.Windows.Forms.ToolTip(this.components);
            this.fldDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.ctlConfigWO = new ControleConfigWO.ControleConfigWO();
            this.panelTest = new System.Windows.Forms.Panel();
            this.label60 = new System.Windows.Forms.Label();
            this.pnlCont.SuspendLayout();
            this.panelTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // fldDirectory
            // 
            this.fldDirectory.SelectedPath = "C:\\Musiques";
            // 
            // pnlCont
            // 
            this.pnlCont.AutoScroll = true;
            this.pnlCont.Controls.Add(this.ctlConfigWO);
            this.pnlCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCont.Location = new System.Drawing.Point(0, 45);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(993, 639);
            this.pnlCont.TabIndex = 22;
            // 
            // ctlConfigWO
            // 
            this.ctlConfigWO.ApplicationSource = ControleConfigWO.ControleConfigWO.FromApplication.WOCAISSE;
            this.ctlConfigWO.ClientsTableName = "";
            this.ctlConfigWO.ConfTableName = "";
            this.ctlConfigWO.ConnectionString = "";
            this.ctlConfigWO.DataBaseName = "";
            this.ctlConfigWO.Dock = System.Windows.Forms.DockStyle.Fill; // follows the form's font scaling (Mono scales the form, not this size)
            this.ctlConfigWO.IdEtablissement = "";
            this.ctlConfigWO.Location = new System.Drawing.Point(9, 5);
            this.ctlConfigWO.Margin = new System.Windows.Forms.Padding(0);
            this.ctlConfigWO.Name = "ctlConfigWO";
            this.ctlConfigWO.SaveConfigEnabled = true;
            this.ctlConfigWO.Size = new System.Drawing.Size(976, 628);
            this.ctlConfigWO.TabIndex = 21;
            this.ctlConfigWO.TimerEnabled = false;
            this.ctlConfigWO.ExitApplication_Submit += new ControleConfigWO.ControleConfigWO.ExitApplicationHandler(this.ctlConfigWO_ExitApplication_Submit);
            // 
            // panelTest
            // 
            this.panelTest.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelTest.Controls.Add(this.label60);
            this.panelTest.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTest.Location = new System.Drawing.Point(0, 0);
            this.panelTest.Name = "panelTest";
            this.panelTest.Size = new System.Drawing.Size(993, 45);
            this.panelTest.TabIndex = 20;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.White;
            this.label60.Location = new System.Drawing.Point(29, 6);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(390, 29);
            this.label60.TabIndex = 0;
            this.label60.Text = "Préférences WeaponOffice 2011";
            // 
            // FrmPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 684);
            this.Controls.Add(this.pnlCont);
            this.Controls.Add(this.panelTest);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Préférences";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPreferences_FormClosing);
            this.Load += new System.EventHandler(this.FrmPreferences_Load);
            this.pnlCont.ResumeLayout(false);
            this.panelTest.ResumeLayout(false);
            this.panelTest.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Sets Tag to "EXIT", then Close runs FrmPreferences_FormClosing, so the table is written
        /// back to the file just as on any other close.
        /// </summary>
        private void ctlConfigWO_ExitApplication_Submit(object sender, EventArgs e)
        {
            this.Tag = "EXIT";
            this.Close();
        }
    }

}
