/*
 * Wraps an extended WinForms property grid inside a control and lets callers manage its rows by a
 * string key they choose, instead of by position. Every add method first checks the key with
 * FindProperty and returns -1 on a duplicate; otherwise it adds the row, stores the key in the
 * row's Tag and refreshes the grid. The get, set, delete and visibility methods find the row the
 * same way and do nothing when the key is absent. The set methods write both Value and
 * DefaultValue, and the value-changed handler copies an edited value into DefaultValue too. Edits
 * made in the grid are reported outward as tagged text messages that name the row's key.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using PDV4;
namespace PDV4
{
    /// <summary>
    /// Description : User control PDV_PropertyGrid
    /// </summary>
    public partial class PDV_PropertyGrid : PTBUserControl
    {
        //----------------------------------------------------------------------------------------------------------------------------------
        //-- Propriétés
        //----------------------------------------------------------------------------------------------------------------------------------
        PDV4_PropertyGridEx.PropertyGridEx P_PropertyGrid { get; set; }
        //----------------------------------------------------------------------------------------------------------------------------------
        //-- Constructeur
        //----------------------------------------------------------------------------------------------------------------------------------
        public PDV_PropertyGrid()
        {
            // Init des composants visuels graphiques
            this.InitializeComponent();

            SetTabStopCtrl(new Control[] { this.xMe });

            P_PropertyGrid = this.xpropertygrid;

            // Gives the grid an empty custom collection to show before any row is added through
            // Item.
            P_PropertyGrid.SelectedObject = new PDV4_PropertyGridEx.CustomPropertyCollection();

            // Modifications des paramètres du PropertyGrid :
            P_PropertyGrid.ShowCustomProperties = true;  
            P_PropertyGrid.AutoSizeProperties = true; 
            P_PropertyGrid.DocCommentDescription.AutoEllipsis = true;
            P_PropertyGrid.DocCommentDescription.Cursor = System.Windows.Forms.Cursors.Default;
            P_PropertyGrid.DocCommentDescription.TabIndex = 0;
            P_PropertyGrid.DocCommentTitle.Cursor = System.Windows.Forms.Cursors.Default;
            P_PropertyGrid.DocCommentTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            P_PropertyGrid.DocCommentTitle.UseMnemonic = false;
            P_PropertyGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            P_PropertyGrid.PropertySort = System.Windows.Forms.PropertySort.CategorizedAlphabetical;
            P_PropertyGrid.TabIndex = 1;
            // Two removals at the same index take out the fourth and fifth items of the original
            // toolbar. After the first RemoveAt(3), the former fifth item moves down to index 3,
            // so the strip must hold at least five items here.
            P_PropertyGrid.ToolStrip.Items.RemoveAt(3); // suppression.
            P_PropertyGrid.ToolStrip.Items.RemoveAt(3); // suppression.
            P_PropertyGrid.ToolStrip.AccessibleName = "ToolBar";
            P_PropertyGrid.ToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            P_PropertyGrid.ToolStrip.AllowMerge = false;
            P_PropertyGrid.ToolStrip.AutoSize = false;
            P_PropertyGrid.ToolStrip.CanOverflow = false;
            P_PropertyGrid.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            P_PropertyGrid.ToolStrip.Name = "";
            P_PropertyGrid.ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
            P_PropertyGrid.ToolStrip.TabIndex = 0;
            P_PropertyGrid.ToolStrip.TabStop = false;
            P_PropertyGrid.ToolStrip.Text = "PropertyGridToolBar";

            // Evenements : 
            P_PropertyGrid.PropertyValueChanged +=new System.Windows.Forms.PropertyValueChangedEventHandler(P_PropertyGrid_PropertyValueChanged);

        }
        //----------------------------------------------------------------------------------------------------------------------------------
        //-- Méthodes
        //----------------------------------------------------------------------------------------------------------------------------------
        public int FindProperty(string sKey)
        {
            // Linear scan comparing each row's Tag text with the key, so lookup cost grows with
            // the row count. The add methods refuse duplicate keys, so at most one row added
            // through them can match, and the first match is returned.
            for (int i = 0; i < P_PropertyGrid.Item.Count; ++i)
            {
                if (P_PropertyGrid.Item[i].Tag.ToString() == sKey)
                {
                    return i;
                }
            }

            // -1 means no row carries the key; callers test either i >= 0 or != -1.
            return -1;
        }

        public string PDV_GetPropertyValue(string sKey)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                // The value is turned into text with ToString, so an int row holding 5 gives "5",
                // and a double's text follows the current culture (2.5 may read "2,5").
                return P_PropertyGrid.Item[i].Value.ToString();

            }

            // An empty string comes back when the key is unknown, so callers can't tell that apart
            // from a row whose value text is empty.
            return "";
        }

        public void PDV_DeleteAllProperties()
        {
            // Clearing the rows also drops their Tag keys, so every key can be added again
            // afterwards.
            P_PropertyGrid.Item.Clear();
        }

        public void PDV_DeleteProperty(string sKey)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                // Removing a row shifts the index of each later row down by one, so indices
                // returned earlier by the add methods go stale; key lookups are unaffected.
                P_PropertyGrid.Item.RemoveAt(i);
            }

        }

        public void PDV_SetPropertyVisible(string sKey, bool bVisible)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                P_PropertyGrid.Item[i].Visible = bVisible;
                // Refresh makes the grid redraw so the row appears or disappears at once.
                P_PropertyGrid.Refresh();
            }

        }

        public int PDV_AddPropertyString(string sKey, string sText, string sValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }

            int i = P_PropertyGrid.Item.Add(sText, sValue, false, sGroup, sDescription, true);

            // Item.Add takes no key, so the key is stored in Tag right after the add; FindProperty
            // and the event handlers rely on it.
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();

            // Also tags the currently selected grid row with the key, when the row selected
            // after the refresh carries the new text.
            if (P_PropertyGrid.SelectedGridItem != null && P_PropertyGrid.SelectedGridItem.Label == sText)
            {
                P_PropertyGrid.SelectedGridItem.Tag = sKey;
            }

            // The returned index stays valid only until a row before it is deleted.
            return i;
        }

        public void PDV_SetPropertyStringValue(string sKey, string sValue)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                P_PropertyGrid.Item[i].Value = sValue;
                // Writing DefaultValue together with Value keeps the two equal, just as the
                // value-changed handler does after an edit in the grid.
                P_PropertyGrid.Item[i].DefaultValue = sValue;
                P_PropertyGrid.Refresh();
            }
        }

        public int PDV_AddPropertyDdlbString(string sKey, string sText, string sValue, String[] sDdlbValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, sValue, false, sGroup, sDescription, true);
            // The string array becomes the row's drop-down choices.
            P_PropertyGrid.Item[i].Choices = new PDV4_PropertyGridEx.CustomChoices(sDdlbValue, true);
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        public int PDV_AddPropertyFolder(string sKey, string sText, string sValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }

            int i = P_PropertyGrid.Item.Add(sText, sValue, false, sGroup, sDescription, true);
            // Clicking the row runs P_PropertyGrid_OnClickFolder, which opens a folder browser
            // instead of plain text editing.
            P_PropertyGrid.Item[i].OnClick = new PDV4_PropertyGridEx.UICustomEventEditor.OnClick(P_PropertyGrid_OnClickFolder);
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();

            return i;
        }

        private object P_PropertyGrid_OnClickFolder(object s, EventArgs e)
        {
            int i = -1;
            string sKey = "";
            string sFolder = "";
            for (int j = 0; j < P_PropertyGrid.Item.Count; ++j)
            {
                // The row is found by matching its Name with the label of the selected grid item,
                // not by key, so if two rows share display text the first one is used.
                if (P_PropertyGrid.Item[j].Name == P_PropertyGrid.SelectedGridItem.Label)
                {
                    i = j;
                    sKey = P_PropertyGrid.Item[j].Tag.ToString();
                    sFolder = P_PropertyGrid.Item[j].Value.ToString();                    
                    break;
                }                
            }

            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog opens at the folder currently stored in the row.
            dlg.SelectedPath = sFolder;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the chosen path replaces both Value and DefaultValue, keeping them equal.
                P_PropertyGrid.Item[i].Value = dlg.SelectedPath;
                P_PropertyGrid.Item[i].DefaultValue = dlg.SelectedPath;
                return dlg.SelectedPath;
            }
            else
            {
                // On cancel the row's previous folder text is returned unchanged.
                return sFolder;
            }

        }

        public int PDV_AddPropertyPath(string sKey, string sText, string sValue, string sGroup, string sDescription, string sFilter)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, sValue, false, sGroup, sDescription, true);
            // Gives the row a file-open editor that uses sFilter as its file-type filter.
            P_PropertyGrid.Item[i].UseFileNameEditor = true;
            P_PropertyGrid.Item[i].FileNameDialogType = PDV4_PropertyGridEx.UIFilenameEditor.FileDialogType.LoadFileDialog;
            P_PropertyGrid.Item[i].FileNameFilter = sFilter;
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        public int PDV_AddPropertyInt(string sKey, string sText, int iValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            // The value is passed as an int, so the row holds an int and its later edits come back
            // as ints.
            int i = P_PropertyGrid.Item.Add(sText, iValue, false, sGroup, sDescription, true);
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        public void PDV_SetPropertyIntValue(string sKey, int iValue)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                P_PropertyGrid.Item[i].Value = iValue;
                P_PropertyGrid.Item[i].DefaultValue = iValue;
                P_PropertyGrid.Refresh();

            }

        }

        public int AddPropertyDdlbInt(string sKey, string sText, int iValue, int[] iDdlbValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, iValue, false, sGroup, sDescription, true);
            // Attaches the int array as the row's drop-down choices, in the same way as the string
            // version.
            P_PropertyGrid.Item[i].Choices = new PDV4_PropertyGridEx.CustomChoices(iDdlbValue, true);
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        public int PDV_AddPropertyDouble(string sKey, string sText, double dValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, dValue, false, sGroup, sDescription, true);
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        public void PDV_SetPropertyDoubleValue(string sKey, double dValue)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                P_PropertyGrid.Item[i].Value = dValue;
                P_PropertyGrid.Item[i].DefaultValue = dValue;
                P_PropertyGrid.Refresh();

            }

        }

        public int AddPropertyDdlbDouble(string sKey, string sText, double dValue, double[] dDdlbValue, string sGroup, string sDescription)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, dValue, false, sGroup, sDescription, true);
            // Attaches the double array as the row's drop-down choices.
            P_PropertyGrid.Item[i].Choices = new PDV4_PropertyGridEx.CustomChoices(dDdlbValue, true);
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        public int PDV_AddPropertyColor(string sKey, string sText, System.Windows.Media.Color crValue, string sGroup, string sDescription)
        {
        
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, crValue, false, sGroup, sDescription, true);

            // The color row is marked browsable, and its label style is set to lsTypeName.
            P_PropertyGrid.Item[i].IsBrowsable = true;
            P_PropertyGrid.Item[i].BrowsableLabelStyle = PDV4_PropertyGridEx.BrowsableTypeConverter.LabelStyle.lsTypeName;
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
        return i;
    }

        public void PDV_SetPropertyColorValue(string sKey, System.Windows.Media.Color crValue)
        {
            int i = FindProperty(sKey);
            if (i >= 0)
            {
                P_PropertyGrid.Item[i].Value = crValue;
                P_PropertyGrid.Item[i].DefaultValue = crValue;
                P_PropertyGrid.Refresh();

            }
        }

        public int PDV_AddPropertyPassword(string sKey, string sText, string sValue, string sGroup, string sDescription, string sFilter)
        {
            if (FindProperty(sKey) != -1)
            {
                return -1;
            }
            int i = P_PropertyGrid.Item.Add(sText, sValue, false, sGroup, sDescription, true);
            // The row's value is shown masked.
            P_PropertyGrid.Item[i].IsPassword = true;
            P_PropertyGrid.Item[i].Tag = sKey;
            P_PropertyGrid.Refresh();
            return i;
        }

        private void P_PropertyGrid_Click(object sender, EventArgs e)
        {
            string sKey = "";
            for (int j = 0; j < P_PropertyGrid.Item.Count; ++j)
            {
                // Uses the same Name-to-label match as the folder click, so the key stays empty
                // when no row matches.
                if (P_PropertyGrid.Item[j].Name == P_PropertyGrid.SelectedGridItem.Label)
                {
                    sKey = P_PropertyGrid.Item[j].Tag.ToString();
                    string sValue = P_PropertyGrid.Item[j].Value.ToString();
                    
                    break;
                }
            }

            // Sends the event name and key; an empty Key element means no row matched the
            // selection.
            PowerbuilderNotify("<Event>PropertySpecialClick</Event>" +
                               "<Key>" + sKey + "</Key>");
        }

        private void P_PropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {          
            string sKey = "";
            for (int j = 0; j < P_PropertyGrid.Item.Count; j++)
            {
                // Only visible rows are checked, so a hidden row with the same text as the edited
                // one is skipped.
                if (P_PropertyGrid.Item[j].Visible  && (P_PropertyGrid.Item[j].Name == e.ChangedItem.Label))
                {
                    sKey = P_PropertyGrid.Item[j].Tag.ToString();
                    // The edited value becomes the new DefaultValue, matching what the set methods
                    // do.
                    P_PropertyGrid.Item[j].DefaultValue = e.ChangedItem.Value;                    
                    break;
                }
            }
            // Both values are sent as ToString text. For example, an int row edited from 3 to 7
            // sends <OldValue>3</OldValue><NewValue>7</NewValue>, together with the row's key.
            PowerbuilderNotify("<Event>PropertyValueChanged</Event>" +
                               "<Key>" + sKey + "</Key>" +
                               "<OldValue>" + e.OldValue.ToString() + "</OldValue>" +
                               "<NewValue>" + e.ChangedItem.Value.ToString() + "</NewValue>");
        }

    }
}
