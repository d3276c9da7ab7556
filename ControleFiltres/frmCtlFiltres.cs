/*
 * A Windows Forms dialog where a user builds, tests, saves and deletes named client filters kept
 * in a Filtres table. Each condition is picked as a field, an operator and a value. It adds a
 * readable line to txtConditions.Text and the matching SQL fragment to txtConditions.Tag, and
 * these two parallel strings are the state GetFiltre joins into one WHERE clause. CheckFiltre runs
 * that clause against the clients table and reports the row count, and SaveRecord writes the
 * filter only when that check passes. Loading goes through InitLoad, and an on-screen keyboard
 * writes into whichever control last received focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using BeltaRo;
using ControleClavierAlphaSpace;
using ControleMessageBox;

namespace ControleFiltres
{
   public partial class frmCtlFiltres : Form
   {
      /// <summary>
      /// Window helper used to center the form; it is created in InitLoad.
      /// </summary>
      private BeltaRo.Fenetres _fenetre;
      /// <summary>
      /// Target of the on-screen keyboard. txt_Enter sets it whenever a control gets focus, and
      /// InitLoad starts it on cboName.
      /// </summary>
      private Control _active_control = null;
      private string _id_filtre = "";

      /// <summary>
      /// Fields offered in comboChamps, each with its SQL column name and .NET type. The type
      /// decides which operators and which value control comboChamps_SelectedIndexChanged shows.
      /// </summary>
      private List<ChampBdd> lstChamps;

      private ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();
      public frmCtlFiltres()
      {
         InitializeComponent();
      }
      /// <summary>
      /// Combo item that carries a SQL key (a column name or an operator template) and shows a
      /// label. ToString returns the label, which is what the combo boxes display.
      /// </summary>
      public class KeyValuePair
      {
         public object m_objKey;
         public string m_strValue;

         public KeyValuePair(object NewKey, string NewValue)
         {
            m_objKey = NewKey;
            m_strValue = NewValue;
         }
         public override string ToString()
         {
            return m_strValue;
         }
      }

      /// <summary>
      /// Database and establishment settings. InitControleFiltre overwrites them from the session
      /// and sets IdEtab to null, so the establishment branches run only if IdEtab is set
      /// afterwards.
      /// </summary>
      public class csParams
      {
         // Variables pour l'utilisation en dehors des caisses 
         public string IdEtab;
         public BeltaRo.User User;
         public string DataBaseName;
         public string DataBaseEtabName;
         /// <summary>
         /// Decides whether an insert stores the establishment id; rdbEtab_MouseUp updates it.
         /// </summary>
         public bool ForThisEtab = true;
      }
      public csParams Params = new csParams();
      #region InitialisationFramework
      /// <summary>
      /// Runs from the Load event. With a touch-screen configuration the form is maximised and
      /// borderless; otherwise its height is cut to end 10 pixels below pnlCont. The form is
      /// centered before the lists are filled.
      /// </summary>
      private void InitLoad()
      {
         _active_control = cboName;

         if (BeltaRo.mySession.Conf.ConfTactile.IsTactile)
         {
            WindowState = FormWindowState.Maximized;
            FormBorderStyle = FormBorderStyle.None;
         }
         else
         {
            // For example, pnlCont at Top 40 with Height 300 gives a form Height of 350.
            Height = pnlCont.Top + pnlCont.Height + 10;
         }

         _fenetre = new BeltaRo.Fenetres(this);
         _fenetre.CenterForm(true);

         InitControleFiltre();

         cboName.Focus();
         _active_control = cboName;
      }
      #endregion

      #region Procedures / Functions

      /// <summary>
      /// Resets Params from the session, makes sure the Filtres table exists, clears the editor,
      /// builds the field list and fills the saved names. Params.User must be set before
      /// ClearControls, because ClearControls reads its rights.
      /// </summary>
      private void InitControleFiltre()
      {
         Params.DataBaseEtabName = BeltaRo.mySession.Cbdd.DataBaseName;
         Params.DataBaseName = BeltaRo.mySession.Cbdd.DataBaseName;
         Params.ForThisEtab = true;
         Params.IdEtab = null;
         Params.User = BeltaRo.mySession.User;

         // The establishment radio buttons stay hidden here.
         rdbEtab.Visible = rdbEtabAll.Visible = false;
         // The table is created on first use so that the later SELECT, INSERT and DELETE on
         // Filtres find it.
         if (!BeltaRo.mySession.Cbdd.TableExists("Filtres")) CreateTableFiltre();
         ClearControls();

         // The four lookup labels come first. They are columns of the tables CheckFiltre joins
         // (GP, ACT, CIV, PAY) and stand in for the id columns skipped below.
         lstChamps = new List<ChampBdd>();
         lstChamps.Add(new ChampBdd("lib_group", typeof(string)));
         lstChamps.Add(new ChampBdd("lib_activ", typeof(string)));
         lstChamps.Add(new ChampBdd("lib_civ", typeof(string)));
         lstChamps.Add(new ChampBdd("lib_pays", typeof(string)));
         // TOP 1 is used only to read column names and types. If clients has no row, only the four
         // lookup fields are listed.
         DataTable dtClients = BeltaRo.mySession.Cbdd.GetDataTableEnvenEmpty("SELECT TOP 1 * FROM clients");
         if (dtClients.Rows.Count > 0)
         {
            foreach (DataColumn dc in dtClients.Rows[0].Table.Columns)
            {
               // The raw id columns are skipped because their readable labels are offered instead.
               if (dc.ColumnName != "groupe_cli" && dc.ColumnName != "activite_cli" && dc.ColumnName != "civilite_cli" && dc.ColumnName != "pays_cli")
               {
                  lstChamps.Add(new ChampBdd(dc.ColumnName, dc.DataType));
               }
            }
         }

         foreach (ChampBdd cb in lstChamps)
         {
            // Fields whose display label is blank once trimmed stay in lstChamps but are not
            // listed in the combo.
            if (cb.nom.m_strValue.Trim() != "")
               comboChamps.Items.Add(cb.nom);
         }

         // Runs last. It clears _filter_name and disables the check and delete buttons.
         InitCboName();
      }

      /// <summary>
      /// Creates Filtres with an identity id_filtre, id_etab defaulting to 0, sql_request to 0 and
      /// mod_filtre to 1. This form reads and writes only rows with sql_request = 0 and lists only
      /// rows with mod_filtre = 1.
      /// </summary>
      public void CreateTableFiltre()
      {
         string sSql = "CREATE TABLE [dbo].[Filtres]([id_etab][int] NOT NULL DEFAULT 0," +
         "[id_filtre][smallint] IDENTITY(1, 1) NOT NULL," +
         "[nom_filtre] [varchar] (50) NULL," +
         "[sql_filtre] [text] NULL," +
         "[sql_request] [bit] NOT NULL DEFAULT 0," +
         "[sql_text] [text] NULL," +
         "[mod_filtre] [bit] NOT NULL DEFAULT 1) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
         BeltaRo.mySession.Cbdd.ExecuteNonQuery(sSql);
      }
      /// <summary>
      /// Checks the name and the conditions, builds the SQL with GetFiltre, then picks UPDATE when
      /// a row matching the loaded name exists and INSERT otherwise. The command runs only if
      /// CheckFiltre succeeds. Errors are shown and logged instead of being thrown.
      /// </summary>
      private void SaveRecord()
      {
         try
         {
            // A name made only of spaces, such as "   ", becomes empty here and is refused.
            if (cboName.Text.Replace(" ", "").Length == 0)
            {
               ctlMessageBox.ShowMessage("Merci de nommer ce filtre. Cela vous permettra de le retrouver plus tard.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
               cboName.Focus();
               return;
            }

            if (txtConditions.Text == "")
            {
               ctlMessageBox.ShowMessage("Aucune condition n'est présente au sein de votre filtre. Merci d'en créer au moins un.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return;
            }

            string sSql = GetFiltre();
            using (SqlCommand cmd = new SqlCommand())
            {
               string s = cboName.Text;
               if (Params.IdEtab != null) cmd.Parameters.Add(new SqlParameter("@idEtab", int.Parse(Params.IdEtab)));
               cmd.Parameters.Add(new SqlParameter("@nom", s));
               cmd.Parameters.Add(new SqlParameter("@sql", sSql));
               cmd.Parameters.Add(new SqlParameter("@text", txtConditions.Text));

               // The match uses _filter_name, the name loaded by DisplayRecord, rather than the
               // typed text. Renaming a loaded filter therefore updates its row through @id. After
               // InitCboName, _filter_name is empty, so the save inserts.
               if (BeltaRo.mySession.Cbdd.ExistRow("SELECT nom_filtre FROM filtres WHERE sql_request = 0 AND UPPER(nom_filtre) = " + BeltaRo.mySession.Cbdd.SqlText(_filter_name.ToUpper(), 0)))
               {
                  // Update
                  cmd.Parameters.Add(new SqlParameter("@id", _id_filtre));
                  cmd.CommandText = "UPDATE filtres set nom_filtre = @nom, sql_filtre= @sql, sql_text = @text WHERE id_filtre = @id";
               }
               else
               {
                  // Insert
                  cmd.CommandText = "INSERT INTO filtres(nom_filtre, sql_filtre, sql_text, sql_request, mod_filtre) VALUES(@nom, @sql, @text, 0, 1);";
                  // The variant that stores the establishment id is used only when IdEtab is set
                  // and ForThisEtab is true.
                  if (Params.IdEtab != null && Params.ForThisEtab)
                  {
                     cmd.CommandText = "INSERT INTO filtres(id_etab, nom_filtre, sql_filtre, sql_text, sql_request, mod_filtre) VALUES(@IdEtab, @nom, @sql, @text, 0, 1);";
                  }
               }
               // The wait cursor covers the test query and the write. CheckFiltre also shows a
               // message with the client count.
               Cursor.Current = Cursors.WaitCursor;
               // When the test query fails, nothing is written to Filtres.
               if (!CheckFiltre(sSql)) return;
               BeltaRo.mySession.Cbdd.ExecuteCommand(cmd);
            }
            // The form's Tag receives the saved WHERE clause, so it can be read from the form once
            // the dialog is done.
            this.Tag = sSql;
            Cursor.Current = Cursors.Arrow;
         }
         catch (Exception e)
         {
            // The error is both shown to the user and written to the Errors log under "Filtre".
            ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(e), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Error Err = new Error("Errors", TypeWritingLogAndError.WriteOnly);
            Err.WriteError("Filtre", e, false);
         }
      }
      /// <summary>
      /// Refills cboName with the saved filters that have sql_request = 0 and mod_filtre = 1. It
      /// narrows to the establishment only when IdEtab is set and rdbEtab is checked. A null result
      /// leaves the list empty, and _filter_name is reset so the next save inserts.
      /// </summary>
      private void InitCboName()
      {
         try
         {
            // Selection de tous les filtres qui n'ont pas de condition seule 
            cboName.Items.Clear();
            string sSql = "SELECT nom_filtre FROM Filtres WHERE sql_request = 0 AND mod_filtre = 1";
            if (Params.IdEtab != null && rdbEtab.Checked) sSql += " AND Id_etab = " + Params.IdEtab;
            DataRowCollection drc = BeltaRo.mySession.Cbdd.GetDataRows(sSql);
            if (drc != null)
            {
               foreach (DataRow dr in drc)
               {
                  cboName.Items.Add(dr[0].ToString());
               }
            }
            _filter_name = "";
            btCheck.Enabled = false;
            btClear.Enabled = false;
            cboName.Focus();
         }
         catch (Exception e)
         {
            ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(e), "ERREUR InitCboName", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
      }
      /// <summary>
      /// Looks up the typed name without regard to case and asks for confirmation. It then deletes
      /// every sql_request = 0 row with that name. If the user answers No, the method returns
      /// before the controls are cleared.
      /// </summary>
      private void DeleteRecord()
      {
         DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow("SELECT * FROM filtres WHERE sql_request = 0 AND UPPER(nom_filtre) = " + BeltaRo.mySession.Cbdd.SqlText(cboName.Text.ToUpper(), 0));
         if (dr != null)
         {
            if (ctlMessageBox.ShowMessage("Voulez-vous supprimer ce filtre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
            string sSql = "DELETE FROM filtres WHERE sql_request = 0 AND UPPER(nom_filtre) = " + BeltaRo.mySession.Cbdd.SqlText(cboName.Text.ToUpper(), 0);
            BeltaRo.mySession.Cbdd.ExecuteNonQuery(sSql);
         }
         ClearControls();
      }
      /// <summary>
      /// Empties the editor. Text and Tag are cleared together so the readable and SQL strings stay
      /// in step. Raw SQL editing, direct typing in the conditions box and the two checkboxes are
      /// offered only when Params.User.sql_request_ok is true.
      /// </summary>
      private void ClearControls()
      {
         cboName.Text = "";
         // Index 0 selects the first joining word; btnAjouterCond_Click treats "ET" as AND.
         comboANDorOR.SelectedIndex = 0;
         comboChamps.SelectedIndex = -1;
         comboOperateur.SelectedIndex = -1;
         txtConditions.Text = "";
         txtConditions.Tag = "";
         cboName.Focus();
         btnEnregistrer.Enabled = false;
         btClear.Enabled = false;
         btCheck.Enabled = false;
         btTransact.Visible = Params.User.sql_request_ok;
         txtConditions.ReadOnly = !Params.User.sql_request_ok;
         chkAdresseValide.Visible = chkGsmValide.Visible = Params.User.sql_request_ok;
      }
      /// <summary>
      /// Loads the filter whose name matches the typed text without regard to case. The id goes to
      /// _id_filtre, the SQL to Tag and the readable text to Text. It sets _filter_name so a later
      /// save updates this row. When nothing matches, the editor is cleared instead.
      /// </summary>
      private void DisplayRecord()
      {
         DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow("SELECT * FROM filtres WHERE sql_request = 0 AND UPPER(nom_filtre) = " + BeltaRo.mySession.Cbdd.SqlText(cboName.Text.ToUpper(), 0));
         if (dr == null)
         {
            ClearControls();
            return;
         }

         _id_filtre = dr["id_filtre"].ToString();
         cboName.Text = dr["nom_filtre"].ToString();
         txtConditions.Tag = dr["sql_filtre"].ToString();
         txtConditions.Text = dr["sql_text"].ToString();
         // Rows without readable text show their raw SQL instead.
         if (txtConditions.Text == "") txtConditions.Text = dr["sql_filtre"].ToString();
         // Save is disabled after the text assignments so that a freshly loaded filter starts out
         // unchanged.
         btnEnregistrer.Enabled = false;
         btClear.Enabled = true;
         btCheck.Enabled = true;

         _filter_name = cboName.Text;
      }

      /// <summary>
      /// Wraps the clause in a query on Clients aliased CLI, with left joins so the lib_* lookup
      /// columns resolve. It then appends AND and the exclusion clause from WO.WhereClientExcept.
      /// The clause must begin with WHERE because AND follows it directly. A null result is raised
      /// and caught like any SQL error, and both return false.
      /// </summary>
      private bool CheckFiltre(string SqlText)
      {
         try
         {
            string sTable = "";
            sTable += " LEFT OUTER JOIN civilites CIV ON CLI.civilite_cli=CIV.id_civ";
            sTable += " LEFT OUTER JOIN groupes GP ON CLI.groupe_cli=GP.id_group";
            sTable += " LEFT OUTER JOIN activites ACT ON CLI.activite_cli=ACT.id_activ";
            sTable += " LEFT OUTER JOIN pays PAY ON CLI.pays_cli=PAY.id_pays";

            // For example: "SELECT * FROM Clients CLI LEFT OUTER JOIN ... WHERE  lib_pays LIKE
            // '%F%' AND " followed by the exclusion clause.
            string sSql = "SELECT * FROM Clients CLI " + sTable + " " + SqlText + " AND " + BeltaRo.WO.WhereClientExcept("CLI");
            DataRowCollection drc = BeltaRo.mySession.Cbdd.GetDataRows(sSql);
            if (drc == null)
            {
               throw new Exception("Aucun client n'a été trouvé pour cette requête !");
            }
            else
            {
               ctlMessageBox.ShowMessage("La requête concerne " + drc.Count + " clients.", "Résultat", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return true;
            }
         }
         catch (Exception e)
         {
            ctlMessageBox.ShowMessage("Résultat de la requète : " + BeltaRo.mySession.Error.GetFullErrorMessage(e), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
         }
      }
      /// <summary>
      /// Returns the lstChamps entry whose column key equals the selected item's key, or null. It
      /// casts comboChamps.SelectedItem, so a field must be selected.
      /// </summary>
      private ChampBdd ChampActuel()
      {
         ChampBdd oRetValue = null;
         foreach (ChampBdd cb in lstChamps)
         {
            if (cb.nom.m_objKey.ToString() == ((KeyValuePair)comboChamps.SelectedItem).m_objKey.ToString())
            {
               oRetValue = cb;
               break;
            }
         }
         return oRetValue;
      }

      /// <summary>
      /// Rebuilds the operator list and a single value control from the field's type. The control
      /// names txtVariable, datetime, updown and cmbVariable are how btnAjouterCond_Click finds
      /// them again. A type matching none of the branches leaves the previous list and panel in
      /// place.
      /// </summary>
      private void comboChamps_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (comboChamps.SelectedIndex == -1) return;

         ChampBdd cb = ChampActuel();
         if (cb == null) return;

         if (cb.type == typeof(string))
         {
            comboOperateur.Items.Clear();
            // Each key is a SQL template in which [@] becomes the typed text. For example,
            // CONTIENT with "Dup" gives LIKE '%Dup%'.
            comboOperateur.Items.Add(new KeyValuePair("LIKE '%[@]%'", "CONTIENT"));
            comboOperateur.Items.Add(new KeyValuePair("LIKE '[@]%'", "COMMENCE PAR"));
            comboOperateur.Items.Add(new KeyValuePair("LIKE '%[@]'", "FINI PAR"));
            comboOperateur.Items.Add(new KeyValuePair("LIKE '[@]'", "EST EGAL À"));
            comboOperateur.Items.Add(new KeyValuePair("NOT LIKE '[@]'", "EST DIFFERENT DE"));
            // These two operators need no value. comboOperateur_SelectedIndexChanged hides the
            // value panel for them, and btnAjouterCond_Click widens them to also test NULL.
            comboOperateur.Items.Add(new KeyValuePair("NOT LIKE ''", "EST RENSEIGNÉ"));
            comboOperateur.Items.Add(new KeyValuePair("LIKE ''", "N'EST PAS RENSEIGNÉ"));
            gpVariables.Visible = true;
            gpVariables.Controls.Clear();
            TextBox t = new TextBox();
            t.Name = "txtVariable";
            t.Size = new Size(gpVariables.Width - 10, 24);
            t.Location = new Point(5, 20);
            t.Enter += new EventHandler(txt_Enter);
            t.Leave += new EventHandler(txt_Leave);
            gpVariables.Controls.Add(t);
         }
         // Date operators are bare comparisons; btnAjouterCond_Click appends the picked date after
         // them.
         if (cb.type == typeof(System.DateTime))
         {
            comboOperateur.Items.Clear();
            comboOperateur.Items.Add(new KeyValuePair("=", "EGALE A"));
            comboOperateur.Items.Add(new KeyValuePair(">", "SUPERIEURE A"));
            comboOperateur.Items.Add(new KeyValuePair("<", "INFERIEURE A"));
            gpVariables.Visible = true;
            gpVariables.Controls.Clear();
            DateTimePicker t = new DateTimePicker();
            t.Format = DateTimePickerFormat.Short;
            t.Name = "datetime";
            t.Size = new Size(gpVariables.Width - 10, 24);
            t.Location = new Point(5, 20);
            t.Enter += new EventHandler(txt_Enter);
            t.Leave += new EventHandler(txt_Leave);
            gpVariables.Controls.Add(t);
         }
         // Integer templates use [champ] and [updown]; both are replaced, so the key becomes the
         // whole comparison. The spinner runs from 0 to 100 in steps of 1.
         if (cb.type == typeof(int))
         {
            comboOperateur.Items.Clear();
            comboOperateur.Items.Add(new KeyValuePair("[champ]=[updown]", "EGAL A"));
            comboOperateur.Items.Add(new KeyValuePair("[champ]>[updown]", "SUPERIEUR A"));
            comboOperateur.Items.Add(new KeyValuePair("[champ]<[updown]", "INFERIEUR A"));
            gpVariables.Visible = true;
            gpVariables.Controls.Clear();
            NumericUpDown t = new NumericUpDown();
            t.Maximum = 100;
            t.Minimum = 0;
            t.Name = "updown";
            t.Size = new Size(gpVariables.Width - 10, 24);
            t.Location = new Point(5, 20);
            t.Enter += new EventHandler(txt_Enter);
            t.Leave += new EventHandler(txt_Leave);
            gpVariables.Controls.Add(t);
         }
         // Float and decimal fields get a spinner from 0 to 10000 in steps of 0.1.
         if (cb.type == typeof(float) || cb.type == typeof(decimal))
         {
            comboOperateur.Items.Clear();
            comboOperateur.Items.Add(new KeyValuePair("[champ]=[updown]", "EGAL A"));
            comboOperateur.Items.Add(new KeyValuePair("[champ]>[updown]", "SUPERIEUR A"));
            comboOperateur.Items.Add(new KeyValuePair("[champ]<[updown]", "INFERIEUR A"));
            gpVariables.Visible = true;
            gpVariables.Controls.Clear();
            NumericUpDown t = new NumericUpDown();
            t.Maximum = 10000;
            t.Minimum = 0;
            t.Increment = 0.1M;
            t.Name = "updown";
            t.Size = new Size(gpVariables.Width - 10, 24);
            t.Location = new Point(5, 20);
            t.Enter += new EventHandler(txt_Enter);
            t.Leave += new EventHandler(txt_Leave);
            gpVariables.Controls.Add(t);
         }
         // Boolean fields need no value. Hiding the panel makes btnAjouterCond_Click ignore every
         // value control.
         if (cb.type == typeof(bool))
         {
            comboOperateur.Items.Clear();
            comboOperateur.Items.Add(new KeyValuePair("=1", "EST VRAI"));
            comboOperateur.Items.Add(new KeyValuePair("=0", "EST FAUX"));
            gpVariables.Controls.Clear();
            gpVariables.Visible = false;
         }
         // Binary fields are tested only for presence, so again no value control is shown.
         if (cb.type == typeof(byte[]))
         {
            comboOperateur.Items.Clear();
            comboOperateur.Items.Add(new KeyValuePair("IS NOT NULL", "EXISTE"));
            comboOperateur.Items.Add(new KeyValuePair("IS NULL", "N'EXISTE PAS"));
            gpVariables.Controls.Clear();
            gpVariables.Visible = false;
         }
         // A fixed drop-down list. Only sexe_cli gets preset choices (F, M, X); any other field
         // gets an empty list.
         if (cb.type == typeof(System.Windows.Forms.ComboBox))
         {
            comboOperateur.Items.Clear();
            comboOperateur.Items.Add(new KeyValuePair("LIKE '[@]'", "EST"));
            comboOperateur.Items.Add(new KeyValuePair("NOT LIKE '[@]'", "N'EST PAS"));
            gpVariables.Visible = true;
            gpVariables.Controls.Clear();
            ComboBox t = new ComboBox();
            t.DropDownStyle = ComboBoxStyle.DropDownList;
            t.Name = "cmbVariable";
            t.Size = new Size(gpVariables.Width - 10, 24);
            t.Location = new Point(5, 20);
            t.Enter += new EventHandler(txt_Enter);
            t.Leave += new EventHandler(txt_Leave);
            if (cb.nom.m_objKey.ToString() == "sexe_cli")
            {
               t.Items.Add("F");
               t.Items.Add("M");
               t.Items.Add("X");
            }
            gpVariables.Controls.Add(t);
         }
      }

      /// <summary>
      /// Validates the selections and then appends one condition. Value controls are looked up by
      /// name; absent ones are null, and all are treated as null when the panel is hidden. The SQL
      /// line is the joining word, then the column (unless the operator already contains it), then
      /// the operator.
      /// </summary>
      private void btnAjouterCond_Click(object sender, EventArgs e)
      {
         TextBox t = (TextBox)gpVariables.Controls["txtVariable"];
         ComboBox cmb = (ComboBox)gpVariables.Controls["cmbVariable"];
         DateTimePicker dt = (DateTimePicker)gpVariables.Controls["datetime"];
         NumericUpDown n = (NumericUpDown)gpVariables.Controls["updown"];

         if (!gpVariables.Visible)
         {
            t = null;
            cmb = null;
            dt = null;
            n = null;
         }

         if (comboOperateur.SelectedIndex == -1)
         {
            ctlMessageBox.ShowMessage("Merci de renseigner l'opérateur de conditions", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else if (comboChamps.SelectedIndex == -1)
         {
            ctlMessageBox.ShowMessage("Merci de renseigner le champ sur lequel affecter la condition", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else if (t != null && t.Text.Length == 0)
         {
            ctlMessageBox.ShowMessage("Merci de renseigner une variable de recherche.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else if (cmb != null && cmb.SelectedIndex == -1)
         {
            ctlMessageBox.ShowMessage("Merci de renseigner une variable de recherche.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else
         {
            try
            {
               string sCondition = "";
               string sLibelle = ((KeyValuePair)comboChamps.SelectedItem).m_strValue;
               string sOperateur = ((KeyValuePair)comboOperateur.SelectedItem).m_objKey.ToString();
               string sChamp = ((KeyValuePair)comboChamps.SelectedItem).m_objKey.ToString();

               string sLiaison = "";
               // With no selection the joining word defaults to ET/AND.
               if (comboANDorOR.SelectedItem == null || comboANDorOR.SelectedItem.ToString() == "ET")
               {
                  sLiaison += "AND ";
                  sLibelle = "ET ";
               }
               else
               {
                  sLiaison += "OR ";
                  sLibelle = "OU ";
               }

               // The first condition, with the box empty or holding only "(", opens with WHERE and
               // gets no readable prefix.
               if (txtConditions.Text == "" || txtConditions.Text == "(")
               {
                  sLiaison = "WHERE ";
                  sLibelle = "";
               }

               // btParStart_Click puts "(" only in Text. Here it is taken off Text and added to
               // both strings in front of the new condition. For example, Text "ET x\n(" becomes
               // "ET x\n", and the new line starts with "ET ( ".
               if (txtConditions.Text.EndsWith("("))
               {
                  sLiaison += "( ";
                  sLibelle += "( ";
                  if (txtConditions.Text.Length > 1)
                     txtConditions.Text = txtConditions.Text.Substring(0, txtConditions.Text.Length - 1);
                  else
                     txtConditions.Text = "";
               }
               sLibelle += ((KeyValuePair)comboChamps.SelectedItem).m_strValue;

               ChampBdd cb = ChampActuel();
               // The column is rebuilt as a yyyymmdd string and converted back to datetime. This
               // drops the time of day, so = compares whole days.
               if (cb.type == typeof(System.DateTime))
               {
                  sChamp = "CONVERT (datetime, " +
                    "convert(varchar(4), datepart(year, " + sChamp + ")) " +
                    "+ RIGHT('00' + convert(varchar(2), datepart(month, " + sChamp + ")), 2)" +
                    " + RIGHT('00' + convert (varchar(2), datepart(day, " + sChamp + ")), 2))";
               }
               // "N'EST PAS RENSEIGNÉ" becomes (col LIKE '' OR col IS NULL). sChamp is emptied
               // because the column already sits inside the expression.
               if (sOperateur == "LIKE ''")
               {
                  sOperateur = "(" + sChamp + " LIKE ''  OR " + sChamp + " IS NULL)";
                  sChamp = "";
               }
               if (sOperateur == "NOT LIKE ''")
               {
                  sOperateur = "(" + sChamp + " NOT LIKE ''  AND " + sChamp + " IS NOT NULL)";
                  sChamp = "";
               }
               sLibelle += " " + ((KeyValuePair)comboOperateur.SelectedItem).m_strValue;
               if (cmb != null)
               {
                  sLibelle += " " + cmb.Text;
               }
               if (t != null)
               {
                  // Single quotes are doubled so the value stays inside the SQL literal; O'Neil
                  // gives LIKE '%O''Neil%'.
                  sOperateur = sOperateur.Replace("[@]", t.Text.Replace("'", "''"));
                  sLibelle += " " + t.Text;
               }
               if (cmb != null)
               {
                  sOperateur = sOperateur.Replace("[@]", cmb.SelectedItem.ToString());
                  sLibelle += " " + t.Text;
               }
               if (dt != null)
               {
                  DateTime dtCond = dt.Value;
                  // The date is written as the year, a two-digit month and a two-digit day, and
                  // read with style 112. Month 3 and day 5, for example, give "03" and "05".
                  sOperateur += " convert(datetime, '" + dtCond.Year.ToString() + dtCond.Month.ToString("00") + dtCond.Day.ToString("00") + "', 112)";
                  sLibelle += " " + dt.Value.ToShortDateString();
               }
               if (n != null)
               {
                  // For example, "[champ]>[updown]" with a value of 18 on column col gives
                  // "col>18".
                  sOperateur = sOperateur.Replace("[updown]", n.Value.ToString());
                  sLibelle += " " + n.Value.ToString();
                  sOperateur = sOperateur.Replace("[champ]", ((KeyValuePair)comboChamps.SelectedItem).m_objKey.ToString());
               }

               sCondition = sLiaison;
               // IndexOf("") returns 0, so an emptied sChamp adds nothing. Numeric templates
               // already contain the column, so it is not added twice. String templates lack it,
               // so it is prepended.
               if (sOperateur.IndexOf(sChamp) == -1) sCondition += " " + sChamp;
               sCondition += " " + sOperateur;

               // Each condition takes exactly one line in both strings; GetFiltre splits Tag on
               // these newlines.
               txtConditions.Text += sLibelle + System.Environment.NewLine;
               txtConditions.Tag += sCondition + System.Environment.NewLine;
               // Selections and the value panel are reset, ready for the next condition.
               comboANDorOR.SelectedIndex = 0;
               comboChamps.SelectedIndex = -1;
               comboOperateur.SelectedIndex = -1;
               gpVariables.Controls.Clear();
            }
            catch (Exception ex)
            {
               ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
         }
      }

      /// <summary>
      /// Hides the value panel for operators that test an empty string or NULL. It narrows the
      /// spinner when the key names a month (1–12), a year (1900 to the current year) or a day
      /// (1–31). A hidden panel is shown again by the next field selection.
      /// </summary>
      private void comboOperateur_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (comboOperateur.SelectedItem == null) return;

         string s = ((KeyValuePair)comboOperateur.SelectedItem).m_objKey.ToString();

         if (s.Contains("''") || s.Contains("NULL")) gpVariables.Visible = false;
         if (((KeyValuePair)comboOperateur.SelectedItem).m_objKey.ToString().Contains("month"))
         {
            if (gpVariables.Controls["updown"] != null)
            {
               ((NumericUpDown)gpVariables.Controls["updown"]).Maximum = 12;
               ((NumericUpDown)gpVariables.Controls["updown"]).Minimum = 1;
            }
         }
         else if (((KeyValuePair)comboOperateur.SelectedItem).m_objKey.ToString().Contains("year"))
         {
            if (gpVariables.Controls["updown"] != null)
            {
               ((NumericUpDown)gpVariables.Controls["updown"]).Maximum = DateTime.Now.Year;
               ((NumericUpDown)gpVariables.Controls["updown"]).Minimum = 1900;
            }
         }
         else if (((KeyValuePair)comboOperateur.SelectedItem).m_objKey.ToString().Contains("day"))
         {
            if (gpVariables.Controls["updown"] != null)
            {
               ((NumericUpDown)gpVariables.Controls["updown"]).Maximum = 31;
               ((NumericUpDown)gpVariables.Controls["updown"]).Minimum = 1;
            }
         }
      }

      /// <summary>
      /// Joins the non-empty lines of Tag with spaces. For example, "WHERE  a LIKE '%x%'" and "AND
      /// b=1" become "WHERE  a LIKE '%x%' AND  b=1 ". Tag must hold a string, which ClearControls
      /// ensures by setting it to "".
      /// </summary>
      private string GetFiltre()
      {
         string sRetValue = "";
         string[] stringSeparators = new string[] { Environment.NewLine };
         String[] tab = ((String)txtConditions.Tag).Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);

         for (int i = 0; i < tab.Length; i++)
         {
            sRetValue += tab[i] + " ";
         }
         // The valid-address box ticked before any condition leaves its AND first: it opens the WHERE.
         if (sRetValue.StartsWith("AND ")) sRetValue = "WHERE " + sRetValue.Substring(4);
         // Once btTransact_Click has set raw mode, the box's text is returned as the SQL and Tag
         // is ignored.
         if (_transact)
         {
            sRetValue = txtConditions.Text;
         }
         return sRetValue;
      }

      #endregion
      /// <summary>
      /// Name of the loaded filter. When empty, the next save inserts.
      /// </summary>
      private string _filter_name = "";
      /// <summary>
      /// Raw SQL mode flag, set by btTransact_Click.
      /// </summary>
      private bool _transact = false;

      #region ButtonClick

      private void btnEnregistrer_Click(object sender, EventArgs e)
      {
         SaveRecord();
      }

      /// <summary>
      /// Pressing Enter in the name box saves the filter.
      /// </summary>
      private void txtNomFiltre_KeyUp(object sender, KeyEventArgs e)
      {
         if (e.KeyData == Keys.Enter)
         {
            btnEnregistrer_Click(this, null);
         }
      }

      /// <summary>
      /// Choosing a saved name loads it into the editor.
      /// </summary>
      private void cboName_SelectedIndexChanged(object sender, EventArgs e)
      {
         DisplayRecord();
      }

      /// <summary>
      /// Runs the test query on the current conditions without saving.
      /// </summary>
      private void btCheck_Click(object sender, EventArgs e)
      {
         CheckFiltre(GetFiltre());
      }

      /// <summary>
      /// The check, delete and save buttons follow whether any condition text is present.
      /// </summary>
      private void txtConditions_TextChanged(object sender, EventArgs e)
      {
         if (txtConditions.Text == "")
         {
            btCheck.Enabled = false;
            btClear.Enabled = false;
            btnEnregistrer.Enabled = false;
         }
         else
         {
            btCheck.Enabled = true;
            btClear.Enabled = true;
            btnEnregistrer.Enabled = true;
         }
      }

      /// <summary>
      /// Deletes the filter whose name is typed in cboName.
      /// </summary>
      private void btClear_Click(object sender, EventArgs e)
      {
         DeleteRecord();
      }

      /// <summary>
      /// Typing a name enables saving only once conditions exist.
      /// </summary>
      private void cboName_TextChanged(object sender, EventArgs e)
      {
         if (txtConditions.Text != "")
         {
            btnEnregistrer.Enabled = true;
         }
      }

      /// <summary>
      /// Copies the SQL from Tag into the box for direct editing and switches GetFiltre to use the
      /// box. From then on, edits do not reach Tag.
      /// </summary>
      private void btTransact_Click(object sender, EventArgs e)
      {
         txtConditions.Text = txtConditions.Tag.ToString();
         _transact = true;
         txtConditions.ReadOnly = false;
      }

      /// <summary>
      /// The "(" reaches the SQL only when btnAjouterCond_Click adds the next condition.
      /// </summary>
      private void btParStart_Click(object sender, EventArgs e)
      {
         txtConditions.Text += "(";
      }

      private void btParEnd_Click(object sender, EventArgs e)
      {
         // The closing parenthesis goes into both strings at once. In Tag it follows the last
         // newline, so GetFiltre splits it off as its own piece.
         txtConditions.Text += ") ";
         txtConditions.Tag += ") ";
      }

      /// <summary>
      /// Adds or removes a fixed pair of strings. The SQL part starts with a newline and AND, so it
      /// becomes its own line in GetFiltre. Unticking removes every occurrence of both strings by
      /// Replace.
      /// </summary>
      private void chkAdresseValide_CheckedChanged(object sender, EventArgs e)
      {
         string sSql = Environment.NewLine + "AND " + BeltaRo.WO.WhereAdresseValide();
         string sSql2 = "ET l'adresse est valide";

         if (chkAdresseValide.Checked)
         {
            txtConditions.Text += sSql2;
            txtConditions.Tag += sSql;
         }
         else
         {
            txtConditions.Text = txtConditions.Text.Replace(sSql2, "");
            txtConditions.Tag = ((string)txtConditions.Tag).Replace(sSql, "");
         }
      }
      #endregion

      #region Form Event

      /// <summary>
      /// The form's Load event starts InitLoad.
      /// </summary>
      private void frmCtlFiltres_Load(object sender, EventArgs e)
      {
         InitLoad();
      }
      #endregion

      /// <summary>
      /// Closes the dialog without saving.
      /// </summary>
      private void btQuit_Click(object sender, EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Enables saving on every change of the text, whatever its content.
      /// </summary>
      private void txtConditions_TextChanged_1(object sender, EventArgs e)
      {
         btnEnregistrer.Enabled = true;
      }

      /// <summary>
      /// Copies rdbEtab's state into ForThisEtab, which SaveRecord reads when inserting.
      /// </summary>
      private void rdbEtab_MouseUp(object sender, MouseEventArgs e)
      {
         Params.ForThisEtab = rdbEtab.Checked;
      }

      #region Gestion ControlClavierAlpha

      /// <summary>
      /// Highlights the focused control (radio buttons excepted) and makes it the keyboard target.
      /// It preloads the keyboard with the text and maximum length of cboName or of any TextBox.
      /// </summary>
      private void txt_Enter(object sender, EventArgs e)
      {
         if (!(sender is RadioButton))
            BeltaRo.mySession.Common.ChangerPourFondActif((Control)sender);

         _active_control = (Control)sender;
         if (sender == cboName)
         {
            ctlClavier.Value = cboName.Text;
            ctlClavier.MaxLength = cboName.MaxLength;
         }
         if (sender is TextBox)
         {
            TextBox txt = (TextBox)sender;
            ctlClavier.Value = txt.Text;
            ctlClavier.MaxLength = txt.MaxLength;
         }
      }

      /// <summary>
      /// Trims the text on leaving, ignoring any exception from the control, and restores the
      /// inactive background.
      /// </summary>
      private void txt_Leave(object sender, EventArgs e)
      {
         try
         { ((Control)sender).Text = ((Control)sender).Text.Trim(); }
         catch { }
         BeltaRo.mySession.Common.ChangerPourFondInactif((Control)sender);
      }
      private void txt_TextChanged(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Writes the keyboard's text into the target control and restores its selection from the
      /// event. It then gives focus back to the control.
      /// </summary>
      private void ctlAlpha_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
      {
         try
         {
            _active_control.Text = e.Text;
         }
         catch { }
         if (_active_control is TextBox)
         {
            TextBox txt = (TextBox)_active_control;
            txt.SelectionStart = e.SelStart;
            txt.SelectionLength = e.SelEnd;
         }
         if (_active_control is ComboBox)
         {
            ComboBox txt = (ComboBox)_active_control;
            txt.SelectionStart = e.SelStart;
            txt.SelectionLength = e.SelEnd;
         }
         _active_control.Focus();
      }

      /// <summary>
      /// RETURN and TAB move focus forward; any other motion moves it backward. The caret is then
      /// put at the end of _active_control's text. That control changes only when the newly focused
      /// control raises txt_Enter.
      /// </summary>
      private void ctlAlpha_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
      {
         bool bMove = (e.KeyMotion == ControleClavierAlpha.KeyMotion.RETURN || e.KeyMotion == ControleClavierAlpha.KeyMotion.TAB);
         SelectNextControl(_active_control, bMove, true, true, true);
         if (_active_control is TextBox)
         {
            ((TextBox)_active_control).SelectionStart = ((TextBox)_active_control).Text.Length;
            ((TextBox)_active_control).SelectionLength = 0;
         }
         if (_active_control is ComboBox)
         {
            ((ComboBox)_active_control).SelectionStart = ((ComboBox)_active_control).Text.Length;
            ((ComboBox)_active_control).SelectionLength = 0;
         }
      }
      #endregion
      /// <summary>
      /// Field entry. The key is always the column name. The label comes from the session's
      /// tradChampsBDD table when it has an entry, and is the column name otherwise.
      /// </summary>
      public class ChampBdd
      {
         public KeyValuePair nom;
         public Type type;
         public ChampBdd(string _nom, Type _type)
         {
            if (BeltaRo.mySession.Cbdd.tradChampsBDD[_nom] != null)
               nom = new KeyValuePair(_nom, BeltaRo.mySession.Cbdd.tradChampsBDD[_nom].ToString());
            else
               nom = new KeyValuePair(_nom, _nom);
            type = _type;
         }
      }
   }
}
