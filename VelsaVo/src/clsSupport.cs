using System;
using System.Collections.Generic;
using System.IO;

namespace VelsaVo
{
    /// <summary>
    /// File INI in stile Windows letti e scritti in codice gestito, e traduzione dei testi.
    /// </summary>
    public static class clsSupport
    {
        /// <summary>
        /// Testo della voce [sezione] codice del file lingua indicato nel file INI
        /// ([LINGUA] FileLingua=...); senza file lingua o senza la voce, il testo dato.
        /// </summary>
        public static string Traduci(string Sezione, string Codice, string Testo)
        {
            string FileLingua = GetItemINI("LINGUA", "FileLingua", "", Program.NAME_INI_FILE);
            if (FileLingua == "")
                return Testo;
            return GetItemINI(Sezione, Codice, Testo, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileLingua));
        }

        public static string GetItemINI(string Sezione, string Chiave, string Default, string NomeFile)
        {
            if (!File.Exists(NomeFile))
                return Default;
            string[] Righe = File.ReadAllLines(NomeFile);
            int FineSezione;
            int i = fTrovaChiave(Righe, Sezione, Chiave, out FineSezione);
            return (i < 0) ? Default : Righe[i].Substring(Righe[i].IndexOf('=') + 1).Trim();
        }

        public static bool WritePrivateProfileString(string Sezione, string Chiave, string Valore, string NomeFile)
        {
            List<string> Righe = new List<string>(File.Exists(NomeFile) ? File.ReadAllLines(NomeFile) : new string[0]);
            int FineSezione;
            int i = fTrovaChiave(Righe.ToArray(), Sezione, Chiave, out FineSezione);
            if (i >= 0)
                Righe[i] = Chiave + "=" + Valore;
            else if (FineSezione >= 0)
                Righe.Insert(FineSezione, Chiave + "=" + Valore);
            else
            {
                Righe.Add("[" + Sezione + "]");
                Righe.Add(Chiave + "=" + Valore);
            }
            File.WriteAllLines(NomeFile, Righe);
            return true;
        }

        // Indice della riga "chiave=valore" nella sezione, o -1. FineSezione è la riga dopo
        // l'ultima riga non vuota della sezione, o -1 se la sezione manca.
        private static int fTrovaChiave(string[] Righe, string Sezione, string Chiave, out int FineSezione)
        {
            bool isSezione = false;
            FineSezione = -1;
            for (int i = 0; i < Righe.Length; i++)
            {
                string Riga = Righe[i].Trim();
                if (Riga.StartsWith("[") && Riga.EndsWith("]"))
                    isSezione = string.Equals(Riga.Substring(1, Riga.Length - 2).Trim(), Sezione, StringComparison.OrdinalIgnoreCase);
                else if (isSezione && Riga.IndexOf('=') > 0 && string.Equals(Riga.Substring(0, Riga.IndexOf('=')).Trim(), Chiave, StringComparison.OrdinalIgnoreCase))
                    return i;

                if (isSezione && Riga != "")
                    FineSezione = i + 1;
            }
            return -1;
        }
    }
}
