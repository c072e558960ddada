using System;
using System.Windows.Forms;

namespace VelsaVo
{
    /// <summary>
    /// Inserimento del CODICE di abilitazione del dispositivo, nella forma "codice-controllo".
    /// </summary>
    public partial class frmInserisciCodiceEMEI : Form
    {
        public frmInserisciCodiceEMEI()
        {
            InitializeComponent();
        }

        public void fSetCodice(string Codice)
        {
            txtCodice.Text = Codice;
            // Puts the caret after the preset code so typing continues it; Codice must not be
            // null, since its Length is read.
            txtCodice.SelectionStart = Codice.Length;
        }

        public string fGetCodice()
        {
            // Returned exactly as typed, with no trimming or format check.
            return txtCodice.Text;
        }

        private void frmInserisciCodiceEMEI_Load(object sender, EventArgs e)
        {
            Text = clsSupport.Traduci("CODICE", "001", Text);
            btnAnnulla.Text = clsSupport.Traduci("CODICE", "002", btnAnnulla.Text);
        }
    }
}
