/*
 * Runs band scans of a serial-port device on a BackgroundWorker and turns the modem replies into
 * channel lists drawn in two half-height graph panels: one panel shows the GSM/UMTS 900 MHz group
 * and the other shows the UMTS 2100 / DCS 1900 group. DoWork runs the scan picked by the first
 * _isScanning flag that is set. RunWorkerCompleted then runs on the UI thread. It parses the
 * replies into _ListaCanali and folds the elapsed time into a stored average duration. It may
 * dedupe and ask for one repeat, asks about channels with no coded operator, splits channels by
 * band, and redraws graphs and bandwidth-power labels. While a scan runs, timer1 turns elapsed
 * time against that stored average into the percentage drawn by the progress box. One legend
 * button per coded operator, plus an all-operators button, starts a continuous scan of one band.
 * Closing waits up to 120 s for a running scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

using BelriLio;
using VelsaVo;

namespace VelsaVo
{
    public partial class frmDispositivo : Form
    {
        /// <summary>
        /// Every channel parsed from the modem replies; RunWorkerCompleted passes it by ref to
        /// Program.fElaboraRispostaModem and then splits it into the two band lists below.
        /// </summary>
        private List<clsCanale> _ListaCanali = new List<clsCanale>();
        /// <summary>
        /// Band sublists that hold references to items of _ListaCanali; both are cleared and
        /// refilled at the end of each completed scan, then used for the graphs, the bandwidth
        /// power and the continuous-scan buttons.
        /// </summary>
        private List<clsCanale> _ListaCanali900MHz = new List<clsCanale>();
        private List<clsCanale> _ListaCanali2100MHz = new List<clsCanale>();
        private List<clsCanale> _ListaCanaliDCS1900MHz = new List<clsCanale>();
        private List<clsBarraGrafico> _ListaBarreGrafico900MHz = new List<clsBarraGrafico>();
        private List<clsBarraGrafico> _ListaBarreGrafico2100MHz = new List<clsBarraGrafico>();
        private int _idSelBarraGrafico900Mhz = -1;
        private int _idSelBarraGrafico2100Mhz = -1;
        private Rectangle m_RectGraphs = new Rectangle(48, 48, 48, 48);
        private int _MINdBmGraph = -120;
        private int _MAXdBmGraph900MHz = -20;
        private int _MAXdBmGraph2100MHz = -30;
        private int _STEPdBmGraph = 10;
        // ---------------------------------------------------------
        public String m_VersioneFirmware = "";
        public String m_CodiceEmei = "";
        // ---------------------------------------------------------
        private Color _ColoreMouseOver = Color.FromArgb(192, 255, 255);
        // ---------------------------------------------------------
        private List<Button> _ListaPulsantiOperatoriGSM = new List<Button>();
        /// <summary>
        /// Filled in parallel by fCaricaPulsantiOperatoriCodificati: one button per coded operator
        /// followed by one all-operators button, the same count in each list; both are cleared
        /// before the buttons are rebuilt.
        /// </summary>
        private List<Button> _ListaPulsantiOperatoriUMTS = new List<Button>();
         

        public frmDispositivo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button Tag holds the operator's index in Program.Lista_Operatori_Codificati, or
        /// "1000" for the all-operators button. The parsed value goes, with the button text and the
        /// 900 MHz channel list, to fScansioneContinuaCanali. Clicks before m_isFormLoaded is true
        /// are ignored.
        /// </summary>
        private void ButtonOperatoreGSM_Click(object sender, EventArgs e)
        {
            Button lButton = (Button)sender;
            Int32 idOperatoreSelezionato = Int32.Parse(lButton.Tag.ToString());

            if (m_isFormLoaded == true)
                fScansioneContinuaCanali(lButton.Text, _ListaCanali900MHz, clsSupport.Traduci("MAIN", "092", "Scansione continua") + " " + lbTitoloBanda900MHz.Text + "...", idOperatoreSelezionato);
        }

        /// <summary>
        /// Same as the GSM handler, but works on the 2100 MHz channel list and its band title.
        /// </summary>
        private void ButtonOperatoreUMTS_Click(object sender, EventArgs e)
        {
            Button lButton = (Button)sender;
            Int32 idOperatoreSelezionato = Int32.Parse(lButton.Tag.ToString());

            if (m_isFormLoaded == true)
                fScansioneContinuaCanali(lButton.Text, _ListaCanali2100MHz, clsSupport.Traduci("MAIN", "092", "Scansione continua") + " " + lbTitoloBanda2100MHz.Text + "...", idOperatoreSelezionato);
        }

        /// <summary>
        /// Adds channel powers in linear units and converts back to dBm: each dBm value becomes
        /// 10^(P/10) mW, the mW values are summed, and 10·log10 of the sum is returned. Example:
        /// two channels at -60 dBm give 1e-6 + 1e-6 = 2e-6 mW, log10 = -5.699, ×10 ≈ -57.0 dBm, 3
        /// dB above one channel alone. An empty list returns 0, so callers check Count first.
        /// </summary>
        private Double fCalcolaPowerBandwith(List<clsCanale> ListaCanali)
        {
            Double SommatoriaPower = 0;
            Double PowerTemp = 0;
            Double PowerTotale = 0;

            if (ListaCanali.Count > 0)
            {
                //Log10((10^(A/10))+(10^(B/10))+...)*10         //When A,B,... are the channel powers in dBm
                foreach (clsCanale Canale in ListaCanali)
                {
                    PowerTemp = Math.Pow(10, (Canale.m_Potenza / 10.0));
                    SommatoriaPower += PowerTemp;
                }
                PowerTotale = Math.Log10(SommatoriaPower);
                PowerTotale *= 10;
            }

            return PowerTotale;
        }

        /// <summary>
        /// Builds the legend buttons from Program.Lista_Operatori_Codificati. For each operator it
        /// draws a 16×16 swatch, a rounded square filled with m_ColoreLight and outlined in
        /// m_Colore. It then creates two identical buttons sharing that bitmap, one on the GSM
        /// legend panel and one on the UMTS panel, laid side by side 156 px apart. An all-operators
        /// button 192 px wide follows, and both panels are sized to the total width. Example with
        /// three operators: buttons at x = 0, 156 and 312, the last right edge is 468, the all
        /// button spans 468–660, and the panels become 660 px wide.
        /// </summary>
        private void fCaricaPulsantiOperatoriCodificati()
        {
            Button lButton;
            Bitmap lBitmap;
            Rectangle lRect;
            // Right edge of the last button placed; both panels use the same layout, so the UMTS
            // button's edge is valid for the GSM panel too. Stays 0 with no operators, which puts
            // the all button at x = 0 and makes the panels 192 px wide.
            Int32 lnLeftLast = 0;
            Int32 lButtonWidth = 156;
            Int32 lButtonHeight = 29;
            // Starts at -1 and is incremented before use, so the first operator gets index 0; it
            // is both the x slot and the Tag read back by the click handlers.
            Int32 lTag = -1;

            foreach (clsOperatoreCodificato OC in Program.Lista_Operatori_Codificati)
            {
                ++lTag;
                // The form's Graphics is used only so the bitmap is created with the screen's
                // resolution, and it is disposed straight away; drawing then goes through a
                // Graphics made from the bitmap.
                using (Graphics lGraphicsForm = this.CreateGraphics())
                    lBitmap = new Bitmap(16, 16, lGraphicsForm);
                Graphics g = Graphics.FromImage(lBitmap);
                lRect = new Rectangle(1, 1, 13, 13);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (SolidBrush lBrush = new SolidBrush(OC.m_ColoreLight))
                    Program.FillRoundRectangle(g, lBrush, lRect, 3);
                using (Pen lPen = new Pen(OC.m_Colore, 1))
                    Program.DrawRoundRect(g, lPen, 1, 1, 13, 13, 3);
                g.Dispose();

                lButton = new Button();
                lButton.Image = lBitmap;
                lButton.Text = " " + OC.m_Titolo;
                lButton.TextAlign = ContentAlignment.MiddleRight;
                lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                lButton.FlatStyle = FlatStyle.Flat;
                lButton.BackColor = Color.WhiteSmoke;
                lButton.Font = button1.Font;
                lButton.Cursor = Cursors.Hand;
                //--------------------------------
                lButton.FlatAppearance.BorderColor = Color.White;
                lButton.FlatAppearance.MouseOverBackColor = Color.AliceBlue;
                //--------------------------------
                lButton.Parent = PanelBackLegendaGSM;
                lButton.Location = new Point(lButtonWidth * lTag, 0);
                lButton.Size = new Size(lButtonWidth, lButtonHeight);
                lButton.Tag = lTag.ToString();
                lButton.Click += new EventHandler(ButtonOperatoreGSM_Click);
                lButton.Visible = true;

                _ListaPulsantiOperatoriGSM.Add(lButton);


                lButton = new Button();
                // The same bitmap instance is reused for the UMTS twin of the GSM button.
                lButton.Image = lBitmap;
                lButton.Text = " " + OC.m_Titolo;
                lButton.TextAlign = ContentAlignment.MiddleRight;
                lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                lButton.FlatStyle = FlatStyle.Flat;
                lButton.BackColor = Color.WhiteSmoke;
                lButton.Font = button1.Font;
                lButton.Cursor = Cursors.Hand;
                //--------------------------------
                lButton.FlatAppearance.BorderColor = Color.White;
                lButton.FlatAppearance.MouseOverBackColor = Color.AliceBlue;
                //--------------------------------
                lButton.Parent = PanelBackLegendaUMTS;
                lButton.Location = new Point(lButtonWidth * lTag, 0);
                lButton.Size = new Size(lButtonWidth, lButtonHeight);
                lButton.Tag = lTag.ToString();
                lButton.Click += new EventHandler(ButtonOperatoreUMTS_Click);
                lButton.Visible = true;

                _ListaPulsantiOperatoriUMTS.Add(lButton);

                
                //----------------------------------------------------
                lnLeftLast = lButton.Right;
            }
            //---------------------------------------------
            // PULSANTE SELEZIONE DI TUTTI GLI OPERATORI
            //---------------------------------------------
            using (Graphics lGraphicsForm = this.CreateGraphics())
                lBitmap = new Bitmap(16, 16, lGraphicsForm);
            Graphics g1 = Graphics.FromImage(lBitmap);
            lRect = new Rectangle(1, 1, 13, 13);
            g1.SmoothingMode = SmoothingMode.AntiAlias;
            // Stock Brushes and Pens objects are used for the grey swatch, so they are not wrapped
            // in using blocks as the operator colours are.
            Program.FillRoundRectangle(g1, Brushes.LightGray, lRect, 3);
            Program.DrawRoundRect(g1, Pens.Gray, 1, 1, 13, 13, 3);
            g1.Dispose();
            
            lButton = new Button();
            lButton.Image = lBitmap;
            lButton.Text = " " + clsSupport.Traduci("MAIN", "091", "Tutti gli Operatori");
            lButton.TextAlign = ContentAlignment.MiddleRight;
            lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            lButton.FlatStyle = FlatStyle.Flat;
            lButton.BackColor = Color.WhiteSmoke;
            lButton.Font = button1.Font;
            lButton.Cursor = Cursors.Hand;
            //--------------------------------
            lButton.FlatAppearance.BorderColor = Color.White;
            lButton.FlatAppearance.MouseOverBackColor = Color.AliceBlue;
            //--------------------------------
            lButton.Parent = PanelBackLegendaGSM;
            lButton.Location = new Point(lnLeftLast, 0);
            lButton.Size = new Size(192, lButtonHeight);
            // "1000" marks the all-operators choice; the click handlers pass it on unchanged as
            // the operator id.
            lButton.Tag = "1000";
            lButton.Click += new EventHandler(ButtonOperatoreGSM_Click);
            lButton.Visible = true;

            _ListaPulsantiOperatoriGSM.Add(lButton);

            lButton = new Button();
            lButton.Image = lBitmap;
            lButton.Text = " " + clsSupport.Traduci("MAIN", "091", "Tutti gli Operatori");
            lButton.TextAlign = ContentAlignment.MiddleRight;
            lButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            lButton.FlatStyle = FlatStyle.Flat;
            lButton.BackColor = Color.WhiteSmoke;
            lButton.Font = button1.Font;
            lButton.Cursor = Cursors.Hand;
            //--------------------------------
            lButton.FlatAppearance.BorderColor = Color.White;
            lButton.FlatAppearance.MouseOverBackColor = Color.AliceBlue;
            //--------------------------------
            lButton.Parent = PanelBackLegendaUMTS;
            lButton.Location = new Point(lnLeftLast, 0);
            lButton.Size = new Size(192, lButtonHeight);
            lButton.Tag = "1000";
            lButton.Click += new EventHandler(ButtonOperatoreUMTS_Click);
            lButton.Visible = true;

            _ListaPulsantiOperatoriUMTS.Add(lButton);

            lnLeftLast = lButton.Right;


            // Both legend panels take the total width so the SizeChanged handlers can centre them
            // horizontally.
            PanelBackLegendaGSM.Size = new Size(lnLeftLast, lButtonHeight);
            PanelBackLegendaUMTS.Size = new Size(lnLeftLast, lButtonHeight);
        }


        /// <summary>
        /// Copies the parent form's icon, then translates both band titles, using each label's
        /// current text as the fallback text. In full-band DCS1900 mode the lower title is widened
        /// by 64 px, replaced with a 1900/2010 MHz title, and given a regular font one unit
        /// smaller, measured in pixels.
        /// </summary>
        private void frmDispositivo_Load(object sender, EventArgs e)
        {
            Icon = ParentForm.Icon;
            PanelBackGrafici.BackColor = SystemColors.Control;
            //--------------------------
            PanelBackToolbar.Height = toolStrip1.Height + 2;
            lbTitoloBanda2100MHz.Text = "  " + clsSupport.Traduci("MAIN", "073", lbTitoloBanda2100MHz.Text);
            lbTitoloBanda900MHz.Text = "  " + clsSupport.Traduci("MAIN", "074", lbTitoloBanda900MHz.Text);
            //---------
            if (Program.isFullBAND_DCS1900)
            {
                lbTitoloBanda2100MHz.Width += 64;
                lbTitoloBanda2100MHz.Text = clsSupport.Traduci("MAIN", "075", "Banda 1900/2010MHz");
                lbTitoloBanda2100MHz.Font = new Font(lbTitoloBanda2100MHz.Font.Name, lbTitoloBanda2100MHz.Font.Size - 1f, FontStyle.Regular, GraphicsUnit.Pixel);
            }

            // Legend buttons are first built here, and rebuilt only after new operators are
            // handled in RunWorkerCompleted.
            fCaricaPulsantiOperatoriCodificati();
        }

        /// <summary>
        /// Nothing happens unless a scan is still running. In that case it asks the worker to
        /// cancel, sets m_StopOnline so the port object can stop, stops the progress timer and
        /// warns the user. The form is then hidden and disabled, and the handler keeps pumping
        /// messages until the worker is done or 120 s pass. The close itself is never cancelled, so
        /// FormClosed runs after this loop and shuts the port.
        /// </summary>
        private void frmDispositivo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker1.IsBusy == true)
            {
                if (backgroundWorker1.WorkerSupportsCancellation == true)
                    backgroundWorker1.CancelAsync();
                if (_COMPort != null)
                    _COMPort.m_StopOnline = true;
                if (timer1.Enabled == true)
                    timer1.Enabled = false;

                MessageBox.Show(clsSupport.Traduci("MAIN", "076", "Per un successivo accesso al dispositivo, attendere il completamento dell'operazione di lettura in corso !!!"), clsSupport.Traduci("MAIN", "077", "Operazione di lettura in corso..."), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                this.Hide();
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // The wait needs Application.DoEvents: BackgroundWorker posts its completion to
                // the UI thread, and IsBusy only turns false once that message is processed, so
                // without pumping the loop would always run the full 120 s.
                Int32 msTimeElapsed = 0;
                Int32 msTimeMax = 120 * 1000;   //120 seconds
                Int32 msTimeStart = Environment.TickCount;
                do
                {
                    if (backgroundWorker1.IsBusy == false)
                        break;

                    // le scansioni UMTS azzerano m_StopOnline alla partenza: lo stop si ripete
                    if (_COMPort != null)
                        _COMPort.m_StopOnline = true;
                    Application.DoEvents();
                    msTimeElapsed = Environment.TickCount - msTimeStart;

                } while (msTimeElapsed <= msTimeMax);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The start time it records is read by timer1_Tick for the
        /// progress estimate and by RunWorkerCompleted for the duration average. Each _isOK flag
        /// receives the boolean result of its scan on _COMPort. In the two combined modes the
        /// second scan runs only if the first returned true and no cancellation is pending between
        /// them; on cancellation the method returns with e.Cancel set and leaves the combined
        /// result flag unchanged.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            _msStartTimeScanning = Environment.TickCount;
            //---------------------------
            if (_isScanningGSM_900MHz == true)
                _isOKScanGSM_900MHz = _COMPort.fEffettua_Scansione_Banda_GSM_900MHz();
            else if (_isScanningUMTS_900MHz == true)
                _isOKScanUMTS_900MHz = _COMPort.fEffettua_Scansione_Banda_UMTS_900MHz();
            else if (_isScanningUMTS_2100MHz == true)
                _isOKScanUMTS_2100MHz = _COMPort.fEffettua_Scansione_Banda_UMTS_2100MHz();
            else if (_isScanningDCS_1900MHz == true)
                _isOKScanDCS_1900MHz = _COMPort.fEffettua_Scansione_Banda_DCS_1900MHz();
            else if (_isScanningGSM_UMTS_900MHz == true)
            {
                // GSM/UMTS 900 combined: GSM 900 first, then UMTS 900.
                if (_COMPort.fEffettua_Scansione_Banda_GSM_900MHz() == true)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    _isOKScanGSM_UMTS_900MHz = _COMPort.fEffettua_Scansione_Banda_UMTS_900MHz();
                }
                else
                    _isOKScanGSM_UMTS_900MHz = false;
            }
            else if (_isScanningDCS_1900_UMTS_2100MHz == true)
            {
                // DCS 1900/UMTS 2100 combined: UMTS 2100 first, then DCS 1900; the order differs
                // from the flag name.
                if (_COMPort.fEffettua_Scansione_Banda_UMTS_2100MHz() == true)
                {
                    if (backgroundWorker1.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    _isOKScanDCS_1900_UMTS_2100MHz = _COMPort.fEffettua_Scansione_Banda_DCS_1900MHz();
                }
                else
                    _isOKScanDCS_1900_UMTS_2100MHz = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. The first branch whose scanning flag and result
        /// flag are both true handles the scan. It updates the average duration, clears that flag,
        /// re-enables its toolbar button and remembers it for a possible repeat, parses the reply
        /// text into _ListaCanali and re-enables the graph panel. If no branch matches, every flag,
        /// button and panel is reset. Later steps run in either case: operator checks, band split,
        /// redraw, bandwidth power, progress reset and the optional repeat.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Boolean isToRepeatScanning = false;
            // Stays null when the scan failed, which keeps the repeat at the end from firing.
            ToolStripButton lParentScanningButton = null;
            Int32 msTimeRunning = Environment.TickCount - _msStartTimeScanning;
            //----------------------------------------
            // SCANNING EM METERS
            //----------------------------------------
            if (_isScanningGSM_900MHz == true && _isOKScanGSM_900MHz == true)
            {
                // Running average of scan time, halved each run: stored 60000 ms and a run of
                // 80000 ms give (60000 + 80000) / 2 = 70000 ms. It is saved under DurataScanning
                // in the INI file and used by timer1_Tick as the expected duration of the next
                // scan.
                Program.msDurataGSM900MHz = (Program.msDurataGSM900MHz + msTimeRunning) / 2;
                clsSupport.WritePrivateProfileString("DurataScanning", "msDurataGSM900MHz", Program.msDurataGSM900MHz.ToString(), Program.NAME_INI_FILE);
                //-------------------
                _isScanningGSM_900MHz = false;
                ButtonScansioneGSM900MHz.Enabled = true;
                lParentScanningButton = ButtonScansioneGSM900MHz;
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaGSM900MHz, clsCanale.enumTipoScansione.enScansioneGSM900MHz);
                //-----------
                PanelGraficoGSM.Enabled = true;
            }
            else if (_isScanningUMTS_900MHz == true && _isOKScanUMTS_900MHz == true)
            {
                Program.msDurataUMTS900MHz = (Program.msDurataUMTS900MHz + msTimeRunning) / 2;
                clsSupport.WritePrivateProfileString("DurataScanning", "msDurataUMTS900MHz", Program.msDurataUMTS900MHz.ToString(), Program.NAME_INI_FILE);
                //-------------------
                _isScanningUMTS_900MHz = false;
                ButtonScansioneUMTS900Mhz.Enabled = true;
                lParentScanningButton = ButtonScansioneUMTS900Mhz;
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaUMTS900MHz, clsCanale.enumTipoScansione.enScansioneUMTS900MHz);
                //-----------
                PanelGraficoGSM.Enabled = true;
            }
            else if (_isScanningDCS_1900MHz == true && _isOKScanDCS_1900MHz == true)
            {
                Program.msDurataDCS1900MHz = (Program.msDurataDCS1900MHz + msTimeRunning) / 2;
                clsSupport.WritePrivateProfileString("DurataScanning", "msDurataDCS1900MHz", Program.msDurataDCS1900MHz.ToString(), Program.NAME_INI_FILE);
                //-------------------
                _isScanningDCS_1900MHz = false;
                ButtonScansioneDCS1900Mhz.Enabled = true;
                lParentScanningButton = ButtonScansioneDCS1900Mhz;
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaDCS1900MHz, clsCanale.enumTipoScansione.enScansioneDCS1900MHz);
                //-----------
                PanelGraficoUMTS.Enabled = true;
            }
            else if (_isScanningUMTS_2100MHz == true && _isOKScanUMTS_2100MHz == true)
            {
                Program.msDurataUMTS2100MHz = (Program.msDurataUMTS2100MHz + msTimeRunning) / 2;
                clsSupport.WritePrivateProfileString("DurataScanning", "msDurataUMTS2100MHz", Program.msDurataUMTS2100MHz.ToString(), Program.NAME_INI_FILE);
                //-------------------
                _isScanningUMTS_2100MHz = false;
                ButtonScansioneUMTS2100Mhz.Enabled = true;
                lParentScanningButton = ButtonScansioneUMTS2100Mhz;
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaUMTS2100MHz, clsCanale.enumTipoScansione.enScansioneUMTS2100MHz);
                //-----------
                PanelGraficoUMTS.Enabled = true;
            }
            else if (_isScanningGSM_UMTS_900MHz == true && _isOKScanGSM_UMTS_900MHz == true)
            {
                Program.msDurataGSM_UMTS900MHz = (Program.msDurataGSM_UMTS900MHz + msTimeRunning) / 2;
                clsSupport.WritePrivateProfileString("DurataScanning", "msDurataGSM_UMTS900MHz", Program.msDurataGSM_UMTS900MHz.ToString(), Program.NAME_INI_FILE);
                //-------------------
                _isScanningGSM_UMTS_900MHz = false;
                ButtonScansioneGSM_UMTS900MHz.Enabled = true;
                lParentScanningButton = ButtonScansioneGSM_UMTS900MHz;
                // A combined scan parses both replies into the same list, each tagged with its own
                // scan type so the band split below can route the channels.
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaGSM900MHz, clsCanale.enumTipoScansione.enScansioneGSM900MHz);
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaUMTS900MHz, clsCanale.enumTipoScansione.enScansioneUMTS900MHz);
                //-----------
                PanelGraficoGSM.Enabled = true;
            }
            else if (_isScanningDCS_1900_UMTS_2100MHz == true && _isOKScanDCS_1900_UMTS_2100MHz == true)
            {
                // The combined DCS/UMTS 2100 average is kept under the name
                // msDurataDCS1900_UMTS900MHz, both in Program and in the INI key; timer1_Tick
                // reads the same field.
                Program.msDurataDCS1900_UMTS900MHz = (Program.msDurataDCS1900_UMTS900MHz + msTimeRunning) / 2;
                clsSupport.WritePrivateProfileString("DurataScanning", "msDurataDCS1900_UMTS900MHz", Program.msDurataDCS1900_UMTS900MHz.ToString(), Program.NAME_INI_FILE);
                //-------------------
                _isScanningDCS_1900_UMTS_2100MHz = false;
                ButtonScansioneDCS1900_UMTS2100MHz.Enabled = true;
                lParentScanningButton = ButtonScansioneDCS1900_UMTS2100MHz;
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaUMTS2100MHz, clsCanale.enumTipoScansione.enScansioneUMTS2100MHz);
                Program.fElaboraRispostaModem(ref _ListaCanali, _COMPort.m_txtRisposta_ScansioneBandaDCS1900MHz, clsCanale.enumTipoScansione.enScansioneDCS1900MHz);
                //-----------
                PanelGraficoUMTS.Enabled = true;
            }
            else
            {
                // scansione fallita: azzera i flag e riabilita pulsanti e grafici
                _isScanningGSM_900MHz = _isScanningUMTS_900MHz = _isScanningUMTS_2100MHz = false;
                _isScanningDCS_1900MHz = _isScanningGSM_UMTS_900MHz = _isScanningDCS_1900_UMTS_2100MHz = false;
                ButtonScansioneGSM900MHz.Enabled = ButtonScansioneUMTS900Mhz.Enabled = ButtonScansioneUMTS2100Mhz.Enabled = true;
                ButtonScansioneGSM_UMTS900MHz.Enabled = ButtonScansioneDCS1900Mhz.Enabled = ButtonScansioneDCS1900_UMTS2100MHz.Enabled = true;
                PanelGraficoGSM.Enabled = PanelGraficoUMTS.Enabled = true;
            }
            //----------------------------------------
            // ILIAD OPERATOR IDENTIFICATION
            //----------------------------------------

            if (Program.isGestisciOperatoreILIAD == true)
            {
                // ILIAD handling: channels whose MCC and MNC are both 0 are dropped first.
                _ListaCanali.RemoveAll(item => item.m_MCC == 0 && item.m_MNC == 0);

                //----------------------------------
                // ELIMINAZIONE DELLE RIPETIZIONI
                // NEL NUMERO DELLA CELLA E DELLA
                // LOCAL AREA CELL     
                //----------------------------------

                for (Int32 i = 0; i < (_ListaCanali.Count - 1); i++)
                {
                    // For each channel, the first later entry with the same channel number and
                    // local area cell gets its power paired with it: both take the higher value.
                    // The break leaves further duplicates to later passes of i, and entries are
                    // not removed. Example: -70, -65 and -80 dBm at indices 0, 1 and 2; i = 0
                    // pairs with 1 and both become -65; i = 1 pairs with 2 and both become -65, so
                    // all three end at -65.
                    for (Int32 j = (i + 1); j < _ListaCanali.Count; j++)
                    {
                        if ((_ListaCanali[i].m_NumCanale == _ListaCanali[j].m_NumCanale) && (_ListaCanali[i].m_LocalAreaCell == _ListaCanali[j].m_LocalAreaCell))
                        {
                            if (_ListaCanali[i].m_Potenza < _ListaCanali[j].m_Potenza)
                                _ListaCanali[i].m_Potenza = _ListaCanali[j].m_Potenza;
                            else
                                _ListaCanali[j].m_Potenza = _ListaCanali[i].m_Potenza;

                            break;
                        }
                    }
                }

                //---------------------------------------------------------------
                // ILIAD: LA RIPETIZIONE DELLA SCANSIONE VA EFFETTUATA SOLO
                // UNA VOLTA. QUINDI NE TIENE CONTO CON UN FLAG. INOLTRE
                // LA RIPETIZIONE SI FA SOLO SE IL CAMPO SONORO INIZIALE
                // E' SUPERIORE A -20 dBm.
                //---------------------------------------------------------------
                if (_isScansioneGiaRipetuta == false)
                {
                    //Si verifica se il campo sonoro iniziale è superiore a -20 dBm
                    for (Int32 i = 0; i < _ListaCanali.Count; i++)
                    {
                        // The test is strictly greater than -20 dBm. The first qualifying channel
                        // sets both flags, so the scan is repeated once. If no channel qualifies,
                        // _isScansioneGiaRipetuta stays false and no repeat happens.
                        if (_ListaCanali[i].m_Potenza > -20)
                        {
                            _isScansioneGiaRipetuta = true;
                            isToRepeatScanning = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Reached on the completion of the repeated scan, so the flag is cleared and
                    // the next scan the user starts may be repeated again.
                    _isScansioneGiaRipetuta = false;
                }
            }
            //--------------------------------
            // RICERCA DELL'OPERADORI CODIFICATI
            //--------------------------------
            List<clsCanale> lListaCanaliSenzaCodificato = new List<clsCanale>();
            Boolean isDaStampare = false;

            // Collects channels whose operator is not coded; if there are any, they are shown in a
            // dialog.
            foreach (clsCanale Canale in _ListaCanali)
            {
                if (Canale.m_isCodificato == false)
                {
                    isDaStampare = true;
                    lListaCanaliSenzaCodificato.Add(Canale);
                }
            }

            if (isDaStampare == true && lListaCanaliSenzaCodificato.Count > 0)
            {
                // Modal dialog that receives the uncoded channels. After it closes, each channel
                // that is still uncoded is matched again against
                // Program.Lista_Operatori_Codificati, and the legend buttons of both panels are
                // rebuilt from that list's current contents.
                frmNuoviOperatoriTrovati lfrmNuoviOperatoriTrovati = new frmNuoviOperatoriTrovati();
                lfrmNuoviOperatoriTrovati.m_ListaCanaliSenzaOperatori = lListaCanaliSenzaCodificato;
                lfrmNuoviOperatoriTrovati.ShowDialog();
                lfrmNuoviOperatoriTrovati.Dispose();
                //------------------
                // RITENTA I CANALI
                //------------------
                foreach (clsCanale Canale in _ListaCanali)
                {
                    // Codificato Operatore del Canale
                    if (Canale.m_isCodificato == false)
                        Program.fIdentificaOperatoreCodificato_del_Canale(Program.Lista_Operatori_Codificati, Canale);
                }
                //--------------------------
                // RIGENERAZIONE DEI PULSANTI
                //--------------------------
                foreach (Control lControl in PanelBackLegendaGSM.Controls.Cast<Control>().ToList())
                {
                    if (lControl is Button)
                    {
                        PanelBackLegendaGSM.Controls.Remove(lControl);
                        lControl.Dispose();
                    }
                }
                // The removal loop walks a copy of the controls, so every button is removed and
                // disposed. Clear then removes any other control, so the panel and the button list
                // start empty before fCaricaPulsantiOperatoriCodificati runs again.
                PanelBackLegendaGSM.Controls.Clear();
                _ListaPulsantiOperatoriGSM.Clear();

                // Same removal as for the GSM panel: the loop walks a copy of the controls, then
                // Clear empties the panel and the button list.
                foreach (Control lControl in PanelBackLegendaUMTS.Controls.Cast<Control>().ToList())
                {
                    if (lControl is Button)
                    {
                        PanelBackLegendaUMTS.Controls.Remove(lControl);
                        lControl.Dispose();
                    }
                }
                PanelBackLegendaUMTS.Controls.Clear();
                _ListaPulsantiOperatoriUMTS.Clear();

                fCaricaPulsantiOperatoriCodificati();
            }
            //----------------------------------------
            // SEPARAZIONE DEI CANALI
            //----------------------------------------
            _ListaCanali900MHz.Clear();
            _ListaCanali2100MHz.Clear();

            foreach (clsCanale Canale in _ListaCanali)
            {
                if (Canale.m_TipoScansione == clsCanale.enumTipoScansione.enScansioneGSM900MHz || Canale.m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS900MHz)
                {
                    if (Canale.m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS900MHz)
                    {
                        if (Canale.m_Frequenza >= 935 || Program.isFullBAND_DCS1900 == true)
                            _ListaCanali900MHz.Add(Canale);
                    }
                    else if (Canale.m_TipoScansione == clsCanale.enumTipoScansione.enScansioneGSM900MHz)
                    {
                        if (Canale.m_NumCanale <= 124 || Program.isFullBAND_DCS1900 == true)
                            _ListaCanali900MHz.Add(Canale);
                    }
                }
                else if (Canale.m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS2100MHz || Canale.m_TipoScansione == clsCanale.enumTipoScansione.enScansioneDCS1900MHz)
                {
                    if (Canale.m_Frequenza >= 935 || Program.isFullBAND_DCS1900 == true)
                        _ListaCanali2100MHz.Add(Canale);
                }
            }

            // Hides the progress box and refreshes the legend buttons and both graphs from the new
            // band lists.
            PicBocCircularProgress.Visible = false;
            fAggiorna_Visualizzazione_Pulsanti_Operatori();
            fAggiorna_Grafico_900MHz();
            fAggiorna_Grafico_2100MHz();

            // The bandwidth-power labels are updated only for non-empty lists; an empty band
            // leaves its label as it was. "0" rounds to a whole number, so -56.99 is shown as -57.
            if (_ListaCanali2100MHz.Count > 0)
            {
                Double lPowerBandwith = fCalcolaPowerBandwith(_ListaCanali2100MHz);
                this.lbPowerBandwidth2100MHz.Text = @"(Bandwidth Power: " + lPowerBandwith.ToString("0") + @" dBm)";
                this.lbPowerBandwidth2100MHz.Visible = true;
            }

            if (_ListaCanali900MHz.Count > 0)
            {
                Double lPowerBandwith = fCalcolaPowerBandwith(_ListaCanali900MHz);
                this.lbPowerBandwidth900MHz.Text = @"(Bandwidth Power: " + lPowerBandwith.ToString("0") + @" dBm)";
                this.lbPowerBandwidth900MHz.Visible = true;
            }
            //----------------------------------------
            // RIPRISTINA STATO FINE SCANSIONE
            //----------------------------------------
            _CounterAttesa = -1;
            timer1.Enabled = false;
            lbTitoloBanda900MHz.Enabled = true;
            lbTitoloBanda2100MHz.Enabled = true;
            this.Cursor = Cursors.Default;

            // Re-triggers the click of the toolbar button of the scan that just ended, which
            // starts that same scan again; the ILIAD flag above limits this to one repeat in a
            // row.
            if (isToRepeatScanning == true && lParentScanningButton != null)
                lParentScanningButton.PerformClick();
        }

        /// <summary>
        /// Runs after FormClosing has finished waiting. It deregisters the device, closes the
        /// serial port and disposes the port object, and clears the reference so later null checks
        /// skip it.
        /// </summary>
        private void frmDispositivo_FormClosed(object sender, FormClosedEventArgs e)
        {
            //--------------------------------------------
            if (_COMPort != null)
            {
                _COMPort.fDeregistrazioneVeloce();
                _COMPort.fCloseSerialPort();
                _COMPort.Dispose();
                _COMPort = null;
            }
            //--------------------------------------------
        }

        /// <summary>
        /// The percentage is elapsed time divided by the stored average for the scan in progress,
        /// times 100, capped at 100. Example: 30000 ms elapsed against an average of 60000 ms gives
        /// 50%; past 60000 ms it stays at 100. If no scanning flag is set, the previous value is
        /// kept.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Int32 msTimeRunning = Environment.TickCount - _msStartTimeScanning;
            //-------------------------------------------------
            if (_isScanningGSM_900MHz == true)
                _ProgressAttesa = (Int32)(((float)msTimeRunning / (float)Program.msDurataGSM900MHz) * 100);
            else if (_isScanningUMTS_900MHz == true)
                _ProgressAttesa = (Int32)(((float)msTimeRunning / (float)Program.msDurataUMTS900MHz) * 100);
            else if (_isScanningUMTS_2100MHz == true)
                _ProgressAttesa = (Int32)(((float)msTimeRunning / (float)Program.msDurataUMTS2100MHz) * 100);
            else if (_isScanningGSM_UMTS_900MHz == true)
                _ProgressAttesa = (Int32)(((float)msTimeRunning / (float)Program.msDurataGSM_UMTS900MHz) * 100);
            else if (_isScanningDCS_1900MHz == true)
                _ProgressAttesa = (Int32)(((float)msTimeRunning / (float)Program.msDurataDCS1900MHz) * 100);
            else if (_isScanningDCS_1900_UMTS_2100MHz == true)
                _ProgressAttesa = (Int32)(((float)msTimeRunning / (float)Program.msDurataDCS1900_UMTS900MHz) * 100);
            //--------------------------------------------
            if (_ProgressAttesa > 100)
                _ProgressAttesa = 100;
            //--------------------------------------------
            _CounterAttesa += 5;
            // Invalidate makes the box repaint, so the new counter and percentage are drawn by
            // PicBocCircularProgress_Paint.
            PicBocCircularProgress.Invalidate();
        }

        private void PicBocCircularProgress_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Draws a rounded border inset 5 px from the box edges, then passes the spinner counter
        /// and the percentage text to DrawProgress in a fixed 128×128 area at (32, 44).
        /// </summary>
        private void PicBocCircularProgress_Paint(object sender, PaintEventArgs e)
        {
            using (Pen lPen = new Pen(Color.LightSeaGreen, 3))
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Program.DrawRoundRect(e.Graphics, lPen, 5, 5, PicBocCircularProgress.ClientSize.Width - 10, PicBocCircularProgress.ClientSize.Height - 10, 8);
            }
            DrawProgress(e.Graphics, new Rectangle(32, 44, 128, 128), _CounterAttesa, _ProgressAttesa.ToString() + "%");
        }

        /// <summary>
        /// Does nothing while a form named frmScansioneContinua is open. Otherwise it redraws the
        /// 900 MHz graph once the form is loaded and centres the title 4 px from the top. The
        /// bandwidth label goes in the middle of the space right of the title, vertically centred
        /// on it, and the legend panel is centred at y = 52. Example for the label: panel 800 px
        /// wide, title right edge 500, label 200 px wide → x = 500 + (800 − 500 − 200) / 2 = 550.
        /// </summary>
        private void PanelGraficoGSM_SizeChanged(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "frmScansioneContinua")
                {
                    //---------------------------
                    // FORM SCANSIONE CONTINUA
                    //---------------------------
                    return;
                }
            }

            if (m_isFormLoaded == true)
                fAggiorna_Grafico_900MHz();

            // The progress box can sit on either graph panel; only the panel that hosts it
            // re-centres it.
            if (PicBocCircularProgress.Parent == (Panel)sender)
                PicBocCircularProgress.Location = new Point((PanelGraficoGSM.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoGSM.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            lbTitoloBanda900MHz.Location = new Point((PanelGraficoGSM.ClientSize.Width - lbTitoloBanda900MHz.Width) / 2, 4);
            lbPowerBandwidth900MHz.Location = new Point(lbTitoloBanda900MHz.Right + (PanelGraficoGSM.ClientSize.Width - lbTitoloBanda900MHz.Right - lbPowerBandwidth900MHz.Width) / 2, lbTitoloBanda900MHz.Top + (lbTitoloBanda900MHz.Height - lbPowerBandwidth900MHz.Height) / 2);
            PanelBackLegendaGSM.Location = new Point((PanelGraficoGSM.ClientSize.Width - PanelBackLegendaGSM.Width) / 2, 52);
        }

        private void PanelGraficoGSM_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Mirror of the GSM panel handler, for the 2100 MHz graph and its title, label and legend.
        /// </summary>
        private void PanelGraficoUMTS_SizeChanged(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "frmScansioneContinua")
                {
                    //---------------------------
                    // FORM SCANSIONE CONTINUA
                    //---------------------------
                    return;
                }
            }

            if (m_isFormLoaded == true)
                fAggiorna_Grafico_2100MHz();

            if (PicBocCircularProgress.Parent == (Panel)sender)
                PicBocCircularProgress.Location = new Point((PanelGraficoUMTS.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoUMTS.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            lbTitoloBanda2100MHz.Location = new Point((PanelGraficoUMTS.ClientSize.Width - lbTitoloBanda2100MHz.Width) / 2, 4);
            lbPowerBandwidth2100MHz.Location = new Point(lbTitoloBanda2100MHz.Right + (PanelGraficoUMTS.ClientSize.Width - lbTitoloBanda2100MHz.Right - lbPowerBandwidth2100MHz.Width) / 2, lbTitoloBanda2100MHz.Top + (lbTitoloBanda2100MHz.Height - lbPowerBandwidth2100MHz.Height) / 2);
            PanelBackLegendaUMTS.Location = new Point((PanelGraficoUMTS.ClientSize.Width - PanelBackLegendaUMTS.Width) / 2, 52);
        }

        /// <summary>
        /// Splits the container into two equal full-width halves, GSM on top and UMTS below. With
        /// an odd height such as 601 px each half gets 300 px and the last row stays uncovered.
        /// </summary>
        private void PanelBackGrafici_SizeChanged(object sender, EventArgs e)
        {
            Int32 lLeft = 0;
            Int32 lTop = 0;
            Int32 lWidth = PanelBackGrafici.ClientSize.Width;
            Int32 lHeight = PanelBackGrafici.ClientSize.Height / 2;
            PanelGraficoGSM.Bounds = new Rectangle(lLeft, lTop, lWidth, lHeight);

            lTop = lHeight;
            PanelGraficoUMTS.Bounds = new Rectangle(lLeft, lTop, lWidth, lHeight);
        }

        /// <summary>
        /// When the GSM panel is disabled and a buffered graph bitmap exists, the bitmap is
        /// converted to grayscale in place, replaced by a copy at 0.33 opacity and shown as the
        /// panel background, so the graph appears dimmed.
        /// </summary>
        private void PanelGraficoGSM_EnabledChanged(object sender, EventArgs e)
        {
            if (PanelGraficoGSM.Enabled == false && m_BufferBitmapGSM != null)
            {
                modDesktopCapture.ConvertGrayscale(ref m_BufferBitmapGSM);
                m_BufferBitmapGSM = Program.ChangeOpacity(m_BufferBitmapGSM, 0.33f);
                PanelGraficoGSM.BackgroundImage = m_BufferBitmapGSM;
            }
        }
    }
}
