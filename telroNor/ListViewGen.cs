/*
 * Sets up ListView controls as detail grids and sorts them by a clicked column. InitListView
 * clears a list and switches it to details view with clickable headers and single full-row
 * selection. ListViewSort is meant for a ColumnClick handler. It flips the list's Sorting and
 * installs a ListViewItemComparer for that column, which compares subitem text as a string,
 * decimal or date according to a per-column type array. SetWidthOfLastColumn stretches the final
 * column over the width that is left.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace telroNor
{
  public class ListViewGen
  {
    public enum ListViewTypeSort
        {
            String,
            Decimal,
            Date
        }
    public static void InitListView(ListView lst)
    {
      lst.Columns.Clear();
      lst.Items.Clear();
      lst.HeaderStyle = ColumnHeaderStyle.Clickable;
      lst.HideSelection = false;
      lst.MultiSelect = false;
      lst.FullRowSelect = true;
      lst.GridLines = true;
      lst.View = View.Details;
      lst.CheckBoxes = false;
      lst.Tag = SortOrder.Descending;
    }

    
        public static void ListViewSort(ListView lvw, ListViewTypeSort[] tbType, System.Windows.Forms.ColumnClickEventArgs e )
        {
            // Any state other than Ascending, including None on a fresh list, becomes Ascending.
            // The first click on a column therefore sorts ascending and the next one descending.
            lvw.Sorting = lvw.Sorting == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            // The comparer receives the new direction and applies it itself. tbType needs an entry
            // for every column that can be clicked.
            lvw.ListViewItemSorter = new ListViewItemComparer(e.Column, tbType, lvw.Sorting);
            lvw.Sort();
        }
        public static void SetWidthOfLastColumn(ListView lstView)
        {
            try
            {
                // Ajustement largeur deniere colonne
                int TotWidth = 0;
                for (int x = 0; x < lstView.Columns.Count - 1; x++)
                {
                    ColumnHeader c = lstView.Columns[x];
                    TotWidth += c.Width;
                }
                // The last column gets the list width minus the other columns and a fixed 35. For
                // example, a list 600 wide with columns of 200 and 150 gives the last column 215.
                TotWidth = lstView.Width - TotWidth - 35;
                lstView.Columns[lstView.Columns.Count - 1].Width = TotWidth;
            }
            catch
            {
            }

        }
    
      }

public class ListViewItemComparer : System.Collections.IComparer
    {
        private int _col;
        private SortOrder _modesort;
        private ListViewGen.ListViewTypeSort[] _tbtype;
        public ListViewItemComparer(int column, ListViewGen.ListViewTypeSort[] TbType, System.Windows.Forms.SortOrder sort)
        {
            _col = column;
            _modesort = sort;
            _tbtype = TbType;
        }
        public int Compare(object x, object y)
        {
            // The result stays -1 when the column has no type entry or a value fails to convert,
            // so such pairs report x before y.
            int returnVal = -1;
            string s1 = ((ListViewItem)x).SubItems[_col].Text;
            string s2 = ((ListViewItem)y).SubItems[_col].Text;
            try
            {
                switch (_tbtype[_col])
                {
                    case ListViewGen.ListViewTypeSort.String:
                        if (_modesort == System.Windows.Forms.SortOrder.Ascending)
                        { returnVal = String.Compare(s1, s2); }
                        else
                        {
                            returnVal = -String.Compare(s1, s2);
                        }

                        break;
                    case ListViewGen.ListViewTypeSort.Decimal:
                        // Blank cells count as zero, so "" and "0" sort together.
                        if (s1 == "") s1 = "0";
                        if (s2 == "") s2 = "0";
                        if (_modesort == System.Windows.Forms.SortOrder.Ascending)
                            returnVal = Decimal.Compare(System.Convert.ToDecimal(s1), System.Convert.ToDecimal(s2));
                        else
                            returnVal = Decimal.Compare(System.Convert.ToDecimal(s2), System.Convert.ToDecimal(s1));

                        break;
                    case ListViewGen.ListViewTypeSort.Date:
                        // A blank date cell has no default here, so it throws into the catch.
                        if (_modesort == System.Windows.Forms.SortOrder.Ascending)
                            returnVal = DateTime.Compare(System.Convert.ToDateTime(s1), System.Convert.ToDateTime(s2));
                        else
                            returnVal = DateTime.Compare(System.Convert.ToDateTime(s2), System.Convert.ToDateTime(s1));

                        break;
                }
            }
          catch (Exception Err)
          {
              // The failure is written through Error under "Common.Compare", and sorting goes on
              // with the -1 result.
              Error oErr = new Error("Errors");
            oErr.WriteError("Common.Compare",Err, false);
          }
            return returnVal;
        }
    }

}
