/*
 * Fills a tree with merge fields and lets the user drag any field out as its placeholder text. The
 * constructor adds one child node for each column of the clients table, plus three fixed gift
 * fields. Dragging a node sends its Tag string as text. Form settings are read on load and written
 * on closing through the same Fenetres instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BeltaRo;


namespace ControleConfigWO
{
    public partial class FrmChampFusion : Form
    {
        #region DECLARATIONS
        Fenetres _fenetre;
        #endregion
        #region CONSTRUCTEUR
        public FrmChampFusion()
        {
            InitializeComponent();
            _fenetre = new Fenetres(this);


            treeChampsFusion.Nodes.Add("Fiche Client");
            // Only the column list is used, never the row values.
            string req = "SELECT TOP 1 * FROM clients";
            DataTable tClient = mySession.Cbdd.GetDataTableEnvenEmpty(req);
            foreach (DataColumn col in tClient.Columns)
            {
                
                
                TreeNode tn = new TreeNode(col.ColumnName);
                // The Tag holds the placeholder that a drag sends; for example, a column named nom
                // gives "[@nom@]".
                tn.Tag = "[@" + col.ColumnName + "@]";
                treeChampsFusion.Nodes[0].Nodes.Add(tn);
                
            }
            #region AUTRES CHAMPS DE FUSION

            TreeNode tnCadeau = new TreeNode("Cadeau");
            tnCadeau.Tag = "[@lib_kdo@]";
            TreeNode tnExpire = new TreeNode("Expiration chéque");
            tnExpire.Tag = "[@expire_le@]";
            TreeNode tnVal = new TreeNode("Valeur chéque");
            tnVal.Tag = "[@val_kdo@]";
            // These extra fields sit under the same root as the client columns, so Nodes[0] must
            // stay the "Fiche Client" node.
            treeChampsFusion.Nodes[0].Nodes.Add(tnCadeau);
            treeChampsFusion.Nodes[0].Nodes.Add(tnExpire);
            treeChampsFusion.Nodes[0].Nodes.Add(tnVal);


            #endregion
            treeChampsFusion.ExpandAll();
        }
        #endregion
        #region EVENEMENTS
        private void treeChampsFusion_DragEnter(object sender, DragEventArgs e)
        {
            // Text data gets the Move effect and any other data gets None.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }
        private void treeChampsFusion_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = (TreeNode)e.Item;
            // The "Fiche Client" root has no Tag, so dragging it starts nothing.
            if (node.Tag == null)
                return;
            DoDragDrop(node.Tag.ToString(), DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void FrmChampFusion_FormClosing(object sender, FormClosingEventArgs e)
        {
            _fenetre.SetFormSettings();
        }

        private void FrmChampFusion_Load(object sender, EventArgs e)
        {
            _fenetre.GetFormSettings();
        }
        #endregion
    }
}
