using System.ComponentModel;
using System.Windows.Forms;
using BelriLio;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// Chiusura del dispositivo: deregistrazione (AT+CFUN=12) e porta chiusa.
    /// </summary>
    [Collection("Modem")]
    public class TestChiusura
    {
        private readonly clsModemDiProva m_Modem;

        public TestChiusura(clsModemDiProva Modem)
        {
            m_Modem = Modem;
            m_Modem.fScriviCelle(clsModemDiProva.CELLE);
        }

        [Fact]
        public void PulsanteChiudi_DeregistraEChiudeLaPorta()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            // The port is taken before closing, because the form is disposed afterwards.
            clsCOMPortIO Porta = clsModemDiProva.fCampo<clsCOMPortIO>(Dispositivo, "_COMPort");

            clsModemDiProva.fCampo<ToolStripButton>(Dispositivo, "toolStripButton4").PerformClick();

            // The deregistration command must reach the modem on close.
            Assert.Equal("ModemSimulato <- AT+CFUN=12", m_Modem.fUltimoComando("ModemSimulato <- AT+CFUN=12"));
            // A port number of 0 means the port was closed.
            Assert.Equal(0, Porta.m_SerialPortNumber);
            Assert.True(Dispositivo.IsDisposed);
            Principale.Close();
        }

        [Fact]
        public void ChiusuraDuranteLaScansione_AttendeLaFineEDeregistra()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            BackgroundWorker Lavoro = clsModemDiProva.fCampo<BackgroundWorker>(Dispositivo, "backgroundWorker1");
            using (clsRisponditore Risponditore = new clsRisponditore(f => f.DialogResult = DialogResult.OK))
            {
                clsModemDiProva.fCampo<ToolStripButton>(Dispositivo, "ButtonScansioneGSM900MHz").PerformClick();
                // The simulated scan delay (2000 ms by default) keeps the worker busy, so the
                // close happens during the scan.
                Assert.True(Lavoro.IsBusy);
                Dispositivo.Close();
                // Closing during a scan shows exactly one warning.
                Assert.Equal(new[] { "Per un successivo accesso al dispositivo, attendere il completamento dell'operazione di lettura in corso !!!" }, Risponditore.m_Messaggi);
            }
            // By the time Close returns, the worker has finished.
            Assert.False(Lavoro.IsBusy);
            Assert.True(Dispositivo.IsDisposed);
            Assert.Equal("ModemSimulato <- AT+CFUN=12", m_Modem.fUltimoComando("ModemSimulato <- AT+CFUN=12"));
            Principale.Close();
        }
    }
}
