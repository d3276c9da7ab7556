/*
 * Configures WinForms ListViews as single-selection, full-row detail grids and sorts them by a
 * clicked column through a comparer that reads each column's declared kind. A caller runs
 * InitListView once and passes each column-click event to ListViewSort, along with one
 * ListViewTypeSort entry per column. ListViewSort builds a ListViewItemComparer for that column
 * and direction, and the comparer applies the direction itself by swapping or negating its
 * comparisons. SetWidthOfLastColumn stretches the final column to fill the control.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace BeltaRo
{
    public class ListViewGen
    {
        /// <summary>
        /// Type de trie des informations
        /// </summary>
        public enum ListViewTypeSort
        {
            String,
            Decimal,
            Date
        } 
        
        /// <summary>
        /// Construction & initialisation des contrôles
        /// </summary>
        /// <param name="lst">ListView</param>
        public static void InitListView(ListView lst)
        {
            // Columns and items are emptied, so the caller rebuilds them after these settings.
            lst.Columns.Clear();
            lst.Items.Clear();
            lst.HeaderStyle = ColumnHeaderStyle.Clickable;
            lst.HideSelection = false;
            lst.MultiSelect = false;
            lst.FullRowSelect = true;
            lst.GridLines = true;
            lst.View = View.Details;
            lst.CheckBoxes = false;
            // The starting order is stored in Tag rather than in Sorting, so it has no effect on
            // the first toggle in ListViewSort.
            lst.Tag = SortOrder.Descending;
        }

        /// <summary>
        /// Tri des colonnes: clic sur l'en tête des colonnes
        /// </summary>
        /// <param name="lvw">ListView</param>
        /// <param name="tbType">Tableau des types Listview.Listview_Type_sort</param>
        /// <param name="e"></param>
        public static void ListViewSort(ListView lvw, ListViewGen.ListViewTypeSort[] tbType, ColumnClickEventArgs e)
        {
            // Each click flips the order. Anything other than Ascending, including the initial
            // None, becomes Ascending, so the first click sorts ascending. The order belongs to
            // the control, not to a column, so clicking a different column also flips it.
            lvw.Sorting = (lvw.Sorting == System.Windows.Forms.SortOrder.Ascending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending);
            // tbType is indexed like the columns and needs an entry for every column that can be
            // clicked.
            lvw.ListViewItemSorter = new ListViewItemComparer(e.Column, tbType, lvw.Sorting);
            lvw.Sort();
        }

        /// <summary>
        /// Agrandi la dernière colonne pour rendre homogène la taille de la ListView avec l'écran
        /// </summary>
        /// <param name="lstView"></param>
        public static void SetWidthOfLastColumn(ListView lstView)
        {
            // With no columns, indexing column -1 throws, and the empty catch leaves the control
            // unchanged.
            try
            {
                int width = 0;
                for (int i = 0; i < lstView.Columns.Count - 1; i++)
                {
                    ColumnHeader col = lstView.Columns[i];
                    width += col.Width;
                }
                // The last column gets whatever the other columns leave, minus a 35-pixel margin:
                // a 500-wide control with columns of 100 and 150 gives 500 - 250 - 35 = 215.
                width = lstView.Width - width - 35;
                lstView.Columns[lstView.Columns.Count - 1].Width = width;
            }
            catch { }
        }
    }

    /// <summary>
    /// Orders two ListViewItems by the text of one subitem, parsed according to that column's
    /// ListViewTypeSort.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int _col;
        private System.Windows.Forms.SortOrder _modesort;
        private ListViewGen.ListViewTypeSort[] _tbtype;
        public ListViewItemComparer(int column, ListViewGen.ListViewTypeSort[] TbType, System.Windows.Forms.SortOrder sort)
        {
            this._col = column;
            this._modesort = sort;
            this._tbtype = TbType;
        }

        public int Compare(object x, object y)
        {
            // Stays -1 when any step throws, such as unparsable text or a column index beyond the
            // subitems or the type array.
            int returnVal = -1;
            try
            {
                String TextOne = ((System.Windows.Forms.ListViewItem)x).SubItems[this._col].Text;
                String TextTwo = ((System.Windows.Forms.ListViewItem)y).SubItems[this._col].Text;
                switch (this._tbtype[this._col])
                {
                    case ListViewGen.ListViewTypeSort.Decimal:
                        // Empty cells count as zero, so in descending order "" is compared to "3"
                        // as 0 against 3 and lands after it.
                        if (TextOne == "") TextOne = "0";
                        if (TextTwo == "") TextTwo = "0";
                        if (_modesort == System.Windows.Forms.SortOrder.Ascending)
                            returnVal = Convert.ToDecimal(TextOne).CompareTo(Convert.ToDecimal(TextTwo));
                        else
                            returnVal = Convert.ToDecimal(TextTwo).CompareTo(Convert.ToDecimal(TextOne));
                        break;
                    case ListViewGen.ListViewTypeSort.Date:
                        // Dates get no empty-text substitution, so an empty cell throws and the
                        // pair is given -1.
                        if (_modesort == System.Windows.Forms.SortOrder.Ascending)
                            returnVal = Convert.ToDateTime(TextOne).CompareTo(Convert.ToDateTime(TextTwo));
                        else
                            returnVal = Convert.ToDateTime(TextTwo).CompareTo(Convert.ToDateTime(TextOne));
                        break;
                    case ListViewGen.ListViewTypeSort.String:
                        // The string comparison is culture-sensitive, and descending order negates
                        // it instead of swapping the arguments.
                        if (_modesort == System.Windows.Forms.SortOrder.Ascending)
                            returnVal = string.Compare(TextOne, TextTwo);
                        else
                            returnVal = -string.Compare(TextOne, TextTwo);
                        break;
                }
            }
            catch (Exception exp)
            {
                // Failures are written to the error log under "Common.Compare", and sorting
                // continues with the default result.
                Error Err = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
                Err.WriteError("Common.Compare", exp, false);
            }
            return returnVal;
        } 
    }
}
