using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// Connessione dalla finestra principale e controllo di abilitazione del dispositivo.
    /// </summary>
    [Collection("Modem")]
    public class TestAvvio
    {
        private readonly clsModemDiProva m_Modem;

        public TestAvvio(clsModemDiProva Modem)
        {
            m_Modem = Modem;
        }

        [Fact]
        public void Connetti_DispositivoNonAbilitato_MostraIlCodiceEAnnullaLasciaLaPortaLibera()
        {
            frmPrincipale Principale = new frmPrincipale();
            Principale.Show();
            List<string> Titoli = new List<string>();
            // Every dialog is answered automatically. The new-code dialog is cancelled and its
            // title recorded; any other dialog gets OK.
            using (clsRisponditore Risponditore = new clsRisponditore(f =>
            {
                if (f is frmInfoNuovoCodice) { Titoli.Add(f.Text); f.DialogResult = DialogResult.Cancel; }
                else f.DialogResult = DialogResult.OK;
            }))
            {
                ToolStripComboBox Porta = clsModemDiProva.fCampo<ToolStripComboBox>(Principale, "cmbPortaCOM");
                ToolStripButton Connetti = clsModemDiProva.fCampo<ToolStripButton>(Principale, "btnConnetti");

                // "COM" is not a number, so only the warning appears and the device is never
                // queried.
                Porta.Text = "COM";
                Connetti.PerformClick();
                Assert.Contains("Numero della porta COM non valido !!!", Risponditore.m_Messaggi);
                Assert.Empty(Titoli);

                // Annullare chiude la porta: una seconda connessione la riapre.
                Porta.Text = clsModemDiProva.PORTA.ToString();
                // Two connections in a row. The second shows the code again only if cancelling the
                // first freed the port.
                Connetti.PerformClick();
                Connetti.PerformClick();
            }
            Assert.Equal(new[] { "Codice Dispositivo: " + clsModemDiProva.CODICE, "Codice Dispositivo: " + clsModemDiProva.CODICE }, Titoli);
            Assert.Empty(Principale.MdiChildren);
            // The device code was read, but cancelling stops the connection before AT+COPS=2 is
            // sent.
            Assert.Contains("ModemSimulato <- AT+CGMR", m_Modem.fComandi());
            Assert.DoesNotContain("ModemSimulato <- AT+COPS=2", m_Modem.fComandi());
            Principale.Close();
        }

        [Theory]
        [InlineData("senza-controllo-valido")]
        [InlineData("-ZZZZ")]
        public void InserisciCodice_CodiceErrato_RifiutatoEListaInvariata(string Codice)
        {
            frmPrincipale Principale = new frmPrincipale();
            Principale.Show();
            // The count is taken first to prove that a rejected code adds no device.
            int Dispositivi = Program.Lista_Devices_Abilitati.Count;
            using (clsRisponditore Risponditore = new clsRisponditore(f =>
            {
                if (f is frmInfoNuovoCodice) f.DialogResult = DialogResult.OK;
                else if (f is frmInserisciCodiceEMEI)
                {
                    frmInserisciCodiceEMEI Inserimento = (frmInserisciCodiceEMEI)f;
                    // "-ZZZZ" completa il codice proposto ("codice-") con un controllo sbagliato.
                    Inserimento.fSetCodice(Codice.StartsWith("-") ? Inserimento.fGetCodice().TrimEnd('-') + Codice : Codice);
                    f.DialogResult = DialogResult.OK;
                }
                else f.DialogResult = DialogResult.OK;
            }))
            {
                clsModemDiProva.fCampo<ToolStripComboBox>(Principale, "cmbPortaCOM").Text = clsModemDiProva.PORTA.ToString();
                clsModemDiProva.fCampo<ToolStripButton>(Principale, "btnConnetti").PerformClick();
                Assert.Equal(new[] { "Attenzione: il CODICE inserito NON è valido !!!" }, Risponditore.m_Messaggi);
            }
            Assert.Empty(Principale.MdiChildren);
            Assert.Equal(Dispositivi, Program.Lista_Devices_Abilitati.Count);
            // The enabled-devices file must still be absent, so a rejected code writes nothing.
            Assert.False(File.Exists(Program.NAME_FILE_LISTA_DEVICE_ABILITATI));
            Principale.Close();
        }
    }
}
