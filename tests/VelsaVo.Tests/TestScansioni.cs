using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// Scansioni di banda dalla barra del modulo dispositivo fino ai grafici, e le regole su cui
    /// poggiano: operatori codificati, nuovi operatori, ILIAD, descrizione e aspetto dei grafici.
    /// </summary>
    [Collection("Modem")]
    public class TestScansioni
    {
        private readonly clsModemDiProva m_Modem;

        public TestScansioni(clsModemDiProva Modem)
        {
            m_Modem = Modem;
            m_Modem.fScriviCelle(clsModemDiProva.CELLE);
        }

        /// <summary>
        /// Channel numbers, in list order, of the named list field of the device form.
        /// </summary>
        private static List<int> fCanali(frmDispositivo Dispositivo, string Lista)
        {
            return clsModemDiProva.fCampo<List<clsCanale>>(Dispositivo, Lista).ConvertAll(c => c.m_NumCanale);
        }

        /// <summary>
        /// Combined buttons keep the order of the two scans, not numeric order: GSM before UMTS at
        /// 900, UMTS before DCS at 2100. DCS 540 goes into the 2100 list.
        /// </summary>
        [Theory]
        [InlineData("ButtonScansioneGSM900MHz", "10,62", "")]
        [InlineData("ButtonScansioneUMTS900Mhz", "3011", "")]
        [InlineData("ButtonScansioneGSM_UMTS900MHz", "10,62,3011", "")]
        [InlineData("ButtonScansioneUMTS2100Mhz", "", "10588,10713")]
        [InlineData("ButtonScansioneDCS1900Mhz", "", "540")]
        [InlineData("ButtonScansioneDCS1900_UMTS2100MHz", "", "10588,10713,540")]
        public void PulsanteScansione_RiempieIGraficiDellaBanda(string Pulsante, string Canali900, string Canali2100)
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, Pulsante);
            // Una seconda scansione sostituisce i canali della prima.
            m_Modem.fScansiona(Dispositivo, Pulsante);
            // Ridisegnare i grafici libera i buffer precedenti.
            Bitmap[] Buffer = { clsModemDiProva.fCampo<Bitmap>(Dispositivo, "m_BufferBitmapGSM"), clsModemDiProva.fCampo<Bitmap>(Dispositivo, "m_BufferBitmapUMTS") };
            // Buffers were taken before the redraw; once released, reading Width throws.
            Dispositivo.fAggiorni_Grafici();
            Assert.All(Buffer, b => Assert.Throws<ArgumentException>(() => b.Width));

            Assert.Equal(Canali900, string.Join(",", fCanali(Dispositivo, "_ListaCanali900MHz")));
            Assert.Equal(Canali2100, string.Join(",", fCanali(Dispositivo, "_ListaCanali2100MHz")));
            List<clsBarraGrafico> Barre = clsModemDiProva.fCampo<List<clsBarraGrafico>>(Dispositivo, Canali900 != "" ? "_ListaBarreGrafico900MHz" : "_ListaBarreGrafico2100MHz");
            // One bar per channel. One of the two strings is always empty, so the concatenation
            // splits into the channels of a single band, for example "10,62,3011" gives 3 bars.
            Assert.Equal((Canali900 + Canali2100).Split(',').Length, Barre.Count);
            Assert.True(clsModemDiProva.fCampo<Label>(Dispositivo, Canali900 != "" ? "lbPowerBandwidth900MHz" : "lbPowerBandwidth2100MHz").Visible);
            // The progress image must be hidden again once the scan ends.
            Assert.False(clsModemDiProva.fCampo<PictureBox>(Dispositivo, "PicBocCircularProgress").Visible);
            Principale.Close();
        }

        [Fact]
        public void ScansioneFallita_RiabilitaIlPulsante_LaSuccessivaScansionaLaSuaBanda()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            BelriLio.clsCOMPortIO Porta = clsModemDiProva.fCampo<BelriLio.clsCOMPortIO>(Dispositivo, "_COMPort");
            // Il dispositivo non risponde più: la scansione GSM fallisce.
            Porta.fCloseSerialPort();
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
            // Even after a failed scan the graph panel must be enabled again.
            Assert.True(clsModemDiProva.fCampo<Panel>(Dispositivo, "PanelGraficoGSM").Enabled);

            Assert.True(Porta.fOpenSerialPort(clsModemDiProva.PORTA));
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneUMTS2100Mhz");
            // The failed GSM scan left no 900 channels behind, and the UMTS scan fills only the
            // 2100 list.
            Assert.Empty(fCanali(Dispositivo, "_ListaCanali900MHz"));
            Assert.Equal("10588,10713", string.Join(",", fCanali(Dispositivo, "_ListaCanali2100MHz")));
            Principale.Close();
        }

        [Fact]
        public void Scansione_OperatoriCodificati_ColoriEPulsantiDellaLegenda()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");

            List<clsCanale> Canali = clsModemDiProva.fCampo<List<clsCanale>>(Dispositivo, "_ListaCanali900MHz");
            // Channel 10 is coloured blue and channel 62 red.
            Assert.Equal(new[] { Color.Blue, Color.Red }, Canali.Select(c => c.m_ColoreCodifica));
            List<Button> Pulsanti = clsModemDiProva.fCampo<List<Button>>(Dispositivo, "_ListaPulsantiOperatoriGSM");
            // TIM e Vodafone hanno canali, WIND e TRE no; l'ultimo pulsante è "tutti".
            Assert.Equal(new[] { true, true, false, false, true }, Pulsanti.Select(p => p.Visible));
            // With the default cells the 900 MHz label reads -61 dBm.
            Assert.Equal("(Bandwidth Power: -61 dBm)", clsModemDiProva.fCampo<Label>(Dispositivo, "lbPowerBandwidth900MHz").Text);
            Principale.Close();
        }

        [Fact]
        public void Scansione_OperatoreSconosciuto_AggiuntoDalDialogoConIlSuoPulsante()
        {
            // Adding an operator writes it into the coded operators file; the content is kept so
            // it can be restored in finally.
            string Salvato = File.ReadAllText(Program.NAME_FILE_OPERATORI_CODIFICATI);
            m_Modem.fScriviCelle("GSM 10 -61 222 1 100 11\nGSM 110 -92 222 50 100 14\n");
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            List<string> Elencati = new List<string>();
            try
            {
                using (new clsRisponditore(f =>
                {
                    frmNuoviOperatoriTrovati Dialogo = f as frmNuoviOperatoriTrovati;
                    if (Dialogo == null)
                        return;
                    ListView Elenco = clsModemDiProva.fCampo<ListView>(Dialogo, "lvCanali");
                    foreach (ListViewItem Riga in Elenco.Items)
                        Elencati.Add(string.Join(" ", Riga.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                    // Selects the only row, names it ILIAD and adds it; Cancel then closes the
                    // dialog.
                    Elenco.Items[0].Selected = true;
                    clsModemDiProva.fCampo<TextBox>(Dialogo, "txtTitolo").Text = "ILIAD";
                    clsModemDiProva.fCampo<Button>(Dialogo, "btnAggiungi").PerformClick();
                    Dialogo.DialogResult = DialogResult.Cancel;
                }))
                {
                    m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
                }

                // Only the unknown channel 110 is listed, as channel, type, MCC, MNC and "...".
                Assert.Equal(new[] { "110 GSM 222 50 ..." }, Elencati);
                // The new operator is appended last; its index is also the channel's operator id
                // and the index of its legend button.
                int Indice = Program.Lista_Operatori_Codificati.Count - 1;
                Assert.Equal("ILIAD", Program.Lista_Operatori_Codificati[Indice].m_Titolo);
                clsCanale Canale = clsModemDiProva.fCampo<List<clsCanale>>(Dispositivo, "_ListaCanali900MHz")[1];
                Assert.True(Canale.m_isCodificato);
                Assert.Equal(Indice, Canale.m_IDOperatoreCodifica);
                Button Pulsante = clsModemDiProva.fCampo<List<Button>>(Dispositivo, "_ListaPulsantiOperatoriGSM")[Indice];
                Assert.True(Pulsante.Visible);
                // The button text starts with a space before the operator name.
                Assert.Equal(" ILIAD", Pulsante.Text);

                // Dopo un riavvio l'operatore c'è ancora.
                Program.fCaricaImpostazioni();
                Assert.Equal("ILIAD", Program.Lista_Operatori_Codificati.Last().m_Titolo);
                Assert.Contains(Program.Lista_Operatori_Codificati.Last().m_ListaMCC_MNC, o => o.m_MCC == 222 && o.m_MNC == 50);
            }
            finally
            {
                // The form is closed before the file is restored, and settings are reloaded so
                // later tests see the original operator list.
                Principale.Close();
                File.WriteAllText(Program.NAME_FILE_OPERATORI_CODIFICATI, Salvato);
                Program.fCaricaImpostazioni();
            }
        }

        [Fact]
        public void GestioneILIAD_ScartaMCCeMNCZero_UnificaICanaliRipetuti_RipeteUnaVoltaSopraMeno20dBm()
        {
            // Channel 20 has MCC and MNC 0 and is dropped. Channel 30 appears at -80 and -60.
            // Channel 40 at -15 dBm is above -20 dBm.
            m_Modem.fScriviCelle("GSM 20 -70 0 0 100 1\nGSM 30 -80 222 1 500 2\nGSM 30 -60 222 1 500 3\nGSM 40 -15 222 1 600 4\n");
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            int Scansioni = m_Modem.fComandi().Count(c => c.Contains("AT#CSURV"));
            // A static flag, reset in finally so that other tests never see it set.
            Program.isGestisciOperatoreILIAD = true;
            try
            {
                m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
            }
            finally
            {
                Program.isGestisciOperatoreILIAD = false;
            }
            List<clsCanale> Canali = clsModemDiProva.fCampo<List<clsCanale>>(Dispositivo, "_ListaCanali900MHz");
            // Both entries of channel 30 remain, each with the stronger level, -60.
            Assert.Equal(new[] { "30 -60", "30 -60", "40 -15" }, Canali.Select(c => c.m_NumCanale + " " + c.m_Potenza));
            // Un campo iniziale sopra -20 dBm fa ripetere la scansione una volta sola.
            Assert.Equal(Scansioni + 2, m_Modem.fComandi().Count(c => c.Contains("AT#CSURV")));
            Principale.Close();
        }

        [Fact]
        public void PassaggioSuUnaBarra_DescriveIlCanale()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
            Panel Grafico = clsModemDiProva.fCampo<Panel>(Dispositivo, "PanelGraficoGSM");
            // Bar 1 is channel 62. Its frequency is 935 + 0.2 × 62 = 947.4 MHz.
            Rectangle Barra = clsModemDiProva.fCampo<List<clsBarraGrafico>>(Dispositivo, "_ListaBarreGrafico900MHz")[1].m_Rect;

            clsModemDiProva.fChiama(Dispositivo, "PanelGraficoGSM_MouseMove", Grafico, new MouseEventArgs(MouseButtons.None, 0, Barra.X + Barra.Width / 2, Barra.Y + Barra.Height / 2, 0));
            string Descrizione = clsModemDiProva.fCampo<ToolTip>(Dispositivo, "toolTip1").GetToolTip(Grafico);
            // Newlines are normalised so the comparison does not depend on the platform newline.
            Assert.Equal("Canale: 62\nTipo: GSM\nFrequenza: 947.4 MHz\nMCC: 222 - MNC:10\nCell ID: 12\nLocal Area Cell: 100\nOperatore: 10 (Vodafone)\nStato: CELL_SUITABLE", Descrizione.Replace(Environment.NewLine, "\n"));

            // Point (1,1) is on no bar, so the tooltip is cleared.
            clsModemDiProva.fChiama(Dispositivo, "PanelGraficoGSM_MouseMove", Grafico, new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0));
            Assert.Equal("", clsModemDiProva.fCampo<ToolTip>(Dispositivo, "toolTip1").GetToolTip(Grafico));
            Principale.Close();
        }

        [Fact]
        public void GraficoDisabilitato_GrigioESbiadito()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
            Rectangle Barra = clsModemDiProva.fCampo<List<clsBarraGrafico>>(Dispositivo, "_ListaBarreGrafico900MHz")[0].m_Rect;
            Point Centro = new Point(Barra.X + Barra.Width / 2, Barra.Y + Barra.Height / 2);
            // Bar 0 is channel 10, drawn in blue.
            Color Prima = clsModemDiProva.fCampo<Bitmap>(Dispositivo, "m_BufferBitmapGSM").GetPixel(Centro.X, Centro.Y);

            // Disabling the panel alone must redraw the buffer, since it is read again right
            // after.
            clsModemDiProva.fCampo<Panel>(Dispositivo, "PanelGraficoGSM").Enabled = false;

            Color Dopo = clsModemDiProva.fCampo<Bitmap>(Dispositivo, "m_BufferBitmapGSM").GetPixel(Centro.X, Centro.Y);
            Assert.True(Prima.B > Prima.R + 50, "barra TIM blu: " + Prima);
            // Disabled means grey, with R, G and B equal to within 1, and alpha near 84, with
            // rounding allowed.
            Assert.InRange(Dopo.R - Dopo.B, -1, 1);
            Assert.InRange(Dopo.G - Dopo.B, -1, 1);
            Assert.InRange(Dopo.A, 82, 86);
            Principale.Close();
        }
    }
}
