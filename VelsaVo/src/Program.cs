using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace VelsaVo
{
    /// <summary>
    /// Avvio del programma, impostazioni del file INI, liste degli operatori e dei dispositivi
    /// abilitati, elaborazione delle risposte del modem e funzioni grafiche comuni.
    /// </summary>
    static class Program
    {
        #region FILE E IMPOSTAZIONI

        // I file stanno accanto all'eseguibile.
        public static readonly string NAME_INI_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelsaVo.ini");
        public static readonly string NAME_FILE_LISTA_DEVICE_ABILITATI = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceAbilitati.txt");
        public static readonly string NAME_FILE_OPERATORI = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Operatori.txt");
        public static readonly string NAME_FILE_OPERATORI_CODIFICATI = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OperatoriCodificati.txt");

        public static List<string> Lista_Devices_Abilitati = new List<string>();
        public static List<clsOperatore> Lista_Operatori = new List<clsOperatore>();
        public static List<clsOperatoreCodificato> Lista_Operatori_Codificati = new List<clsOperatoreCodificato>();

        public static bool isFullBAND_DCS1900 = false;
        public static bool isGestisciOperatoreILIAD = false;

        // Durate attese delle scansioni in ms, usate per la percentuale di avanzamento.
        public static int msDurataGSM900MHz = 30000;
        public static int msDurataUMTS900MHz = 20000;
        public static int msDurataUMTS2100MHz = 40000;
        public static int msDurataGSM_UMTS900MHz = 50000;
        public static int msDurataDCS1900MHz = 60000;
        public static int msDurataDCS1900_UMTS900MHz = 100000;

        #endregion

        /// <summary>
        /// Windows Forms requires the single-threaded apartment for the clipboard and common
        /// dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Settings are read before the form is created so the form sees the loaded values.
            fCaricaImpostazioni();
            Application.Run(new frmPrincipale());
        }

        /// <summary>
        /// Legge le impostazioni dal file INI e le liste dai file dati.
        /// </summary>
        public static void fCaricaImpostazioni()
        {
            msDurataGSM900MHz = fGetIntINI("DurataScanning", "msDurataGSM900MHz", msDurataGSM900MHz);
            msDurataUMTS900MHz = fGetIntINI("DurataScanning", "msDurataUMTS900MHz", msDurataUMTS900MHz);
            msDurataUMTS2100MHz = fGetIntINI("DurataScanning", "msDurataUMTS2100MHz", msDurataUMTS2100MHz);
            msDurataGSM_UMTS900MHz = fGetIntINI("DurataScanning", "msDurataGSM_UMTS900MHz", msDurataGSM_UMTS900MHz);
            msDurataDCS1900MHz = fGetIntINI("DurataScanning", "msDurataDCS1900MHz", msDurataDCS1900MHz);
            msDurataDCS1900_UMTS900MHz = fGetIntINI("DurataScanning", "msDurataDCS1900_UMTS900MHz", msDurataDCS1900_UMTS900MHz);
            // Only the value 1 enables the option. Any other number leaves it off.
            isFullBAND_DCS1900 = fGetIntINI("IMPOSTAZIONI", "FullBAND_DCS1900", 0) == 1;
            isGestisciOperatoreILIAD = fGetIntINI("IMPOSTAZIONI", "GestisciOperatoreILIAD", 0) == 1;

            // This list is replaced with a new one, while the two operator lists below are cleared
            // in place.
            Lista_Devices_Abilitati = new List<string>(fLeggiRighe(NAME_FILE_LISTA_DEVICE_ABILITATI));

            // Operatori: MCC;MNC;Rete
            Lista_Operatori.Clear();
            foreach (string Riga in fLeggiRighe(NAME_FILE_OPERATORI))
            {
                string[] Campi = Riga.Split(';');
                // int.Parse throws on a non-numeric MCC or MNC. A line with fewer than three
                // fields throws IndexOutOfRangeException, and fields after the third are ignored.
                Lista_Operatori.Add(new clsOperatore { m_MCC = int.Parse(Campi[0]), m_MNC = int.Parse(Campi[1]), m_NetworkOperator = Campi[2] });
            }

            // Operatori codificati: Titolo;Colore;ColoreLight;MCC-MNC,MCC-MNC,...
            Lista_Operatori_Codificati.Clear();
            foreach (string Riga in fLeggiRighe(NAME_FILE_OPERATORI_CODIFICATI))
            {
                string[] Campi = Riga.Split(';');
                clsOperatoreCodificato Operatore = new clsOperatoreCodificato();
                Operatore.m_Titolo = Campi[0];
                // FromHtml accepts "#RRGGBB" or a known color name, and throws on anything else.
                Operatore.m_Colore = ColorTranslator.FromHtml(Campi[1]);
                Operatore.m_ColoreLight = ColorTranslator.FromHtml(Campi[2]);
                foreach (string Coppia in Campi[3].Split(','))
                {
                    // Each pair must be written MCC-MNC. A pair without '-' throws
                    // IndexOutOfRangeException.
                    string[] MCC_MNC = Coppia.Split('-');
                    Operatore.m_ListaMCC_MNC.Add(new clsOperatore { m_MCC = int.Parse(MCC_MNC[0]), m_MNC = int.Parse(MCC_MNC[1]) });
                }
                Lista_Operatori_Codificati.Add(Operatore);
            }
        }

        /// <summary>
        /// Riscrive il file degli operatori codificati dalla lista in memoria.
        /// </summary>
        public static void fSalvaOperatoriCodificati()
        {
            List<string> Righe = new List<string>();
            foreach (clsOperatoreCodificato Operatore in Lista_Operatori_Codificati)
            {
                List<string> Coppie = Operatore.m_ListaMCC_MNC.ConvertAll(op => op.m_MCC + "-" + op.m_MNC);
                // The layout must match the one parsed in fCaricaImpostazioni so the file reads
                // back the same. ToHtml writes known colors by name, e.g. "Red", and FromHtml
                // reads that back.
                Righe.Add(Operatore.m_Titolo + ";" + ColorTranslator.ToHtml(Operatore.m_Colore) + ";" + ColorTranslator.ToHtml(Operatore.m_ColoreLight) + ";" + string.Join(",", Coppie));
            }
            File.WriteAllLines(NAME_FILE_OPERATORI_CODIFICATI, Righe);
        }

        private static int fGetIntINI(string Sezione, string Chiave, int Default)
        {
            int Valore;
            // A missing key returns the default. A value that is not an integer also falls back to
            // the default.
            return int.TryParse(clsSupport.GetItemINI(Sezione, Chiave, Default.ToString(), NAME_INI_FILE), out Valore) ? Valore : Default;
        }

        // Righe non vuote di un file; nessuna se il file non esiste.
        private static List<string> fLeggiRighe(string NomeFile)
        {
            List<string> Righe = new List<string>();
            if (File.Exists(NomeFile))
            {
                foreach (string Riga in File.ReadAllLines(NomeFile))
                {
                    // Lines are trimmed, so lines made only of spaces are dropped.
                    if (Riga.Trim() != "")
                        Righe.Add(Riga.Trim());
                }
            }
            return Righe;
        }

        #region CODICE DISPOSITIVO

        /// <summary>
        /// Codice di controllo di un codice dispositivo: CRC-16 CCITT (polinomio 0x1021, valore
        /// iniziale 0xFFFF) dei suoi caratteri, scritto in quattro cifre esadecimali.
        /// </summary>
        public static string fGetCRC_EMEI(string Codice)
        {
            int CRC = 0xFFFF;
            foreach (char Carattere in Codice)
            {
                // The cast keeps only the low 8 bits of each UTF-16 character, so characters above
                // 0xFF count as their low byte. The shift places that byte in the top half of the
                // 16-bit register.
                CRC ^= ((byte)Carattere) << 8;
                for (int i = 0; i < 8; i++)
                {
                    CRC = ((CRC & 0x8000) != 0) ? ((CRC << 1) ^ 0x1021) : (CRC << 1);
                    // Without this mask the left shifts would carry the value past 16 bits, and
                    // the result would no longer fit four hex digits.
                    CRC &= 0xFFFF;
                }
            }
            // X4 pads to four uppercase digits, e.g. 0x3A7 becomes "03A7".
            return CRC.ToString("X4");
        }

        #endregion

        #region ELABORAZIONE RISPOSTE MODEM

        // Campi che clsCanale legge da una riga della scansione.
        private static readonly string[] CAMPI_CANALE = { "rxLev: ", "mcc: ", "mnc: ", "lac: ", "cellId: ", "cellStatus: " };

        /// <summary>
        /// Aggiunge a Lista un canale per ogni riga della risposta ad AT#CSURV che descrive una
        /// cella; l'eco del comando, le righe "Network survey ..." e OK sono saltate.
        /// </summary>
        public static void fElaboraRispostaModem(ref List<clsCanale> Lista, string Risposta, clsCanale.enumTipoScansione TipoScansione)
        {
            // Splits on CRLF only. RemoveEmptyEntries drops the blank lines between entries.
            foreach (string Riga in Risposta.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only lines with arfcn and all six fields of CAMPI_CANALE become channels. Any
                // other line is skipped without error.
                if (Riga.Contains("arfcn: ") && Array.TrueForAll(CAMPI_CANALE, Campo => Riga.Contains(Campo)))
                {
                    clsCanale Canale = new clsCanale(Riga, TipoScansione);
                    fIdentificaOperatoreCodificato_del_Canale(Lista_Operatori_Codificati, Canale);
                    Lista.Add(Canale);
                }
            }
        }

        /// <summary>
        /// Assegna al canale il primo operatore codificato che comprende il suo MCC e MNC; senza
        /// corrispondenza il canale resta com'è.
        /// </summary>
        public static void fIdentificaOperatoreCodificato_del_Canale(List<clsOperatoreCodificato> Lista, clsCanale Canale)
        {
            for (int i = 0; i < Lista.Count; i++)
            {
                // The first entry wins. A pair listed under two operators always goes to the
                // earlier one.
                if (Lista[i].m_ListaMCC_MNC.Exists(op => op.m_MCC == Canale.m_MCC && op.m_MNC == Canale.m_MNC))
                {
                    Canale.m_isCodificato = true;
                    Canale.m_ColoreCodifica = Lista[i].m_Colore;
                    Canale.m_ColoreLightCodifica = Lista[i].m_ColoreLight;
                    Canale.m_TitoloOperatoreCodifica = Lista[i].m_Titolo;
                    // The ID is the position in Lista_Operatori_Codificati, so reordering or
                    // deleting entries changes the IDs of the channels that follow.
                    Canale.m_IDOperatoreCodifica = i;
                    return;
                }
            }
        }

        #endregion

        #region GRAFICA

        /// <summary>
        /// Copia dell'immagine disegnata con l'opacità indicata (0 trasparente, 1 opaca).
        /// </summary>
        public static Bitmap ChangeOpacity(Image Immagine, float Opacita)
        {
            Bitmap bmp = new Bitmap(Immagine.Width, Immagine.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                ColorMatrix Matrice = new ColorMatrix();
                // Matrix33 scales alpha. 0.5 halves each pixel's alpha, so a pixel at 200 becomes
                // 100.
                Matrice.Matrix33 = Opacita;
                ImageAttributes Attributi = new ImageAttributes();
                Attributi.SetColorMatrix(Matrice, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(Immagine, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, Immagine.Width, Immagine.Height, GraphicsUnit.Pixel, Attributi);
            }
            return bmp;
        }

        private static GraphicsPath fGetPercorsoRettangoloArrotondato(float x, float y, float w, float h, float Raggio)
        {
            // d is the arc diameter. Raggio should be at most half of w and h, otherwise the
            // corner arcs overlap.
            float d = Raggio * 2;
            GraphicsPath Percorso = new GraphicsPath();
            // The corners are added clockwise from the top-left, starting at 180°, 270°, 0° and
            // 90°. CloseFigure then joins the last arc back to the first.
            Percorso.AddArc(x, y, d, d, 180, 90);
            Percorso.AddArc(x + w - d, y, d, d, 270, 90);
            Percorso.AddArc(x + w - d, y + h - d, d, d, 0, 90);
            Percorso.AddArc(x, y + h - d, d, d, 90, 90);
            Percorso.CloseFigure();
            return Percorso;
        }

        public static void FillRoundRectangle(Graphics g, Brush Pennello, Rectangle Rect, int Raggio)
        {
            using (GraphicsPath Percorso = fGetPercorsoRettangoloArrotondato(Rect.X, Rect.Y, Rect.Width, Rect.Height, Raggio))
                g.FillPath(Pennello, Percorso);
        }

        public static void DrawRoundRect(Graphics g, Pen Penna, float x, float y, float w, float h, float Raggio)
        {
            using (GraphicsPath Percorso = fGetPercorsoRettangoloArrotondato(x, y, w, h, Raggio))
                g.DrawPath(Penna, Percorso);
        }

        /// <summary>
        /// Imposta la proprietà protetta DoubleBuffered di un controllo.
        /// </summary>
        public static void SetDoubleBuffering(Control Controllo, bool Valore)
        {
            // Reflection is needed because DoubleBuffered is protected. GetProperty returns null
            // if no such property exists, and SetValue would then throw NullReferenceException.
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Controllo, Valore, null);
        }

        #endregion
    }
}
