using System;
using System.Windows.Forms;

namespace VelsaVo
{
    /// <summary>
    /// Avvisa che il dispositivo non è ancora abilitato. Yes: pagina del prodotto (la apre il
    /// chiamante), OK: inserimento del codice, Cancel: annulla. Il titolo lo imposta il chiamante.
    /// </summary>
    public partial class frmInfoNuovoCodice : Form
    {
        public frmInfoNuovoCodice()
        {
            InitializeComponent();
        }

        private void frmInfoNuovoCodice_Load(object sender, EventArgs e)
        {
            lbInfo.Text = clsSupport.Traduci("INFOCODICE", "001", lbInfo.Text);
            btnPaginaProdotto.Text = clsSupport.Traduci("INFOCODICE", "002", btnPaginaProdotto.Text);
            btnInserisciCodice.Text = clsSupport.Traduci("INFOCODICE", "003", btnInserisciCodice.Text);
            btnAnnulla.Text = clsSupport.Traduci("INFOCODICE", "004", btnAnnulla.Text);
        }
    }
}
