/*
 * Builds one input per configured custom column of the Clients table, shows a client's values,
 * tracks edits and writes them back. CreerChampsPersos must run first: it fills _champs and then
 * calls DisplayChampsPersos, which records the loaded values in _valeurs as strings. HasChanged
 * compares what the controls show against _valeurs, and SaveChampsPersos runs one UPDATE and then
 * resets _valeurs to the saved contents, so HasChanged turns false after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace ControleChampsPersos
{
    /// <summary>
    /// Champs personnalisés de la fiche client : une zone par colonne perso_*_cli de la table Clients
    /// (mySession.Conf.ChampsPersos : colonne, libellé), case à cocher pour une colonne bit.
    /// </summary>
    public class ControleChampsPersos : UserControl
    {
        /// <summary>
        /// Column name to its input control, in the order of mySession.Conf.ChampsPersos.
        /// </summary>
        private Dictionary<string, Control> _champs = new Dictionary<string, Control>();
        /// <summary>
        /// Last loaded or saved value of each column as a string, "1" or "0" for check boxes; the
        /// baseline for HasChanged.
        /// </summary>
        private Dictionary<string, string> _valeurs = new Dictionary<string, string>();

        public ControleChampsPersos()
        {
            this.AutoScroll = true;
        }

        /// <summary>
        /// Vrai si une valeur affichée a été modifiée depuis DisplayChampsPersos
        /// </summary>
        public bool HasChanged
        {
            get
            {
                foreach (KeyValuePair<string, Control> champ in _champs)
                {
                    string valeur;
                    // A column with no loaded value compares against "0" for a check box and ""
                    // for text, which is what DisplayChampsPersos shows in that case.
                    if (!_valeurs.TryGetValue(champ.Key, out valeur)) valeur = Valeur(champ.Value is CheckBox ? (object)false : "");
                    if (ValeurControle(champ.Value) != valeur) return true;
                }
                return false;
            }
        }

        private static string Valeur(object o)
        {
            // Booleans become "1" or "0"; other values use ToString, and a DBNull reads as "".
            return o is bool ? ((bool)o ? "1" : "0") : o.ToString();
        }

        private static string ValeurControle(Control ctl)
        {
            return ctl is CheckBox ? Valeur(((CheckBox)ctl).Checked) : ctl.Text;
        }

        /// <summary>
        /// Crée les zones de saisie et affiche les valeurs du client (vides si null).
        /// Rend faux s'il n'y a aucun champ personnalisé.
        /// </summary>
        public bool CreerChampsPersos(Client client)
        {
            // Clears the previous inputs first; with no configured field it returns false and
            // leaves the control empty.
            this.Controls.Clear();
            _champs.Clear();
            if (mySession.Conf.ChampsPersos.Count == 0) return false;

            List<string> cols = new List<string>();
            foreach (KeyValuePair<string, string> champ in mySession.Conf.ChampsPersos) cols.Add(champ.Key);
            // TOP 0 returns no rows but gives the column types, used below to choose between check
            // box and text box.
            DataTable dtSchema = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT TOP 0 [" + string.Join("], [", cols) + "] FROM Clients");

            // Rows are 28 pixels apart starting at 3: three fields end with y 87 and a height of
            // 90.
            int y = 3;
            foreach (KeyValuePair<string, string> champ in mySession.Conf.ChampsPersos)
            {
                // An empty label falls back to the column name.
                string libelle = champ.Value == "" ? champ.Key : champ.Value;
                Control ctl;
                // A bit column reads as bool; a missing schema or column gives a text box.
                if (dtSchema != null && dtSchema.Columns.Contains(champ.Key) && dtSchema.Columns[champ.Key].DataType == typeof(bool))
                {
                    ctl = new CheckBox();
                    ctl.Text = libelle;
                    ctl.Location = new Point(3, y);
                    ctl.Width = 345;
                }
                else
                {
                    Label lbl = new Label();
                    lbl.Text = libelle;
                    lbl.Location = new Point(3, y + 3);
                    lbl.Size = new Size(150, 22);
                    this.Controls.Add(lbl);
                    ctl = new TextBox();
                    ctl.Location = new Point(158, y);
                    ctl.Width = 190;
                }
                ctl.Name = champ.Key;
                this.Controls.Add(ctl);
                _champs.Add(champ.Key, ctl);
                y += 28;
            }
            this.Height = y + 3;
            DisplayChampsPersos(client);
            return true;
        }

        /// <summary>
        /// Affiche les valeurs des champs personnalisés du client
        /// </summary>
        public void DisplayChampsPersos(Client client)
        {
            _valeurs.Clear();
            try
            {
                // With no client or no field nothing is queried, so _valeurs stays empty and every
                // input is cleared below.
                if (client != null && _champs.Count > 0)
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT [" + string.Join("], [", _champs.Keys) + "] FROM Clients WHERE id_cli = @id"))
                    {
                        cmd.Parameters.AddWithValue("@id", client.Code);
                        DataTable dt = mySession.Cbdd.GetDataTableFromCommand(cmd);
                        if (dt != null && dt.Rows.Count > 0)
                            foreach (string col in _champs.Keys)
                                _valeurs[col] = Valeur(dt.Rows[0][col]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Read errors are logged, and the inputs are still refreshed from whatever was
                // loaded.
                mySession.Error.WriteError("ControleChampsPersos.DisplayChampsPersos", ex, false);
            }
            foreach (KeyValuePair<string, Control> champ in _champs)
            {
                string valeur;
                // A missing value clears the text box and unchecks the check box.
                if (!_valeurs.TryGetValue(champ.Key, out valeur)) valeur = "";
                if (champ.Value is CheckBox)
                    ((CheckBox)champ.Value).Checked = valeur == "1";
                else
                    champ.Value.Text = valeur;
            }
        }

        /// <summary>
        /// Enregistre les champs personnalisés du client
        /// </summary>
        public void SaveChampsPersos(Client client)
        {
            if (client == null || _champs.Count == 0) return;
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string set = "";
                    int i = 0;
                    foreach (KeyValuePair<string, Control> champ in _champs)
                    {
                        // Parameters are numbered in _champs order: two fields a and b give
                        // "UPDATE Clients SET [a] = @p0, [b] = @p1, need_sync_cli = 1 WHERE id_cli
                        // = @id"; need_sync_cli closes the trailing comma.
                        set += "[" + champ.Key + "] = @p" + i + ", ";
                        // An emptied text box is saved as NULL, which reloads as "" through
                        // Valeur.
                        object valeur = champ.Value is CheckBox ? (object)((CheckBox)champ.Value).Checked
                            : champ.Value.Text == "" ? (object)DBNull.Value : champ.Value.Text;
                        cmd.Parameters.AddWithValue("@p" + i, valeur);
                        i++;
                    }
                    cmd.Parameters.AddWithValue("@id", client.Code);
                    cmd.CommandText = "UPDATE Clients SET " + set + "need_sync_cli = 1 WHERE id_cli = @id";
                    mySession.Cbdd.ExecuteCommand(cmd);
                }
                // Reached only after the update succeeds; after an exception _valeurs is
                // unchanged, so HasChanged stays true.
                foreach (KeyValuePair<string, Control> champ in _champs)
                    _valeurs[champ.Key] = ValeurControle(champ.Value);
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("ControleChampsPersos.SaveChampsPersos", ex, true);
            }
        }
    }
}
