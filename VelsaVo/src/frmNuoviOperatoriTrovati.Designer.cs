namespace VelsaVo
{
    partial class frmNuoviOperatoriTrovati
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
            this.lvCanali = new System.Windows.Forms.ListView();
            this.colCanale = new System.Windows.Forms.ColumnHeader();
            this.colTipo = new System.Windows.Forms.ColumnHeader();
            this.colMCC = new System.Windows.Forms.ColumnHeader();
            this.colMNC = new System.Windows.Forms.ColumnHeader();
            this.colRete = new System.Windows.Forms.ColumnHeader();
            this.lbTitolo = new System.Windows.Forms.Label();
            this.txtTitolo = new System.Windows.Forms.TextBox();
            this.btnColore = new System.Windows.Forms.Button();
            this.btnAggiungi = new System.Windows.Forms.Button();
            this.btnChiudi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvCanali
            // 
            this.lvCanali.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCanale,
            this.colTipo,
            this.colMCC,
            this.colMNC,
            this.colRete});
            this.lvCanali.FullRowSelect = true;
            this.lvCanali.HideSelection = false;
            this.lvCanali.Location = new System.Drawing.Point(12, 12);
            this.lvCanali.MultiSelect = false;
            this.lvCanali.Name = "lvCanali";
            this.lvCanali.Size = new System.Drawing.Size(456, 220);
            this.lvCanali.TabIndex = 0;
            this.lvCanali.UseCompatibleStateImageBehavior = false;
            this.lvCanali.View = System.Windows.Forms.View.Details;
            // 
            // colCanale
            // 
            this.colCanale.Text = "Canale";
            this.colCanale.Width = 70;
            // 
            // colTipo
            // 
            this.colTipo.Text = "Tipo";
            this.colTipo.Width = 60;
            // 
            // colMCC
            // 
            this.colMCC.Text = "MCC";
            this.colMCC.Width = 60;
            // 
            // colMNC
            // 
            this.colMNC.Text = "MNC";
            this.colMNC.Width = 60;
            // 
            // colRete
            // 
            this.colRete.Text = "Rete";
            this.colRete.Width = 180;
            // 
            // lbTitolo
            // 
            this.lbTitolo.AutoSize = true;
            this.lbTitolo.Location = new System.Drawing.Point(12, 247);
            this.lbTitolo.Name = "lbTitolo";
            this.lbTitolo.TabIndex = 1;
            this.lbTitolo.Text = "Titolo:";
            // 
            // txtTitolo
            // 
            this.txtTitolo.Location = new System.Drawing.Point(60, 244);
            this.txtTitolo.Name = "txtTitolo";
            this.txtTitolo.Size = new System.Drawing.Size(150, 20);
            this.txtTitolo.TabIndex = 2;
            // 
            // btnColore
            // 
            this.btnColore.BackColor = System.Drawing.Color.Purple;
            this.btnColore.Location = new System.Drawing.Point(218, 241);
            this.btnColore.Name = "btnColore";
            this.btnColore.Size = new System.Drawing.Size(28, 26);
            this.btnColore.TabIndex = 3;
            this.btnColore.UseVisualStyleBackColor = false;
            this.btnColore.Click += new System.EventHandler(this.btnColore_Click);
            // 
            // btnAggiungi
            // 
            this.btnAggiungi.Location = new System.Drawing.Point(254, 241);
            this.btnAggiungi.Name = "btnAggiungi";
            this.btnAggiungi.Size = new System.Drawing.Size(120, 26);
            this.btnAggiungi.TabIndex = 4;
            this.btnAggiungi.Text = "Aggiungi operatore";
            this.btnAggiungi.Click += new System.EventHandler(this.btnAggiungi_Click);
            // 
            // btnChiudi
            // 
            this.btnChiudi.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnChiudi.Location = new System.Drawing.Point(382, 241);
            this.btnChiudi.Name = "btnChiudi";
            this.btnChiudi.Size = new System.Drawing.Size(86, 26);
            this.btnChiudi.TabIndex = 5;
            this.btnChiudi.Text = "Chiudi";
            // 
            // frmNuoviOperatoriTrovati
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnChiudi;
            this.ClientSize = new System.Drawing.Size(480, 279);
            this.Controls.Add(this.lvCanali);
            this.Controls.Add(this.lbTitolo);
            this.Controls.Add(this.txtTitolo);
            this.Controls.Add(this.btnColore);
            this.Controls.Add(this.btnAggiungi);
            this.Controls.Add(this.btnChiudi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNuoviOperatoriTrovati";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nuovi operatori trovati";
            this.Load += new System.EventHandler(this.frmNuoviOperatoriTrovati_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvCanali;
        private System.Windows.Forms.ColumnHeader colCanale;
        private System.Windows.Forms.ColumnHeader colTipo;
        private System.Windows.Forms.ColumnHeader colMCC;
        private System.Windows.Forms.ColumnHeader colMNC;
        private System.Windows.Forms.ColumnHeader colRete;
        private System.Windows.Forms.Label lbTitolo;
        private System.Windows.Forms.TextBox txtTitolo;
        private System.Windows.Forms.Button btnColore;
        private System.Windows.Forms.Button btnAggiungi;
        private System.Windows.Forms.Button btnChiudi;
    }
}
