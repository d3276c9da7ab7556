/*
 * Shows a client's pending SMS and mail history entries and gift vouchers (cheques) from the
 * database in a scrolling panel, one row of controls per record, and lets the user act on each
 * row. InitControle stores the client id and a media filter, then calls the display methods in a
 * fixed order. Each display method queries one table and passes every row to a builder that places
 * a textbox and buttons at the shared vertical cursor _y_pos, then moves that cursor down 24
 * pixels. Click handlers read the record id back from the control's Tag, run a parameterized
 * UPDATE through CBdd and call InitControle again with the saved id and filter, which rebuilds the
 * list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Values double as type_his codes in the historique table, because DisplaySmsMail casts the
    /// value into its query (Sms is 13, Mail 14). Here SmsMail and Tous serve as filters that
    /// select several sections at once in InitControle.
    /// </summary>
    public enum TypeHis { Creation = 0, Passage = 1, Depense = 2, Visite = 5, Anniversaire = 11, Fidelite = 12, Sms = 13, Mail = 14, Entree = 20, SmsMail = 99, Tous = 100 };
    public class ControleMedias : UserControl
    {
        /// <summary>
        /// Kept as text and parsed to long before each query; a non-numeric value makes the display
        /// methods return without adding rows.
        /// </summary>
        string _id_cli;
        TypeHis _type_media;
        /// <summary>
        /// Y coordinate for the next row: InitControle resets it to 2 and each displayed row adds
        /// 24, leaving a 4-pixel gap below the 20-pixel textboxes.
        /// </summary>
        int _y_pos;
        /// <summary>
        /// Receives every exception caught by the display methods and row builders, tagged with the
        /// method name.
        /// </summary>
        Error _error = new Error("Errors");
        private System.ComponentModel.IContainer components = null;
        public ControleMedias()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must run before anything is shown, and is also the refresh path after every update.
        /// Sections are appended in the order SMS, Mail, birthday, loyalty, courrier, and they
        /// share _y_pos, so each one starts below the previous one. Example: two SMS rows land at y
        /// 2 and 26, and the first mail row at 50.
        /// </summary>
        public void InitControle(string IdClient, TypeHis typeMedia)
        {

            _id_cli = IdClient;
            _type_media = typeMedia;
            ControleMediasSpace.ControleMedias.ClearMediaRows(this, this.panelDerniersMedias, toolTip1);
            // Reset only after the panel call above, so the rebuilt list starts again at the top.
            _y_pos = 2;

            //Tous les SMS
            if (typeMedia==TypeHis.Sms || typeMedia ==TypeHis.SmsMail || typeMedia == TypeHis.Tous)
                this.DisplaySmsMail(TypeHis.Sms);

            //Tous les Mail   
            if (typeMedia == TypeHis.Mail || typeMedia == TypeHis.SmsMail || typeMedia == TypeHis.Tous)
                this.DisplaySmsMail(TypeHis.Mail);


            //Cheques d'Anniversaire
            if (typeMedia == TypeHis.Anniversaire || typeMedia == TypeHis.Tous)
                this.DisplayCheques("Anniversaire", "cadeau_chq LIKE 'Anniversaire'");
            
            //Cheques de fidélité
            if (typeMedia == TypeHis.Fidelite || typeMedia == TypeHis.Tous)
                this.DisplayCheques("Fidélité", "cadeau_chq LIKE 'Fidélité'");

            //Cheques de courrier
            if (typeMedia == TypeHis.Fidelite || typeMedia == TypeHis.Tous)
                this.DisplayCheques("Courrier", " SUBSTRING (cadeau_chq, 1, "+Names.RAD_SQL_CAMPAGNES.Length+" ) LIKE '" + Names.RAD_SQL_CAMPAGNES + "' ");

        }

        /// <summary>
        /// LikeCondition is pasted into the WHERE clause as given. Only vouchers with utilise_chq
        /// NULL or 0 and hide_media 0 are listed, newest Date_Chq first. If an exception occurs, it
        /// is logged and the rows already added stay in the panel.
        /// </summary>
        private void DisplayCheques(string Text, string LikeCondition)
        {
            try
            {
                long idClient;
                if (!long.TryParse(_id_cli, out idClient)) return;
                string sql = "SELECT * FROM cheques WHERE client_chq = " + idClient.ToString() + " AND " + LikeCondition + " AND (Utilise_chq IS NULL OR utilise_chq = 0) AND hide_media = 0 ORDER BY Date_Chq DESC";
                DataRowCollection rows = CBdd.GetDataRows(sql);
                // A null result adds nothing and leaves the cursor where it was.
                if (rows != null)
                {
                    foreach (DataRow row in rows)
                    {
                        AddChequesToMedia(Text, _y_pos, row);
                        _y_pos += 24;
                    }
                }

            }
            catch (Exception er)
            {
                _error.WriteError("DisplayCheques", er, false);
            }
        }

        /// <summary>
        /// The enum value cast to int selects type_his. Listed entries have utilise_his 0 and
        /// hide_media 0, with the highest id_his first. Any type other than Sms is labelled Mail.
        /// </summary>
        private void DisplaySmsMail(TypeHis TypeHis)
        {
            try
            {
                long idClient;
                if (!long.TryParse(_id_cli, out idClient)) return;
                string sql = "SELECT date_his,infos_his,id_his FROM historique WHERE client_his = " + idClient.ToString() + " AND type_his = " + ((int)TypeHis).ToString() + " AND utilise_his = 0 AND hide_media = 0 ORDER BY id_his DESC;";
                DataRowCollection rows = CBdd.GetDataRows(sql);
                if (rows != null)
                {
                    foreach (DataRow row in rows)
                    {
                        this.AddSmsMailToMedia(TypeHis == TypeHis.Sms ? "Sms" : "Mail", _y_pos, row);
                        _y_pos += 24;
                    }
                }

            }
            catch (Exception er)
            {
                _error.WriteError("DisplaySmsMail", er, false);
            }
        }

        /// <summary>
        /// Row layout: textbox from x 2 to 172, Visite button at 177 (75 wide, ending at 252),
        /// delete button at 257. The delete button therefore lines up with the one on voucher rows.
        /// None of the row's controls reach the panel if an exception occurs before the Add calls.
        /// </summary>
        private void AddSmsMailToMedia(string Text, int iPosY, DataRow dr)
        {
            try
            {
                //Texte du media
                TextBox txtMedia = new TextBox();
                txtMedia.ReadOnly = true;
                txtMedia.BackColor = Color.White;
                txtMedia.Text = Text + " du " + (dr["date_his"] == null ? "" : dr["date_his"].ToString());
                txtMedia.Location = new Point(2, iPosY);
                txtMedia.Size = new Size(170, 20);
                // The full message text is kept out of view in Tag; tmpTxt_MouseHover turns it
                // into the tooltip.
                txtMedia.Tag = dr["infos_his"] == null ? "" : dr["infos_his"].ToString();
                txtMedia.MouseHover += new EventHandler(tmpTxt_MouseHover);


                //Bouton Visiter
                Button btVisite = new Button();
                btVisite.Text = "Visite";
                btVisite.Font = new Font("Arial", 8, FontStyle.Regular);
                // Both buttons carry id_his as a string, and their handlers parse it back with
                // int.TryParse.
                btVisite.Tag = dr["id_his"] == null ? null : dr["id_his"].ToString();
                btVisite.Location = new Point(txtMedia.Left + txtMedia.Width + 5, iPosY);
                btVisite.Size = new Size(75, 21);
                btVisite.Click += new EventHandler(tmpBtn_Click);


                //Bouton suppression
                Button btDelete = new Button();
                btDelete.Image = global::ControleMedias.Properties.Resources.delete2;
                btDelete.Tag = dr["id_his"] == null ? null : dr["id_his"].ToString();
                btDelete.Click += new EventHandler(tmpBtSmsMailDelete_Click);
                btDelete.Location = new Point(btVisite.Left + btVisite.Width + 5, iPosY);
                btDelete.Size = new Size(21, 21);
                toolTip1.SetToolTip(btDelete, "Supprimer ce " + Text);

                panelDerniersMedias.Controls.Add(txtMedia);
                panelDerniersMedias.Controls.Add(btVisite);
                panelDerniersMedias.Controls.Add(btDelete);

            }
            catch (Exception er)
            {
                _error.WriteError("AddSmsMailToMedia", er, false);
            }
        }

        private void AddChequesToMedia(string Text, int iPosY, DataRow dr)
        {
            try
            {
                // Only the courrier section gets a visible prefix word.
                string tmpText = (Text == "Courrier") ? "Courrier " : "";
                // Falls back to the section title when cadeau_chq is empty.
                string tmpDescription = (dr["cadeau_chq"].ToString() != "" && dr["cadeau_chq"] != null) ? dr["cadeau_chq"].ToString() : Text;

                // Strips the campaign prefix only when the text starts with it, so courrier
                // vouchers show just what follows the prefix.
                if (tmpDescription.IndexOf(Names.RAD_SQL_CAMPAGNES) == 0) tmpDescription = tmpDescription.Substring(Names.RAD_SQL_CAMPAGNES.Length);

                TextBox txtCheque = new TextBox();
                // Set before truncation, so hovering shows the full description.
                toolTip1.SetToolTip(txtCheque, tmpText + " " + tmpDescription);
                txtCheque.BackColor = Color.White;
                // Example: "Anniversaire" is exactly 12 characters and stays whole, while a
                // 20-character description keeps its first 12.
                if (tmpDescription.Length > 12) tmpDescription = tmpDescription.Substring(0, 12);
                txtCheque.Text = tmpText + tmpDescription + " le " + (dr["date_chq"] == null ? "" : dr["date_chq"].ToString());
                txtCheque.Location = new Point(2, iPosY);
                txtCheque.Size = new Size(230, 20);
                
                //Case utilisé
                CheckBox chkRead = new CheckBox();
                // Carries id_chq for SetChequeUtilise. A new checkbox starts unchecked, so the
                // first click sets Checked to true.
                chkRead.Tag = dr["id_chq"] == null ? null : dr["id_chq"].ToString();
                chkRead.Click += new EventHandler(tmpChk_Click);
                // x = 232 + 5 = 237; with a width of 15 the delete button lands at 257, as on
                // message rows.
                chkRead.Location = new Point(txtCheque.Left + txtCheque.Width + 5, iPosY);
                chkRead.Width = 15;
                toolTip1.SetToolTip(chkRead, "Marquer ce chèque comme utilisé");

                //Bouton suppression
                Button btDelete = new Button();
                btDelete.Image = global::ControleMedias.Properties.Resources.delete2;
                btDelete.Tag = dr["id_chq"] == null ? null : dr["id_chq"].ToString();
                btDelete.Click += new EventHandler(tmpBtDelete_Click);
                btDelete.Location = new Point(chkRead.Left + chkRead.Width + 5, iPosY);
                btDelete.Size = new Size(21, 21);
                toolTip1.SetToolTip(btDelete, "Supprimer ce chèque");
                
                panelDerniersMedias.Controls.Add(txtCheque);
                panelDerniersMedias.Controls.Add(chkRead);
                panelDerniersMedias.Controls.Add(btDelete);

            }
            catch (Exception er)
            {
                _error.WriteError("AddChequesToMedia", er, false);
            }
        }

        /// <summary>
        /// Hides rather than removes: hide_media = 1 is excluded by DisplayCheques, so the row
        /// vanishes on the rebuild while the record remains. Answering No, a missing Tag or a
        /// non-numeric Tag ends without touching the database. A failure shows a message box and is
        /// logged.
        /// </summary>
        private void DeleteMedia(Object sender)
        {
            try
            {
                Button bt = (Button)sender;
                if (MessageBox.Show("Voulez-vous supprimer ce chèque de la liste des médias ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                if (bt.Tag != null)
                {
                    int id;
                    if (int.TryParse(bt.Tag.ToString(), out id))
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                        {
                            cmd.CommandText = "UPDATE Cheques SET hide_media = 1 WHERE id_chq=@id;";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id));
                            CBdd.ExecuteCommand(cmd);

                            InitControle(_id_cli, _type_media);
                        }
                    }
                }
            }
            catch (Exception er) { MessageBox.Show("Erreur dans la suppression du chèque.", "Attention"); _error.WriteError("FrmNouveauClient.tmpBtDelete_Click", er, false); }

        }

        /// <summary>
        /// By the time Click fires, WinForms has already toggled Checked, so the prompt and the
        /// update follow the new state. Checked writes utilise_chq 1 with the current time;
        /// unchecked writes 0 with a NULL date.
        /// </summary>
        private void SetChequeUtilise(Object sender)
        {
            try
            {
                CheckBox chk = (CheckBox)sender;
                if (MessageBox.Show("Voulez-vous marquer ce chèque comme " + (chk.Checked ? "" : "non") + " utilisé ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                if (chk.Tag != null)
                {
                    int id;
                    if (int.TryParse(chk.Tag.ToString(), out id))
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                        {
                            // Only ever "1" or "0"; the date goes through a parameter.
                            string value = chk.Checked ?  "1" : "0";
                            cmd.CommandText = "UPDATE Cheques SET  utilise_chq = " + value + ", date_utilise_chq = @date_utilise_chq WHERE id_chq=@id;";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id));
                            if (chk.Checked)
                                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_utilise_chq", DateTime.Now));
                            else
                                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_utilise_chq", DBNull.Value));
                            CBdd.ExecuteCommand(cmd);

                            // Used vouchers fail DisplayCheques' filter, so a cheque marked used
                            // drops out of the list here.
                            InitControle(_id_cli, _type_media);
                        }
                    }
                }

            }
            catch (Exception er) { MessageBox.Show("Erreur dans la modification du chèque.", "Attention"); _error.WriteError("FrmNouveauClient.tmpChk_Click", er, false); }
        }

        /// <summary>
        /// Same hide-on-confirm pattern as DeleteMedia, applied to Historique by id_his; the hidden
        /// entry leaves the list on the rebuild.
        /// </summary>
        private void DeleteSmsMail(Object sender)
        {
            try
            {
                Button bt = (Button)sender;
                if (MessageBox.Show("Voulez-vous supprimer ce média de la liste des médias ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                if (bt.Tag != null)
                {
                    int id;
                    if (int.TryParse(bt.Tag.ToString(), out id))
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                        {
                            cmd.CommandText = "UPDATE Historique SET hide_media = 1 WHERE id_his=@id;";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id));
                            CBdd.ExecuteCommand(cmd);

                            InitControle(_id_cli, _type_media);
                        }
                    }
                }
            }
            catch (Exception er) { MessageBox.Show("Erreur dans la suppression du chèque.", "Attention"); _error.WriteError("FrmNouveauClient.tmpBtDelete_Click", er, false); }

        }


        /// <summary>
        /// Tells Media_Click listeners which kind of action happened, through a Keys value.
        /// </summary>
        public class ControlMediaEventArgs
        {
            public Keys Key;

            public ControlMediaEventArgs(Keys key)
            {
                this.Key = key;
            }
        }

        public delegate void MediaClickHandler(object sender, ControlMediaEventArgs e);

        /// <summary>
        /// Raised after the handler's own work; the null check skips it when nobody subscribes.
        /// </summary>
        public event MediaClickHandler Media_Click;

        /// <summary>
        /// Media_Click is raised even when the user answered No or the update failed, because
        /// SetChequeUtilise handles both itself. Listeners get Keys.Enter here and Keys.Decimal for a
        /// hidden message. Hiding a voucher and visiting a message raise no event.
        /// </summary>
        private void tmpChk_Click(object sender, EventArgs e)
        {
            SetChequeUtilise(sender);

            if (Media_Click != null)
                Media_Click(this, new ControlMediaEventArgs(Keys.Enter));
        }

        private void tmpBtSmsMailDelete_Click(object sender, EventArgs e)
        {
            // The event below fires after DeleteSmsMail returns, whatever the user answered.
            DeleteSmsMail(sender);
            if (Media_Click != null)
                Media_Click(this, new ControlMediaEventArgs(Keys.Decimal));
        }

        /// <summary>
        /// Calls DeleteMedia only; voucher hiding raises no event.
        /// </summary>
        private void tmpBtDelete_Click(object sender, EventArgs e)
        {
            DeleteMedia(sender);
        }

        private void tmpTxt_MouseHover(object sender, EventArgs e)
        {
            // Copies the infos_his text stored in Tag into the shared tooltip for that textbox.
            if (sender is TextBox && ((TextBox)sender).Tag != null)
            {
                toolTip1.SetToolTip(((TextBox)sender), ((TextBox)sender).Tag.ToString());
            }
        }

        /// <summary>
        /// Visite marks the history entry used with the current time and asks no confirmation. The
        /// rebuild drops the entry, since DisplaySmsMail lists only utilise_his = 0. A missing or
        /// non-numeric Tag does nothing.
        /// </summary>
        private void tmpBtn_Click(object sender, EventArgs e)
        {
            if (sender is Button && ((Button)sender).Tag != null)
            {
                int id;
                if (int.TryParse(((Button)sender).Tag.ToString(), out id))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                    {
                        cmd.CommandText = "UPDATE historique SET  utilise_his = 1, date_utilise_his = @date_utilise_his WHERE id_his=@id;";
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id));
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_utilise_his", DateTime.Now));
                        CBdd.ExecuteCommand(cmd);

                        InitControle(_id_cli, _type_media);
                    }
                }
            }
        }

        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDerniersMedias = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.SuspendLayout();
            // 
            // panelDerniersMedias
            // 
            this.panelDerniersMedias.AutoScroll = true;
            this.panelDerniersMedias.BackColor = System.Drawing.Color.White;
            this.panelDerniersMedias.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDerniersMedias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDerniersMedias.Location = new System.Drawing.Point(0, 0);
            this.panelDerniersMedias.Name = "panelDerniersMedias";
            this.panelDerniersMedias.Size = new System.Drawing.Size(312, 158);
            this.panelDerniersMedias.TabIndex = 501;
            // 
            // ControleMedias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDerniersMedias);
            this.Name = "ControleMedias";
            this.Size = new System.Drawing.Size(312, 158);
            this.ResumeLayout(false);

        }

        #endregion

        //Variables des controles de l'interface
        private Panel panelDerniersMedias;
        /// <summary>
        /// One tooltip is shared by every row and is also handed to ClearMediaRows in InitControle.
        /// </summary>
        private ToolTip toolTip1;


    }
}
