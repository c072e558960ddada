// STAND-IN del modulo scanner GSM/UMTS (un dispositivo, qui non disponibile).
// Crea con socat uno pseudo-terminale collegato come COM<n> nella cartella di lavoro e risponde ai
// comandi AT che clsCOMPortIO invia, con la cornice del modulo: eco della riga ricevuta (ATE1/ATE0),
// poi righe "\r\n<testo>\r\n" e "\r\nOK\r\n" oppure "\r\nERROR\r\n".
// Le celle vengono da un file di testo scritto dall'utente, riletto a ogni comando che le usa; una
// cella per riga: tecnologia (GSM o UMTS) canale livello_dBm MCC MNC LAC cellId.
// Uso: mono ModemSimulato.exe <n porta> <file celle> <codice dispositivo> <firmware> [ms di attesa di AT#CSURV]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace ModemSimulato
{
    class clsCella
    {
        public string m_Tecnologia;
        public int m_Canale, m_Livello, m_MCC, m_MNC, m_LAC, m_CellID;
    }

    static class Program
    {
        static string m_FileCelle, m_CodiceEmei, m_VersioneFirmware;
        static int m_msRitardoScansione = 2000;
        static bool m_isEco = true;
        static bool m_isTestMode = false;
        static string m_TecnologiaSintonizzata = "";
        static int m_CanaleSintonizzato = -1;
        static Stream m_Uscita;

        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("uso: ModemSimulato.exe <n porta> <file celle> <codice dispositivo> <firmware> [ms di attesa di AT#CSURV]");
                return 2;
            }
            string Porta = "COM" + args[0];
            m_FileCelle = Path.GetFullPath(args[1]);
            m_CodiceEmei = args[2];
            m_VersioneFirmware = args[3];
            if (args.Length > 4)
                m_msRitardoScansione = int.Parse(args[4]);

            ProcessStartInfo Info = new ProcessStartInfo("socat", "PTY,link=" + Porta + ",raw,echo=0 STDIO");
            Info.UseShellExecute = false;
            Info.RedirectStandardInput = true;
            Info.RedirectStandardOutput = true;
            Process Socat = Process.Start(Info);
            for (int i = 0; i < 100 && !File.Exists(Porta); i++)
                Thread.Sleep(50);
            // Il lato seriale resta aperto anche qui: quando il programma chiude la porta lo
            // pseudo-terminale non si chiude, e una nuova connessione lo ritrova.
            FileStream LatoSeriale = new FileStream(Porta, FileMode.Open, FileAccess.Read);
            Console.Error.WriteLine("ModemSimulato: " + Porta + " pronto, celle da " + m_FileCelle);

            Stream Ingresso = Socat.StandardOutput.BaseStream;
            m_Uscita = Socat.StandardInput.BaseStream;
            StringBuilder Riga = new StringBuilder();
            int Byte;
            while ((Byte = Ingresso.ReadByte()) >= 0)
            {
                Riga.Append((char)Byte);
                if (Byte != '\n')
                    continue;
                if (m_isEco)
                    fScrivi(Riga.ToString());
                fEsegui(Riga.ToString().Trim());
                Riga.Clear();
            }
            LatoSeriale.Close();
            return 0;
        }

        static void fScrivi(string Testo)
        {
            byte[] Dati = Encoding.ASCII.GetBytes(Testo);
            m_Uscita.Write(Dati, 0, Dati.Length);
            m_Uscita.Flush();
        }

        static void fRisposta(params string[] Righe)
        {
            StringBuilder Testo = new StringBuilder();
            foreach (string Riga in Righe)
                Testo.Append("\r\n" + Riga + "\r\n");
            fScrivi(Testo.Append("\r\nOK\r\n").ToString());
        }

        static void fErrore()
        {
            fScrivi("\r\nERROR\r\n");
        }

        static void fEsegui(string Comando)
        {
            string c = Comando.ToUpper();
            if (c == "")
                return;
            Console.Error.WriteLine("ModemSimulato <- " + Comando);
            if (c == "AT" || c == "AT+COPS=2" || c == "AT+WS46=25" || c == "AT+CFUN=1" || c == "AT+CFUN=12")
                fRisposta();
            else if (c == "ATE0" || c == "ATE1")
            {
                m_isEco = (c == "ATE1");
                fRisposta();
            }
            else if (c == "AT+CGSN")
                fRisposta(m_CodiceEmei);
            else if (c == "AT+CGMR")
                fRisposta(m_VersioneFirmware);
            else if (c == "AT#TESTMODE?")
                fRisposta("#TESTMODE: " + (m_isTestMode ? "1" : "0"));
            else if (c.StartsWith("AT#TESTMODE="))
                fTestMode(c.Substring("AT#TESTMODE=".Length).Trim('"').Split(' '));
            else if (c.StartsWith("AT#CSURV="))
                fScansione(c.Substring("AT#CSURV=".Length).Split(','));
            else
                fErrore();
        }

        static void fTestMode(string[] Parametri)
        {
            if (Parametri[0] == "TM" || Parametri[0] == "OM")
            {
                m_isTestMode = (Parametri[0] == "TM");
                fRisposta();
            }
            else if (!m_isTestMode)
                fErrore();
            else if (Parametri[0] == "INIT3G")
                fRisposta();
            else if ((Parametri[0] == "CH" || Parametri[0] == "CH3G") && Parametri.Length == 2)
            {
                m_TecnologiaSintonizzata = (Parametri[0] == "CH") ? "GSM" : "UMTS";
                m_CanaleSintonizzato = int.Parse(Parametri[1]);
                fRisposta();
            }
            else if (Parametri[0] == "RL" || Parametri[0] == "RL3G")
            {
                string Tecnologia = (Parametri[0] == "RL") ? "GSM" : "UMTS";
                clsCella Cella = fLeggiCelle().Find(cl => cl.m_Tecnologia == Tecnologia && Tecnologia == m_TecnologiaSintonizzata && cl.m_Canale == m_CanaleSintonizzato);
                if (Cella == null)
                    fErrore();
                else
                    fRisposta(Cella.m_Livello + " dBm");
            }
            else
                fErrore();
        }

        // AT#CSURV=a,b: una riga per ogni cella con il canale fra a e b, nella disposizione
        // "chiave: valore" del modulo.
        static void fScansione(string[] Parametri)
        {
            int Da = int.Parse(Parametri[0].Trim());
            int A = int.Parse(Parametri[1].Trim());
            Thread.Sleep(m_msRitardoScansione);
            List<string> Righe = new List<string>();
            Righe.Add("Network survey started ...");
            foreach (clsCella c in fLeggiCelle())
            {
                if (c.m_Canale < Da || c.m_Canale > A)
                    continue;
                // bsic, ber, scr code and numArfcn are fixed at 0, cellStatus is always
                // CELL_SUITABLE and rscp repeats rxLev. A real survey reports each cell's own
                // values.
                if (c.m_Tecnologia == "GSM")
                    Righe.Add("arfcn: " + c.m_Canale + " bsic: 0 rxLev: " + c.m_Livello + " ber: 0.00 mcc: " + c.m_MCC + " mnc: " + c.m_MNC + " lac: " + c.m_LAC + " cellId: " + c.m_CellID + " cellStatus: CELL_SUITABLE numArfcn: 0");
                else
                    Righe.Add("uarfcn: " + c.m_Canale + " rxLev: " + c.m_Livello + " mcc: " + c.m_MCC + " mnc: " + c.m_MNC + " scr code: 0 cellId: " + c.m_CellID + " lac: " + c.m_LAC + " cellStatus: CELL_SUITABLE rscp: " + c.m_Livello + " ecio: 0.0");
            }
            Righe.Add("Network survey ended");
            fRisposta(Righe.ToArray());
        }

        static List<clsCella> fLeggiCelle()
        {
            List<clsCella> Celle = new List<clsCella>();
            foreach (string Riga in File.ReadAllLines(m_FileCelle))
            {
                string[] v = Riga.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (v.Length < 7 || v[0].StartsWith("#"))
                    continue;
                Celle.Add(new clsCella { m_Tecnologia = v[0].ToUpper(), m_Canale = int.Parse(v[1]), m_Livello = int.Parse(v[2]), m_MCC = int.Parse(v[3]), m_MNC = int.Parse(v[4]), m_LAC = int.Parse(v[5]), m_CellID = int.Parse(v[6]) });
            }
            return Celle;
        }
    }
}
