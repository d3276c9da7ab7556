namespace telroNor
{
    partial class FrmHistoriqueClient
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
            this.components = new System.ComponentModel.Container();
            this.dgvHisto = new System.Windows.Forms.DataGridView();
            this.ctxMenuHis = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxDeleteHis = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvHistoChq = new System.Windows.Forms.DataGridView();
            this.ctxMenuHisChq = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxDeleteChq = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvHistoSms = new System.Windows.Forms.DataGridView();
            this.ctxMenuHisSms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxDeleteSms = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMediasAll = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlChq = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHisto)).BeginInit();
            this.ctxMenuHis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoChq)).BeginInit();
            this.ctxMenuHisChq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoSms)).BeginInit();
            this.ctxMenuHisSms.SuspendLayout();
            this.pnlMediasAll.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlChq.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvHisto
            // 
            this.dgvHisto.AllowUserToAddRows = false;
            this.dgvHisto.AllowUserToDeleteRows = false;
            this.dgvHisto.AllowUserToResizeRows = false;
            this.dgvHisto.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvHisto.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvHisto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHisto.ContextMenuStrip = this.ctxMenuHis;
            this.dgvHisto.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvHisto.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvHisto.Location = new System.Drawing.Point(0, 0);
            this.dgvHisto.Name = "dgvHisto";
            this.dgvHisto.RowHeadersVisible = false;
            this.dgvHisto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHisto.Size = new System.Drawing.Size(674, 254);
            this.dgvHisto.TabIndex = 0;
            this.dgvHisto.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvHisto_CellFormatting);
            this.dgvHisto.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvHisto_CellMouseDown);
            this.dgvHisto.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvHisto_CellPainting);
            // 
            // ctxMenuHis
            // 
            this.ctxMenuHis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxDeleteHis});
            this.ctxMenuHis.Name = "ctxMenuHis";
            this.ctxMenuHis.ShowImageMargin = false;
            this.ctxMenuHis.Size = new System.Drawing.Size(180, 26);
            // 
            // ctxDeleteHis
            // 
            this.ctxDeleteHis.Name = "ctxDeleteHis";
            this.ctxDeleteHis.Size = new System.Drawing.Size(179, 22);
            this.ctxDeleteHis.Text = "Supprimer cet historique";
            this.ctxDeleteHis.Click += new System.EventHandler(this.ctxDeleteHis_Click);
            // 
            // dgvHistoChq
            // 
            this.dgvHistoChq.AllowUserToAddRows = false;
            this.dgvHistoChq.AllowUserToDeleteRows = false;
            this.dgvHistoChq.AllowUserToResizeColumns = false;
            this.dgvHistoChq.AllowUserToResizeRows = false;
            this.dgvHistoChq.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvHistoChq.BackgroundColor = System.Drawing.Color.White;
            this.dgvHistoChq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistoChq.ContextMenuStrip = this.ctxMenuHisChq;
            this.dgvHistoChq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHistoChq.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvHistoChq.Location = new System.Drawing.Point(0, 23);
            this.dgvHistoChq.Name = "dgvHistoChq";
            this.dgvHistoChq.RowHeadersVisible = false;
            this.dgvHistoChq.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistoChq.Size = new System.Drawing.Size(337, 217);
            this.dgvHistoChq.TabIndex = 1;
            this.dgvHistoChq.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvHistoChq_CellMouseDown);
            // 
            // ctxMenuHisChq
            // 
            this.ctxMenuHisChq.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxDeleteChq});
            this.ctxMenuHisChq.Name = "ctxMenuHis";
            this.ctxMenuHisChq.ShowImageMargin = false;
            this.ctxMenuHisChq.Size = new System.Drawing.Size(156, 26);
            // 
            // ctxDeleteChq
            // 
            this.ctxDeleteChq.CheckOnClick = true;
            this.ctxDeleteChq.Name = "ctxDeleteChq";
            this.ctxDeleteChq.Size = new System.Drawing.Size(155, 22);
            this.ctxDeleteChq.Text = "Supprimer ce media";
            this.ctxDeleteChq.Click += new System.EventHandler(this.ctxMenuHisDelete_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Gainsboro;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(337, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Courriers";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Maroon;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(333, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Sms && Mails";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvHistoSms
            // 
            this.dgvHistoSms.AllowUserToAddRows = false;
            this.dgvHistoSms.AllowUserToDeleteRows = false;
            this.dgvHistoSms.AllowUserToResizeColumns = false;
            this.dgvHistoSms.AllowUserToResizeRows = false;
            this.dgvHistoSms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvHistoSms.BackgroundColor = System.Drawing.Color.White;
            this.dgvHistoSms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistoSms.ContextMenuStrip = this.ctxMenuHisSms;
            this.dgvHistoSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHistoSms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvHistoSms.Location = new System.Drawing.Point(0, 23);
            this.dgvHistoSms.Name = "dgvHistoSms";
            this.dgvHistoSms.RowHeadersVisible = false;
            this.dgvHistoSms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistoSms.Size = new System.Drawing.Size(333, 217);
            this.dgvHistoSms.TabIndex = 5;
            this.dgvHistoSms.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvHistoSms_CellMouseDown);
            // 
            // ctxMenuHisSms
            // 
            this.ctxMenuHisSms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxDeleteSms});
            this.ctxMenuHisSms.Name = "ctxMenuHis";
            this.ctxMenuHisSms.ShowImageMargin = false;
            this.ctxMenuHisSms.Size = new System.Drawing.Size(156, 26);
            // 
            // ctxDeleteSms
            // 
            this.ctxDeleteSms.Name = "ctxDeleteSms";
            this.ctxDeleteSms.Size = new System.Drawing.Size(155, 22);
            this.ctxDeleteSms.Text = "Supprimer ce media";
            this.ctxDeleteSms.Click += new System.EventHandler(this.ctxDeleteSms_Click);
            // 
            // pnlMediasAll
            // 
            this.pnlMediasAll.Controls.Add(this.panel1);
            this.pnlMediasAll.Controls.Add(this.splitter1);
            this.pnlMediasAll.Controls.Add(this.pnlChq);
            this.pnlMediasAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMediasAll.Location = new System.Drawing.Point(0, 261);
            this.pnlMediasAll.Name = "pnlMediasAll";
            this.pnlMediasAll.Size = new System.Drawing.Size(674, 240);
            this.pnlMediasAll.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvHistoSms);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(341, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(333, 240);
            this.panel1.TabIndex = 6;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Silver;
            this.splitter1.Location = new System.Drawing.Point(337, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 240);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlChq
            // 
            this.pnlChq.Controls.Add(this.panel2);
            this.pnlChq.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlChq.Location = new System.Drawing.Point(0, 0);
            this.pnlChq.Name = "pnlChq";
            this.pnlChq.Size = new System.Drawing.Size(337, 240);
            this.pnlChq.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvHistoChq);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(337, 240);
            this.panel2.TabIndex = 3;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.Silver;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 254);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(674, 7);
            this.splitter2.TabIndex = 7;
            this.splitter2.TabStop = false;
            // 
            // FrmHistoriqueClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 501);
            this.Controls.Add(this.pnlMediasAll);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.dgvHisto);
            this.Name = "FrmHistoriqueClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historique du client";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHistoriqueClient_FormClosing);
            this.Load += new System.EventHandler(this.FrmHistoriqueClient_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHisto)).EndInit();
            this.ctxMenuHis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoChq)).EndInit();
            this.ctxMenuHisChq.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoSms)).EndInit();
            this.ctxMenuHisSms.ResumeLayout(false);
            this.pnlMediasAll.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlChq.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvHisto;
        private System.Windows.Forms.DataGridView dgvHistoChq;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip ctxMenuHisChq;
        private System.Windows.Forms.ToolStripMenuItem ctxDeleteChq;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgvHistoSms;
        private System.Windows.Forms.ContextMenuStrip ctxMenuHisSms;
        private System.Windows.Forms.ToolStripMenuItem ctxDeleteSms;
        private System.Windows.Forms.ContextMenuStrip ctxMenuHis;
        private System.Windows.Forms.ToolStripMenuItem ctxDeleteHis;
        private System.Windows.Forms.Panel pnlMediasAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlChq;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter2;
    }
}
