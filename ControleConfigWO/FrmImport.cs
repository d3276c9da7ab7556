/*
 * Loads a CSV or XML file into a preview grid, lets the user map each file column to a column of
 * the clients table, and writes the rows into clients. The constructor reads the clients schema
 * into dtReference and mChampsBDD. btnPrevisualiser_Click fills the grid and draws one mapping
 * combo per grid column, named by its index, so later code finds it with
 * panelCols.Controls[i.ToString()]. On import, btnImporter_Click may empty the table, then
 * ConversionTypes rewrites grid cells in place (labels to lookup ids, phone numbers, dates,
 * integers), then FinaliserImport inserts one row per grid row. It builds SQL text from the mapped
 * fields or, when rdbColNom is checked, hands off to ImportByColsName, which uses the grid column
 * names and typed parameters. The grid is the shared state between these steps, so a file must be
 * loaded and mapped before importing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Text;
using System.Data.OleDb;

namespace ControleConfigWO
{
    public partial class FrmImport : Form
    {
        /// <summary>
        /// Pairs a key with a display string; ToString returns the string, so a ComboBox holding
        /// these shows m_strValue while the code reads m_objKey. Inside FrmImport this nested type
        /// is the one meant by KeyValuePair, not the generic struct.
        /// </summary>
        public class KeyValuePair
        {
            /// <summary>
            /// For mChampsBDD entries this is a clients column name; for the activity, civility and
            /// group lists it is the database id, either an int or the value read from the id
            /// column.
            /// </summary>
            public object m_objKey;
            public string m_strValue;

            public KeyValuePair(object NewKey, string NewValue)
            {
                m_objKey = NewKey;
                m_strValue = NewValue;
            }

            /// <summary>
            /// Used by the combo boxes for display and by btnPrevisualiser_Click, which matches
            /// file headers against this text.
            /// </summary>
            public override string ToString()
            {
                return m_strValue;
            }
        }

        /// <summary>
        /// Column layout of clients; ConversionTypes looks up a mapped column here by name to read
        /// its DataType.
        /// </summary>
        DataTable dtReference;
        /// <summary>
        /// One entry per clients column in table order, keyed by column name, with the label from
        /// tradChampsBDD. Every mapping combo holds "NON UTILISEE" first and then these entries, so
        /// combo index k is mChampsBDD[k - 1].
        /// </summary>
        private KeyValuePair[] mChampsBDD;
        /// <summary>
        /// Helper bound to this form, used for every message box and for restoring form settings on
        /// load.
        /// </summary>
        BeltaRo.Fenetres _fenetre;

        //Listes
        List<KeyValuePair> mActivites;
        /// <summary>
        /// Label-to-id cache for civilites, rebuilt on each call of CreationCivilites and read by
        /// GetIdCivilite.
        /// </summary>
        List<KeyValuePair> mCivilites;
        /// <summary>
        /// Label-to-id cache for groupes, rebuilt on each call of CreationGroupes and read by
        /// GetIdGroupe.
        /// </summary>
        List<KeyValuePair> mGroupes;

        /// <summary>
        /// Builds the controls, sets the import defaults and reads the clients schema that every
        /// mapping combo lists.
        /// </summary>
        public FrmImport()
        {
            try
            {
                InitializeComponent();
                _fenetre = new BeltaRo.Fenetres(this);
                lblNbLignes.Text = "";
                prgBar.Visible = false;

                // Setting Text on a DropDownList combo selects the item with that exact text, here
                // index 0, which GetDataTableFromCsv turns into ';'.
                cmbSeparateur.Text = "Point-virgule ( ; )";
                // GetDataTableFromCsv takes column names from the first line and then rewinds, so
                // with 1 the header is skipped; with 0 the header line would also be imported as a
                // data row.
                numIgnoreLignes.Value = 1;

                chkFlush.Checked = true;


                // Only the columns of the result are used, to get the table's schema; its rows are
                // never read.
                DataTable dt = BeltaRo.mySession.Cbdd.GetDataTableEnvenEmpty("SELECT TOP 1 * FROM clients");

                if (dt != null)
                {
                    dtReference = dt;
                    mChampsBDD = new KeyValuePair[dt.Columns.Count];
                    int i = 0;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Key is the database column name; the displayed label comes from
                        // tradChampsBDD for that same name.
                        mChampsBDD[i] = new KeyValuePair(dc.ColumnName, BeltaRo.mySession.Cbdd.tradChampsBDD[dc.ColumnName].ToString());
                        i++;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while building the schema list ends up here, and mChampsBDD may then
                // be null or partly filled.
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information); ;
            }
        }


        /// <summary>
        /// Picks the file to import and clears the previous preview, so the grid never shows data
        /// from another file than the one in the path box. The old mapping combos stay in panelCols
        /// until the next load.
        /// </summary>
        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            try
            {

                OpenFileDialog o = new OpenFileDialog();
                // The filter index only limits what the dialog shows; btnPrevisualiser_Click
                // chooses the reader from the file's extension.
                o.Filter = "CSV Files (.csv)|*.csv|XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
                if (o.ShowDialog() == DialogResult.OK)
                {
                    lblCheminFichier.Text = o.FileName;
                    dgvPreview.DataSource = null;
                    dgvPreview.Refresh();
                    lblNbLignes.Text = "";

                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reads the selected file into the grid and draws one mapping combo above each column,
        /// preselecting the clients field whose label equals the column header.
        /// </summary>
        private void btnPrevisualiser_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing panelCols removes the combos of a previous load; the grid is added back
                // at its fixed place, leaving the band above it at y = 15 for the new combos.
                dgvPreview.DataSource = null;
                Control ctrl = dgvPreview;
                panelCols.Controls.Clear();
                ctrl.Location = new Point(9, 40);
                panelCols.Controls.Add(ctrl);

                // The path box is read-only and only filled by btnChooseFile_Click, so an empty
                // text means no file was picked.
                if (lblCheminFichier.Text.Length == 0 || lblCheminFichier.Text == "Aucun fichier sélectionné")
                {
                    _fenetre.ShowMessage("Merci de sélectionner un fichier à importer !", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information); ;
                    return;
                }

                if (cmbSeparateur.SelectedIndex == -1)
                {
                    _fenetre.ShowMessage("Merci de choisir le délimitateur de champs.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information); ;
                    return;
                }


                DataTable dt = null;
                FileInfo f = new FileInfo(lblCheminFichier.Text);
                // The extension picks the reader; any other extension leaves dt null, giving an
                // empty grid, no combos and a count of 0.
                switch (f.Extension.ToLower())
                {
                    case ".csv":
                        dt = GetDataTableFromCsv();
                        break;

                    case ".xml":
                        dt = GetDataTableFromXml();
                        break;
                    default:
                        break;

                }



                dgvPreview.DataSource = dt;
                // Each column is 150 px plus 1 px of margin, so 4 columns give a 604 px grid;
                // panelCols scrolls when the grid is wider than the panel.
                dgvPreview.Width = 151 * dgvPreview.Columns.Count;

                //Dessin de la comboBox contenant les colonnes d'import


                int i = 0;
                foreach (DataGridViewColumn c in dgvPreview.Columns)
                {
                    c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    c.Width = 150;

                    ComboBox combo = new ComboBox();
                    combo.Size = new Size(148, 24);
                    // Combos line up with their column: x = 9 + 2 + 150 * i, so column 2 gets x =
                    // 311, and the 148 px width keeps it inside the 150 px column.
                    combo.Location = new Point(dgvPreview.Location.X + 2 + (150 * i), 15);
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The index as Name is the key every later method uses to find this combo
                    // through panelCols.Controls[i.ToString()].
                    combo.Name = c.Index.ToString();
                    combo.Tag = c.Index;
                    // Index 0 means "do not import this column". FinaliserImport and
                    // ConversionTypes skip SelectedIndex <= 0, while ImportByColsName skips only
                    // index 0.
                    combo.Items.Add("NON UTILISEE");
                    combo.Items.AddRange(mChampsBDD);
                    panelCols.Controls.Add(combo);
                    i++;
                }

                // Compares the file header with each item's ToString, which is the tradChampsBDD
                // label and not the column name. A header equal to a label preselects that field;
                // otherwise the combo stays with nothing selected (index -1).
                foreach (DataGridViewColumn c in dgvPreview.Columns)
                {
                    try
                    {
                        ComboBox cmb = (ComboBox)panelCols.Controls[c.Index.ToString()];
                        for (int j = 0; j < cmb.Items.Count; j++)
                        {
                            if (c.HeaderText == cmb.Items[j].ToString())
                            {
                                cmb.SelectedItem = cmb.Items[j];
                                break;
                            }
                        }
                    }
                    catch
                    {

                    }

                }


                // AllowUserToAddRows is off, so Rows.Count is exactly the number of rows read.
                lblNbLignes.Text = "Le fichier comporte " + dgvPreview.Rows.Count.ToString() + " enregistrements.";
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage(ex.Message, "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                BeltaRo.mySession.Error.WriteError("FrmImport.brnPrevisualiser_Click", ex, false);
            }
            finally
            {
            }

        }



        /// <summary>
        /// Loads the file with DataSet.ReadXml and returns its first table, whose column names
        /// become the grid headers. A file with no table raises an error; an empty table is
        /// returned as it is.
        /// </summary>
        private DataTable GetDataTableFromXml()
        {
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(lblCheminFichier.Text);

                if (ds.Tables.Count == 0)
                    throw new Exception("Le fichier XML ne contient pas d'informations valides");

                if (ds.Tables[0].Rows.Count == 0)
                    return ds.Tables[0];

                DataTable dt = ds.Tables[0];
                DataRow dr = dt.Rows[0];
                string colMois = "";
                string colJour = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower().StartsWith("mois")) colMois = dc.ColumnName;
                    if (dc.ColumnName.ToLower().StartsWith("jour")) colJour = dc.ColumnName;
                }

                if (colMois == "" || colJour == "")
                    return dt;

                return dt;

            }
            catch (Exception ex)
            {
                // Rewrapped with the method name; btnPrevisualiser_Click shows this message and
                // logs it.
                throw new Exception("FrmImport.GetDataTableFromXml : " + ex.Message);
            }

        }

        /// <summary>
        /// Builds a table of string columns from a delimited text file. Column names come from the
        /// first line, then the file is reread from the start, skipping numIgnoreLignes lines. Only
        /// lines with exactly as many fields as the header and at least one non-blank field are
        /// kept.
        /// </summary>
        private DataTable GetDataTableFromCsv()
        {
            try
            {

                StreamReader f = null;
                // The checkbox picks UTF-8; otherwise Encoding.Default is used to decode the file.
                if (chkUTF8.Checked)
                    f = new StreamReader(lblCheminFichier.Text, System.Text.Encoding.UTF8);
                else
                    f = new StreamReader(lblCheminFichier.Text, System.Text.Encoding.Default);

                string sLignes = "";

                char[] delimiter = new char[1];
                // Follows the order of the items in cmbSeparateur: 0 is ';', 1 is ',', 2 is tab;
                // any other index falls back to ';'.
                switch (cmbSeparateur.SelectedIndex)
                {
                    case 0:
                        delimiter[0] = ';';
                        break;
                    case 1:
                        delimiter[0] = ',';
                        break;
                    case 2:
                        delimiter[0] = '\t';
                        break;
                    default:
                        delimiter[0] = ';';
                        break;
                }

                // On an empty file ReadLine returns null and the Split below throws, which
                // surfaces as the wrapped error message.
                sLignes = f.ReadLine();
                DataTable dt = new DataTable();


                //Creation des colonnes
                string[] tmpArr = sLignes.Split(delimiter);
                if (tmpArr != null)
                {
                    int index = 0;
                    foreach (string vals in tmpArr)
                    {
                        // Every column is typed string; DataTable refuses two columns with the
                        // same name, so a header with a repeated name throws.
                        dt.Columns.Add(vals, typeof(string));
                        index++;

                    }
                }
                // The reader has already buffered ahead, so its buffer must be dropped before the
                // stream is moved back to the start; without this, ReadLine would continue from
                // buffered text.
                f.DiscardBufferedData();
                f.BaseStream.Seek(0, SeekOrigin.Begin);
                f.BaseStream.Position = 0;
                // The skip count starts at the file's first line, header included: with 2, the
                // header and the first data line are both dropped.
                for (int i = 0; i < numIgnoreLignes.Value; i++)
                    sLignes = f.ReadLine();

                //L'import de données
                int nblignes = 0;
                while ((sLignes = f.ReadLine()) != null)
                {

                    // Split does no quote handling, so a line is kept only with the same field
                    // count as the header: with header a;b;c, the line x;y;z is kept and x;y is
                    // silently dropped.
                    tmpArr = sLignes.Split(delimiter);

                    if (tmpArr != null && tmpArr.Length == dt.Columns.Count)
                    {
                        // Lines made only of delimiters and spaces, such as ";;", are dropped
                        // here.
                        if (!IsLineValid(tmpArr))
                            continue;
                        dt.Rows.Add(tmpArr);
                        nblignes++;
                    }

                }
                f.Close();

                return dt;


            }
            catch (Exception ex)
            {
                throw new Exception("FrmImport.GetDataTableFromCsv : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true as soon as one field has non-space text, false when every field is empty or
        /// blank; for example {"", " ", "x"} gives true.
        /// </summary>
        private bool IsLineValid(string[] tmpArr)
        {
            bool b = false;

            foreach (string val in tmpArr)
            {
                if (val.Trim() != "")
                {
                    b = true;
                    break;
                }

            }

            return b;
        }

        /// <summary>
        /// Restores this form's saved settings through the window helper once the form is loaded.
        /// </summary>
        private void FrmImport_Load(object sender, EventArgs e)
        {
            _fenetre.GetFormSettings();
        }

        /// <summary>
        /// Normalises the phone numbers in one grid column. A value of LongueurNumero + 1
        /// characters starting with "0" loses that 0. A value of exactly LongueurNumero characters
        /// not starting with 0 is kept as text, and values of any other length are left unchanged.
        /// </summary>
        void FormatterNumeroTel(int _indexColinDGV)
        {
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                try
                {
                    //UPDATE ON DATAGRIDVIEW
                    if (dgvrow.Cells[_indexColinDGV].Value != null && dgvrow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                    {

                        // Both tests use the raw text, so spaces or dots in the number count
                        // toward the length and can keep it from matching either case.
                        if (!dgvrow.Cells[_indexColinDGV].Value.ToString().StartsWith("0") && dgvrow.Cells[_indexColinDGV].Value.ToString().Length == BeltaRo.Telephone.LongueurNumero)
                        {
                            dgvrow.Cells[_indexColinDGV].Value = dgvrow.Cells[_indexColinDGV].Value.ToString();
                        }
                        else if (dgvrow.Cells[_indexColinDGV].Value.ToString().StartsWith("0") && dgvrow.Cells[_indexColinDGV].Value.ToString().Length == BeltaRo.Telephone.LongueurNumero + 1)
                        {
                            dgvrow.Cells[_indexColinDGV].Value = dgvrow.Cells[_indexColinDGV].Value.ToString().Substring(1);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Replaces activity labels in a grid column with activites ids, inserting labels the table
        /// does not have. Distinct non-empty values are collected first, so each label costs one
        /// lookup even if it appears on many rows.
        /// </summary>
        void CreationActivites(int _indexColinDGV)
        {
            mActivites = new List<KeyValuePair>();
            //Contrôle des activités
            List<string> lstActiv = new List<string>();
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                if (dgvrow.Cells[_indexColinDGV].Value != null && dgvrow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                {
                    // Contains is case-sensitive, so "Sport" and "sport" are both kept and looked
                    // up separately.
                    if (!lstActiv.Contains(dgvrow.Cells[_indexColinDGV].Value.ToString()))
                    {
                        lstActiv.Add(dgvrow.Cells[_indexColinDGV].Value.ToString());
                    }
                }
            }

            foreach (string s in lstActiv)
            {
                SqlCommand cde = new SqlCommand();
                cde.CommandText = "SELECT * FROM activites WHERE lib_activ LIKE @lib;";
                cde.Parameters.Add(new SqlParameter("@lib", s));
                DataTable _dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cde);
                // A null result is taken as "label not found"; the insert returns the new id
                // through SELECT @@IDENTITY.
                if (_dt == null)
                {
                    SqlCommand _cde = new SqlCommand();
                    _cde.CommandText = "INSERT INTO activites(lib_activ) VALUES(@lib);SELECT @@IDENTITY;";
                    _cde.Parameters.Add(new SqlParameter("@lib", s));

                    _dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(_cde);
                    if (_dt != null && _dt.Rows.Count > 0)
                    {
                        mActivites.Add(new KeyValuePair(int.Parse(_dt.Rows[0][0].ToString()), s));
                    }
                }
                else
                {
                    // An existing label takes the id of the first matching row.
                    mActivites.Add(new KeyValuePair(_dt.Rows[0]["id_activ"], s));
                }

                cde.Dispose();

            }

            //UPDATE ON DATAGRIDVIEW
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                // Empty cells are rewritten too: GetIdActivite("") finds no label and returns -1,
                // so the cell becomes "-1".
                if (dgvrow.Cells[_indexColinDGV].Value != null)
                {
                    int _idActiv = GetIdActivite(dgvrow.Cells[_indexColinDGV].Value.ToString());
                    dgvrow.Cells[_indexColinDGV].Value = _idActiv.ToString();

                }
            }


        }

        /// <summary>
        /// Case-insensitive lookup in mActivites; with several matches the last one wins, and -1
        /// means not found.
        /// </summary>
        int GetIdActivite(string libActiv)
        {
            int _return = -1;
            foreach (KeyValuePair kv in mActivites)
            {
                if (kv.m_strValue.ToLowerInvariant() == libActiv.ToLowerInvariant())
                    _return = int.Parse(kv.m_objKey.ToString());
            }
            return _return;

        }

        /// <summary>
        /// Replaces civility values in a grid column with civilites ids. A numeric value is taken
        /// as an existing id and kept only if that id exists; text is looked up by label and
        /// inserted when missing.
        /// </summary>
        void CreationCivilites(int _indexColinDGV)
        {
            mCivilites = new List<KeyValuePair>();
            //Contrôle des civilités
            List<string> lstCiv = new List<string>();
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                if (dgvrow.Cells[_indexColinDGV].Value != null && dgvrow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                {
                    if (!lstCiv.Contains(dgvrow.Cells[_indexColinDGV].Value.ToString()))
                    {
                        lstCiv.Add(dgvrow.Cells[_indexColinDGV].Value.ToString());
                    }
                }
            }


            foreach (string s in lstCiv)
            {
                int _id = -1;
                if (int.TryParse(s, out _id))
                {
                    // _id comes from int.TryParse, so only an integer's text is put into the
                    // query.
                    DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow("SELECT id_civ, lib_civ FROM civilites WHERE id_civ = " + _id.ToString());
                    if (dr != null)
                        mCivilites.Add(new KeyValuePair(_id, dr["lib_civ"].ToString()));
                }
                else
                {
                    // Same pattern as CreationActivites: a null result means no row with this
                    // label, and SELECT @@IDENTITY returns the id of the inserted one.
                    DataTable _dt = new DataTable();
                    SqlCommand cde = new SqlCommand();
                    cde.CommandText = "SELECT id_civ FROM civilites WHERE lib_civ LIKE @civ;";
                    cde.Parameters.Add(new SqlParameter("@civ", s));
                    _dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cde);
                    if (_dt == null)
                    {
                        SqlCommand _cde = new SqlCommand();
                        _cde.CommandText = "INSERT INTO civilites(lib_civ) VALUES(@civ);SELECT @@IDENTITY;";
                        _cde.Parameters.Add(new SqlParameter("@civ", s));

                        DataTable dtt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(_cde);
                        if (dtt != null && dtt.Rows.Count > 0)
                        {
                            mCivilites.Add(new KeyValuePair(int.Parse(dtt.Rows[0][0].ToString()), s));
                        }
                        dtt.Dispose();
                    }
                    else
                    {
                        mCivilites.Add(new KeyValuePair(_dt.Rows[0]["id_civ"], s));
                    }
                }
            }


            //UPDATE ON DATAGRIDVIEW
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                // Cells whose value matches neither a label nor a known id become "-1".
                if (dgvrow.Cells[_indexColinDGV].Value != null)
                {
                    int _idCiv = GetIdCivilite(dgvrow.Cells[_indexColinDGV].Value.ToString());
                    dgvrow.Cells[_indexColinDGV].Value = _idCiv.ToString();

                }
            }


        }

        /// <summary>
        /// A cell matches on its label, ignoring case, or on the id's text. For example, "2"
        /// matches the entry with key 2 when that id was found in civilites; the last match wins
        /// and -1 means none.
        /// </summary>
        int GetIdCivilite(string libCiv)
        {
            int _return = -1;
            foreach (KeyValuePair kv in mCivilites)
            {
                if (kv.m_strValue.ToLowerInvariant() == libCiv.ToLowerInvariant() || kv.m_objKey.ToString() == libCiv)
                    _return = int.Parse(kv.m_objKey.ToString());
            }
            return _return;

        }

        /// <summary>
        /// Replaces group labels in a grid column with groupes ids, inserting missing labels, with
        /// the same pattern as CreationActivites.
        /// </summary>
        void CreationGroupes(int _indexColinDGV)
        {
            //Contrôle des groupes
            mGroupes = new List<KeyValuePair>();
            List<string> lstGroupe = new List<string>();
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                if (dgvrow.Cells[_indexColinDGV].Value != null && dgvrow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                {
                    if (!lstGroupe.Contains(dgvrow.Cells[_indexColinDGV].Value.ToString()))
                    {
                        lstGroupe.Add(dgvrow.Cells[_indexColinDGV].Value.ToString());
                    }
                }
            }


            foreach (string s in lstGroupe)
            {
                DataTable _dt = new DataTable();
                SqlCommand cde = new SqlCommand();
                cde.CommandText = "SELECT id_group FROM groupes WHERE lib_group LIKE @gp;";
                cde.Parameters.Add(new SqlParameter("@gp", s));
                _dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cde);
                if (_dt == null)
                {
                    SqlCommand _cde = new SqlCommand();
                    _cde.CommandText = "INSERT INTO groupes(lib_group) VALUES(@gp);SELECT @@IDENTITY;";
                    _cde.Parameters.Add(new SqlParameter("@gp", s));

                    DataTable dtt = new DataTable();
                    dtt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(_cde);
                    if (dtt != null && dtt.Rows.Count > 0)
                    {
                        mGroupes.Add(new KeyValuePair(int.Parse(dtt.Rows[0][0].ToString()), s));
                    }
                    dtt.Dispose();
                }
                else
                {
                    mGroupes.Add(new KeyValuePair(_dt.Rows[0]["id_group"], s));
                }

            }

            //UPDATE ON DATAGRIDVIEW
            foreach (DataGridViewRow dgvrow in dgvPreview.Rows)
            {
                // As for activities, an empty or unknown cell becomes "-1".
                if (dgvrow.Cells[_indexColinDGV].Value != null)
                {
                    int _idGp = GetIdGroupe(dgvrow.Cells[_indexColinDGV].Value.ToString());
                    dgvrow.Cells[_indexColinDGV].Value = _idGp.ToString();

                }
            }

        }

        /// <summary>
        /// Case-insensitive lookup in mGroupes; the last match wins and -1 means not found.
        /// </summary>
        int GetIdGroupe(string libGp)
        {
            int _return = -1;
            foreach (KeyValuePair kv in mGroupes)
            {
                if (kv.m_strValue.ToLowerInvariant() == libGp.ToLowerInvariant())
                    _return = int.Parse(kv.m_objKey.ToString());
            }
            return _return;
        }


        /// <summary>
        /// Runs the import in a fixed order: optional emptying of clients, then ConversionTypes,
        /// which rewrites the grid, then FinaliserImport, which writes it.
        /// </summary>
        private void btnImporter_Click(object sender, EventArgs e)
        {
            // Emptying happens before FinaliserImport checks that a file is loaded, so confirming
            // here empties clients even when the grid has no rows.
            if (chkFlush.Checked)
            {
                if (_fenetre.ShowMessage("Etes-vous sur de vouloir vider la table des clients avant l'importation ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                SqlCommand _cde = new SqlCommand();
                _cde.CommandText = "DELETE FROM clients;";
                BeltaRo.mySession.Cbdd.ExecuteCommand(_cde);
                _cde = new SqlCommand();
                // After the DELETE, reseeding to 0 makes the next inserted client get id 1.
                _cde.CommandText = "DBCC CHECKIDENT('clients', RESEED, 0)";
                BeltaRo.mySession.Cbdd.ExecuteCommand(_cde);
            }
            // Conversion runs after the flush question, so answering No leaves the grid and the
            // lookup tables as they were.
            ConversionTypes();


            // Repaints the grid so the values converted by ConversionTypes are visible before the
            // insert loop starts.
            this.Refresh();

            FinaliserImport();


        }


        /// <summary>
        /// Inserts one clients row per grid row using the grid column names, taken from the file
        /// header, as the clients column names. The combo only decides whether a column is used
        /// (index 0 skips it). Values are converted to the type GetColumnDefinition reports and
        /// sent as typed parameters.
        /// </summary>
        private void ImportByColsName()
        {
            BeltaRo.FrmWorking _fen = new BeltaRo.FrmWorking(this);
            _fen.Afficher("Importation du fichier clients...");
            this.Cursor = Cursors.WaitCursor;

            try
            {
                prgBar.Value = 0;
                prgBar.Visible = true;
                // One progress step per grid row.
                prgBar.Maximum = dgvPreview.Rows.Count;


                foreach (DataGridViewRow _dgvr in dgvPreview.Rows) // ligne du dgv
                {
                    prgBar.Value++;
                    lblNbLignes.Text = "Ecriture du fichier clients : " + prgBar.Value.ToString() + "/" + prgBar.Maximum.ToString();
                    this.Refresh();

                    SqlCommand cde = new SqlCommand();

                    string _cols = "";
                    string _content = "";

                    for (int i = 0; i < dgvPreview.Columns.Count; i++) // ligne du CSV / XML
                    {
                        // A combo left at -1 is not skipped here, so such a column is imported
                        // when its header names a clients column.
                        if (((ComboBox)(panelCols.Controls[i.ToString()])).SelectedIndex == 0)
                            continue;
                        string _colName = dgvPreview.Columns[i].Name;

                        // id_cli and age_cli are never written from the file.
                        if (_colName == "id_cli")
                            continue;

                        if (_colName == "age_cli")
                            continue;

                        BeltaRo.ColumnDefinition _colDef = BeltaRo.mySession.Cbdd.GetColumnDefinition("Clients", _colName, null);

                        // A header that is not a clients column is skipped.
                        if (_colDef == null)
                            continue;

                        // Matches the reported type name against SqlDbType names, ignoring case:
                        // "nvarchar" gives NVarChar. A name with no match keeps BigInt and falls
                        // through every branch below with the raw cell value.
                        SqlDbType _sdbType = SqlDbType.BigInt;
                        // conversion du type en SqlDbType
                        foreach (SqlDbType sdbt in Enum.GetValues(typeof(SqlDbType)))
                        {
                            if (sdbt.ToString().ToLower() == _colDef.ColumnType.ToLower())
                            {
                                _sdbType = sdbt; break;
                            }
                        }

                        // Controle de la valeur à insérer
                        object _value = _dgvr.Cells[i].Value;

                        // DATETIME
                        if (_sdbType == SqlDbType.DateTime || _sdbType == SqlDbType.Date)
                        {
                            // A date that does not parse, or the 1 January 1900 that ConversionTypes
                            // put in its place, becomes NULL.
                            _value = null;
                            DateTime _dt;
                            if (DateTime.TryParse(_dgvr.Cells[i].Value.ToString(), out _dt) && _dt != new DateTime(1900, 1, 1))
                                _value = _dt;
                        }
                            // INT
                        else if (_sdbType == SqlDbType.TinyInt || _sdbType == SqlDbType.Int || _sdbType == SqlDbType.Bit)
                        {
                            _value = null;
                            int _val;
                            // The text must parse as an integer: "abc" gives DBNull in a nullable
                            // column and 0 in a non-nullable one. For Bit, "1" parses but "True"
                            // does not.
                            if (int.TryParse(_dgvr.Cells[i].Value.ToString(), out _val))
                                _value = _val;
                            if (_value == null && !_colDef.IsNullable) _value = 0; // mettre 0 si la valeur n'est pas définie
                        }
                        else if (_sdbType == SqlDbType.Decimal) // DECIMAL
                        {
                            _value = null;
                            double _val;
                            // Parsing uses the current culture, so which of "12,5" or "12.5" is
                            // accepted depends on the machine settings.
                            if (double.TryParse(_dgvr.Cells[i].Value.ToString(), out _val))
                                _value = _val;
                            if (_value == null && !_colDef.IsNullable) _value = 0; // mettre 0 si la valeur n'est pas définie
                        }
                        else  // TEXT ou VARCHAR
                            if (_sdbType == SqlDbType.NVarChar || _sdbType == SqlDbType.VarChar || _sdbType == SqlDbType.NChar || _sdbType == SqlDbType.Text)
                            {
                                // Spaces are removed from phone and postcode values only.
                                if (_colName == "tel_cli" || _colName == "fax_cli" || _colName == "gsm_cli" || _colName == "cp_cli")
                                    _value = _value.ToString().Replace(" ", "");

                                // An empty text in a nullable column is stored as NULL; in a
                                // non-nullable column the empty string is kept.
                                if (_value.ToString() == "" && _colDef.IsNullable) _value = null;

                                else if (_colName == "gsm_cli")
                                {
                                    // A mobile number starting with "336" loses its first three
                                    // characters, so "33612345678" becomes "12345678"; then dots
                                    // are removed.
                                    if (_value.ToString().StartsWith("336") || _value.ToString().StartsWith("336"))
                                        _value = _value.ToString().Substring(3);
                                    _value = _value.ToString().Replace(".", "");
                                }
                            }

                        // Ajout des paramètres de la requete
                        {
                            // The parameter name is the column name, matching the @ placeholders
                            // built just below.
                            SqlParameter _p = new SqlParameter("@" + _colName, _sdbType);
                            if (_value == null) _value = DBNull.Value;
                            _p.Value = _value;
                            cde.Parameters.Add(_p);
                            _cols += _colName + ",";
                            _content += "@" + _colName + ",";

                        }
                    }
                    // Removes the trailing comma; if every column was skipped the strings are
                    // empty, Substring throws, and the catch below stops the whole import.
                    _cols = _cols.Substring(0, _cols.Length - 1);
                    _content = _content.Substring(0, _content.Length - 1);
                    cde.CommandText = "INSERT INTO Clients (" + _cols + ") VALUES (" + _content + ");" + Environment.NewLine;
                    // Each row is executed on its own; rows inserted before a failure stay in the
                    // table.
                    BeltaRo.mySession.Cbdd.ExecuteCommand(cde);

                }

                _fen.Cacher();
                this.Cursor = Cursors.Default;
                _fenetre.ShowMessage("L'importation a été effectuée", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information); ;

                // Logged under the FinaliserImport name.
                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.FinaliserImport", "Le fichier de la table client a été importé");


            }
            catch (Exception ex)
            {
                _fen.Cacher();
                this.Cursor = Cursors.Default;
                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.ImportByColsName", "Erreur - " + ex.Message);
                string _strMsg = "Une erreur est advenue pendant l'importation : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex);
                _fenetre.ShowMessage(_strMsg, "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information); ;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                prgBar.Visible = false;
                lblNbLignes.Text = "";
            }

        }

        /// <summary>
        /// Writes the grid into clients through SQL text built from the field chosen in each combo,
        /// then applies table-wide updates and clean-up. The value text set by ConversionTypes
        /// decides each value's form: parsed dates, integers with "-1" as NULL, quoted text. An
        /// error in one field or one row is logged and the loop moves on.
        /// </summary>
        void FinaliserImport()
        {
            if (dgvPreview.Rows.Count == 0)
            {
                _fenetre.ShowMessage("Veuillez charger le fichier !", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information); ;
                return;
            }

            // The name-based mode has its own loop and messages and does not run the clean-up at
            // the end of this method.
            if (rdbColNom.Checked)
            {
                ImportByColsName();
                return;
            }

            BeltaRo.FrmWorking _fen = new BeltaRo.FrmWorking(this);
            _fen.Afficher("Importation du fichier clients...");
            this.Cursor = Cursors.WaitCursor;
            try
            {

                // Only set after a successful insert, so the closing message says whether any row
                // was added.
                bool _isModif = false; //Indique si au moins 1 insertion

                SqlCommand _cde = new SqlCommand();
                lblNbLignes.Text = "Ecriture du fichier clients...";

                prgBar.Maximum = dgvPreview.Rows.Count;
                prgBar.Value = 0;
                prgBar.Visible = true;
                string nom = "";
                string prenom = "";
                string badge = "";
                foreach (DataGridViewRow dgvr in dgvPreview.Rows) // ligne du dgv
                {
                    prgBar.Value++;
                    lblNbLignes.Text = "Ecriture du fichier clients : " + prgBar.Value.ToString() + "/" + prgBar.Maximum.ToString();
                    prgBar.Refresh();

                    _cde = new SqlCommand();
                    string _champs = "INSERT INTO clients(";
                    string _valeurs = " VALUES (";

                    // Column index mapped to nom_cli, used later to fill soundex_cli from the same
                    // cell.
                    int _cleNom = -1;

                    nom = "";
                    prenom = "";
                    badge = "";

                    for (int i = 0; i < dgvPreview.Columns.Count; i++) // indice de la comboBox liee à la colonne dgv
                    {
                        try
                        {
                            //Contrôle de la valeur en cours

                            if (((ComboBox)(panelCols.Controls[i.ToString()])).SelectedIndex <= 0)
                                continue;

                            // Combo items after index 0 are mChampsBDD entries, so the key is the
                            // chosen clients column name.
                            if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "nom_cli")
                            {
                                _cleNom = i;
                            }

                            string _fieldName = ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString();
                            BeltaRo.ColumnDefinition cDef = BeltaRo.mySession.Cbdd.GetColumnDefinition("Clients", _fieldName, null);

                            string _val = dgvr.Cells[i].Value.ToString();

                            if (_fieldName.ToLower() == "id_cli" || _fieldName == "age_cli")
                                continue;

                            _champs += _fieldName + ",";

                            int n = -1;
                            // On a failed parse TryParse leaves n at 0, so "abc" in an int column
                            // is written as 0. Only the "-1" that ConversionTypes or the lookup
                            // methods put in a cell becomes NULL.
                            bool _isInt = int.TryParse(dgvr.Cells[i].Value.ToString(), out n);

                            //Bidouillage pour faire croire qu'il n'y a pas de int alors qu'il y en a
                            if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "tel_cli" ||
                                ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "fax_cli" ||
                                ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "gsm_cli" ||
                                ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "cp_cli")
                            {
                                // Phone, fax, mobile and postcode go down the text branch so
                                // leading zeros and formatting are kept; the column-type test
                                // below can still switch them back.
                                _isInt = false;
                            }

                            // The type names are compared exactly as written here, trailing spaces
                            // included.
                            if (cDef.ColumnType == "tinyint" || cDef.ColumnType == "bigint " || cDef.ColumnType == "int " || cDef.ColumnType == "smallint ")
                                _isInt = true;

                            DateTime dt = new DateTime(1900, 1, 1);
                            // The date test runs first and only on the cell text, so any value
                            // that parses as a date goes as a date. The 1 January 1900 that
                            // ConversionTypes writes for a missing date parses back to that value
                            // and becomes NULL.
                            bool _isDate = DateTime.TryParse(dgvr.Cells[i].Value.ToString(), out dt);
                            bool _isChar = ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "sexe_cli";
                            if (_isDate)
                            {
                                if (dt == new DateTime(1900, 1, 1))
                                { _valeurs += "NULL,"; }
                                else
                                {
                                    _valeurs += BeltaRo.mySession.Cbdd.SqlDateToSql(dt) + ",";
                                }
                            }
                            else if (cDef.ColumnType == "decimal")
                            {
                                double _dbl = 0d;
                                double.TryParse(_val, out _dbl);
                                // A failed parse writes 0. The number's text has its comma
                                // replaced by a dot, so 12.5 printed as "12,5" is written "12.5".
                                _valeurs += _dbl.ToString().Replace(",", ".") + ",";
                            }
                            else if (_isInt)
                            {
                                if (n == -1) _valeurs += "NULL,";
                                else _valeurs += n.ToString() + ",";
                            }
                            else if (_isChar)
                            {
                                // Only the first character of the value is written for sexe_cli;
                                // "Masculin" becomes 'M'.
                                if (dgvr.Cells[i].Value != null && dgvr.Cells[i].Value.ToString().Length > 0)
                                    _valeurs += BeltaRo.mySession.Cbdd.SqlText(dgvr.Cells[i].Value.ToString()[0].ToString(), 0) + ",";
                                else
                                    _valeurs += "NULL,";
                            }
                            else if (cDef.ColumnType == "bit")
                            {
                                // Only the exact text "True" gives 1; any other value, "1"
                                // included, gives 0.
                                _val = _val == "True" ? "1" : "0";
                                _valeurs += _val + ",";
                            }
                            else
                            {
                                //Pour les champs texte, on ajuste la longueur pour que ça passe quoiqu'il arrive
                                if (_val.Length > cDef.ColumnLength) _val = _val.Substring(0, cDef.ColumnLength - 1);

                                if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "tel_cli" ||
                                                ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "fax_cli" ||
                                                ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "gsm_cli" ||
                                                ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "cp_cli")
                                {
                                    // Spaces and dots are removed, and for phone numbers one
                                    // leading 0 and a leading 33 too: "06 12 34 56 78" becomes
                                    // "612345678".
                                    _val = _val.Replace(" ", "");
                                    if (_fieldName != "cp_cli" && _val.StartsWith("0"))
                                        _val = _val.Substring(1);

                                    if (_fieldName != "cp_cli" && _val.StartsWith("33"))
                                        _val = _val.Substring(2);
                                    _val = _val.Replace(".", "");
                                }

                                // SqlText produces the quoted SQL literal that is appended to the
                                // VALUES list.
                                _valeurs += BeltaRo.mySession.Cbdd.SqlText(_val, 0) + ",";


                                // Name, first name and badge are kept for the duplicate check
                                // below.
                                if (_fieldName == "nom_cli")
                                    nom = _val;
                                if (_fieldName == "prenom_cli")
                                    prenom = _val;
                                if (_fieldName == "badge_cli")
                                    badge = _val;

                            }


                        }
                        catch (Exception _ex)
                        {
                            // The error is logged and the loop goes on to the next field of the
                            // same row.
                            BeltaRo.mySession.Error.WriteError("FrmImport.Finaliser", _ex, false);
                        }

                    }

                    //Calcul du soundex
                    if (_cleNom != -1 && _champs.IndexOf("soundex_cli") == -1)
                    {
                        _champs += "soundex_cli,";
                        _valeurs += BeltaRo.mySession.Cbdd.SqlText(dgvr.Cells[_cleNom].Value.ToString(), 0) + ",";
                    }


                    // need_sync_cli = 1 is appended and closes both lists unless it was mapped;
                    // then the trailing commas are trimmed. For example, mapping nom_cli and
                    // prenom_cli gives INSERT INTO
                    // clients(nom_cli,prenom_cli,soundex_cli,need_sync_cli) VALUES
                    // ('X','Y','X',1).
                    if (_champs.IndexOf("need_sync_cli") == -1)
                    {
                        _champs += "need_sync_cli)";
                        _valeurs += "1)";
                    }

                    else
                    {
                        _champs = _champs.Substring(0, _champs.Length - 1);
                        _valeurs = _valeurs.Substring(0, _valeurs.Length - 1);
                        _champs += ")";
                        _valeurs += ")";
                    }
                    _cde.CommandText = _champs + _valeurs;
                    //Execution de la commande
                    try
                    {
                        // The check queries clients as it is now, including rows inserted earlier
                        // in this loop, so a repeat within the file is skipped too. Name and first
                        // name are compared in upper case; the badge is compared exactly.
                        if (chkDoublons.Checked)
                        {
                            string sql = "";
                            // The name test needs both name and first name to be non-empty; a row
                            // with only a name is checked by badge alone.
                            if (nom != "" && prenom != "")
                            {
                                sql = "SELECT nom_cli FROM Clients WHERE UPPER(nom_cli) = " + BeltaRo.mySession.Cbdd.SqlText(nom, 0).ToUpper() + " AND UPPER (prenom_cli) = " + BeltaRo.mySession.Cbdd.SqlText(prenom, 0).ToUpper();
                                if (BeltaRo.mySession.Cbdd.ExistRow(sql))
                                {
                                    continue;
                                }
                            }
                            if (badge != "")
                            {
                                sql = "SELECT badge_cli FROM Clients WHERE badge_cli = " + BeltaRo.mySession.Cbdd.SqlText(badge, 0);
                                if (BeltaRo.mySession.Cbdd.ExistRow(sql))
                                {
                                    continue;
                                }
                            }
                        }
                        BeltaRo.mySession.Cbdd.ExecuteCommand(_cde);
                        _isModif = true;
                    }
                    catch (Exception _ex)
                    {
                        // A failing insert is logged and the loop continues with the next row.
                        BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.FinaliserImport", "SQL - " + BeltaRo.mySession.Error.GetFullErrorMessage(_ex));
                    }



                }

                DateTime _dtn = DateTime.Now;
                string etb = "Etablissement";
                etb = BeltaRo.mySession.Conf.LocalSettings.GetParameter(etb, "") == "" ? Environment.MachineName : BeltaRo.mySession.Conf.LocalSettings.GetParameter(etb, Environment.MachineName);
                // The last command object is reused; clearing it keeps only the statements set
                // below.
                _cde.Parameters.Clear();
                // need_sync_cli and pays_cli are set to 1 on every client, not only on the
                // imported ones. Creation and update dates are set only where both creation_cli
                // and derniere_visite_cli are NULL.
                _cde.CommandText = "UPDATE clients SET need_sync_cli = 1, pays_cli=1;UPDATE clients SET creation_cli=" + BeltaRo.mySession.Cbdd.SqlDateToSql(_dtn) + ", maj_cli=" + BeltaRo.mySession.Cbdd.SqlDateToSql(_dtn) + " WHERE creation_cli IS NULL AND derniere_visite_cli IS NULL;";
                // Rows with all four fields NULL, or all four empty, are deleted; a row with a mix
                // of NULL and empty strings is kept.
                _cde.CommandText += "DELETE FROM Clients WHERE nom_cli IS NULL AND prenom_cli IS NULL and societe_cli IS NULL AND badge_cli IS NULL;";
                _cde.CommandText += "DELETE FROM Clients WHERE nom_cli ='' AND prenom_cli = '' and societe_cli = ''  AND badge_cli = '';";
                BeltaRo.mySession.Cbdd.ExecuteCommand(_cde);

                _fen.Cacher();
                this.Cursor = Cursors.Default;

                // The message depends only on whether at least one insert succeeded.
                string _strMsg = _isModif ? "La table client a été mise à jour" : "Aucune ligne n'a été ajoutée à la table client";
                _fenetre.ShowMessage(_strMsg, "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);

                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.FinaliserImport", "Le fichier de la table client a été importé");


            }
            catch (Exception ex)
            {
                _fen.Cacher();
                this.Cursor = Cursors.Default;
                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.FinaliserImport", "Erreur - " + ex.Message);
                string _strMsg = "Une erreur est advenue pendant l'importation : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex);
                _fenetre.ShowMessage(_strMsg, "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information); ;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                prgBar.Visible = false;
                lblNbLignes.Text = "";
            }
        }

        /// <summary>
        /// Prepares the grid for FinaliserImport, column by column, rewriting cell values in place.
        /// Activity, civility and group labels become ids (inserting missing labels into their
        /// tables), and phone numbers are trimmed. Then every DateTime or int column of clients has
        /// its values rewritten as parsed text.
        /// </summary>
        private void ConversionTypes()
        {
            BeltaRo.FrmWorking _fen = new BeltaRo.FrmWorking(this);
            _fen.Afficher("Conversion en cours...");
            lblNbLignes.Text = "Conversion de types...";


            // One progress step per grid column; the value goes from 0 to Count - 1.
            prgBar.Maximum = dgvPreview.Columns.Count;
            prgBar.Value = 0;
            prgBar.Visible = true;



            try
            {
                DataTable _DT = new DataTable();
                for (int i = 0; i < dgvPreview.Columns.Count; i++)//Colonne du dgv
                {
                    prgBar.Value = i;
                    // Traitement spécial des activités
                    if (((ComboBox)(panelCols.Controls[i.ToString()])).SelectedIndex > 0)
                    {
                        // The lookup replacements run before the type forcing below, so an
                        // int-typed lookup column already holds ids, with "-1" for unmatched
                        // cells.
                        if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "activite_cli")
                        {
                            CreationActivites(i);
                        }
                        //Telephones
                        if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "tel_cli" ||
                            ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "fax_cli" ||
                            ((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "gsm_cli")
                        {
                            FormatterNumeroTel(i);
                        }

                        //Civilites
                        if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "civilite_cli")
                        {
                            CreationCivilites(i);
                        }

                        //Groupes
                        if (((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString() == "groupe_cli")
                        {
                            CreationGroupes(i);
                        }
                    }


                    DataColumn _dc = new DataColumn();
                    _dc.ColumnName = i.ToString();
                    // Unmapped columns keep their raw text.
                    if (((ComboBox)(panelCols.Controls[i.ToString()])).SelectedIndex <= 0)
                        continue;

                    // Forcer le type de valeur dans le datatable
                    Type _type = dtReference.Columns[((KeyValuePair)((ComboBox)(panelCols.Controls[i.ToString()])).SelectedItem).m_objKey.ToString()].DataType;
                    // Dates that fail to parse are replaced by 1 January 1900, and so are dates
                    // without a year (DateTime.Parse gives them the current one), through the
                    // throw below. FinaliserImport writes NULL for exactly that value, so it
                    // stands for "no date" and must stay in step with the check there.
                    if (_type == typeof(DateTime))
                    {
                        foreach (DataGridViewRow dc in dgvPreview.Rows)  // fait une ligne par ligne de data row
                        {
                            DateTime _dateVal = new DateTime(1900, 1, 1);
                            try
                            {
                                DateTime _dateParsed = DateTime.Parse(dc.Cells[i].Value.ToString());
                                // In the current year, "12/05" parses to this year and the text
                                // holds no two-digit year, so it is stored as 1 January 1900. A
                                // full date written with this year's two or four digits is kept.
                                if (_dateParsed.Year == DateTime.Now.Year && !dc.Cells[i].Value.ToString().Contains(_dateParsed.ToString("yy"))) throw new Exception("Année de naissance non paramétrée");
                                _dateVal = _dateParsed;
                            }
                            catch (Exception ex)
                            {
                                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.ConversionTypes", dgvPreview.Columns[i].Name + "-" + dc.Cells[i].Value.ToString() + " - " + ex.Message + " [Date ignorée]");
                            }

                            // Stored as text in the current culture; FinaliserImport parses it
                            // back with DateTime.TryParse.
                            dc.Cells[i].Value = _dateVal.ToString();

                        }
                    }
                    else if (_type == typeof(int))
                    {
                        foreach (DataGridViewRow dr in dgvPreview.Rows)  // fait une ligne par ligne de data row
                        {
                            int _intval = -1;
                            try
                            {
                                // An empty or non-numeric cell becomes "-1", which FinaliserImport
                                // writes as NULL for int columns.
                                _intval = int.Parse(dr.Cells[i].Value.ToString());
                            }
                            catch (Exception ex)
                            {
                                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.ConversionTypes", dr.Cells[i].Value.ToString() + " - " + ex.Message + " ==> devient -1");

                            }
                            dr.Cells[i].Value = _intval.ToString();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An error stops conversion of the remaining columns, but btnImporter_Click still
                // goes on to FinaliserImport with the grid as it stands.
                BeltaRo.mySession.Journal.WriteJouralLog("FrmImport.CponversionType", "ConversionType - " + ex.Message);
                BeltaRo.mySession.Error.WriteError("FrmIpmort.ConversionTypes", ex, false);

            }
            finally
            {
                // Hides the progress window and bar whether or not conversion completed.
                _fen.Cacher();
                prgBar.Visible = false;
                lblNbLignes.Text = "";

            }

        }

        /// <summary>
        /// Deletes duplicated clients by name and first name, keeping the lowest id. A later row is
        /// removed only when its solde_cli is 0 and its badge_cli is NULL; errors are ignored.
        /// </summary>
        static void UpdateDoublons()
        {
            try
            {
                string _cde = "DELETE c1 FROM clients c1, clients c2 WHERE c1.nom_cli = c2.nom_cli AND c1.prenom_cli = c2.prenom_cli  AND c1.solde_cli = 0 AND c1.badge_cli IS NULL AND c1.id_cli > c2.id_cli";
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(_cde);
            }
            catch { }
        }

        /// <summary>
        /// Attached to FormClosing in the designer and does nothing, so closing the form is never
        /// cancelled here.
        /// </summary>
        private void FrmImport_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
