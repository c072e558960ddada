using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// Dalla risposta di AT#CSURV ai canali, con l'operatore codificato di ciascuno.
    /// </summary>
    [Collection("Modem")]
    public class TestElaborazione
    {
        [Fact]
        public void RispostaScansione_SoloLeRigheDeiCanaliConIlLoroOperatore()
        {
            // The response keeps the echoed command and the framing lines. The "arfcn: 30" line
            // has no mcc/mnc and must produce no channel.
            string Risposta = "AT#CSURV=0,124\r\n\r\nNetwork survey started ...\r\n" +
                "\r\narfcn: 62 bsic: 0 rxLev: -74 ber: 0.00 mcc: 222 mnc: 10 lac: 100 cellId: 12 cellStatus: CELL_SUITABLE numArfcn: 0\r\n" +
                "\r\narfcn: 30 rxLev: -97\r\n" +
                "\r\nuarfcn: 10613 rxLev: -88 mcc: 222 mnc: 50 scr code: 0 cellId: 7 lac: 300 cellStatus: CELL_SUITABLE rscp: -88 ecio: 0.0\r\n" +
                "\r\nNetwork survey ended\r\n\r\nOK\r\n";
            List<clsCanale> Canali = new List<clsCanale>();

            // The scan type is UMTS 2100, yet the GSM line is still parsed as GSM. The technology
            // comes from each line's own key.
            Program.fElaboraRispostaModem(ref Canali, Risposta, clsCanale.enumTipoScansione.enScansioneUMTS2100MHz);

            Assert.Equal(2, Canali.Count);
            Assert.Equal(clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM, Canali[0].m_TipoBanda);
            Assert.Equal(new[] { 62, -74, 222, 10, 100, 12 }, new[] { Canali[0].m_NumCanale, Canali[0].m_Potenza, Canali[0].m_MCC, Canali[0].m_MNC, Canali[0].m_LocalAreaCell, Canali[0].m_CellID });
            Assert.True(Canali[0].m_isCodificato);
            // MCC 222 / MNC 10 matches coded operator 1 in the operators file used by the tests.
            Assert.Equal(1, Canali[0].m_IDOperatoreCodifica);
            Assert.Equal("Vodafone", Canali[0].m_TitoloOperatoreCodifica);
            Assert.Equal(Color.Red, Canali[0].m_ColoreCodifica);

            Assert.Equal(clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS, Canali[1].m_TipoBanda);
            // The frequency is UARFCN / 5, e.g. 10613 / 5 = 2122.6 MHz.
            Assert.Equal(2122.6f, Canali[1].m_Frequenza, 1);
            Assert.False(Canali[1].m_isCodificato);
            // A channel with no coded operator gets ID -1 and gray.
            Assert.Equal(-1, Canali[1].m_IDOperatoreCodifica);
            Assert.Equal(Color.Gray, Canali[1].m_ColoreCodifica);
        }
    }
}
