/*
 * Binds a client-identity summary form to a csAdoAccomp and moves data between its controls and
 * the database. The constructor finds the form's labels and picture boxes by name. DisplayRecord
 * fills them from the client row and the latest stored identity record. SaveScanIdsRecord inserts
 * a new Clients_Identity row from what the controls show. MustSave links the two: DisplayAdoImages
 * sets it when no identity row is found, and SaveScanIdsRecord writes nothing unless it is set.
 * Empty address labels get placeholder text marked by a tooltip, which TexteChamp reads so they
 * are saved as empty strings.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;

namespace telroNor
{
    class csCommonAdoAccomp
    {
        public User User;
        public csAdoAccomp adoAccomp;
        /// <summary>
        /// Set to true by DisplayAdoImages when no identity row exists; while it is false,
        /// SaveScanIdsRecord returns true without touching the database.
        /// </summary>
        public bool MustSave = false;
        /// <summary>
        /// CheckValide resets this to true on each call and clears it only when a required scan is
        /// missing.
        /// </summary>
        public bool can_close_window = true ;

        #region Var

        Form _frm;
        PictureBox picAdoId;
        PictureBox picAdoSign;
        PictureBox picPhoto;
        Label lblNom;
        Label lblPrenom;
        Label lblAdresse;
        Label lblVille;
        Label lblCodePostal;
        Label lblNaissance;
        Label lblAge;
        /// <summary>
        /// Besides showing help, a non-empty tooltip on a label marks it as holding placeholder
        /// text; see SetChampVide and TexteChamp.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Owns the tooltip so that Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// ControlCollection's string indexer searches direct children only and returns null when
        /// no control has that name, so each lookup must follow the real nesting. picPhoto sits on
        /// the form itself, while the labels sit in panels inside panelResumeClient. A missing
        /// panel causes an exception on the next lookup inside it. A missing leaf control just
        /// leaves its field null.
        /// </summary>
        public csCommonAdoAccomp(csAdoAccomp AdoAccomp, Form Frm)
        {
            adoAccomp = AdoAccomp;
            _frm = Frm;
            components = new System.ComponentModel.Container();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            picPhoto = (PictureBox)Frm.Controls["picPhoto"];
            Panel pnl = (Panel)Frm.Controls["panelResumeClient"];
            lblNom = (Label)pnl.Controls["lblNom"];
            lblPrenom = (Label)pnl.Controls["lblPreNom"];
            Panel pnlId = (Panel)pnl.Controls["pnlId"];
            picAdoId = (PictureBox)pnlId.Controls["picAdoId"];
            picAdoSign = (PictureBox)pnlId.Controls["picAdoSign"];
            Panel pnlAdresse = (Panel)pnl.Controls["pnlAdresse"];
            lblAdresse = (Label)pnlAdresse.Controls["lblAdresse"];
            lblVille = (Label)pnlAdresse.Controls["lblVille"];
            lblCodePostal = (Label)pnlAdresse.Controls["lblCodePostal"];
            Panel pnlInfos = (Panel)pnl.Controls["pnlInfos"];
            lblNaissance = (Label)pnlInfos.Controls["lblNaissance"];
            lblAge = (Label)pnlInfos.Controls["lblAge"];
        }

        /// <summary>
        /// Releases only the component container, that is the tooltip; the form's own controls are
        /// not disposed here.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
        }

        #endregion

        #region SaveScanIdsRecord

        /// <summary>
        /// A box with no image gives a DBNull parameter. Any other image is re-encoded as JPEG
        /// whatever its source format, so stored bytes are always JPEG.
        /// </summary>
        private System.Data.SqlClient.SqlParameter ParamImage(string Name, PictureBox Pic)
        {
            System.Data.SqlClient.SqlParameter PrmImage = new System.Data.SqlClient.SqlParameter(Name, System.Data.SqlDbType.Image);
            if (Pic.Image == null)
            {
                PrmImage.IsNullable = true;
                PrmImage.Value = System.DBNull.Value;
            }
            else
            {
                using (MemoryStream Sm = new MemoryStream())
                {
                    Pic.Image.Save(Sm, System.Drawing.Imaging.ImageFormat.Jpeg);
                    byte[] img = Sm.ToArray();
                    PrmImage.Value = img;
                }
            }
            return PrmImage;
        }

        private System.Data.SqlClient.SqlParameter ParamText(string Name, string Text, int MaxLength)
        {
            string Value = Text ?? "";
            // A MaxLength of zero or less disables truncation; with 80, a 90-character name keeps
            // its first 80 characters.
            if (MaxLength > 0 && Value.Length > MaxLength) Value = Value.Substring(0, MaxLength);
            return new System.Data.SqlClient.SqlParameter(Name, Value);
        }

        private string TexteChamp(Label lbl)
        {
            // A label flagged by SetChampVide holds a placeholder, not a value.
            return toolTip1.GetToolTip(lbl) != "" ? "" : lbl.Text;
        }

        /// <summary>
        /// Returns true when there is nothing to save or the insert returns an id, which is then
        /// stored in adoAccomp.CodeIdentity. An empty result or any exception gives false, and the
        /// exception message is shown first.
        /// </summary>
        public bool SaveScanIdsRecord()
        {
            if (!this.MustSave) return true;
            try
            {

                System.Data.SqlClient.SqlParameter Param_Date = new System.Data.SqlClient.SqlParameter("@Date", DateTime.Now);
                DateTime DtNaissance = new DateTime(1900, 1, 1);
                // TryParse sets its out value to DateTime.MinValue on failure, so the 1900-01-01
                // default has to be assigned again here; an unreadable birth date is therefore
                // stored as 1900-01-01, not NULL.
                if (!DateTime.TryParse(lblNaissance.Text, out DtNaissance)) DtNaissance = new DateTime(1900, 1, 1);
                System.Data.SqlClient.SqlParameter Param_DateNaiss = new System.Data.SqlClient.SqlParameter("@DateNaissance", DtNaissance);
                System.Data.SqlClient.SqlParameter Param_ImgPhoto = ParamImage("@ImagePhoto", picPhoto);
                System.Data.SqlClient.SqlParameter Param_ImgId = ParamImage("@ImageId", picAdoId);
                System.Data.SqlClient.SqlParameter Param_ImgSign = ParamImage("@ImageSign", picAdoSign);
                // Name and first name are passed straight from the labels and cut to 80
                // characters. The address fields go through TexteChamp so placeholder text becomes
                // an empty string, and they are not cut.
                System.Data.SqlClient.SqlParameter Param_Nom = ParamText("@Nom", lblNom.Text, 80);
                System.Data.SqlClient.SqlParameter Param_Prenom = ParamText("@Prenom", lblPrenom.Text, 80);
                System.Data.SqlClient.SqlParameter Param_Adresse = ParamText("@Adresse", TexteChamp(lblAdresse), 0);
                System.Data.SqlClient.SqlParameter Param_Ville = ParamText("@Ville", TexteChamp(lblVille), 0);
                System.Data.SqlClient.SqlParameter Param_CodePostal = ParamText("@CodePostal", TexteChamp(lblCodePostal), 0);
                int Age;
                System.Data.SqlClient.SqlParameter Param_Age = new System.Data.SqlClient.SqlParameter("@Age", System.Data.SqlDbType.Int);
                // Label text "17" is stored as 17; empty or non-numeric text is stored as NULL.
                Param_Age.Value = int.TryParse(lblAge.Text, out Age) ? (object)Age : System.DBNull.Value;

                // Paper type is always written as 0 and paper number as NULL. The SELECT
                // @@IDENTITY in the same batch returns the new row's id as the only result row.
                string Query = "INSERT INTO Clients_Identity (id_cli_id, date_id, nom_id, prenom_id, date_naissance_id, age_id, adresse_id, ville_id, code_postal_id, " +
                                "type_papier_id, numero_papier_id, photo_id, pic_sign_id, pic_id_id) VALUES (" + adoAccomp.Client.Code.ToString() + ", @Date, @Nom, " +
                                "@Prenom, @DateNaissance, @Age, @Adresse, @Ville, " +
                                "@CodePostal,0, NULL, @ImagePhoto, @ImageSign, @ImageId);" + Environment.NewLine + "SELECT @@IDENTITY";
                DataTable TableId = null;
                using (System.Data.SqlClient.SqlCommand Cmd = new System.Data.SqlClient.SqlCommand(Query))
                {
                    Cmd.Parameters.Add(Param_Date);
                    Cmd.Parameters.Add(Param_DateNaiss);
                    Cmd.Parameters.Add(Param_ImgPhoto);
                    Cmd.Parameters.Add(Param_ImgId);
                    Cmd.Parameters.Add(Param_ImgSign);
                    Cmd.Parameters.Add(Param_Nom);
                    Cmd.Parameters.Add(Param_Prenom);
                    Cmd.Parameters.Add(Param_Age);
                    Cmd.Parameters.Add(Param_Adresse);
                    Cmd.Parameters.Add(Param_Ville);
                    Cmd.Parameters.Add(Param_CodePostal);
                    TableId = CBdd.GetDataTableFromCommand(Cmd, null);
                    // A null or empty result leaves CodeIdentity unchanged.
                    if (TableId == null) return false;
                    if (TableId.Rows.Count == 0) return false;
                }
                // @@IDENTITY comes back as a numeric value, not an int, so it is converted through
                // its string form.
                this.adoAccomp.CodeIdentity = int.Parse(TableId.Rows[0][0].ToString());
                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return false;
            }
        }

        #endregion

        #region Fonction Divers

        /// <summary>
        /// The result is stored in the form's Tag before closing, so the code that opened the form
        /// can read it afterwards.
        /// </summary>
        public void CloseWindow(bool Ret)
        { 
            _frm.Tag = Ret;
            _frm.Close();
        }

        public bool AddPictureToClient(PictureBox Pic,csAdoAccomp.TypeImage tpImg)
        {
            try
            {
                
                // TypeImage.Identity selects the ScannerId setting; every other TypeImage selects
                // ScannerSign.
                string ScanFile = (tpImg == csAdoAccomp.TypeImage.Identity) ? adoAccomp.ScannerId : adoAccomp.ScannerSign;
                string path = "";
                if (path == "") return false;
                FrmScanAdoShowImage Frm = new FrmScanAdoShowImage(path);
                Frm.ShowDialog();
                if (Frm.Tag == null) return false;
                Pic.Image = System.Drawing.Image.FromFile(path);
                return true;

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Error.GetFullErrorMessage(Ex));
                return false;
            }
        }

        /// <summary>
        /// Acts only on blank or whitespace-only labels: it fills them with placeholder text,
        /// colours them red and sets the tooltip that TexteChamp checks. Labels that already hold
        /// text are left as they are, including any earlier colour or tooltip.
        /// </summary>
        private void SetChampVide(Label lbl)
        {
            if (lbl.Text.Trim() != "") return;
            lbl.Text = "?????????????????????????????????????????????????????????????????????";
            lbl.ForeColor = Color.Red ;
            toolTip1.SetToolTip(lbl, "Information non renseignée !");
        }
        #endregion

        #region Display

        /// <summary>
        /// GDI+ images read from a stream need that stream to stay open, so the decoded image is
        /// copied into a new Bitmap before the stream is disposed. Null or undecodable bytes turn
        /// the box red instead of throwing.
        /// </summary>
        private void DisplayImageInPictureBox(byte[] bts, PictureBox Pic)
        {
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bts))
                {
                    System.Drawing.Bitmap tempImg = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms));
                    Pic.Image = tempImg;
                }
            }
            catch
            {
                Pic.BackColor = Color.Red;
            }

        }

        /// <summary>
        /// Walks the control tree recursively, visiting children before checking the control
        /// itself. Each Label with a Tag is filled from the client row column named by that Tag. A
        /// Tag that names no column makes the DataRow indexer throw, and the exception reaches the
        /// caller. The last-visit column is shown as short date plus short time when it parses;
        /// otherwise it falls through to the raw text.
        /// </summary>
        public void DisplayInControls(Control Ctl)
        {
            foreach (Control cCtrl in Ctl.Controls)
            {
                if (cCtrl.HasChildren) DisplayInControls(cCtrl);
                if (!(cCtrl is Label)) continue;
                if (cCtrl.Tag == null) continue;
                Label lbl = (Label)cCtrl;
                if (lbl.Tag.ToString() == "derniere_visite_cli")
                {
                    DateTime dt = new DateTime(1900, 1, 1);
                    if (DateTime.TryParse(adoAccomp.Client.RowCli[lbl.Tag.ToString()].ToString(), out dt))
                    {
                        lbl.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();
                        continue;
                    }
                }
                lbl.Text = adoAccomp.Client.RowCli[lbl.Tag.ToString()].ToString();
            }
        }

        /// <summary>
        /// Clients loaded from the client table get their most recent identity row by date. Clients
        /// loaded from an identity record get that exact row by its id. When no row is found, both
        /// boxes turn red and MustSave is set so a new record will be written.
        /// </summary>
        private void DisplayAdoImages()
        {
            string query = "";
            if (this.adoAccomp.Client.Init_From == Client.InitFrom.TableClient)
            {
    
                query = "SELECT TOP 1 * FROM Clients_Identity WHERE id_cli_id = " + adoAccomp.Client.Code.ToString() + " ORDER BY date_id DESC";
            }
            if (this.adoAccomp.Client.Init_From == Client.InitFrom.AccompIdentity)
            {
                query = "SELECT TOP 1 * FROM Clients_Identity WHERE id = " + this.adoAccomp.Client.CodeIdentity.ToString() + " ORDER BY date_id DESC";
            }
            DataRow Row = CBdd.GetDataRow(query, null);
            if (Row == null)
            {
                picAdoId.BackColor = Color.Red;
                picAdoSign.BackColor = Color.Red;
                this.MustSave = true;
                return;
            }
            try
            {
                // A NULL image column arrives as DBNull, and the cast to byte[] throws; each image
                // is caught on its own so one failure does not block the other.
                DisplayImageInPictureBox((byte[])Row["pic_sign_id"], picAdoSign);
            }
            catch
            {
                picAdoSign.BackColor = Color.Red;
            }
            try
            {
                DisplayImageInPictureBox((byte[])Row["pic_id_id"], picAdoId);                
            }
            catch
            {
                picAdoId.BackColor = Color.Red;
            }
            // Reuses the existing identity row's id, so CodeIdentity is set even when nothing new
            // is saved.
            this.adoAccomp.CodeIdentity =int.Parse(Row["id"].ToString());
        }

        /// <summary>
        /// Adolescents are checked against the Ado scan flags and every other type against the
        /// Accomp flags. The signature check runs last, so when both scans are missing its message
        /// is the one reported.
        /// </summary>
        public bool CheckValide(bool DisplayMessage = false)
        {
            string Err = "";
            this.can_close_window = true;

            if (this.adoAccomp.TpAdoAccomp == csAdoAccomp.TypeAdoAccomp.Adolescent )
            {
                 if (this.adoAccomp.AdoScanIdent && picAdoId.Image  == null)
                 {
                    Err="Veuillez scanner le document d'identité !";
                 }
                 if (this.adoAccomp.AdoScanSign && picAdoSign.Image == null)
                 {
                    Err="Veuillez scanner la signature !"; 
                 }
            }
            else
            {
                if (this.adoAccomp.AccompScanIdent && picAdoId.Image == null)
                {
                    Err = "Veuillez scanner le document d'identité !";
                }
                if (this.adoAccomp.AccompScanSign && picAdoSign.Image == null)
                {
                    Err = "Veuillez scanner la signature !";
                }

            }
            if (Err == "") return true;
            if (DisplayMessage)
            {
                MessageBox.Show(Err);
            }
            this.can_close_window = false;
            return false;
        }

        /// <summary>
        /// Order matters: labels are filled first, so SetChampVide then flags only fields that are
        /// really empty. Photo errors are ignored silently. DisplayAdoImages runs last and may set
        /// MustSave.
        /// </summary>
        public void DisplayRecord(Control Ctl)
        {
            DisplayInControls(Ctl);
            try
            {
                DisplayImageInPictureBox((byte[])adoAccomp.Client.RowCli["photo_cli"], picPhoto);
            }
            catch
            {
            }
            SetChampVide(lblAdresse);
            SetChampVide(lblVille);
            SetChampVide(lblCodePostal);
            DisplayAdoImages();
        }
       
        public void ShowImageInWindow(System.Drawing.Image image)
        {
            FrmScanAdoShowImage f = new FrmScanAdoShowImage(image);
            f.ShowDialog();
        }

        #endregion

        #region CreateTableAccomp

        /// <summary>
        /// Only AdoAccomp is checked for existence: when it exists, neither table is created.
        /// Errors are logged without a message box, and the method returns false.
        /// </summary>
        public static bool CreateTablesAccomp()
        {
            if (CBdd.TableExists("AdoAccomp", null)) return true;
            try
            {
                string Query = "CREATE TABLE [dbo].[AdoAccomp]("+
                                "[id_ac] [int] IDENTITY(1,1) NOT NULL,"+
                                "[id_ado_ac] [int] NOT NULL,"+
                                "[id_accomp_ac] [int] NOT NULL,"+
                                "[ado_identity_ac] [int] NOT NULL,"+
                                "[accomp_identity_ac] [int] NOT NULL,"+
                                "[date_ac] [datetime] NOT NULL,"+
                                "[comment_ac] [text] NULL,"+
                                "CONSTRAINT [PK_AdoAccomp] PRIMARY KEY CLUSTERED "+
                                "([id_ac] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY])"+
                                "ON [PRIMARY] "+
                                "TEXTIMAGE_ON [PRIMARY]";
                CBdd.ExecuteNonQuery(Query, null);
                // Text columns allow 100 characters, more than the 80 that SaveScanIdsRecord keeps
                // for names.
                Query = "CREATE TABLE [dbo].[Clients_Identity]("+
	                        "[Id] [int] IDENTITY(1,1) NOT NULL,"+
	                        "[id_cli_id] [int] NOT NULL,"+
	                        "[date_id] [datetime] NOT NULL,"+
	                        "[nom_id] [varchar] (100) NULL,"+
	                        "[prenom_id] [varchar] (100) NULL,"+
	                        "[date_naissance_id] [datetime] NULL,"+
	                        "[age_id] [int] NULL,"+
	                        "[adresse_id] [varchar] (100) NULL,"+
	                        "[code_postal_id] [varchar] (100) NULL,"+
	                        "[ville_id] [varchar] (100) NULL,"+
	                        "[type_papier_id] [int] NULL,"+
	                        "[numero_papier_id] [varchar] (100) NULL,"+
	                        "[photo_id] [image] NULL,"+
	                        "[pic_sign_id] [image] NULL,"+
	                        "[pic_id_id] [image] NULL,"+
                         "CONSTRAINT [PK_Clients_Identity] PRIMARY KEY CLUSTERED "+
	                        "([Id] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"+
                            ") ON [PRIMARY] "+
                            "TEXTIMAGE_ON [PRIMARY]";
                CBdd.ExecuteNonQuery(Query, null);
                return true;
            }
            catch (Exception Ex)
            { 
                Error.WeaponOffice.WriteError("CreateTablesAccomp", Ex,false);
                return false;
            }
        }

       #endregion 
    }
}
