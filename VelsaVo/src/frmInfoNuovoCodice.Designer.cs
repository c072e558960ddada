namespace VelsaVo
{
    partial class frmInfoNuovoCodice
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
            this.lbInfo = new System.Windows.Forms.Label();
            this.btnPaginaProdotto = new System.Windows.Forms.Button();
            this.btnInserisciCodice = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new System.Drawing.Point(12, 12);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(456, 60);
            this.lbInfo.TabIndex = 0;
            this.lbInfo.Text = "Questo dispositivo non è ancora abilitato. Per abilitarlo inserite il CODICE ricevuto, oppure visitate la pagina del prodotto per richiederlo.";
            // 
            // btnPaginaProdotto
            // 
            this.btnPaginaProdotto.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnPaginaProdotto.Location = new System.Drawing.Point(12, 84);
            this.btnPaginaProdotto.Name = "btnPaginaProdotto";
            this.btnPaginaProdotto.Size = new System.Drawing.Size(144, 28);
            this.btnPaginaProdotto.TabIndex = 1;
            this.btnPaginaProdotto.Text = "Pagina del prodotto";
            // 
            // btnInserisciCodice
            // 
            this.btnInserisciCodice.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnInserisciCodice.Location = new System.Drawing.Point(168, 84);
            this.btnInserisciCodice.Name = "btnInserisciCodice";
            this.btnInserisciCodice.Size = new System.Drawing.Size(144, 28);
            this.btnInserisciCodice.TabIndex = 2;
            this.btnInserisciCodice.Text = "Inserisci CODICE";
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnulla.Location = new System.Drawing.Point(324, 84);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(144, 28);
            this.btnAnnulla.TabIndex = 3;
            this.btnAnnulla.Text = "Annulla";
            // 
            // frmInfoNuovoCodice
            // 
            this.AcceptButton = this.btnInserisciCodice;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(480, 124);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btnPaginaProdotto);
            this.Controls.Add(this.btnInserisciCodice);
            this.Controls.Add(this.btnAnnulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInfoNuovoCodice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Codice Dispositivo:";
            this.Load += new System.EventHandler(this.frmInfoNuovoCodice_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Button btnPaginaProdotto;
        private System.Windows.Forms.Button btnInserisciCodice;
        private System.Windows.Forms.Button btnAnnulla;
    }
}
