namespace VelsaVo
{
    partial class frmPrincipale
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbPortaCOM = new System.Windows.Forms.ToolStripLabel();
            this.cmbPortaCOM = new System.Windows.Forms.ToolStripComboBox();
            this.btnConnetti = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSalvaJPEG = new System.Windows.Forms.ToolStripButton();
            this.btnSalvaCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbPortaCOM,
            this.cmbPortaCOM,
            this.btnConnetti,
            this.toolStripSeparator1,
            this.btnSalvaJPEG,
            this.btnSalvaCSV});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1184, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // lbPortaCOM
            // 
            this.lbPortaCOM.Name = "lbPortaCOM";
            this.lbPortaCOM.Text = "Porta COM:";
            // 
            // cmbPortaCOM
            // 
            this.cmbPortaCOM.AutoSize = false;
            this.cmbPortaCOM.Name = "cmbPortaCOM";
            this.cmbPortaCOM.Size = new System.Drawing.Size(60, 25);
            // 
            // btnConnetti
            // 
            this.btnConnetti.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConnetti.Name = "btnConnetti";
            this.btnConnetti.Text = "Connetti";
            this.btnConnetti.Click += new System.EventHandler(this.btnConnetti_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSalvaJPEG
            // 
            this.btnSalvaJPEG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSalvaJPEG.Name = "btnSalvaJPEG";
            this.btnSalvaJPEG.Text = "Salva JPEG";
            this.btnSalvaJPEG.Click += new System.EventHandler(this.btnSalvaJPEG_Click);
            // 
            // btnSalvaCSV
            // 
            this.btnSalvaCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSalvaCSV.Name = "btnSalvaCSV";
            this.btnSalvaCSV.Text = "Salva CSV";
            this.btnSalvaCSV.Click += new System.EventHandler(this.btnSalvaCSV_Click);
            // 
            // frmPrincipale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.toolStrip1);
            this.IsMdiContainer = true;
            this.Name = "frmPrincipale";
            this.Text = "VelsaVo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel lbPortaCOM;
        private System.Windows.Forms.ToolStripComboBox cmbPortaCOM;
        private System.Windows.Forms.ToolStripButton btnConnetti;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnSalvaJPEG;
        private System.Windows.Forms.ToolStripButton btnSalvaCSV;
    }
}
