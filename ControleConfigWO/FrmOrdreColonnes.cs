/*
 * Lets the user reorder the client list columns, read from the ordre_colonnes setting or, when it
 * is empty, from champs_visibles, both as comma-separated names. Monter and Descendre move the
 * selected entry one place; Valider writes the order into Tag and returns OK, while Annuler
 * returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeltaRo;

namespace ControleConfigWO
{
    /// <summary>
    /// Ordre des colonnes de la liste des clients (colonnes de champs_visibles).
    /// Tag = les colonnes dans l'ordre choisi, séparées par des virgules.
    /// </summary>
    public partial class FrmOrdreColonnes : Form
    {
        public FrmOrdreColonnes()
        {
            InitializeComponent();
            string ordre = mySession.Conf.LocalSettings.GetParameter("ordre_colonnes", "");
            if (ordre == "") ordre = mySession.Conf.LocalSettings.GetParameter("champs_visibles", "");
            // Spaces and blank entries are dropped, so "a, ,b" lists a and b.
            foreach (string col in ordre.Split(','))
                if (col.Trim() != "") lstColonnes.Items.Add(col.Trim());
        }

        private void Deplacer(int sens)
        {
            int idx = lstColonnes.SelectedIndex;
            // With nothing selected, or a move past either end, nothing happens: index 0 with sens
            // -1 is ignored.
            if (idx < 0 || idx + sens < 0 || idx + sens >= lstColonnes.Items.Count) return;
            object item = lstColonnes.Items[idx];
            lstColonnes.Items.RemoveAt(idx);
            lstColonnes.Items.Insert(idx + sens, item);
            // Reselecting the moved item lets repeated clicks keep moving it.
            lstColonnes.SelectedIndex = idx + sens;
        }

        private void btMonter_Click(object sender, EventArgs e)
        {
            Deplacer(-1);
        }

        private void btDescendre_Click(object sender, EventArgs e)
        {
            Deplacer(1);
        }

        private void btValider_Click(object sender, EventArgs e)
        {
            List<string> cols = new List<string>();
            foreach (object item in lstColonnes.Items) cols.Add(item.ToString());
            this.Tag = string.Join(",", cols.ToArray());
            // Setting DialogResult closes a modal dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
