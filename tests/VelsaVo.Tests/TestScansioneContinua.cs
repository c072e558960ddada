using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// Scansione continua dei canali di un operatore, dalla legenda del modulo dispositivo.
    /// </summary>
    [Collection("Modem")]
    public class TestScansioneContinua
    {
        /// <summary>
        /// Tests in the "Modem" collection share one simulated modem, so each test starts by
        /// writing the default cells back; other tests empty or replace them.
        /// </summary>
        private readonly clsModemDiProva m_Modem;

        public TestScansioneContinua(clsModemDiProva Modem)
        {
            m_Modem = Modem;
            m_Modem.fScriviCelle(clsModemDiProva.CELLE);
        }

        [Fact]
        public void PulsanteLegenda_LeggeILivelliERipristinaLePotenze()
        {
            frmPrincipale Principale;
            // These channels come from the default cells: channel 10 at -61 dBm and channel 3011
            // at -69 dBm.
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM_UMTS900MHz");
            List<clsCanale> Canali = clsModemDiProva.fCampo<List<clsCanale>>(Dispositivo, "_ListaCanali900MHz");
            clsCanale GSM = Canali.First(c => c.m_NumCanale == 10);
            clsCanale UMTS = Canali.First(c => c.m_NumCanale == 3011);
            // Durante la scansione continua i livelli cambiano.
            m_Modem.fScriviCelle(clsModemDiProva.CELLE.Replace("GSM 10 -61", "GSM 10 -40").Replace("UMTS 3011 -69", "UMTS 3011 -45"));
            List<string> Letti = new List<string>();
            // Every form that opens goes through this handler. Only the question starting
            // "Intendete eseguire" gets Yes; every other message gets No.
            using (clsRisponditore Risponditore = new clsRisponditore(f =>
            {
                frmScansioneContinua Continua = f as frmScansioneContinua;
                if (Continua == null)
                    f.DialogResult = (clsModemDiProva.fTestoMessaggio(f) ?? "").StartsWith("Intendete eseguire") ? DialogResult.Yes : DialogResult.No;
                else if (GSM.m_Potenza == -40 && UMTS.m_Potenza == -45)
                {
                    // Records which channels the continuous window is scanning at the moment it is
                    // closed.
                    Letti.Add(string.Join(",", Continua._ListaCanaliScansione.Select(c => c.m_NumCanale)));
                    clsModemDiProva.fChiama(Continua, "frmScansioneContinua_KeyPress", Continua, new KeyPressEventArgs((char)Keys.Escape));
                }
            }))
            {
                // Il pulsante del primo operatore codificato: TIM.
                clsModemDiProva.fCampo<List<Button>>(Dispositivo, "_ListaPulsantiOperatoriGSM")[0].PerformClick();
                // The last question, about updating the channel list, was answered No.
                Assert.Equal("Intendete aggiornare l'elenco dei Canali con una nuova scansione ?", Risponditore.m_Messaggi.Last());
            }
            Assert.Equal("10,3011", Letti.First());
            // After the window closes, the levels go back to the values from the scan before it,
            // not the ones read in continuous mode.
            Assert.Equal(-61, GSM.m_Potenza);
            Assert.Equal(-69, UMTS.m_Potenza);
            List<string> Comandi = m_Modem.fComandi();
            // Looks only at commands after the last TM one: an OM command must follow it.
            Assert.Contains("ModemSimulato <- AT#TESTMODE=\"OM\"", Comandi.Skip(Comandi.LastIndexOf("ModemSimulato <- AT#TESTMODE=\"TM\"")));
            Assert.True(clsModemDiProva.fCampo<ToolStrip>(Dispositivo, "toolStrip1").Enabled);
            Principale.Close();
        }

        [Fact]
        public void DoppioClicSuOperatoreSconosciuto_LaFinestraVuotaRispondeESiChiude()
        {
            // Channel 110 has MCC 222 and MNC 50, which belongs to no coded operator.
            m_Modem.fScriviCelle("GSM 10 -61 222 1 100 11\nGSM 110 -92 222 50 100 14\n");
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            bool Chiusa = false;
            int Canali = -1;
            bool BufferLiberato = false;
            ManualResetEvent Fine = new ManualResetEvent(false);
            // Counts INIT3G commands before starting, so only the ones sent by the continuous scan
            // are seen.
            int Init3G = m_Modem.fComandi().Count(c => c.Contains("INIT3G"));
            using (new clsRisponditore(f =>
            {
                frmScansioneContinua Continua = f as frmScansioneContinua;
                if (Continua == null)
                    f.DialogResult = (clsModemDiProva.fTestoMessaggio(f) ?? "").StartsWith("Intendete") ? DialogResult.Yes : DialogResult.Cancel;
                else if (!Chiusa && m_Modem.fComandi().Count(c => c.Contains("INIT3G")) > Init3G)
                {
                    // Il modulo è già in test mode e la scansione continua è partita.
                    // Ridimensionare la finestra libera il buffer precedente del grafico.
                    Bitmap Buffer = clsModemDiProva.fCampo<Bitmap>(Continua, "m_BufferBitmap");
                    Continua.Width -= 40;
                    // Reading Width of a disposed Bitmap throws ArgumentException, which shows
                    // that resizing released the old buffer.
                    BufferLiberato = Record.Exception(() => Buffer.Width) is ArgumentException;
                    Chiusa = true;
                    Canali = Continua._ListaCanaliScansione.Count;
                    clsModemDiProva.fChiama(Continua, "frmScansioneContinua_KeyPress", Continua, new KeyPressEventArgs((char)Keys.Escape));
                }
            }))
            {
                m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
                Panel Grafico = clsModemDiProva.fCampo<Panel>(Dispositivo, "PanelGraficoGSM");
                Rectangle Barra = clsModemDiProva.fCampo<List<clsBarraGrafico>>(Dispositivo, "_ListaBarreGrafico900MHz")[1].m_Rect;
                // The mouse moves over bar 1 (channel 110) first, so the double click targets that
                // channel.
                clsModemDiProva.fChiama(Dispositivo, "PanelGraficoGSM_MouseMove", Grafico, new MouseEventArgs(MouseButtons.None, 0, Barra.X + Barra.Width / 2, Barra.Y + Barra.Height / 2, 0));
                // Se la finestra non risponde più, dopo 20 s la si ferma da qui e il test fallisce.
                new Thread(() =>
                {
                    if (!Fine.WaitOne(20000))
                        foreach (frmScansioneContinua Continua in Application.OpenForms.OfType<frmScansioneContinua>().ToArray())
                            clsModemDiProva.fImposta(Continua, "m_StopScanning", true);
                }) { IsBackground = true }.Start();
                // This call returns only after the continuous window has closed; Fine then stops
                // the watchdog.
                clsModemDiProva.fChiama(Dispositivo, "PanelGraficoGSM_DoubleClick", Grafico, EventArgs.Empty);
                Fine.Set();
            }
            Assert.True(Chiusa, "la finestra della scansione continua non risponde");
            Assert.Equal(0, Canali);
            Assert.True(BufferLiberato);
            Assert.True(clsModemDiProva.fCampo<ToolStrip>(Dispositivo, "toolStrip1").Enabled);
            Principale.Close();
        }

        [Fact]
        public void DueLettureFallite_ErroreDiConnessioneChiudeIlDispositivo()
        {
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM900MHz");
            // Le celle spariscono: le letture falliscono.
            m_Modem.fScriviCelle("");
            using (clsRisponditore Risponditore = new clsRisponditore(f =>
            {
                if (!(f is frmScansioneContinua))
                    f.DialogResult = (clsModemDiProva.fTestoMessaggio(f) ?? "").StartsWith("Intendete") ? DialogResult.Yes : DialogResult.OK;
            }))
            {
                clsModemDiProva.fChiama(Dispositivo, "pictureBox8_MouseClick", null, null);
                Assert.Equal("ATTENZIONE: Dati assenti, verificare il cavo di collegamento e la connessione del dispositivo !!!", Risponditore.m_Messaggi.Last());
            }
            // After the connection error, the device form is disposed and is no longer an MDI
            // child.
            Assert.True(Dispositivo.IsDisposed);
            Assert.Empty(Principale.MdiChildren);
            Assert.Equal("ModemSimulato <- AT+CFUN=12", m_Modem.fUltimoComando("ModemSimulato <- AT+CFUN=12"));
            Principale.Close();
        }
    }
}
