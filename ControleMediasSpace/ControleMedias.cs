/*
 * Shows one client's pending media as stacked rows in a scrollable panel: SMS and mail entries
 * from the historique table, and gift cheques from the cheques table. InitControle stores the
 * client id and media type, empties the panel through ClearMediaRows, resets the vertical cursor
 * _y_pos, and calls DisplaySmsMail and DisplayCheques. Those two query mySession.Cbdd and hand
 * each row to AddSmsMailToMedia or AddChequesToMedia. Each row's buttons and checkbox keep the
 * database id in Tag; their handlers update that record, then call InitControle again with the
 * stored _id_cli and _type_media so the whole panel is rebuilt. Media_Click tells the host after a
 * cheque checkbox click or an SMS or mail deletion.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace ControleMediasSpace
{
    public partial class ControleMedias : UserControl
    {
        #region variables Privées
        /// <summary>
        /// C'est l'IDClient affecté au contrôle par le procédure InitControle : cette variable rappelle l'id du dernier client affiché.
        /// </summary>
        string _id_cli;

        /// <summary>
        /// C'est le type de média sélectionné : TypeHis
        /// </summary>
        private BeltaRo.TypeHis _type_media;

        /// <summary>
        /// Position en Y du dernier média ajouté sur le contrôle. Utiliser pour le positionnement du prochain.
        /// </summary>
        private int _y_pos ;

        /// <summary>
        /// Gestion des erreurs du contrôle
        /// </summary>
        private BeltaRo.Error _error = new BeltaRo.Error("Errors", default(BeltaRo.TypeWritingLogAndError));
        #endregion

        #region Evènements et propriétés du contrôle
        
        /// <summary>
        /// Cet évènement est déclenché si un click est fait sur l'un des contrôles du contrôle
        /// </summary>
        [Browsable(true)]
        public event MediaClickHandler Media_Click;
        
        /// <summary>
        /// Class events
        /// </summary>
        public class ControlMediaEventArgs
        {
            /// <summary>
            /// Identifies which row action occurred: Keys.Return after a cheque checkbox click,
            /// Keys.Decimal after an SMS or mail deletion.
            /// </summary>
            public Keys Key;
            
            public ControlMediaEventArgs(Keys key) 
            {
                Key = key;
            }
        }

        /// <summary>
        /// Signature of Media_Click; the sender passed is the ControleMedias itself, not the row
        /// control that was clicked.
        /// </summary>
        public delegate void MediaClickHandler(object sender, ControlMediaEventArgs e);
        #endregion

        #region Constructeur
        public ControleMedias()
        {
            InitializeComponent();
            // The title label is hidden at construction; rows are placed from y = 2, where the
            // top-docked label would otherwise sit.
            lblTitre.Visible = false;
        }
        #endregion

        /// <summary>
        /// Fonction publique permettant d'initialiser les médias
        /// </summary>
        /// <param name="IdClient"></param>
        public void InitControle(string IdClient, BeltaRo.TypeHis typeMedia)
        {
            // Both values are kept so the row handlers can rebuild the same list after changing a
            // record.
            _id_cli = IdClient;
            _type_media = typeMedia;
            // Clearing before resetting _y_pos makes every call rebuild the list from scratch, so
            // calling InitControle again never duplicates rows.
            ClearMediaRows(this, panelDerniersMedias, toolTip1);
            // Each added row advances _y_pos by 24, so rows land at y = 2, 26, 50 and so on, in
            // the order the categories below are displayed: SMS, mail, Anniversaire, Fidélité,
            // Courrier.
            _y_pos = 2;

            // SMS_MAIL and TOUS each bring in both the SMS and the mail rows; the type passed to
            // DisplaySmsMail, not typeMedia, is what reaches its query.
            if (typeMedia == BeltaRo.TypeHis.SMS || typeMedia == TypeHis.SMS_MAIL || typeMedia == TypeHis.TOUS)
                DisplaySmsMail(BeltaRo.TypeHis.SMS);

            if (typeMedia == BeltaRo.TypeHis.MAIL || typeMedia == TypeHis.SMS_MAIL || typeMedia == TypeHis.TOUS)
                DisplaySmsMail(BeltaRo.TypeHis.MAIL);

            // Each cheque category is a condition on cadeau_chq that DisplayCheques appends to its
            // query; the first argument becomes the row label when cadeau_chq is empty.
            if (typeMedia == TypeHis.CHQ_ANNIVERSAIRE || typeMedia == TypeHis.TOUS)
                DisplayCheques("Anniversaire", "cadeau_chq LIKE 'Anniversaire'");

            // CHQ_COURRIER, like TOUS, shows both the Fidélité rows here and the Courrier rows
            // below.
            if (typeMedia == TypeHis.CHQ_COURRIER || typeMedia == TypeHis.TOUS)
                DisplayCheques("Fidélité", "cadeau_chq LIKE 'Fidélité'");

            // Selects cheques whose cadeau_chq starts with Names.RAD_SQL_CAMPAGNES by comparing
            // that many leading characters with LIKE.
            if (typeMedia == TypeHis.CHQ_COURRIER || typeMedia == TypeHis.TOUS)
                DisplayCheques("Courrier", " SUBSTRING (cadeau_chq, 1, " + Names.RAD_SQL_CAMPAGNES.Length + " ) LIKE '" + BeltaRo.Names.RAD_SQL_CAMPAGNES + "' ");
        }

        /// <summary>
        /// Empties a media list's panel. Its rows, with the fonts they were given and their tooltips, are
        /// released once the current event (often raised by one of them) has finished. The three media lists
        /// (this one, ControleMediasCaisse and telroNor's copy) rebuild their rows through it.
        /// </summary>
        internal static void ClearMediaRows(Control owner, Panel panel, ToolTip toolTip)
        {
            // The children are copied into an array before Clear, because once cleared the panel
            // no longer holds the references needed to dispose them.
            Control[] oldControls = new Control[panel.Controls.Count];
            panel.Controls.CopyTo(oldControls, 0);
            Font[] oldFonts = new Font[oldControls.Length];
            for (int i = 0; i < oldControls.Length; i++)
            {
                // Removes each old control's entry from the shared ToolTip, which outlives the
                // rows.
                toolTip.SetToolTip(oldControls[i], null);
                // A child with no font of its own reports the panel's font, which the panel still
                // owns. Only a differing font, such as the Arial one on each Visite button, is
                // collected for disposal, and this check has to happen before Clear while the
                // child still inherits from the panel.
                if (oldControls[i].Font != panel.Font)
                    oldFonts[i] = oldControls[i].Font;
            }
            panel.Controls.Clear();
            // BeginInvoke requires a created handle, so before the control has one the old rows
            // are disposed at once.
            if (owner.IsHandleCreated)
                owner.BeginInvoke((MethodInvoker)delegate { DisposeMediaControls(oldControls, oldFonts); });
            else
                DisposeMediaControls(oldControls, oldFonts);
        }

        /// <summary>
        /// controls and fonts are parallel arrays of equal length built by ClearMediaRows; a null
        /// font entry means that control used the panel's font.
        /// </summary>
        private static void DisposeMediaControls(Control[] controls, Font[] fonts)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                // The control is disposed before its font, so no live control is still using the
                // font when it is released.
                controls[i].Dispose();
                if (fonts[i] != null)
                    fonts[i].Dispose();
            }
        }

        /// <summary>
        /// Cette procédure ajoute les chèques à la liste panelDerniersMedia
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="LikeCondition"></param>
        private void DisplayCheques(string Text, string LikeCondition)
        {
            try
            {
                long idClient;
                // A client id that does not parse as a number adds no cheque rows, and the panel,
                // already cleared by InitControle, stays empty for this category.
                if (!long.TryParse(this._id_cli, out idClient))
                    return;
                // Lists only cheques not yet used (utilise_chq null or 0) and not hidden
                // (hide_media 0), newest Date_Chq first. SetChequeUtilise and DeleteMedia change
                // exactly these columns, which is why a cheque that was acted upon drops out after
                // the refresh.
                string strRequete = "SELECT * FROM cheques WHERE client_chq = " + idClient + " AND " + LikeCondition +
                    " AND (Utilise_chq IS NULL OR utilise_chq = 0) AND hide_media = 0 ORDER BY Date_Chq DESC";
                DataRowCollection drcolMedias = BeltaRo.mySession.Cbdd.GetDataRows(strRequete);
                if (drcolMedias != null)
                {
                    foreach (DataRow dr in drcolMedias)
                    {
                        // Each row receives the current _y_pos; the shared field, not a local,
                        // carries the position on to the next category.
                        AddChequesToMedia(Text, _y_pos, dr);
                        _y_pos += 24;
                    }
                }
            }
            catch (Exception tmpEx)
            {
                // The exception is logged rather than rethrown, so InitControle goes on to the
                // remaining categories when one query fails.
                this._error.WriteError("DisplayCheques", tmpEx, false);
            }

        }

        /// <summary>
        /// Cette procédure ajoute les sms et mail à la liste
        /// </summary>
        /// <param name="TypeHis"></param>
        private void DisplaySmsMail(BeltaRo.TypeHis TypeHis)
        {
            try
            {
                long idClient;
                if (!long.TryParse(_id_cli, out idClient))
                    return;
                // The enum's integer value selects SMS or mail rows. Only unused (utilise_his 0)
                // and unhidden rows are returned, highest id_his first.
                string strRequete = "SELECT date_his,infos_his, designation_his, id_his FROM historique WHERE client_his = " + idClient + " AND type_his = " + (int)TypeHis +
                    " AND utilise_his = 0 AND hide_media = 0 ORDER BY id_his DESC;";

                DataRowCollection drcolMedias = mySession.Cbdd.GetDataRows(strRequete);
                if (drcolMedias != null)
                {
                    foreach (DataRow dr in drcolMedias)
                    {
                        // The label "Sms" or "Mail" also ends up in this row's delete-button
                        // tooltip.
                        AddSmsMailToMedia(TypeHis == BeltaRo.TypeHis.SMS ? "Sms" : "Mail", _y_pos, dr);
                        _y_pos += 24;
                    }
                }
            }
            catch (Exception tmpEx)
            {
                this._error.WriteError("DisplaySmsMail", tmpEx, false);
            }

        }

        /// <summary>
        /// Cette procédure ajoute les sms et mail à la liste panelDerniersmedia
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="iPosY"></param>
        /// <param name="dr"></param>
        private void AddSmsMailToMedia(string Text, int iPosY, DataRow dr)
        {
            // The catch below logs and swallows a failure, so DisplaySmsMail still advances _y_pos
            // and goes on to the next row.
            try
            {
                string infos_his = dr["infos_his"].ToString();

                // Worked layout: the text boxes sit at x = 2 and 177 (2 + 170 + 5), the Visite
                // button at 352, and the delete button at 432 (352 + 75 + 5).
                int left = 2;
       
                TextBox tmpTxt = new TextBox();
                tmpTxt.ReadOnly = true;
                tmpTxt.BackColor = Color.White;
                tmpTxt.Text = Text + " du " + (dr["date_his"] == null ? "" : dr["date_his"].ToString());
                tmpTxt.Location = new Point(left, iPosY);
                tmpTxt.Size = new Size(170, 20);
                // The infos_his text is stored in Tag and also shown as the tooltip of both text
                // boxes.
                tmpTxt.Tag = dr["infos_his"] == null ? "" : dr["infos_his"].ToString();
                tmpTxt.MouseHover += new EventHandler(tmpTxt_MouseHover);
                toolTip1.SetToolTip(tmpTxt, tmpTxt.Tag.ToString());
                // Controls are added one at a time, so an exception partway through leaves a
                // partial row on the panel while the catch logs it.
                panelDerniersMedias.Controls.Add(tmpTxt);

                left = tmpTxt.Left + tmpTxt.Width + 5;
                tmpTxt = new TextBox();
                tmpTxt.ReadOnly = true;
                tmpTxt.BackColor = Color.White;
                tmpTxt.Text = dr["designation_his"].ToString();
                tmpTxt.Location = new Point(left, iPosY);
                tmpTxt.Size = new Size(170, 20);
                tmpTxt.Tag = dr["infos_his"] == null ? "" : dr["infos_his"].ToString();
                tmpTxt.MouseHover += new EventHandler(tmpTxt_MouseHover);
                toolTip1.SetToolTip(tmpTxt, tmpTxt.Tag.ToString());
                panelDerniersMedias.Controls.Add(tmpTxt);

                left = tmpTxt.Left + tmpTxt.Width + 5;

                Button tmpBtn = new Button();
                tmpBtn.Text = "Visite";
                // This font is created per button and differs from the panel's font, which is why
                // ClearMediaRows disposes it together with the button.
                tmpBtn.Font = new Font("Arial", 8F, FontStyle.Regular);
                // The Visite and delete buttons keep id_his as a string; their handlers parse it
                // back and do nothing if parsing fails.
                tmpBtn.Tag = dr["id_his"] == null ? null : dr["id_his"].ToString();
                tmpBtn.Location = new Point(left, iPosY);
                tmpBtn.Size = new Size(75, 21);
                tmpBtn.Click += new EventHandler(tmpBtn_Click);
                toolTip1.SetToolTip(tmpBtn, "Marquer comme utilisé");
                panelDerniersMedias.Controls.Add(tmpBtn);


                left = tmpBtn.Left + tmpBtn.Width + 5;
                Button tmpBtDelete = new Button();
                tmpBtDelete.Image = global::ControleMedias.Properties.Resources.delete2;
                tmpBtDelete.Tag = dr["id_his"] == null ? null : dr["id_his"].ToString();
                tmpBtDelete.Click += new EventHandler(tmpBtSmsMailDelete_Click);
                tmpBtDelete.Location = new Point(left, iPosY);
                tmpBtDelete.Size = new Size(21, 21);
                toolTip1.SetToolTip(tmpBtDelete, "Supprimer ce " + Text);
                panelDerniersMedias.Controls.Add(tmpBtDelete);
            }
            catch (Exception tmpEx)
            {
                this._error.WriteError("AddSmsMailToMedia", tmpEx, false);
            }
        }

        /// <summary>
        /// cette procédure ajoute les chèques à la liste panelDerniersMedia
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="iPosY"></param>
        /// <param name="dr"></param>
        private void AddChequesToMedia(string Text, int iPosY, DataRow dr)
        {

            try
            {
                // Only the Courrier category gets a visible prefix; Anniversaire and Fidélité rows
                // show the cadeau_chq value alone.
                string tmpTextPrefix = (Text == "Courrier" ? "Courrier " : "");
                // Falls back to the category label when cadeau_chq is empty.
                string Text2 = (dr["cadeau_chq"].ToString() != "" && dr["cadeau_chq"] != null ? dr["cadeau_chq"].ToString() : Text);

                // When cadeau_chq begins with Names.RAD_SQL_CAMPAGNES, that leading part is
                // removed from the displayed text.
                if (Text2.IndexOf(Names.RAD_SQL_CAMPAGNES) == 0)
                    Text2 = Text2.Substring(Names.RAD_SQL_CAMPAGNES.Length);

                TextBox tmpTxt = new TextBox();
                // The tooltip is set before truncation, so it keeps the full text.
                toolTip1.SetToolTip(tmpTxt, tmpTextPrefix + " " + Text2);
                tmpTxt.BackColor = Color.White;
                // The box shows at most 12 characters of the label: "Anniversaire" (12 characters)
                // fits unchanged, while a 15-character value keeps only its first 12.
                if (Text2.Length > 12)
                    Text2 = Text2.Substring(0, 12);

                tmpTxt.Text = tmpTextPrefix + Text2 + " le " + (dr["date_chq"] == null ? "" : dr["date_chq"].ToString());
                tmpTxt.Location = new Point(2, iPosY);
                tmpTxt.Size = new Size(230, 20);

                CheckBox tmpChk = new CheckBox();
                tmpChk.Tag = dr["id_chq"] == null ? null : dr["id_chq"].ToString();
                tmpChk.Click += new EventHandler(tmpChk_Click);
                // Worked layout: the text box sits at x = 2 with width 230, the checkbox at 237
                // with width 15, and the delete button at 257.
                tmpChk.Location = new Point(tmpTxt.Left + tmpTxt.Width + 5, iPosY);
                tmpChk.Width = 15;
                this.toolTip1.SetToolTip(tmpChk, "Marquer ce chèque comme utilisé");

                Button tmpBtDelete = new Button();
                tmpBtDelete.Image = global::ControleMedias.Properties.Resources.delete2;
                tmpBtDelete.Tag = dr["id_chq"] == null ? null : dr["id_chq"].ToString();
                tmpBtDelete.Click += new EventHandler(tmpBtDelete_Click);
                tmpBtDelete.Location = new Point(tmpChk.Left + tmpChk.Width + 5, iPosY);
                tmpBtDelete.Size = new Size(21, 21);
                toolTip1.SetToolTip(tmpBtDelete, "Supprimer ce chèque");

                // All three controls are added only after they are all built, so a failure above
                // adds nothing for this row.
                panelDerniersMedias.Controls.Add(tmpTxt);
                panelDerniersMedias.Controls.Add(tmpChk);
                panelDerniersMedias.Controls.Add(tmpBtDelete);
            }
            catch (Exception tmpEx)
            {
                this._error.WriteError("AddChequesToMedia", tmpEx, false);
            }
        }

        /// <summary>
        /// cette procédure permet de supprimer un média
        /// </summary>
        /// <param name="sender"></param>
        private void DeleteMedia(object sender)
        {
            try
            {
                // The cast expects the delete button created in AddChequesToMedia, whose Tag holds
                // id_chq.
                Button tmpBt = (Button)sender;

                // Any answer other than No continues to the update.
                if (ctlMessageBox.ShowMessage("Voulez-vous supprimer ce chèque de la liste des médias ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                if (tmpBt.Tag != null)
                {
                    int id_chq = 0;
                    if (int.TryParse(tmpBt.Tag.ToString(), out id_chq))
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                        {
                            // The cheque record is hidden rather than deleted, by setting the
                            // hide_media flag that DisplayCheques filters on.
                            cmd.CommandText = "UPDATE Cheques SET hide_media = 1 WHERE id_chq=@id;";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id_chq));
                            mySession.Cbdd.ExecuteCommand(cmd);
                            // Rebuilding here clears the panel while this button's Click is still
                            // running, which is why ClearMediaRows defers disposal through
                            // BeginInvoke.
                            InitControle(this._id_cli, _type_media);
                        }
                    }
                }
               
            }
            catch (Exception tmpEx)
            {
                ctlMessageBox.ShowMessage("Erreur dans la suppression du chèque.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this._error.WriteError("FrmNouveauClient.tmpBtDelete_Click", tmpEx, false);
            }

        }

        /// <summary>
        /// Cette procédure permet de marquer un média comme lu
        /// </summary>
        /// <param name="sender"></param>
        private void SetChequeUtilise(object sender)
        {
            try
            {
                // A CheckBox toggles its Checked state before raising Click, so Checked here is
                // the new value the user is being asked to confirm.
                CheckBox tmpChk = (CheckBox)sender;

                if (ctlMessageBox.ShowMessage("Voulez-vous marquer ce chèque comme " + (tmpChk.Checked ? "" : "non") + " utilisé ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                if (tmpChk.Tag != null)
                {
                    int id_chq = 0;
                    if (int.TryParse(tmpChk.Tag.ToString(), out id_chq))
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                        {
                            // The 1 or 0 is written into the SQL text, while the date is a
                            // parameter: the current time when checking, DBNull when unchecking.
                            string tmpChecked = (tmpChk.Checked ? "1" : "0");
                            cmd.CommandText = @"UPDATE Cheques SET  utilise_chq = " + tmpChecked + ", " +
                                "date_utilise_chq = @date_utilise_chq WHERE id_chq=@id;";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id_chq));
                            if (tmpChk.Checked)
                                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_utilise_chq", DateTime.Now));
                            else
                                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_utilise_chq", DBNull.Value));


                            mySession.Cbdd.ExecuteCommand(cmd);
                            // After a cheque is marked used, the refresh no longer lists it, since
                            // DisplayCheques selects only unused cheques.
                            InitControle(this._id_cli, _type_media);
                        }
                    }
                }

            }
            catch (Exception tmpEx)
            {
                ctlMessageBox.ShowMessage("Erreur dans la modification du chèque.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this._error.WriteError("FrmNouveauClient.tmpChk_Click", tmpEx, false);
            }
        }

        /// <summary>
        /// Cette procédure permet de marquer un média de type sms ou mail comme à supprimer.
        /// </summary>
        /// <param name="sender"></param>
        private void DeleteSmsMail(object sender)
        {
            try
            {

                Button tmpBt = (Button)sender;

                if (ctlMessageBox.ShowMessage("Voulez-vous supprimer ce média de la liste des médias ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                if (tmpBt.Tag != null)
                {
                    int id_his = 0;
                    if (int.TryParse(tmpBt.Tag.ToString(), out id_his))
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                        {
                            // SMS and mail records are hidden in historique through the same
                            // hide_media flag that DisplaySmsMail filters on.
                            cmd.CommandText = "UPDATE Historique SET hide_media = 1 WHERE id_his=@id;";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id_his));
                            mySession.Cbdd.ExecuteCommand(cmd);
                            InitControle(this._id_cli, _type_media);
                        }
                    }
                }

            }
            catch (Exception tmpEx)
            {
                ctlMessageBox.ShowMessage("Erreur dans la suppression du chèque.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this._error.WriteError("FrmNouveauClient.tmpBtDelete_Click", tmpEx, false);
            }
        }


        /// <summary>
        /// Media_Click is raised after SetChequeUtilise returns, whether or not the user confirmed
        /// or the update succeeded.
        /// </summary>
        private void tmpChk_Click(object sender, EventArgs e)
        {
            SetChequeUtilise(sender);
            if (Media_Click != null) Media_Click(this, new ControlMediaEventArgs(Keys.Return));
        }

        private void tmpBtSmsMailDelete_Click(object sender, EventArgs e)
        {
            DeleteSmsMail(sender);
            // Keys.Decimal reports an SMS or mail deletion; the cheque deletion handler below
            // raises no event.
            if (Media_Click != null) Media_Click(this, new ControlMediaEventArgs(Keys.Decimal));
        }

        private void tmpBtDelete_Click(object sender, EventArgs e)
        {
            DeleteMedia(sender);
        }

        private void tmpTxt_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Visite button marks the historique record as used with the current time, without
        /// asking for confirmation, and the refresh then removes the row from the list.
        /// </summary>
        private void tmpBtn_Click(object sender, EventArgs e)
        {
            // A sender that is not a Button, or that has no Tag, does nothing.
            if (sender is Button && ((Button)sender).Tag != null)
            {
                int id_his = 0;
                if (int.TryParse(((Button)sender).Tag.ToString(), out id_his))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                    {
                        cmd.CommandText = "UPDATE historique SET  utilise_his = 1, " +
                            "date_utilise_his = @date_utilise_his WHERE id_his=@id;";
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", id_his));
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_utilise_his", DateTime.Now));
                        mySession.Cbdd.ExecuteCommand(cmd);
                        InitControle(this._id_cli, _type_media);
                    }
                }
            }
        }
    }
}
