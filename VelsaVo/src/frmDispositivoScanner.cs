/*
 * Keeps the scan state of a WinForms form that shows channel scan results for two bands, the 900
 * MHz band and the 2100 MHz band, as charts drawn into off-screen bitmaps. Per-band busy flags and
 * "scan OK" flags are shared across the methods. The busy flags stop a continuous scan from
 * starting while a band scan runs. The OK flags decide which chart panel is captured for JPEG
 * export, which channel lists go into the semicolon-separated CSV, and which rescans are chained
 * after a continuous scan. _ListaCanali900MHz and _ListaCanali2100MHz feed the charts, the
 * operator legend layout and the CSV rows. Export folders are read from and written back to the
 * INI file through clsSupport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelriLio;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace VelsaVo
{
    public partial class frmDispositivo : Form
    {
        #region VARIABILI PRIVATE FORM

        /// <summary>
        /// Serial-port object that fScansioneContinuaCanali assigns to the continuous-scan window
        /// before showing it.
        /// </summary>
        private clsCOMPortIO _COMPort                       = new clsCOMPortIO();
        
        /// <summary>
        /// Per-band busy flags. While any of the six is true, fScansioneContinuaCanali refuses to
        /// start and only shows a wait warning.
        /// </summary>
        private bool _isScanningGSM_900MHz                  = false;
        private bool _isScanningUMTS_900MHz                 = false;
        private bool _isScanningUMTS_2100MHz                = false;
        private bool _isScanningDCS_1900MHz                 = false;
        private bool _isScanningGSM_UMTS_900MHz             = false;                //SCANSIONE CONTINUA GSM_UMTS 900 MHz. - modif. 03/07/2014 -
        private bool _isScanningDCS_1900_UMTS_2100MHz       = false;                //SCANSIONE CONTINUA DCS1900_UMTS2100 MHz.
        
        private bool _isScansioneGiaRipetuta                  = false;

        /// <summary>
        /// Per-band success flags. fSalvaJPEG and fSalvaCSV use them to choose what to export, and
        /// fScansioneContinuaCanali uses them to choose which scans to rerun.
        /// </summary>
        private bool _isOKScanGSM_900MHz                    = false;
        private bool _isOKScanUMTS_900MHz                   = false;
        private bool _isOKScanUMTS_2100MHz                  = false;
        private bool _isOKScanDCS_1900MHz                   = false;
        private bool _isOKScanGSM_UMTS_900MHz               = false;
        private bool _isOKScanDCS_1900_UMTS_2100MHz         = false;

        private int _msStartTimeScanning                    = 0;

        private int _ProgressAttesa                         = 0;
        private int _CounterAttesa                          = 0;

        /// <summary>
        /// Back buffer of the 900 MHz chart and the Graphics drawing into it.
        /// fAggiorna_Grafico_900MHz replaces both on every redraw.
        /// </summary>
        Bitmap m_BufferBitmapGSM;
        Graphics m_BufferGraphicsGSM;
        
        /// <summary>
        /// Back buffer of the 2100 MHz chart and its Graphics, replaced on each redraw by
        /// fAggiorna_Grafico_2100MHz.
        /// </summary>
        Bitmap m_BufferBitmapUMTS;
        Graphics m_BufferGraphicsUMTS;

        public bool m_isFormLoaded = false;

        #endregion


        #region CONTROLLI FORM

        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private PictureBox PicBocCircularProgress;
        private Panel PanelGraficoGSM;
        private Label lbTitoloGrafico;
        private Label lbCanale;
        private Panel PanelGraficoUMTS;
        private Panel PanelBackToolbar;
        private Panel PanelBackGrafici;
        private Label lbdBm;
        private Label lbEtichetta;
        private Label lbPotenza;
        private Label lbGSMUMTS;
        private Panel PanelLegendaGSM;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Panel PanelLegendaUMTS;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private ToolStrip toolStrip1;
        private ToolStripButton ButtonScansioneGSM900MHz;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ButtonScansioneUMTS900Mhz;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ButtonScansioneUMTS2100Mhz;
        private ToolStripButton toolStripButton4;
        private ToolTip toolTip1;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private Label label1;
        private Label label10;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem mnuCopia_2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnuCopia_1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuSalvaGrafico_1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuSalvaGrafico_2;
        private ToolStripButton ButtonScansioneGSM_UMTS900MHz;
        private ToolStripSeparator toolStripSeparator5;
        private Label lbTitoloBanda2100MHz;
        private Label lbTitoloBanda900MHz;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripDropDownButton btnCopiaImmagine;
        private ToolStripMenuItem banda900MHzToolStripMenuItem;
        private ToolStripMenuItem banda2100MHzToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tuttoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripDropDownButton btnCopiaTesto;
        private ToolStripMenuItem banda900MHzToolStripMenuItem1;
        private ToolStripMenuItem banda2100MHzToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem tuttoToolStripMenuItem1;
        private ToolStripButton ButtonScansioneDCS1900Mhz;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton ButtonScansioneDCS1900_UMTS2100MHz;
        private Panel PanelBackLegendaGSM;
        private Button button1;
        private Panel PanelBackLegendaUMTS;
        private Label lbPowerBandwidth900MHz;
        private Label lbPowerBandwidth2100MHz;

        #endregion


        #region LOAD - EVENTI

        /// <summary>
        /// Copies the screen pixels currently covering the panel into a new bitmap of the panel's
        /// size. PointToScreen turns the panel's top-left corner into the screen coordinates that
        /// CopyFromScreen needs. Anything lying over the panel on screen at that moment ends up in
        /// the image, and the caller must dispose the returned bitmap.
        /// </summary>
        private Bitmap fScreenshot(Panel Pannello)
        {
            Bitmap _image = new Bitmap(Pannello.Width, Pannello.Height);
            Size _size = new Size(_image.Width, _image.Height);
            Graphics g = Graphics.FromImage(_image);
            Point point = Pannello.PointToScreen(new Point(0, 0));
            g.CopyFromScreen(point.X, point.Y, 0, 0, _size);
            g.Dispose();

            return _image;
        }

        public bool fSalvaJPEG()
        {
            bool _result = false;

            // Last JPEG export folder from the INI file, with the desktop path passed along as the
            // fallback value.
            string _PercorsoBase = clsSupport.GetItemINI("PERCORSI", "EsportaJPEG", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Program.NAME_INI_FILE);
            try
            {
                DirectoryInfo _InfoDirData = new DirectoryInfo(_PercorsoBase);
                // A stored folder that no longer exists, or a path DirectoryInfo rejects (caught
                // below), falls back to the desktop so the dialog opens on a valid folder.
                if (!_InfoDirData.Exists)
                {
                    _PercorsoBase = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
            }
            catch (Exception)
            {
                _PercorsoBase = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            // Captured before the save dialog opens, because CopyFromScreen reads the live screen
            // and would otherwise pick up the dialog itself.
            Bitmap _ImmagineScreenshot = null;
            // If the 900 MHz scan and either 2100 MHz scan succeeded, the whole chart area is
            // captured. If only the 900 MHz scan succeeded, only its panel is captured. In any
            // other case, including no successful scan, the 2100 MHz panel is captured.
            if ((_isOKScanGSM_UMTS_900MHz && _isOKScanUMTS_2100MHz) || (_isOKScanGSM_UMTS_900MHz && _isOKScanDCS_1900_UMTS_2100MHz))
            {
                _ImmagineScreenshot = fScreenshot(PanelBackGrafici);
            }
            else if (_isOKScanGSM_UMTS_900MHz)
            {
                _ImmagineScreenshot = fScreenshot(PanelGraficoGSM);
            }
            else
            {
                _ImmagineScreenshot = fScreenshot(PanelGraficoUMTS);
            }
            SaveFileDialog _SaveFileDialog = new SaveFileDialog();
            _SaveFileDialog.DefaultExt = "jpg";
            _SaveFileDialog.Filter = "JPG images (*.jpg)|*.jpg";                        
            _SaveFileDialog.Title = clsSupport.Traduci("MAIN", "106", "Salva jpeg grafici...");
            _SaveFileDialog.InitialDirectory = _PercorsoBase;
            DateTime _dataora = DateTime.Now;
            // Default name is the localized prefix, the long date and the time with dashes,
            // because colons are not allowed in Windows file names. For example, 14:05:09 becomes
            // 14-05-09.
            _SaveFileDialog.FileName = clsSupport.Traduci("MAIN", "105", "Scansione") + " " + _dataora.ToLongDateString() +
                                       " " + _dataora.Hour.ToString("00") + "-" + _dataora.Minute.ToString("00") +
                                       "-" + _dataora.Second.ToString("00") + ".jpg";
            _SaveFileDialog.OverwritePrompt = true;

            if (_SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    // OverwritePrompt has already made the user confirm replacing an existing
                    // file, so the old file is removed before Image.Save writes the new one.
                    if (File.Exists(_SaveFileDialog.FileName))
                    {
                        File.Delete(_SaveFileDialog.FileName);
                    }

                    _ImmagineScreenshot.Save(_SaveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    FileInfo _Info = new FileInfo(_SaveFileDialog.FileName);                    
                    // Remembers the chosen folder so the next JPEG export opens there. This line
                    // is reached only when the save succeeded.
                    clsSupport.WritePrivateProfileString("PERCORSI", "EsportaJPEG", _Info.DirectoryName, Program.NAME_INI_FILE);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Restored after the try/catch so an error message does not leave the wait cursor
                // on.
                Cursor = System.Windows.Forms.Cursors.Default;
            }

            _SaveFileDialog.Dispose();
            // Disposed whether or not the user confirmed, since the screenshot is taken before the
            // dialog is shown.
            _ImmagineScreenshot.Dispose();
                        
            return _result;
        }

        /// <summary>
        /// Writes the channel lists of successful scans as semicolon-separated text. Each band
        /// block has a title line taken from the band label, a header line, then one line per
        /// channel. Folder lookup and file naming follow the same steps as fSalvaJPEG.
        /// </summary>
        public bool fSalvaCSV()
        {
            bool _result = false;

            // Uses its own INI key, so the CSV folder is remembered separately from the JPEG one.
            string _PercorsoBase = clsSupport.GetItemINI("PERCORSI", "EsportaCSV", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Program.NAME_INI_FILE);
            try
            {
                DirectoryInfo _InfoDirData = new DirectoryInfo(_PercorsoBase);
                if (!_InfoDirData.Exists)
                {
                    _PercorsoBase = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
            }
            catch (Exception)
            {
                _PercorsoBase = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            SaveFileDialog _SaveFileDialog = new SaveFileDialog();
            _SaveFileDialog.DefaultExt = "csv";
            _SaveFileDialog.Filter = "csv (*.csv)|*.csv |All Files (*.*)|*.*";
            _SaveFileDialog.Title = clsSupport.Traduci("MAIN", "104", "Salva grafici in file csv...");
            _SaveFileDialog.InitialDirectory = _PercorsoBase;
            DateTime _dataora = DateTime.Now;
            _SaveFileDialog.FileName = clsSupport.Traduci("MAIN", "105", "Scansione") + " " + _dataora.ToLongDateString() + 
                                       " " + _dataora.Hour.ToString("00") + "-" + _dataora.Minute.ToString("00") + 
                                       "-" + _dataora.Second.ToString("00") + ".csv";
            _SaveFileDialog.OverwritePrompt = true;
            
            if (_SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                StreamWriter _TW = null;
                try
                {
                    if (File.Exists(_SaveFileDialog.FileName))
                    {
                        File.Delete(_SaveFileDialog.FileName);
                    }
                    string _Operatore = "";
                    string _strToWrite = "";
                    // After the delete above, AppendText creates a fresh file. The writer is
                    // closed explicitly on both the success path and the error path.
                    _TW = File.AppendText(_SaveFileDialog.FileName);
                    // The 900 MHz block is written only after the combined 900 MHz scan succeeded.
                    // It ends with a line holding a single space, which separates it from the 2100
                    // MHz block.
                    if (_isOKScanGSM_UMTS_900MHz)
                    {
                        _strToWrite = lbTitoloBanda900MHz.Text;
                        _TW.WriteLine(_strToWrite);

                        _strToWrite = "Canale;Frequenza;Cell ID;Local Area Cell;Potenza;Operatore;Rete";
                        _TW.WriteLine(_strToWrite);

                        foreach (clsCanale _Canale in _ListaCanali900MHz)
                        {
                            // The operator column is looked up from the channel's MCC/MNC pair.
                            // Row fields follow the header order: channel, frequency, cell ID,
                            // local area, power, operator, network type.
                            _Operatore = fGetNomeOperatore(_Canale.m_MCC, _Canale.m_MNC);
                            _strToWrite = _Canale.m_NumCanale.ToString() + ";" + _Canale.m_Frequenza.ToString() + ";" + _Canale.m_CellID.ToString() +
                                          ";" + _Canale.m_LocalAreaCell.ToString() + ";" + _Canale.m_Potenza.ToString() + ";" + _Operatore + ";" + _Canale.m_TipoBandaToString();
                            _TW.WriteLine(_strToWrite);
                        }
                        _TW.WriteLine(" ");
                    }

                    // The 2100 MHz list is exported when either the plain 2100 MHz scan or the
                    // combined DCS 1900/UMTS 2100 scan succeeded.
                    if (_isOKScanUMTS_2100MHz || _isOKScanDCS_1900_UMTS_2100MHz)
                    {
                        _strToWrite = lbTitoloBanda2100MHz.Text;
                        _TW.WriteLine(_strToWrite);

                        _strToWrite = "Canale;Frequenza;Cell ID;Local Area Cell;Potenza;Operatore;Rete";
                        _TW.WriteLine(_strToWrite);

                        foreach (clsCanale _Canale in _ListaCanali2100MHz)
                        {
                            _Operatore = fGetNomeOperatore(_Canale.m_MCC, _Canale.m_MNC);
                            _strToWrite = _Canale.m_NumCanale.ToString() + ";" + _Canale.m_Frequenza.ToString() + ";" + _Canale.m_CellID.ToString() +
                                          ";" + _Canale.m_LocalAreaCell.ToString() + ";" + _Canale.m_Potenza.ToString() + ";" + _Operatore + ";" + _Canale.m_TipoBandaToString();
                            _TW.WriteLine(_strToWrite);
                        }                        
                    }
                    _TW.Close();
                                        
                    FileInfo _Info = new FileInfo(_SaveFileDialog.FileName);
                    clsSupport.WritePrivateProfileString("PERCORSI", "EsportaCSV", _Info.DirectoryName, Program.NAME_INI_FILE);
                }
                catch (Exception ex)
                {
                    // The writer is still null if the delete or AppendText threw, hence the check
                    // before closing it.
                    if (_TW != null)
                        _TW.Close();
                    MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Cursor = System.Windows.Forms.Cursors.Default;
            }
            _SaveFileDialog.Dispose();
            return _result;
        }
        
        #region EVENTI SCANSIONE CONTINUA CURSORS
        
        /// <summary>
        /// Scansione continua canali di tutti gli operatori - mod. 04/07/2014
        /// </summary>
        public void fScansioneContinuaCanali(string txtOperatore, List<clsCanale> LISTACanaliRif, string txtTitolo, int IDOperatoreCodificato = -1)
        {    
            // Only one scan at a time. If any band scan is running, the request is refused with a
            // warning and nothing else changes.
            if (_isScanningGSM_900MHz || _isScanningUMTS_900MHz || _isScanningUMTS_2100MHz || _isScanningDCS_1900MHz ||
                _isScanningGSM_UMTS_900MHz || _isScanningDCS_1900_UMTS_2100MHz)
            {
                MessageBox.Show(clsSupport.Traduci("MAIN", "078", "Attendere il completamento della scansione in corso !!!"), clsSupport.Traduci("MAIN", "079", "Scansione in corso..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Holds references to the same channel objects as LISTACanaliRif, not copies, so
                // edits made through it show up in the caller's list.
                List<clsCanale> _ListaCanaliScansione = new List<clsCanale>();

                // Without an encoded operator index, filtering goes by the operator name string.
                // Each operator case accepts its own name or "TUTTI", and "TUTTI" accepts every
                // case. Channels whose operator type has no case fall to default and are skipped.
                if (IDOperatoreCodificato == -1)
                {
                    for (int i = 0; i < LISTACanaliRif.Count; i++)
                    {
                        switch (LISTACanaliRif[i].m_TipoOperatore)
                        {
                            case clsCanale.enumTipoOperatore.enOperatoreTIM:
                                // This continue applies to the enclosing for loop, so a channel
                                // that does not match skips the Add and the loop moves to the next
                                // index.
                                if (!(txtOperatore == "TIM" || txtOperatore == "TUTTI"))
                                    continue;
                                _ListaCanaliScansione.Add(LISTACanaliRif[i]);
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreVodafone:
                            case clsCanale.enumTipoOperatore.enOperatoreVodafone_2:
                                if (!(txtOperatore == "Vodafone" || txtOperatore == "TUTTI"))
                                    continue;
                                _ListaCanaliScansione.Add(LISTACanaliRif[i]);
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreWIND:
                            case clsCanale.enumTipoOperatore.enOperatoreWIND_2:
                                if (!(txtOperatore == "WIND" || txtOperatore == "TUTTI"))
                                    continue;
                                _ListaCanaliScansione.Add(LISTACanaliRif[i]);
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreH3G:
                            case clsCanale.enumTipoOperatore.enOperatoreH3G_2:
                                if (!(txtOperatore == "TRE" || txtOperatore == "TUTTI"))
                                    continue;
                                _ListaCanaliScansione.Add(LISTACanaliRif[i]);
                                break;
                            default:
                                continue;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < LISTACanaliRif.Count; i++)
                    {
                        // With an encoded operator index, a channel is kept when its
                        // m_IDOperatoreCodifica matches. For example, index 2 keeps only channels
                        // whose m_IDOperatoreCodifica is 2. The value 1000 keeps every channel.
                        if (LISTACanaliRif[i].m_IDOperatoreCodifica == IDOperatoreCodificato || IDOperatoreCodificato == 1000)
                        {
                            _ListaCanaliScansione.Add(LISTACanaliRif[i]);
                        }
                    }
                }

                if (_ListaCanaliScansione.Count > 0)
                {
                    string _Testo = clsSupport.Traduci("MAIN", "103", "Intendete eseguire la scansione continua dei canali dell'operatore:") + " " + txtOperatore + " ?";
                    string _Titolo = txtOperatore;
                    // For "TUTTI", the operator-specific question and caption are replaced by the
                    // all-operators texts.
                    if (txtOperatore == "TUTTI")
                    {
                        _Testo = clsSupport.Traduci("MAIN", "102", "Intendete eseguire la scansione continua di tutti i canali ?");
                        _Titolo = clsSupport.Traduci("MAIN", "101", "Scansione continua di tutti gli operatori...");
                    }
                    if (MessageBox.Show(_Testo, _Titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // disabilita menu 
                        toolStrip1.Enabled = false;
                        // The toolbar and both chart panels stay disabled while the modal window
                        // is open. They are re-enabled after it closes, unless a connection error
                        // closes this form.
                        PanelGraficoGSM.Enabled = false;
                        PanelGraficoUMTS.Enabled = false;
                        //end disabilita menu 

                        frmScansioneContinua _frm = new frmScansioneContinua();
                        if (txtOperatore == "TUTTI")
                        {
                            _frm.Text = clsSupport.Traduci("MAIN", "100", "Scansione continua di tutti i canali...");
                        }
                        else
                        {
                            _frm.Text = clsSupport.Traduci("MAIN", "099", "Scansione continua dell'operatore:") + " " + txtOperatore.ToUpper() + "...";
                        }
                        // Power values are saved before the dialog and written back afterwards in
                        // the same order. This undoes any change the continuous-scan window makes
                        // to m_Potenza on these shared channel objects.
                        List<int> _ListaPotenze = new List<int>();
                        foreach (clsCanale _Canale in _ListaCanaliScansione)
                        {
                            _ListaPotenze.Add(_Canale.m_Potenza);
                        }
                        _frm._ListaCanaliScansione = _ListaCanaliScansione;
                        _frm.fImpostaDimensioniFinestra();
                        // The window gets this form's serial-port object and the chart title
                        // before ShowDialog blocks until it closes.
                        _frm._COMPort = _COMPort;
                        _frm._TitoloGrafico = txtTitolo;
                        _frm.ShowDialog(this);
                        for (int i = 0; i < _ListaPotenze.Count; i++)
                        {
                            _ListaCanaliScansione[i].m_Potenza = _ListaPotenze[i];
                        }
                        // The error flag is read before Dispose, because the window object is not
                        // used after that point.
                        bool _isErroreConnessione = _frm.m_isErroreConnessione;
                        _frm.Dispose();
                        _frm = null;

                        // A connection error ends the whole form. After the warning, Close is
                        // called and the method returns with the toolbar still disabled.
                        if (_isErroreConnessione)
                        {
                            DialogResult _result = MessageBox.Show(clsSupport.Traduci("NUOVICANALI", "016", "ATTENZIONE: Dati assenti, verificare il cavo di collegamento e la connessione del dispositivo !!!"), clsSupport.Traduci("NUOVICANALI", "017", "Errore di connessione..."), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            if (_result == System.Windows.Forms.DialogResult.OK)
                            {
                                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                                Close();
                                return;
                            }
                        }
                       
                        // abilita menu 
                        toolStrip1.Enabled = true;
                        PanelGraficoGSM.Enabled = true;
                        PanelGraficoUMTS.Enabled = true;
                        //end abilita menu

                        if (MessageBox.Show(clsSupport.Traduci("MAIN", "097", "Intendete aggiornare l'elenco dei Canali con una nuova scansione ?"), clsSupport.Traduci("MAIN", "098", "Esegui nuova scansione..."), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // On Yes, the 900 MHz scan is restarted first, but only if it had
                            // succeeded before.
                            if (_isOKScanGSM_UMTS_900MHz)
                            {
                                ButtonScansioneGSM_UMTS900MHz.PerformClick();
                            }
                            // Waits up to 130000 ms for backgroundWorker1 to become idle.
                            // Application.DoEvents keeps the UI and the worker's events running
                            // meanwhile. Elapsed time is the difference between two
                            // Environment.TickCount readings.
                            int _msElaspedFromWait = 0;
                            int _msMaxTimeToWait = 130000;
                            int _msStartWait = Environment.TickCount;
                            do
                            {
                                if (!backgroundWorker1.IsBusy)
                                    break;

                                Application.DoEvents();
                                _msElaspedFromWait = Environment.TickCount - _msStartWait;
                            }
                            while (_msElaspedFromWait <= _msMaxTimeToWait);

                            // If cancellation was requested meanwhile, the chain stops here and no
                            // 2100 MHz rescan starts.
                            if (backgroundWorker1.CancellationPending)
                                return;

                            // If the worker is still busy after the timeout, nothing more is
                            // started. Otherwise the 2100 MHz rescan follows. The plain 2100 MHz
                            // scan is preferred over the combined DCS 1900/UMTS 2100 one when both
                            // flags are set.
                            if (!backgroundWorker1.IsBusy)
                            {
                                if (_isOKScanUMTS_2100MHz)
                                {
                                    ButtonScansioneUMTS2100Mhz.PerformClick();
                                    return;
                                }
                                else if (_isOKScanDCS_1900_UMTS_2100MHz)
                                {
                                    ButtonScansioneDCS1900_UMTS2100MHz.PerformClick();
                                    return;
                                }                                
                            }
                        }
                        else
                        {                            
                            // Declining the rescan only redraws both charts from the current
                            // lists.
                            fAggiorni_Grafici();
                            return;
                        }                        
                    }                    
                }
                else
                {
                    // No matching channels, so the user may start a scan instead. The band is
                    // chosen from txtTitolo by testing "2100" before "900". A title containing
                    // "2100" takes the first branch, while a title with "1900" but no "2100" lands
                    // in the 900 MHz branch.
                    if (MessageBox.Show(txtOperatore + " - " + clsSupport.Traduci("MAIN", "095", "Non ci sono Canali disponibili !!!") + Environment.NewLine + Environment.NewLine + clsSupport.Traduci("MAIN", "096", "Intendete eseguire/aggiornare la scansione dei Canali ?"), clsSupport.Traduci("MAIN", "070", "Scansione continua..."), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (txtTitolo.Contains("2100"))
                        {
                            // Program.isFullBAND_DCS1900 decides between starting the combined DCS
                            // 1900/UMTS 2100 scan and the plain 2100 MHz scan.
                            if (Program.isFullBAND_DCS1900)
                            {
                                ButtonScansioneDCS1900_UMTS2100MHz.PerformClick();
                            }
                            else
                            {
                                ButtonScansioneUMTS2100Mhz.PerformClick();                                
                            }
                        }
                        else if (txtTitolo.Contains("900"))
                        {
                            ButtonScansioneGSM_UMTS900MHz.PerformClick();
                        }
                        else
                        {
                            // A title naming neither band waits for the worker in the same way,
                            // then starts the 2100 MHz scan only if the worker has become idle.
                            int _msElaspedFromWait = 0;
                            int _msMaxTimeToWait = 130000;
                            int _msStartWait = Environment.TickCount;
                            do
                            {
                                if (!backgroundWorker1.IsBusy)
                                    break;

                                Application.DoEvents();
                                _msElaspedFromWait = Environment.TickCount - _msStartWait;
                            }
                            while (_msElaspedFromWait <= _msMaxTimeToWait);

                            if (backgroundWorker1.CancellationPending)
                                return;

                            if (!backgroundWorker1.IsBusy)
                            {                                
                                ButtonScansioneUMTS2100Mhz.PerformClick();
                                return;
                            }
                        }
                    }
                }
            }            
        }

        #endregion


        #endregion


        #region BLOCCO SERIALI E DISOPNIBILITA' CANALI

        /// <summary>
        /// For each band, shows the legend button of every encoded operator that has at least one
        /// channel in that band's list. Visible buttons are packed left to right in 156-pixel
        /// steps, then the legend panel is sized and centered around them. For example, with
        /// channels only for operators 0 and 2, button 0 goes to x 0, button 2 to x 156, and the
        /// last list entry to x 312.
        /// </summary>
        private void fAggiorna_Visualizzazione_Pulsanti_Operatori()
        {
            bool _isShow                = false;
            int _iCounterVisibili       = -1;            
            int _DestraLegenda          = 0;
            int _LarghezzaPulsante      = 156;
            int _AltezzaPulsante        = 29;

            // An operator's position in Program.Lista_Operatori_Codificati serves as its index
            // into the button list and is compared with each channel's m_IDOperatoreCodifica. The
            // button list therefore needs an entry for every operator.
            int _idOperatore_Codificato = -1;
            foreach (clsOperatoreCodificato OperatoreCodificato in Program.Lista_Operatori_Codificati)
            {
                _idOperatore_Codificato++;
                _isShow = false;
                foreach(clsCanale _Canale in _ListaCanali900MHz)
                {
                    if (_Canale.m_IDOperatoreCodifica == _idOperatore_Codificato)
                    {
                        _isShow = true;
                        break;
                    }
                }

                _ListaPulsantiOperatoriGSM[_idOperatore_Codificato].Visible = _isShow;
                if (_isShow == true)
                {
                    _iCounterVisibili++;
                    _ListaPulsantiOperatoriGSM[_idOperatore_Codificato].Location = new Point((_LarghezzaPulsante * _iCounterVisibili), 0);
                    _DestraLegenda = _ListaPulsantiOperatoriGSM[_idOperatore_Codificato].Right;
                }
            }
            // The last entry of the button list is placed right after the visible operator
            // buttons, and the legend panel's width is set to that button's right edge.
            _iCounterVisibili++;
            _ListaPulsantiOperatoriGSM[_ListaPulsantiOperatoriGSM.Count - 1].Location = new Point((_LarghezzaPulsante * _iCounterVisibili), 0);
            _DestraLegenda = _ListaPulsantiOperatoriGSM[_ListaPulsantiOperatoriGSM.Count - 1].Right;
            PanelBackLegendaGSM.Size = new Size(_DestraLegenda, _AltezzaPulsante);
            // Centers the legend horizontally in the chart panel at a fixed y of 52. A legend
            // wider than the panel gets a negative x.
            PanelBackLegendaGSM.Location = new Point((PanelGraficoGSM.ClientSize.Width - PanelBackLegendaGSM.Width) / 2, 52);
            
            // The same layout pass runs for the 2100 MHz list and its buttons, with the counters
            // reset first.
            _iCounterVisibili = -1;
            _DestraLegenda = 0;
            _idOperatore_Codificato = -1;
            foreach (clsOperatoreCodificato OperatoreCodificato in Program.Lista_Operatori_Codificati)
            {
                _idOperatore_Codificato++;
                _isShow = false;
                foreach(clsCanale _Canale in _ListaCanali2100MHz)
                {
                    if (_Canale.m_IDOperatoreCodifica == _idOperatore_Codificato)
                    {
                        _isShow = true;
                        break;
                    }
                }

                _ListaPulsantiOperatoriUMTS[_idOperatore_Codificato].Visible = _isShow;
                if (_isShow == true)
                {
                    _iCounterVisibili++;
                    _ListaPulsantiOperatoriUMTS[_idOperatore_Codificato].Location = new Point((_LarghezzaPulsante * _iCounterVisibili), 0);
                    _DestraLegenda = _ListaPulsantiOperatoriUMTS[_idOperatore_Codificato].Right;
                }
            }
            _iCounterVisibili++;
            _ListaPulsantiOperatoriUMTS[_ListaPulsantiOperatoriUMTS.Count - 1].Location = new Point((_LarghezzaPulsante * _iCounterVisibili), 0);
            _DestraLegenda = _ListaPulsantiOperatoriUMTS[_ListaPulsantiOperatoriUMTS.Count - 1].Right;
            PanelBackLegendaUMTS.Size = new Size(_DestraLegenda, _AltezzaPulsante);
            PanelBackLegendaUMTS.Location = new Point((PanelGraficoUMTS.ClientSize.Width - PanelBackLegendaUMTS.Width) / 2, 52);
        }


        #endregion

        #region DISEGNA GRAFICO

        /// <summary>
        /// Redraws both charts. Each one is skipped when its panel has no client area.
        /// </summary>
        public void fAggiorni_Grafici()
        {
            fAggiorna_Grafico_900MHz();
            fAggiorna_Grafico_2100MHz();
        }

        private void fAggiorna_Grafico_900MHz()
        {
            // A zero width or height, such as a minimized window, would make the Bitmap
            // constructor throw. In that case the redraw is skipped and the old buffer is kept.
            if (PanelGraficoGSM.ClientSize.Width > 0)
            {
                if (PanelGraficoGSM.ClientSize.Height > 0)
                {
                    // The old bitmap is held until drawing ends because the panel may still
                    // display it. Its Graphics is disposed at once, since a new one is created for
                    // the new bitmap.
                    Bitmap lBitmapPrecedente = m_BufferBitmapGSM;
                    if (m_BufferGraphicsGSM != null)
                        m_BufferGraphicsGSM.Dispose();
                    // The panel's Graphics is passed only so the new bitmap takes the screen's
                    // resolution. The using block releases it right after.
                    using (Graphics lGraphicsPannello = PanelGraficoGSM.CreateGraphics())
                        m_BufferBitmapGSM = new Bitmap(PanelGraficoGSM.ClientSize.Width, PanelGraficoGSM.ClientSize.Height, lGraphicsPannello);
                    m_BufferGraphicsGSM = Graphics.FromImage(m_BufferBitmapGSM);

                    // Draws into the fresh buffer using the 900 MHz channel list, its bar list and
                    // its dBm maximum.
                    Disegna_Grafico_Canali(m_BufferGraphicsGSM, m_BufferBitmapGSM, PanelGraficoGSM, "Banda 900MHz", _ListaCanali900MHz, _ListaBarreGrafico900MHz, _MAXdBmGraph900MHz);
                    // il buffer precedente si libera quando il pannello non lo mostra più
                    if (lBitmapPrecedente != null && PanelGraficoGSM.BackgroundImage != lBitmapPrecedente)
                        lBitmapPrecedente.Dispose();
                }
            }
        }

        private void fAggiorna_Grafico_2100MHz()
        {
            if (PanelGraficoUMTS.ClientSize.Width > 0)
            {
                if (PanelGraficoUMTS.ClientSize.Height > 0)
                {
                    // Same buffer swap as the 900 MHz chart, applied to the UMTS panel with the
                    // 2100 MHz lists.
                    Bitmap lBitmapPrecedente = m_BufferBitmapUMTS;
                    if (m_BufferGraphicsUMTS != null)
                        m_BufferGraphicsUMTS.Dispose();
                    using (Graphics lGraphicsPannello = PanelGraficoUMTS.CreateGraphics())
                        m_BufferBitmapUMTS = new Bitmap(PanelGraficoUMTS.ClientSize.Width, PanelGraficoUMTS.ClientSize.Height, lGraphicsPannello);
                    m_BufferGraphicsUMTS = Graphics.FromImage(m_BufferBitmapUMTS);

                    Disegna_Grafico_Canali(m_BufferGraphicsUMTS, m_BufferBitmapUMTS, PanelGraficoUMTS, "Banda 2100MHz", _ListaCanali2100MHz, _ListaBarreGrafico2100MHz, _MAXdBmGraph2100MHz);
                    if (lBitmapPrecedente != null && PanelGraficoUMTS.BackgroundImage != lBitmapPrecedente)
                        lBitmapPrecedente.Dispose();
                }
            }
        }
        
        #endregion
    }
}
