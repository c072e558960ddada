namespace VelsaVo
{
    partial class frmScansioneContinua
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
            this.components = new System.ComponentModel.Container();
            this.PanelBackStatusBar = new System.Windows.Forms.Panel();
            this.lbTimerRender = new System.Windows.Forms.Label();
            this.lbTimerScan = new System.Windows.Forms.Label();
            this.lbClose = new System.Windows.Forms.Label();
            this.lbCanale = new System.Windows.Forms.Label();
            this.lbEtichetta = new System.Windows.Forms.Label();
            this.PanelBackToolbar = new System.Windows.Forms.Panel();
            this.PanelGrafico = new System.Windows.Forms.Panel();
            this.lbGSMUMTS = new System.Windows.Forms.Label();
            this.lbPotenza = new System.Windows.Forms.Label();
            this.lbdBm = new System.Windows.Forms.Label();
            this.lbTitoloGrafico = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.PanelBackStatusBar.SuspendLayout();
            this.PanelGrafico.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBackStatusBar
            // 
            this.PanelBackStatusBar.Controls.Add(this.lbTimerRender);
            this.PanelBackStatusBar.Controls.Add(this.lbTimerScan);
            this.PanelBackStatusBar.Controls.Add(this.lbClose);
            this.PanelBackStatusBar.Controls.Add(this.lbCanale);
            this.PanelBackStatusBar.Controls.Add(this.lbEtichetta);
            this.PanelBackStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBackStatusBar.Location = new System.Drawing.Point(0, 477);
            this.PanelBackStatusBar.Name = "PanelBackStatusBar";
            this.PanelBackStatusBar.Size = new System.Drawing.Size(1097, 88);
            this.PanelBackStatusBar.TabIndex = 0;
            this.PanelBackStatusBar.SizeChanged += new System.EventHandler(this.PanelBackStatusBar_SizeChanged);
            this.PanelBackStatusBar.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelBackStatusBar_Paint);
            // 
            // lbTimerRender
            // 
            this.lbTimerRender.AutoSize = true;
            this.lbTimerRender.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lbTimerRender.Location = new System.Drawing.Point(65, 32);
            this.lbTimerRender.Name = "lbTimerRender";
            this.lbTimerRender.Size = new System.Drawing.Size(16, 13);
            this.lbTimerRender.TabIndex = 5;
            this.lbTimerRender.Text = "...";
            this.lbTimerRender.Visible = false;
            // 
            // lbTimerScan
            // 
            this.lbTimerScan.AutoSize = true;
            this.lbTimerScan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lbTimerScan.Location = new System.Drawing.Point(65, 14);
            this.lbTimerScan.Name = "lbTimerScan";
            this.lbTimerScan.Size = new System.Drawing.Size(16, 13);
            this.lbTimerScan.TabIndex = 4;
            this.lbTimerScan.Text = "...";
            this.lbTimerScan.Visible = false;
            // 
            // lbClose
            // 
            this.lbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbClose.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbClose.Image = global::VelsaVo.Properties.Resources.Close_32x32;
            this.lbClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbClose.Location = new System.Drawing.Point(503, 21);
            this.lbClose.Name = "lbClose";
            this.lbClose.Size = new System.Drawing.Size(139, 48);
            this.lbClose.TabIndex = 0;
            this.lbClose.Text = "Chiudi";
            this.lbClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbClose.Click += new System.EventHandler(this.lbClose_Click);
            // 
            // lbCanale
            // 
            this.lbCanale.AutoSize = true;
            this.lbCanale.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCanale.Location = new System.Drawing.Point(25, 14);
            this.lbCanale.Name = "lbCanale";
            this.lbCanale.Size = new System.Drawing.Size(34, 13);
            this.lbCanale.TabIndex = 1;
            this.lbCanale.Text = "Scan:";
            this.lbCanale.Visible = false;
            // 
            // lbEtichetta
            // 
            this.lbEtichetta.AutoSize = true;
            this.lbEtichetta.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEtichetta.Location = new System.Drawing.Point(12, 32);
            this.lbEtichetta.Name = "lbEtichetta";
            this.lbEtichetta.Size = new System.Drawing.Size(47, 13);
            this.lbEtichetta.TabIndex = 3;
            this.lbEtichetta.Text = "Render:";
            this.lbEtichetta.Visible = false;
            // 
            // PanelBackToolbar
            // 
            this.PanelBackToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelBackToolbar.Location = new System.Drawing.Point(0, 0);
            this.PanelBackToolbar.Name = "PanelBackToolbar";
            this.PanelBackToolbar.Size = new System.Drawing.Size(1097, 22);
            this.PanelBackToolbar.TabIndex = 1;
            this.PanelBackToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelBackToolbar_Paint);
            // 
            // PanelGrafico
            // 
            this.PanelGrafico.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.PanelGrafico.Controls.Add(this.lbGSMUMTS);
            this.PanelGrafico.Controls.Add(this.lbPotenza);
            this.PanelGrafico.Controls.Add(this.lbdBm);
            this.PanelGrafico.Controls.Add(this.lbTitoloGrafico);
            this.PanelGrafico.Location = new System.Drawing.Point(112, 186);
            this.PanelGrafico.Name = "PanelGrafico";
            this.PanelGrafico.Size = new System.Drawing.Size(873, 192);
            this.PanelGrafico.TabIndex = 9;
            this.PanelGrafico.SizeChanged += new System.EventHandler(this.PanelGrafico_SizeChanged);
            this.PanelGrafico.DoubleClick += new System.EventHandler(this.PanelGrafico_DoubleClick);
            // 
            // lbGSMUMTS
            // 
            this.lbGSMUMTS.AutoSize = true;
            this.lbGSMUMTS.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGSMUMTS.Location = new System.Drawing.Point(414, 88);
            this.lbGSMUMTS.Name = "lbGSMUMTS";
            this.lbGSMUMTS.Size = new System.Drawing.Size(78, 15);
            this.lbGSMUMTS.TabIndex = 5;
            this.lbGSMUMTS.Text = "lbGSMUMTS";
            this.lbGSMUMTS.Visible = false;
            // 
            // lbPotenza
            // 
            this.lbPotenza.AutoSize = true;
            this.lbPotenza.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPotenza.Location = new System.Drawing.Point(753, 61);
            this.lbPotenza.Name = "lbPotenza";
            this.lbPotenza.Size = new System.Drawing.Size(69, 17);
            this.lbPotenza.TabIndex = 4;
            this.lbPotenza.Text = "lbPotenza";
            this.lbPotenza.Visible = false;
            // 
            // lbdBm
            // 
            this.lbdBm.AutoSize = true;
            this.lbdBm.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbdBm.Location = new System.Drawing.Point(692, 41);
            this.lbdBm.Name = "lbdBm";
            this.lbdBm.Size = new System.Drawing.Size(42, 20);
            this.lbdBm.TabIndex = 2;
            this.lbdBm.Text = "dBm";
            this.lbdBm.Visible = false;
            // 
            // lbTitoloGrafico
            // 
            this.lbTitoloGrafico.AutoSize = true;
            this.lbTitoloGrafico.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitoloGrafico.Location = new System.Drawing.Point(506, 41);
            this.lbTitoloGrafico.Name = "lbTitoloGrafico";
            this.lbTitoloGrafico.Size = new System.Drawing.Size(96, 32);
            this.lbTitoloGrafico.TabIndex = 0;
            this.lbTitoloGrafico.Text = "lbTitolo";
            this.lbTitoloGrafico.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmScansioneContinua
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1097, 565);
            this.Controls.Add(this.PanelGrafico);
            this.Controls.Add(this.PanelBackToolbar);
            this.Controls.Add(this.PanelBackStatusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "frmScansioneContinua";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Scansione continua...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScansioneContinua_FormClosing);
            this.Load += new System.EventHandler(this.frmScansioneContinua_Load);
            this.Shown += new System.EventHandler(this.frmScansioneContinua_Shown);
            this.SizeChanged += new System.EventHandler(this.frmScansioneContinua_SizeChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmScansioneContinua_KeyPress);
            this.PanelBackStatusBar.ResumeLayout(false);
            this.PanelBackStatusBar.PerformLayout();
            this.PanelGrafico.ResumeLayout(false);
            this.PanelGrafico.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel PanelBackStatusBar;
        private System.Windows.Forms.Panel PanelBackToolbar;
        private System.Windows.Forms.Label lbClose;
        private System.Windows.Forms.Panel PanelGrafico;
        private System.Windows.Forms.Label lbPotenza;
        private System.Windows.Forms.Label lbTitoloGrafico;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbTimerRender;
        private System.Windows.Forms.Label lbTimerScan;
        private System.Windows.Forms.Label lbGSMUMTS;
        private System.Windows.Forms.Label lbEtichetta;
        private System.Windows.Forms.Label lbdBm;
        private System.Windows.Forms.Label lbCanale;
    }
}
