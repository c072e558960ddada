using System;
using System.Windows.Forms;

namespace VelsaVo
{
    /// <summary>
    /// Finestra principale (contenitore MDI): collega il dispositivo sulla porta COM indicata e
    /// salva i grafici e i canali del dispositivo attivo.
    /// </summary>
    public partial class frmPrincipale : Form
    {
        public frmPrincipale()
        {
            InitializeComponent();
        }

        private void btnConnetti_Click(object sender, EventArgs e)
        {
            int NumeroPorta;
            // The box must hold a bare number, e.g. "3". Text such as "COM" fails here and no
            // device form is created.
            if (!int.TryParse(cmbPortaCOM.Text.Trim(), out NumeroPorta))
            {
                MessageBox.Show(clsSupport.Traduci("PRINCIPALE", "001", "Numero della porta COM non valido !!!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor = Cursors.WaitCursor;
            frmDispositivo Dispositivo = new frmDispositivo();
            // On failure the device is closed and the form disposed. This frees the port, so a
            // later click can open it again.
            if (Dispositivo.fVerificaPresenzaDispositivo(NumeroPorta))
            {
                Dispositivo.MdiParent = this;
                Dispositivo.WindowState = FormWindowState.Maximized;
                Dispositivo.Show();
                Dispositivo.m_isFormLoaded = true;
            }
            else
            {
                Dispositivo.fChiudiDispositivo();
                Dispositivo.Dispose();
            }
            Cursor = Cursors.Default;
        }

        private void btnSalvaJPEG_Click(object sender, EventArgs e)
        {
            // Only the active MDI child is saved. With no device window open, the click does
            // nothing.
            frmDispositivo Dispositivo = ActiveMdiChild as frmDispositivo;
            if (Dispositivo != null)
                Dispositivo.fSalvaJPEG();
        }

        private void btnSalvaCSV_Click(object sender, EventArgs e)
        {
            frmDispositivo Dispositivo = ActiveMdiChild as frmDispositivo;
            if (Dispositivo != null)
                Dispositivo.fSalvaCSV();
        }
    }
}
