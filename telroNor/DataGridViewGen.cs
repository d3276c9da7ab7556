/*
 * On a right mouse click, replaces the grid's current selection with the clicked row.
 */
using System.Windows.Forms;

namespace telroNor
{
  public class DataGridViewGen
  {
    public static void SelectRowRightClick(DataGridView Dgv, DataGridViewCellMouseEventArgs e)
    {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    Dgv.ClearSelection();
                    // A header click gives RowIndex -1, which throws here and is swallowed by the
                    // empty catch.
                    Dgv.Rows[e.RowIndex].Selected = true;
                }
                catch { }
            }
    }

  }
}
