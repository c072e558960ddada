using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelriLio;
using VelsaVo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelsaVo.Tests
{
    [CollectionDefinition("Modem")]
    public class clsCollezioneModem : ICollectionFixture<clsModemDiProva> { }

    /// <summary>
    /// Avvia il modem simulato (stubs/ModemSimulato) su COM57 nella cartella di lavoro, con un file
    /// di celle che i test riscrivono, e carica le impostazioni come fa Program.Main.
    /// </summary>
    public sealed class clsModemDiProva : IDisposable
    {
        public const int PORTA = 57;
        public const string CODICE = "351111111111118";
        public const string FIRMWARE = "12.00.603";
        public const string CELLE = "GSM 10 -61 222 1 100 11\nGSM 62 -74 222 10 100 12\nUMTS 3011 -69 222 1 200 21\nUMTS 10588 -58 222 1 300 31\nUMTS 10713 -81 222 88 300 32\nGSM 540 -72 222 1 400 41\n";

        public readonly string m_FileCelle = Path.Combine(Path.GetTempPath(), "velsavo_celle_" + Process.GetCurrentProcess().Id + ".txt");
        private readonly Process m_Modem;
        private readonly List<string> m_Comandi = new List<string>();

        public clsModemDiProva()
        {
            fScriviCelle(CELLE);
            File.Delete("COM" + PORTA);
            ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModemSimulato.exe") + "\" " + PORTA + " \"" + m_FileCelle + "\" " + CODICE + " " + FIRMWARE + " 500");
            Info.UseShellExecute = false;
            Info.RedirectStandardError = true;
            Info.WorkingDirectory = Environment.CurrentDirectory;
            m_Modem = Process.Start(Info);
            m_Modem.ErrorDataReceived += (s, e) => { lock (m_Comandi) m_Comandi.Add(e.Data ?? ""); };
            m_Modem.BeginErrorReadLine();
            for (int i = 0; i < 200 && !fComandi().Any(c => c.Contains("pronto")); i++)
                Thread.Sleep(50);
            Program.fCaricaImpostazioni();
        }

        public void Dispose()
        {
            m_Modem.Kill();
            File.Delete(m_FileCelle);
        }

        public void fScriviCelle(string Celle)
        {
            File.WriteAllText(m_FileCelle, Celle);
        }

        public List<string> fComandi()
        {
            lock (m_Comandi) return new List<string>(m_Comandi);
        }

        // Le righe del modem arrivano da un altro processo: attende che l'ultima sia quella attesa.
        public string fUltimoComando(string Atteso)
        {
            fAttendi(() => fComandi().Last() == Atteso, 3000);
            return fComandi().Last();
        }

        /// <summary>
        /// Il programma parte dietro il controllo di abilitazione: la porta la apre e la prepara il
        /// test con clsCOMPortIO, poi il modulo dispositivo è mostrato come fa frmPrincipale.
        /// </summary>
        public frmDispositivo fApriDispositivo(out frmPrincipale Principale)
        {
            Principale = new frmPrincipale();
            Principale.Show();
            clsCOMPortIO Porta = new clsCOMPortIO();
            Assert.True(Porta.fOpenSerialPort(PORTA) && Porta.fImposta_Modalita_senza_SIM_e_Scansione_UMTS_GSM() && Porta.fAttivaRegistrazioneVeloce());
            frmDispositivo Dispositivo = new frmDispositivo();
            fImposta(Dispositivo, "_COMPort", Porta);
            Dispositivo.MdiParent = Principale;
            Dispositivo.WindowState = FormWindowState.Maximized;
            Dispositivo.Show();
            Dispositivo.m_isFormLoaded = true;
            return Dispositivo;
        }

        /// <summary>
        /// Preme un pulsante di scansione e attende la fine della scansione.
        /// </summary>
        public void fScansiona(frmDispositivo Dispositivo, string Pulsante)
        {
            ToolStripButton Bottone = fCampo<ToolStripButton>(Dispositivo, Pulsante);
            Bottone.PerformClick();
            Assert.True(fAttendi(() => Bottone.Enabled && !fCampo<System.ComponentModel.BackgroundWorker>(Dispositivo, "backgroundWorker1").IsBusy, 20000), "scansione non finita: " + Pulsante);
        }

        #region Aiuti

        public static bool fAttendi(Func<bool> Condizione, int msMassimi)
        {
            int Inizio = Environment.TickCount;
            while (!Condizione() && Environment.TickCount - Inizio < msMassimi)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return Condizione();
        }

        public static T fCampo<T>(object Oggetto, string Nome)
        {
            return (T)Oggetto.GetType().GetField(Nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Oggetto);
        }

        public static void fImposta(object Oggetto, string Nome, object Valore)
        {
            Oggetto.GetType().GetField(Nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(Oggetto, Valore);
        }

        public static object fChiama(object Oggetto, string Nome, params object[] Argomenti)
        {
            return Oggetto.GetType().GetMethod(Nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Oggetto, Argomenti);
        }

        /// <summary>
        /// Testo di un MessageBox (il modulo interno di Mono), o null per gli altri moduli.
        /// </summary>
        public static string fTestoMessaggio(Form Modulo)
        {
            return Modulo.GetType().Name == "MessageBoxForm" ? fCampo<string>(Modulo, "msgbox_text") : null;
        }

        #endregion
    }

    /// <summary>
    /// Risponde ai moduli modali come farebbe l'utente: a ogni scatto del timer passa alla
    /// funzione ogni modulo modale visibile. Tiene i testi dei messaggi visti.
    /// </summary>
    public sealed class clsRisponditore : IDisposable
    {
        private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
        public readonly List<string> m_Messaggi = new List<string>();

        public clsRisponditore(Action<Form> Risposta)
        {
            m_Timer.Interval = 150;
            m_Timer.Tick += (s, e) =>
            {
                foreach (Form Modulo in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!Modulo.Visible || !Modulo.Modal || Modulo.IsDisposed)
                        continue;
                    string Testo = clsModemDiProva.fTestoMessaggio(Modulo);
                    if (Testo != null && !m_Messaggi.Contains(Testo))
                        m_Messaggi.Add(Testo);
                    Risposta(Modulo);
                }
            };
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Stop();
            m_Timer.Dispose();
        }
    }
}
