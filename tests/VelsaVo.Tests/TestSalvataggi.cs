using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// Salva JPEG e Salva CSV dalla finestra principale, con la cartella ricordata nel file INI.
    /// </summary>
    [Collection("Modem")]
    public class TestSalvataggi
    {
        private readonly clsModemDiProva m_Modem;

        public TestSalvataggi(clsModemDiProva Modem)
        {
            m_Modem = Modem;
            m_Modem.fScriviCelle(clsModemDiProva.CELLE);
        }

        // Scrive il percorso nel dialogo di salvataggio di Mono e preme Save.
        private static void fSalvaCome(Form Dialogo, string Percorso)
        {
            // The box is found by the extension of its proposed file name, and the full path is
            // typed in place of that name.
            Dialogo.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(Path.GetExtension(Percorso))).Text = Percorso;
            Dialogo.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
        }

        [Fact]
        public void SalvaJPEGeCSV_ScriviIFileERicordaLaCartella()
        {
            string Cartella = Path.Combine(Path.GetTempPath(), "velsavo_salvataggi");
            Directory.CreateDirectory(Cartella);
            string JPEG = Path.Combine(Cartella, "grafici.jpg");
            string CSV = Path.Combine(Cartella, "canali.csv");
            // Old files are deleted so the assertions see only this run's output.
            File.Delete(JPEG);
            File.Delete(CSV);
            frmPrincipale Principale;
            frmDispositivo Dispositivo = m_Modem.fApriDispositivo(out Principale);
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneGSM_UMTS900MHz");
            m_Modem.fScansiona(Dispositivo, "ButtonScansioneUMTS2100Mhz");

            // A title containing "jpeg" marks the JPEG dialog. Any other dialog is taken as the
            // CSV one.
            using (new clsRisponditore(f => fSalvaCome(f, f.Text.Contains("jpeg") ? JPEG : CSV)))
            {
                clsModemDiProva.fCampo<ToolStripButton>(Principale, "btnSalvaJPEG").PerformClick();
                clsModemDiProva.fCampo<ToolStripButton>(Principale, "btnSalvaCSV").PerformClick();
            }

            byte[] Immagine = File.ReadAllBytes(JPEG);
            // Every JPEG file starts with the bytes FF D8.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, Immagine.Take(2));
            // Frequencies: GSM 935 + 0.2 × arfcn (62 gives 947.4), UMTS UARFCN / 5, plus 340 for
            // 3011 (942.2). The 900 band mixes GSM and UMTS, and a " " line separates the bands.
            Assert.Equal(new[] {
                "  Banda 900MHz",
                "Canale;Frequenza;Cell ID;Local Area Cell;Potenza;Operatore;Rete",
                "10;937;11;100;-61;TIM;GSM",
                "62;947.4;12;100;-74;Vodafone;GSM",
                "3011;942.2;21;200;-69;TIM;UMTS",
                " ",
                "  Banda 2100MHz",
                "Canale;Frequenza;Cell ID;Local Area Cell;Potenza;Operatore;Rete",
                "10588;2117.6;31;300;-58;TIM;UMTS",
                "10713;2142.6;32;300;-81;WIND;UMTS" }, File.ReadAllLines(CSV));
            // The folder of the last save is stored in the INI file, one key per export type.
            Assert.Equal(Cartella, clsSupport.GetItemINI("PERCORSI", "EsportaJPEG", "", Program.NAME_INI_FILE));
            Assert.Equal(Cartella, clsSupport.GetItemINI("PERCORSI", "EsportaCSV", "", Program.NAME_INI_FILE));
            Principale.Close();
        }
    }
}
