namespace ControleConfigWO
{
    partial class FrmChampFusion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.treeChampsFusion = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeChampsFusion
            // 
            this.treeChampsFusion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeChampsFusion.ForeColor = System.Drawing.Color.RoyalBlue;
            this.treeChampsFusion.Location = new System.Drawing.Point(12, 12);
            this.treeChampsFusion.Name = "treeChampsFusion";
            this.treeChampsFusion.Size = new System.Drawing.Size(268, 473);
            this.treeChampsFusion.TabIndex = 0;
            this.treeChampsFusion.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeChampsFusion_ItemDrag);
            this.treeChampsFusion.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeChampsFusion_DragEnter);
            // 
            // FrmChampFusion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 497);
            this.Controls.Add(this.treeChampsFusion);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChampFusion";
            this.Text = "Champs de fusion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmChampFusion_FormClosing);
            this.Load += new System.EventHandler(this.FrmChampFusion_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeChampsFusion;
    }
}
