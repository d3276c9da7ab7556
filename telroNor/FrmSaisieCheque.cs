/*
 * Records a voucher for one client, whose id is given to the constructor, and then closes. On Load
 * the form looks up the client's name and closes at once if the id matches no row. The validate
 * button runs ChkValide and then SaveRecord only if it passes. SaveRecord inserts a Cheques row
 * and, for a loyalty voucher with an amount, lowers the client's balance and points in the same
 * save. The two radio buttons show or hide the amount field, and a key filter limits what can be
 * typed into it.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Data;


namespace telroNor
{
    /// <summary>
    /// Dialog opened for one client id. It only closes itself after a successful save, a failed
    /// client lookup or the exit button.
    /// </summary>
    public class FrmSaisieCheque : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Label lblClients;
        private System.Windows.Forms.GroupBox grpSaisie;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.RadioButton rdbAnniv;
        private System.Windows.Forms.RadioButton rdbFidelite;
        private System.Windows.Forms.Label lblValeur;
        private System.Windows.Forms.MaskedTextBox dtCheque;
        private System.Windows.Forms.TextBox txtValeur;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnValidDepense;
        private System.Windows.Forms.Button btExit;

        /// <summary>
        /// Used only in SaveRecord's catch block, to log the exception that was just shown to the
        /// user.
        /// </summary>
        Error _error = new Error("Errors");
        /// <summary>
        /// Stays -1 until the constructor stores the caller's id; InitLoad then looks that id up.
        /// </summary>
        int _id_cli = -1;
        private System.ComponentModel.IContainer components = null;

        #region Fonctions

        /// <summary>
        /// Runs on Load. If no client has this id, the form shows a message and closes before
        /// anything can be entered.
        /// </summary>
        private void InitLoad()
        {
            Fenetres.CenterForm(this);
            // The int id is joined to the SQL as its decimal digits, so a value of 42 gives "WHERE
            // id_cli = 42".
            string strSql = "SELECT prenom_cli, nom_cli FROM Clients WHERE id_cli = " + _id_cli.ToString();

            // A null row means no client has this id, which is handled as the error case below.
            DataRow rowCli = CBdd.GetDataRow(strSql, null);
            if (rowCli == null)
            {
                MessageBox.Show("L'identifiant du client est erronée.");
                // Closing inside the Load handler ends the form before it is drawn, so the user
                // sees only the message.
                this.Close();
            }
            else
            {
                // Shows first name, then last name, with one space between them.
                lblClients.Text = rowCli["prenom_cli"].ToString() + " " + rowCli["nom_cli"].ToString();
                // The date box uses the mask 00/00/0000, so the short date fills it only when it
                // is 10 characters long.
                dtCheque.Text = DateTime.Now.ToShortDateString();
                // The cursor starts in the amount box, because the date already holds today's
                // date.
                txtValeur.Focus();
            }
        }
        
        /// <summary>
        /// Called only after ChkValide has passed. On success the form closes. On any exception the
        /// error is shown and logged, and the form stays open so the user can try again.
        /// </summary>
        private void SaveRecord()
        {
            try
            {
                // Answering No returns with nothing written and the form left open.
                if (MessageBox.Show("Voulez-vous enregistrer ce chèque ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

                // No column list is given, so the eleven values must stay in the column order of
                // the Cheques table.
                string strSql = "INSERT INTO Cheques VALUES (@Date, @IdCli, @DateValide, @Cadeau, @Valeur, @Real_id, @Utilise, @hide_media, @date_utilise_chq, @campagne_manuelle_chq, @Etab_scan_chq)";
                // The command has no connection of its own. It is handed to CBdd.ExecuteCommand
                // once every parameter is added.
                SqlCommand sCmd = new SqlCommand(strSql);

                string strNatureChq;
                string strValeurCadeau;
                if (rdbFidelite.Checked)
                {
                    strNatureChq = "Fidélité";
                    strValeurCadeau = txtValeur.Text;
                }
                else
                {
                    // Birthday vouchers store an empty value, which also skips the balance and
                    // points deduction below.
                    strNatureChq = "Anniversaire";
                    strValeurCadeau = "";
                }

                // This parse uses the current culture, the same rule ChkValide used with TryParse,
                // so a date that passed validation parses here too.
                DateTime dteCheque = DateTime.Parse(dtCheque.Text);
                // The same date goes into both @Date and @DateValide.
                sCmd.Parameters.Add(new SqlParameter("@Date", dteCheque));
                // The id is passed as a string, while the same id is joined as digits into the
                // UPDATE below.
                sCmd.Parameters.Add(new SqlParameter("@IdCli", _id_cli.ToString()));
                sCmd.Parameters.Add(new SqlParameter("@DateValide", dteCheque));
                sCmd.Parameters.Add(new SqlParameter("@Cadeau", strNatureChq));
                sCmd.Parameters.Add(new SqlParameter("@Valeur", strValeurCadeau));
                // From here on the parameters are the same for every voucher saved from this form,
                // except @date_utilise_chq, which takes the time of saving.
                sCmd.Parameters.Add(new SqlParameter("@Real_id", 100));
                sCmd.Parameters.Add(new SqlParameter("@Utilise", 1));
                sCmd.Parameters.Add(new SqlParameter("@hide_media", false));
                sCmd.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                sCmd.Parameters.Add(new SqlParameter("@campagne_manuelle_chq", false));
                sCmd.Parameters.Add(new SqlParameter("@Etab_scan_chq", "Origine"));
                
                // The insert runs on its own before the balance update. If the update then throws,
                // the voucher row is already written and the catch only reports the error.
                CBdd.ExecuteCommand(sCmd, null);

                // if it's an 'euros' check, remove it FROM the cumulated amount of the client
                if (strValeurCadeau != "")
                {
                    // Points are converted at the configured rate only when the setting is "1";
                    // otherwise the divisor stays "1".
                    bool bPointsForEuros = (Settings.GetValueFromParamCommun("fidel_pts_vers_euros", "parametres_communs", "", "", "", "") == "1") ;

                    string strPointsForEuros = "1";
                    // The setting is read as text and used straight as the SQL divisor. A comma in
                    // it is changed to a dot below, so "2,5" becomes 2.5.
                    if (bPointsForEuros) strPointsForEuros = Settings.GetValueFromParamCommun("fidel_pts_vers_euros_pts", "parametres_communs", "", "", "", "");

                    // The value is parsed with the current culture and written with a dot, so
                    // "12,5" goes into the SQL as 12.5.
                    string strValeurSql = Double.Parse(strValeurCadeau).ToString(System.Globalization.CultureInfo.InvariantCulture);
    
                    // With a value of 10 and a divisor of "2", the balance drops by 10 and the
                    // points by 5. The next two statements then raise any negative balance or
                    // points back to 0.
                    strSql = "UPDATE Clients SET solde_cli = solde_cli - " + strValeurSql + ", points_cli = points_cli - (" + strValeurSql + "/" + strPointsForEuros.Replace(",", ".") + ") , need_sync_cli = 1 WHERE id_cli = " + _id_cli.ToString() + 
                        ";UPDATE Clients SET solde_cli = 0 WHERE id_cli = " + _id_cli.ToString() + " AND solde_cli < 0" +
                        ";UPDATE Clients SET points_cli = 0 WHERE id_cli = " + _id_cli.ToString() + " AND points_cli < 0"; 

                    // All three statements go in one batch, in order, so the clamps to 0 see the
                    // values the first UPDATE has just lowered.
                    CBdd.ExecuteNonQuery(strSql, null);
                }
                // Reached only when the insert, and any update, have both finished without an
                // exception.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur s'est produite lors de l'enregsitrement du chèque :" + Environment.NewLine + Error.GetFullErrorMessage(ex));
                // The false argument is passed through to Error.WriteError unchanged.
                _error.WriteError("FrmSaisieCheque.SaveRecord", ex, false);
            }
        }

        /// <summary>
        /// Each failed check overwrites the message, so only the last failing check is shown. The
        /// date is checked twice: once for length, once by parsing.
        /// </summary>
        private bool ChkValide(bool DisplayMessage)
        {
            // An empty string means valid. Any failed check puts its text here.
            string strError="";
            if (!rdbFidelite.Checked && !rdbAnniv.Checked)
            {
                strError = "Vous n'avez pas sélectionné le type du chèque (Fidélité ou Anniversaire).";
                rdbFidelite.Focus();
            }
            if (dtCheque.Text.Length<10)
            {
                strError = "La date du chèque n'est pas valable.";
                dtCheque.Focus();
            }
            DateTime dteResult;
            if (!DateTime.TryParse(dtCheque.Text, out dteResult))
            {
                strError = "La date du chèque n'est pas valable.";
                dtCheque.Focus();
            }

            // Dots become commas before parsing, so the amount parses only under a culture that
            // uses the comma as decimal separator.
            txtValeur.Text = txtValeur.Text.Replace(".", ",");
            double dblResult ;
            // The amount must be valid only for loyalty vouchers; birthday vouchers ignore it.
            if (!Double.TryParse(txtValeur.Text , out dblResult) && rdbFidelite.Checked)
            {
                strError = "La montant du chèque n'est pas valable.";
                txtValeur.Focus();
            }

            if (strError !="") MessageBox.Show(strError, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // True only when no check wrote a message.
            return (strError == "");
        }


        #endregion

        #region Public
        /// <summary>
        /// InitializeComponent must run before the id is stored. The id is read only later, when
        /// the Load event calls InitLoad.
        /// </summary>
        public FrmSaisieCheque(int IdCli)
        {
            InitializeComponent();
            _id_cli = IdCli;
        }

        #region Fonctions

        #endregion

        #region Evènements
        
        /// <summary>
        /// Evènement Click sur RadioButtton : Type d'utilisation en tant que cadeau anniversaire
        /// </summary>
        private void rdbAnniv_CheckedChanged(object sender, EventArgs e)
        {
            // The value field is shown only while the loyalty option is checked.
            lblValeur.Visible = rdbFidelite.Checked;
            txtValeur.Visible = rdbFidelite.Checked;
        }

        /// <summary>
        /// Evènement Click sur RadioButtton : Type d'utilisation en tant que cadeau fidéliuté
        /// </summary>
        private void rdbFidelite_CheckedChanged(object sender, EventArgs e)
        {
            // Both handlers apply the same visibility rule, so the amount field matches the
            // loyalty option whichever button raised the event.
            lblValeur.Visible = rdbFidelite.Checked;
            txtValeur.Visible = rdbFidelite.Checked;
            // Moves the cursor to the amount box when loyalty is chosen. The box is visible at
            // this point only if loyalty is the option now checked.
            txtValeur.Focus();
                
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            // Closes without saving. No data is written from this path.
            this.Close();
        }

        private void btnValidDepense_Click(object sender, EventArgs e)
        {
            // The Enter key also reaches this handler, because the form's AcceptButton is this
            // button.
            if (ChkValide(true)) SaveRecord();            
        }


        /// <summary>
        /// Runs before each key is handled in the amount box. Setting SuppressKeyPress stops the
        /// character from being typed, and MaxLength limits the box to 8 characters.
        /// </summary>
        private void txtValeur_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift together with a top-row digit key (codes 48 to 57) is let through.
            if (e.Shift && (e.KeyValue >= 48 && e.KeyValue <= 57)) return;
            // Accepted keys: numpad digits 96 to 105, Enter, Escape, numpad decimal, comma,
            // Backspace, Delete, Left and Right. Every other key is suppressed.
            if ((e.KeyValue >= 96 && e.KeyValue <= 105) || e.KeyValue == 13 || e.KeyValue == 27 || e.KeyValue == 110 || e.KeyValue == 188 || e.KeyValue == 8 || e.KeyValue == 46 || e.KeyValue == 37 || e.KeyValue == 39) return;
            else e.SuppressKeyPress = true;
        }

        private void FrmSaisieCheque_Load(object sender, EventArgs e)
        {
            // The client lookup waits until Load, so the window is already built when InitLoad may
            // close it.
            InitLoad();
        }


        #endregion

        #endregion
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so disposing it releases the tooltip as well.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitre = new System.Windows.Forms.Label();
            this.lblClients = new System.Windows.Forms.Label();
            this.grpSaisie = new System.Windows.Forms.GroupBox();
            this.btExit = new System.Windows.Forms.Button();
            this.btnValidDepense = new System.Windows.Forms.Button();
            this.txtValeur = new System.Windows.Forms.TextBox();
            this.lblValeur = new System.Windows.Forms.Label();
            this.dtCheque = new System.Windows.Forms.MaskedTextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.rdbAnniv = new System.Windows.Forms.RadioButton();
            this.rdbFidelite = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpSaisie.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(13, 13);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(196, 15);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Saisie d\'un chèque pour le client :";
            // 
            // lblClients
            // 
            this.lblClients.BackColor = System.Drawing.Color.White;
            this.lblClients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblClients.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClients.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblClients.Location = new System.Drawing.Point(13, 42);
            this.lblClients.Name = "lblClients";
            this.lblClients.Padding = new System.Windows.Forms.Padding(3);
            this.lblClients.Size = new System.Drawing.Size(422, 26);
            this.lblClients.TabIndex = 1;
            this.lblClients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpSaisie
            // 
            this.grpSaisie.Controls.Add(this.btExit);
            this.grpSaisie.Controls.Add(this.btnValidDepense);
            this.grpSaisie.Controls.Add(this.txtValeur);
            this.grpSaisie.Controls.Add(this.lblValeur);
            this.grpSaisie.Controls.Add(this.dtCheque);
            this.grpSaisie.Controls.Add(this.lblDate);
            this.grpSaisie.Controls.Add(this.rdbAnniv);
            this.grpSaisie.Controls.Add(this.rdbFidelite);
            this.grpSaisie.Location = new System.Drawing.Point(13, 84);
            this.grpSaisie.Name = "grpSaisie";
            this.grpSaisie.Size = new System.Drawing.Size(421, 109);
            this.grpSaisie.TabIndex = 2;
            this.grpSaisie.TabStop = false;
            this.grpSaisie.Text = "Informations chèque";
            // 
            // btExit
            // 
            this.btExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btExit.Image = global::FidelTools.Properties.Resources.dialog_ok;
            this.btExit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btExit.Location = new System.Drawing.Point(355, -35);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(51, 10);
            this.btExit.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btExit, "Enrregistrer le chèque");
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // btnValidDepense
            // 
            this.btnValidDepense.Image = global::FidelTools.Properties.Resources.dialog_ok;
            this.btnValidDepense.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValidDepense.Location = new System.Drawing.Point(352, 50);
            this.btnValidDepense.Name = "btnValidDepense";
            this.btnValidDepense.Size = new System.Drawing.Size(51, 45);
            this.btnValidDepense.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnValidDepense, "Enrregistrer le chèque");
            this.btnValidDepense.UseVisualStyleBackColor = true;
            this.btnValidDepense.Click += new System.EventHandler(this.btnValidDepense_Click);
            // 
            // txtValeur
            // 
            this.txtValeur.Location = new System.Drawing.Point(197, 74);
            this.txtValeur.MaxLength = 8;
            this.txtValeur.Name = "txtValeur";
            this.txtValeur.Size = new System.Drawing.Size(100, 21);
            this.txtValeur.TabIndex = 6;
            this.txtValeur.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValeur_KeyDown);
            // 
            // lblValeur
            // 
            this.lblValeur.AutoSize = true;
            this.lblValeur.Location = new System.Drawing.Point(148, 77);
            this.lblValeur.Name = "lblValeur";
            this.lblValeur.Size = new System.Drawing.Size(43, 15);
            this.lblValeur.TabIndex = 5;
            this.lblValeur.Text = "Valeur";
            // 
            // dtCheque
            // 
            this.dtCheque.Location = new System.Drawing.Point(58, 74);
            this.dtCheque.Mask = "00/00/0000";
            this.dtCheque.Name = "dtCheque";
            this.dtCheque.Size = new System.Drawing.Size(73, 21);
            this.dtCheque.TabIndex = 4;
            this.dtCheque.Tag = "naissance_cli";
            this.dtCheque.ValidatingType = typeof(System.DateTime);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(19, 77);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(33, 15);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "Date";
            // 
            // rdbAnniv
            // 
            this.rdbAnniv.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.rdbAnniv.Location = new System.Drawing.Point(108, 35);
            this.rdbAnniv.Name = "rdbAnniv";
            this.rdbAnniv.Size = new System.Drawing.Size(97, 19);
            this.rdbAnniv.TabIndex = 1;
            this.rdbAnniv.TabStop = true;
            this.rdbAnniv.Text = "Anniversaire";
            this.toolTip1.SetToolTip(this.rdbAnniv, "Sélectionner cette option pour enregistrer un chèque d\'anniversaire");
            this.rdbAnniv.UseVisualStyleBackColor = true;
            this.rdbAnniv.CheckedChanged += new System.EventHandler(this.rdbAnniv_CheckedChanged);
            // 
            // rdbFidelite
            // 
            this.rdbFidelite.AutoSize = true;
            this.rdbFidelite.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.rdbFidelite.Location = new System.Drawing.Point(22, 35);
            this.rdbFidelite.Margin = new System.Windows.Forms.Padding(0);
            this.rdbFidelite.Name = "rdbFidelite";
            this.rdbFidelite.Size = new System.Drawing.Size(65, 19);
            this.rdbFidelite.TabIndex = 0;
            this.rdbFidelite.TabStop = true;
            this.rdbFidelite.Text = "Fidélité";
            this.toolTip1.SetToolTip(this.rdbFidelite, "Sélectionner cette option pour enregistrer un chèque de fidélité");
            this.rdbFidelite.UseVisualStyleBackColor = true;
            this.rdbFidelite.CheckedChanged += new System.EventHandler(this.rdbFidelite_CheckedChanged);
            // 
            // FrmSaisieCheque
            // 
            this.AcceptButton = this.btnValidDepense;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btExit;
            this.ClientSize = new System.Drawing.Size(444, 202);
            this.Controls.Add(this.grpSaisie);
            this.Controls.Add(this.lblClients);
            this.Controls.Add(this.lblTitre);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSaisieCheque";
            this.Text = "Saisie d\'un chèque";
            this.Load += new System.EventHandler(this.FrmSaisieCheque_Load);
            this.grpSaisie.ResumeLayout(false);
            this.grpSaisie.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
