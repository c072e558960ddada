using BelriLio;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// clsCOMPortIO contro il modem simulato.
    /// </summary>
    [Collection("Modem")]
    public class TestCOMPortIO
    {
        private readonly clsModemDiProva m_Modem;

        public TestCOMPortIO(clsModemDiProva Modem)
        {
            m_Modem = Modem;
            // The cells file is rewritten before each test. The expected levels and channels come
            // from CELLE.
            m_Modem.fScriviCelle(clsModemDiProva.CELLE);
        }

        [Fact]
        public void Porta_CodiciScansioneELivelli()
        {
            using (clsCOMPortIO Porta = new clsCOMPortIO())
            {
                Assert.True(Porta.fOpenSerialPort(clsModemDiProva.PORTA));
                Assert.Equal(clsModemDiProva.CODICE, Porta.m_CodiceEmei);
                Assert.Equal(clsModemDiProva.FIRMWARE, Porta.m_VersioneFirmware);

                Assert.True(Porta.fEffettua_Scansione_Banda_GSM_900MHz());
                Assert.Contains("arfcn: 10 ", Porta.m_txtRisposta_ScansioneBandaGSM900MHz);
                Assert.Contains("arfcn: 62 ", Porta.m_txtRisposta_ScansioneBandaGSM900MHz);
                Assert.DoesNotContain("arfcn: 540 ", Porta.m_txtRisposta_ScansioneBandaGSM900MHz);

                // The simulated modem answers the level commands only in test mode, so test mode
                // is set first.
                Assert.True(Porta.fImpostaTESTModeDispositivo());
                Assert.Equal(-74, Porta.fScanPotenzaCanaleGSM(62));
                Assert.Equal(-58, Porta.fScanPotenzaCanaleUMTS(10588, 2));
                // No cell sits on channel 63, so the modem answers ERROR and the reading is 0.
                Assert.Equal(0, Porta.fScanPotenzaCanaleGSM(63));
                Assert.True(Porta.fImpostaOPERATIVEModeDispositivo());
            }
        }
    }
}
