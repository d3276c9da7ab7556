/*
 * Lists one client's unused SMS/mail history entries and unused gift cheques as rows of controls
 * in the scrolling panel. InitControle stores the client id and media type, resets the panel and
 * the row position, then calls DisplaySmsMail and DisplayCheques for each section the type
 * selects. Each query row becomes one row of controls, built by AddSmsMailToMedia or
 * AddChequesToMedia. Every row control carries its record id in Tag. The click handlers update the
 * database through mySession.Cbdd.ExecuteCommand, then rebuild the list by calling InitControle
 * again with the stored id and type. Errors are logged through mySession.Error.WriteError and are
 * not rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using BeltaRo;
using SqlClient = System.Data.SqlClient;


namespace ControleMediasSpace
{
    [ToolboxBitmap(typeof(ControleMediasCaisse), "SeuilPoints.ico")]
    public partial class ControleMediasCaisse : UserControl
    {
        #region "CompleterPourEvenement"


            /// <summary>
            /// Payload of Media_Click, which carries only a key value.
            /// </summary>
            public class ControlMediaEventArgs
            {

                /// <summary>
                /// This class sets only two values: Keys.Enter after a cheque check-box click and
                /// Keys.Decimal after an SMS/mail delete click.
                /// </summary>
                public Keys Key;

                public ControlMediaEventArgs(Keys key)
                {
                    this.Key = key;
                }
            }

            public delegate void MediaClickHandler(object sender, ControlMediaEventArgs e);

            /// <summary>
            /// Raised only by tmpChk_Click and tmpBtSmsMailDelete_Click. Cheque deletion and the
            /// "Visite" button do not raise it.
            /// </summary>
            public event MediaClickHandler Media_Click;
        #endregion

        #region "Declare"

        /// <summary>
        /// Kept as text and parsed to long in each display method, so a non-numeric id shows no
        /// rows. The handlers reuse it when they refresh the list.
        /// </summary>
        string _id_cli;
        /// <summary>
        /// Kept so that a refresh after an update shows the same sections as the first display.
        /// </summary>
        BeltaRo.TypeHis _type_media;

        /// <summary>
        /// Vertical position of the next row in the panel. InitControle resets it to 2 and each
        /// added row moves it down 24, so rows sit at 2, 26, 50 and so on.
        /// </summary>
        int _y_pos = 0;

        #endregion

        #region "Constructeur"
        /// <summary>
        /// No rows appear until InitControle is called.
        /// </summary>
        public ControleMediasCaisse()
        {
            InitializeComponent();
        }
        #endregion

        #region "PublicMethods"
        /// <summary>
        /// Sections are added in a fixed order: SMS, mail, Anniversaire, Fidélité, Courrier. MEDIA
        /// selects all five, SMS_MAIL selects SMS and mail, CAMPAGNE selects Fidélité and Courrier,
        /// and CHEQUE_CADEAU selects Anniversaire. The Courrier condition compares the first N
        /// characters of cadeau_chq with RAD_SQL_CAMPAGNES, where N is that string's length and its
        /// quotes are doubled for SQL. For example, with a 10-character prefix, SUBSTRING takes
        /// characters 1 to 10.
        /// </summary>
        public void InitControle(string IdClient, BeltaRo.TypeHis typeMedia)
        {
            _id_cli = IdClient;
            _type_media = typeMedia;

            // Called before the position restarts at 2, so that each call, including every refresh
            // from a handler, rebuilds the list from the top.
            ControleMedias.ClearMediaRows(this, panelDerniersMedias, toolTip1);
            _y_pos = 2;

            //Sms
            if (typeMedia == BeltaRo.TypeHis.SMS_RECU || typeMedia == BeltaRo.TypeHis.SMS_MAIL || typeMedia == BeltaRo.TypeHis.MEDIA)
                DisplaySmsMail(BeltaRo.TypeHis.SMS_RECU);


            //Mail
            if (typeMedia == BeltaRo.TypeHis.MAIL_RECU || typeMedia == BeltaRo.TypeHis.SMS_MAIL || typeMedia == BeltaRo.TypeHis.MEDIA)
                DisplaySmsMail(BeltaRo.TypeHis.MAIL_RECU);


                //Anniversaire
            if (typeMedia == BeltaRo.TypeHis.CHEQUE_CADEAU || typeMedia == BeltaRo.TypeHis.MEDIA)
                DisplayCheques("Anniversaire", "cadeau_chq LIKE 'Anniversaire'");

            //Fidelité
            if (typeMedia == BeltaRo.TypeHis.CAMPAGNE || typeMedia == BeltaRo.TypeHis.MEDIA)
                DisplayCheques("Fidélité", "cadeau_chq LIKE 'Fidélité'");

            //Courrier
            if (typeMedia == BeltaRo.TypeHis.CAMPAGNE || typeMedia == BeltaRo.TypeHis.MEDIA)
                DisplayCheques("Courrier", " SUBSTRING (cadeau_chq, 1, " + BeltaRo.mySession.Common.RAD_SQL_CAMPAGNES.Length.ToString() + " ) LIKE '" + BeltaRo.mySession.Common.RAD_SQL_CAMPAGNES.Replace("'", "''") + "' ");
            
        }
        #endregion


        #region "PrivateMethods"

        /// <summary>
        /// Affiche les chèques de la campagne spécifiée
        /// </summary>
        private void DisplayCheques(string Text, string LikeCondition)
        {
            // Any exception is logged and swallowed. Rows added before the failure stay in the
            // panel.
            try
            {
                long idClient;
                // An unparsable client id returns without a message or a log entry.
                if (!long.TryParse(_id_cli, out idClient))
                    return;

                // Selects cheques that are not used (Utilise_chq NULL or 0) and not hidden, newest
                // Date_Chq first. LikeCondition is inserted into the SQL text as given, so callers
                // pass a SQL fragment.
                string srequest = "SELECT * FROM cheques WHERE client_chq = " + idClient +
                  " AND " + LikeCondition + " AND (Utilise_chq IS NULL OR utilise_chq = 0) AND hide_media = 0 ORDER BY Date_Chq DESC";

                var rows = BeltaRo.mySession.Cbdd.GetDataRows(srequest);

                // A null result is treated as no rows.
                if (rows != null)
                {
                    foreach (DataRow dr in rows)
                    {
                        // The row is drawn at the current position before the position advances.
                        // This lets consecutive sections continue below each other.
                        AddChequesToMedia(Text, _y_pos, dr);
                        _y_pos += 24;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with false as the third argument, as in every other log call in this
                // class.
                BeltaRo.mySession.Error.WriteError("DisplayCheques", ex, false);
            }
        }

        /// <summary>
        /// Affiche les sms ou mails reçus par le client
        /// </summary>
        private void DisplaySmsMail(BeltaRo.TypeHis TypeHis)
        {
            try
            {
                // Same client-id parse as in DisplayCheques. A failure shows nothing.
                long idClient;
                if (!long.TryParse(_id_cli, out idClient))
                    return;

                // Matches type_his against the enum's integer value, keeps only entries that are
                // unused and not hidden, and sorts by descending id rather than by date.
                string srequest = "SELECT date_his,infos_his,id_his FROM historique WHERE client_his = " +
                    idClient + " AND type_his = " + (int)TypeHis + " AND utilise_his = 0 AND hide_media = 0 ORDER BY id_his DESC;";

                var rows = BeltaRo.mySession.Cbdd.GetDataRows(srequest);

                if (rows != null)
                {
                    foreach (DataRow dr in rows)
                    {
                        // The label is "Sms" only for SMS_RECU. Every other type is labelled
                        // "Mail".
                        AddSmsMailToMedia((TypeHis == BeltaRo.TypeHis.SMS_RECU)?"Sms":"Mail", _y_pos, dr);
                          _y_pos += 24;
                    }
                }
            }
            catch (Exception ex)
            {
                BeltaRo.mySession.Error.WriteError("DisplaySmsMail", ex, false);

            }
        }

        /// <summary>
        /// Ajout sms et mail
        /// </summary>
        private void AddSmsMailToMedia(string Text, int iPosY, DataRow dr)
        {
            // Builds one row: a read-only 170-pixel text box at x=2, a "Visite" button at x=177
            // (2+170+5), and a 21-pixel delete button at x=257 (177+75+5).
            try
            {
                TextBox tmpTxt = new TextBox();
                tmpTxt.ReadOnly = true;
                tmpTxt.BackColor = Color.White;
                tmpTxt.Text = Text + " du " + ( (dr["date_his"] == null)? "" : dr["date_his"].ToString()) ;
                tmpTxt.Location = new Point(2, iPosY);
                tmpTxt.Size = new Size(170, 20);
                // The full infos_his text is kept in Tag and shown as a tooltip by
                // tmpTxt_MouseHover, because the box shows only the label and date.
                tmpTxt.Tag = (dr["infos_his"] == null) ? "" : dr["infos_his"].ToString();
                tmpTxt.MouseHover +=new EventHandler(tmpTxt_MouseHover);

                Button tmpBtn = new Button();
                tmpBtn.Text = "Visite";
                tmpBtn.Font = new Font("Arial", 8, FontStyle.Regular);
                // tmpBtn_Click reads this id to mark the history entry as used.
                tmpBtn.Tag = (dr["id_his"] == null) ? null : dr["id_his"].ToString();
                tmpBtn.Location = new Point(tmpTxt.Left + tmpTxt.Width + 5, iPosY);
                tmpBtn.Size = new Size(75, 21);
                tmpBtn.Click += new EventHandler(tmpBtn_Click);

                Button tmpBtSmsMailDelete = new Button();
                tmpBtSmsMailDelete.Image = global::ControleMediasCaisse.Properties.Resources.delete2;
                // The same id is read by DeleteSmsMail to hide the entry.
                tmpBtSmsMailDelete.Tag = (dr["id_his"] == null) ? null : dr["id_his"].ToString();
                tmpBtSmsMailDelete.Click += new EventHandler(tmpBtSmsMailDelete_Click);
                tmpBtSmsMailDelete.Location = new Point(tmpBtn.Left + tmpBtn.Width + 5, iPosY);
                tmpBtSmsMailDelete.Size = new Size(21, 21);
                // The tooltip reuses the label, giving for example "Supprimer ce Sms".
                toolTip1.SetToolTip(tmpBtSmsMailDelete, "Supprimer ce " + Text);

                panelDerniersMedias.Controls.Add(tmpTxt);
                panelDerniersMedias.Controls.Add(tmpBtn);
                panelDerniersMedias.Controls.Add(tmpBtSmsMailDelete);
            }
            catch (Exception ex)
            {
                BeltaRo.mySession.Error.WriteError("AddSmsMailToMedia", ex, false);
            }
        }

        /// <summary>
        /// Ajoute chèque au controle
        /// </summary>
        private void AddChequesToMedia(string Text, int iPosY, DataRow dr)
        {
            // Builds one row: a 230-pixel text box at x=2, a 15-pixel check box at x=237
            // (2+230+5), and a delete button at x=257 (237+15+5). The delete button lines up with
            // the one on SMS/mail rows.
            try
            {
                // Only the Courrier section gets a visible "Courrier " prefix. The campaign prefix
                // itself is stripped from the cheque text just below.
                string txtCampagne = (Text == "Courrier") ? "Courrier " : "";

                //Initialise le texte
                string vTextChq = ((dr["cadeau_chq"].ToString() != "") && (dr["cadeau_chq"] != null)) ? dr["cadeau_chq"].ToString() : Text;

                //Si SQL_RAD.Length ('[PUB EXT] ') présent on le supprime
                if (vTextChq.IndexOf(BeltaRo.mySession.Common.RAD_SQL_CAMPAGNES) == 0)
                    vTextChq = vTextChq.Substring(BeltaRo.mySession.Common.RAD_SQL_CAMPAGNES.Length);

                TextBox tmpTxt = new TextBox();
                // The tooltip is set before truncation, so it holds the full cheque text while the
                // box shows only the first 12 characters.
                toolTip1.SetToolTip(tmpTxt, txtCampagne + " " + vTextChq);
                tmpTxt.BackColor = Color.White;

                //Met le début du tableau des cheques ex: "Courrier Lettes faibles 50€ le 50/10/2015"
                if (vTextChq.Length > 12)
                    vTextChq = vTextChq.Substring(0, 12);

                // Example: cadeau_chq "Lettres faibles 50€" in the Fidélité section gives "Lettres
                // faib le " followed by date_chq.
                tmpTxt.Text = txtCampagne + vTextChq  + " le " + ((dr["date_chq"] == null) ? "" : dr["date_chq"].ToString());
                tmpTxt.Location = new Point(2, iPosY);
                tmpTxt.Size = new Size(230, 20);

                CheckBox tmpChq = new CheckBox();
                tmpChq.Tag = (dr["id_chq"] == null) ? null : dr["id_chq"].ToString();
                // When Click fires, Checked already holds the new state, and SetChequeUtilise
                // reads it. The list only holds unused cheques, so a click normally asks to mark
                // the cheque as used.
                tmpChq.Click += new EventHandler(tmpChk_Click);
                tmpChq.Location = new Point(tmpTxt.Left + tmpTxt.Width + 5, iPosY);
                tmpChq.Width = 15;
                toolTip1.SetToolTip(tmpChq, "Marquer ce chèque comme utilisé");

                Button tmpBtDelete = new Button();
                tmpBtDelete.Image = global::ControleMediasCaisse.Properties.Resources.delete2;
                // The same id as the check box, read by DeleteMedia.
                tmpBtDelete.Tag = (dr["id_chq"] == null) ? null : dr["id_chq"].ToString();
                tmpBtDelete.Click += new EventHandler(tmpBtDelete_Click);
                tmpBtDelete.Location = new Point(tmpChq.Left + tmpChq.Width + 5, iPosY);
                tmpBtDelete.Size = new Size(21, 21);
                toolTip1.SetToolTip(tmpBtDelete, "Supprimer ce chèque");

                panelDerniersMedias.Controls.Add(tmpTxt);
                panelDerniersMedias.Controls.Add(tmpChq);
                panelDerniersMedias.Controls.Add(tmpBtDelete);
            }
            catch (Exception ex)
            {
                BeltaRo.mySession.Error.WriteError("AddChequesToMedia", ex, false);

            }
        }

        /// <summary>
        /// Suppresion médias (chèque, campagne)
        /// </summary>
        private void DeleteMedia(object sender)
        {
            // Hides the cheque rather than deleting it: hide_media = 1 takes it out of
            // DisplayCheques, which keeps only hide_media = 0. Answering No, or a Tag that is not
            // an integer, leaves everything unchanged.
            try
            {
                // Only wired to Button controls, so the cast holds for its callers.
                Button sbtn = (Button)sender;

                if (MessageBox.Show("Voulez-vous supprimer ce chèque de la liste des médias ?",
                    "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                if (sbtn.Tag != null)
                {
                    int id = 0;
                    if (int.TryParse(sbtn.Tag.ToString(), out id))
                    {
                        using (SqlClient.SqlCommand sqlCommand = new SqlClient.SqlCommand())
                        {
                            sqlCommand.CommandText = "UPDATE Cheques SET hide_media = 1 WHERE id_chq=@id;";
                            sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@id", id));
                            BeltaRo.mySession.Cbdd.ExecuteCommand(sqlCommand);

                            // Rebuilding the list after the update makes the hidden cheque's row
                            // disappear.
                            InitControle(_id_cli, _type_media);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees a message box here, unlike the display methods, which only log.
                MessageBox.Show("Erreur dans la suppression du chèque.", "Attention");
                BeltaRo.mySession.Error.WriteError("FrmNouveauClient.tmpBtDelete_Click", ex, false);
            }
            
        }

        /// <summary>
        /// Marque le chèque comme utilisé 
        /// </summary>
        private void SetChequeUtilise(object sender)
        {
            // Answering Yes writes utilise_chq = 1 with the current time, or utilise_chq = 0 with
            // a NULL date when the box was cleared. Answering No returns before any update or
            // refresh.
            try
            {
                CheckBox schk = (CheckBox)sender;

                if (MessageBox.Show("Voulez-vous marquer ce chèque comme " +(schk.Checked ?"":"non") +" utilisé ?",
                    "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                if (schk.Tag != null)
                {
                    int id = 0;
                    if (int.TryParse(schk.Tag.ToString(), out id))
                    {
                        using (SqlClient.SqlCommand sqlCommand = new SqlClient.SqlCommand())
                        {
                            // Only "1" or "0" can reach the SQL text. The id and the date go in as
                            // parameters.
                            string cheked = (schk.Checked) ? "1" : "0";
                            sqlCommand.CommandText = "UPDATE Cheques SET " +
                                " utilise_chq = " + cheked + ", " +
                                "date_utilise_chq = @date_utilise_chq WHERE id_chq=@id;";
                            sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@id", id));

                            if (schk.Checked)
                                sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@date_utilise_chq", DateTime.Now));
                            else
                                sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@date_utilise_chq", DBNull.Value));
                            
                            BeltaRo.mySession.Cbdd.ExecuteCommand(sqlCommand);

                            // A cheque marked as used no longer matches the DisplayCheques query,
                            // so its row is gone after the refresh.
                            InitControle(_id_cli, _type_media);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur dans la modification du chèque.", "Attention");
                BeltaRo.mySession.Error.WriteError("FrmNouveauClient.tmpChk_Click", ex, false);
            }
        }

        /// <summary>
        /// Suppression du sms ou mail
        /// </summary>
        private void DeleteSmsMail(object sender)
        {
            // Hides a history entry through hide_media = 1, which DisplaySmsMail filters out. It
            // follows the same confirm, parse, update and refresh steps as DeleteMedia.
            try
            {
                Button sbtn = (Button)sender;

                if (MessageBox.Show("Voulez-vous supprimer ce média de la liste des médias ?",
                    "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                if (sbtn.Tag != null)
                {
                    int id = 0;
                    if (int.TryParse(sbtn.Tag.ToString(), out id))
                    {
                        using (SqlClient.SqlCommand sqlCommand = new SqlClient.SqlCommand())
                        {
                            sqlCommand.CommandText = "UPDATE Historique SET hide_media = 1 WHERE id_his=@id;";
                            sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@id", id));
                            BeltaRo.mySession.Cbdd.ExecuteCommand(sqlCommand);

                            // The refresh removes the hidden SMS/mail row.
                            InitControle(_id_cli, _type_media);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur dans la suppression du chèque.", "Attention");
                BeltaRo.mySession.Error.WriteError("FrmNouveauClient.tmpBtDelete_Click", ex, false);
            }

        }

        #endregion

        #region "ClickEvent"

        /// <summary>
        /// Wired to every cheque check box in AddChequesToMedia.
        /// </summary>
        private void tmpChk_Click(object sender, EventArgs e)
        {
            SetChequeUtilise(sender);

            // Raised once SetChequeUtilise returns, whether the user answered Yes or No.
            if (this.Media_Click != null)
                this.Media_Click(this, new ControlMediaEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Keys.Decimal is raised after DeleteSmsMail returns, whatever the user answered.
        /// </summary>
        private void tmpBtSmsMailDelete_Click(object sender, EventArgs e)
        {
            DeleteSmsMail(sender);

            if (this.Media_Click != null)
                this.Media_Click(this, new ControlMediaEventArgs(Keys.Decimal));

        }

        /// <summary>
        /// Unlike the other two handlers, this one raises no Media_Click.
        /// </summary>
        private void tmpBtDelete_Click(object sender, EventArgs e)
        {
            DeleteMedia(sender);
        }

        /// <summary>
        /// Sets the tooltip on hover from the infos_his text stored in Tag by AddSmsMailToMedia.
        /// </summary>
        private void tmpTxt_MouseHover(object sender, EventArgs e)
        {
            if ((sender is TextBox) && (((TextBox)sender).Tag != null))
            {
                toolTip1.SetToolTip((TextBox)sender, ((TextBox)sender).Tag.ToString());
            }
        }

        /// <summary>
        /// tag contient l'id de l'historique
        /// </summary>
        private void tmpBtn_Click(object sender, EventArgs e)
        {
            // Marks the history entry as used with the current time, without a confirmation
            // dialog. The refresh then drops the row, because DisplaySmsMail keeps only
            // utilise_his = 0. A Tag that is not an integer does nothing.
            if ((sender is Button) && (((Button)sender).Tag != null))
            {
                int id = 0;
                if (int.TryParse(((Button)sender).Tag.ToString(), out id))
                {
                    using (SqlClient.SqlCommand sqlCommand = new SqlClient.SqlCommand())
                    {
                        sqlCommand.CommandText = "UPDATE historique SET " +
                            " utilise_his = 1, " +
                            "date_utilise_his = @date_utilise_his WHERE id_his=@id;";
                        sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@id", id));
                        sqlCommand.Parameters.Add(new SqlClient.SqlParameter("@date_utilise_his", DateTime.Now));

                        BeltaRo.mySession.Cbdd.ExecuteCommand(sqlCommand);

                        InitControle(_id_cli, _type_media);
                    }                 
                }
            }      
        }
        #endregion
    }
}
