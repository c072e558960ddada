using System.IO;
using Xunit;

namespace VelsaVo.Tests
{
    /// <summary>
    /// File INI in codice gestito e traduzione dei testi con il file lingua.
    /// </summary>
    [Collection("Modem")]
    public class TestSupporto
    {
        [Fact]
        public void FileINI_ScritturaELettura_ConIValoriPredefiniti()
        {
            string File_INI = Path.Combine(Path.GetTempPath(), "velsavo_prova.ini");
            // Deleted first, so a missing file must give back the default value.
            File.Delete(File_INI);
            Assert.Equal("predefinito", clsSupport.GetItemINI("PERCORSI", "EsportaCSV", "predefinito", File_INI));

            clsSupport.WritePrivateProfileString("PERCORSI", "EsportaCSV", "/tmp/a", File_INI);
            clsSupport.WritePrivateProfileString("DurataScanning", "msDurataGSM900MHz", "30000", File_INI);
            clsSupport.WritePrivateProfileString("PERCORSI", "EsportaJPEG", "/tmp/b", File_INI);
            // Section and key are matched ignoring case. The entry is replaced in place with the
            // new key spelling, while the section keeps its first spelling.
            clsSupport.WritePrivateProfileString("percorsi", "esportacsv", "/tmp/c", File_INI);

            // New sections and keys are appended at the end of the file.
            Assert.Equal(new[] { "[PERCORSI]", "esportacsv=/tmp/c", "EsportaJPEG=/tmp/b", "[DurataScanning]", "msDurataGSM900MHz=30000" }, File.ReadAllLines(File_INI));
            Assert.Equal("/tmp/c", clsSupport.GetItemINI("Percorsi", "EsportaCSV", "", File_INI));
            Assert.Equal("30000", clsSupport.GetItemINI("DurataScanning", "msDurataGSM900MHz", "", File_INI));
            // A key is looked up only in its own section.
            Assert.Equal("predefinito", clsSupport.GetItemINI("DurataScanning", "EsportaJPEG", "predefinito", File_INI));
            Assert.Equal("predefinito", clsSupport.GetItemINI("LINGUA", "FileLingua", "predefinito", File_INI));
            File.Delete(File_INI);
        }

        [Fact]
        public void Traduci_UsaLaVoceDelFileLinguaSeEsiste()
        {
            // Null means the program INI did not exist, so finally deletes it again rather than
            // rewriting it.
            string Salvato = File.Exists(Program.NAME_INI_FILE) ? File.ReadAllText(Program.NAME_INI_FILE) : null;
            string Lingua = Path.Combine(Path.GetTempPath(), "velsavo_lingua.ini");
            File.WriteAllLines(Lingua, new[] { "[MAIN]", "094=Scanning in progress" });
            try
            {
                // With no language file set, the Italian default is returned.
                Assert.Equal("Scansione in corso", clsSupport.Traduci("MAIN", "094", "Scansione in corso"));

                clsSupport.WritePrivateProfileString("LINGUA", "FileLingua", Lingua, Program.NAME_INI_FILE);
                Assert.Equal("Scanning in progress", clsSupport.Traduci("MAIN", "094", "Scansione in corso"));
                // A key missing from the language file falls back to the default text.
                Assert.Equal("Scansione continua", clsSupport.Traduci("MAIN", "092", "Scansione continua"));
            }
            finally
            {
                if (Salvato == null) File.Delete(Program.NAME_INI_FILE);
                else File.WriteAllText(Program.NAME_INI_FILE, Salvato);
                File.Delete(Lingua);
            }
        }
    }
}
