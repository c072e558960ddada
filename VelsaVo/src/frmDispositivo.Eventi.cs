/*
 * Event handlers for the device form. They start the six band scans on a background worker and
 * open a modal continuous-scan dialog for the operator of the chart bar under the pointer. They
 * also build per-bar tooltips, draw the coloured operator legend dots, and release the serial port
 * before the form closes. Every scan button follows the same steps: it shows and centres the
 * circular progress picture in the target chart panel, resets _CounterAttesa, starts timer1,
 * removes that band's channels from _ListaCanali if an earlier scan succeeded, raises the matching
 * _isScanning flag and calls backgroundWorker1.RunWorkerAsync. The MouseMove handlers store the
 * hovered bar index that the double-click handlers read, so a double click acts on the bar last
 * found under the pointer.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using enumColoreOperatore = VelsaVo.frmScansioneContinua.enumColoreOperatore;

#endregion


namespace VelsaVo
{
    public partial class frmDispositivo : Form
    {
        /// <summary>
        /// Runs whenever PanelGraficoUMTS.Enabled changes, but does work only on the disabling
        /// transition and only when a chart bitmap is already buffered in m_BufferBitmapUMTS; with
        /// no buffer the panel keeps whatever background it had.
        /// </summary>
        private void PanelGraficoUMTS_EnabledChanged(object sender, EventArgs e)
        {
            // Re-enabling the panel takes no branch here, so the greyed background set below is
            // not undone by this handler.
            if (PanelGraficoUMTS.Enabled == false)
            {
                if (m_BufferBitmapUMTS != null)
                {
                    // Passed by ref, so whatever bitmap ConvertGrayscale leaves in
                    // m_BufferBitmapUMTS is the one that gets faded on the next line.
                    BelriLio.modDesktopCapture.ConvertGrayscale(ref m_BufferBitmapUMTS);
                    // The result of ChangeOpacity with factor 0.33 is stored back into
                    // m_BufferBitmapUMTS, so a later disable starts from this already processed
                    // image and not from the bitmap as first drawn.
                    m_BufferBitmapUMTS = Program.ChangeOpacity(m_BufferBitmapUMTS, 0.33F);

                    // Showing the processed bitmap as the panel background gives the disabled
                    // chart its dimmed look while the toolbar and panels are locked during
                    // continuous scanning or a band scan.
                    PanelGraficoUMTS.BackgroundImage = m_BufferBitmapUMTS;
                }
            }
        }
        #region "Toolbox and Toolbox ToolbarItem events"
        #region "Scansione Continua della banda"
        private void PanelGraficoGSM_DoubleClick(object sender, EventArgs e)
        {
            // _idSelBarraGrafico900Mhz is written by PanelGraficoGSM_MouseMove and is -1 when the
            // pointer was over no bar, so a double click on empty chart space does nothing. A
            // non-negative value indexes _ListaBarreGrafico900MHz as it was when the pointer last
            // moved.
            if (_idSelBarraGrafico900Mhz >= 0)
            {
                //' se in corso una scansione esci
                if ((_isScanningGSM_900MHz == true) | (_isScanningUMTS_900MHz == true) | (_isScanningUMTS_2100MHz == true) | (_isScanningGSM_UMTS_900MHz == true) | (_isScanningDCS_1900MHz == true) | (_isScanningDCS_1900_UMTS_2100MHz == true))
                {
                    // Continuous scanning shares _COMPort with the band scans, so it is refused
                    // while any of the six scan flags is set.
                    MessageBox.Show(clsSupport.Traduci("MAIN", "078", "Attendere il completamento della scansione in corso !!!"), clsSupport.Traduci("MAIN", "079", "Scansione in corso..."), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning here leaves every control as it was, since nothing has been
                    // disabled yet at this point.
                    return;
                }

                // The bar's operator is mapped to a name string; the _2 enum variants fold into
                // the same name as their base operator. An operator not listed gives an empty
                // name, which matches no test in the filter loop below, so if the user still
                // answers Yes the dialog opens with an empty channel list.
                string SelOperatore = "";

                //' identifico l'operatore appartente alla barra sel grafico
                switch (_ListaBarreGrafico900MHz[_idSelBarraGrafico900Mhz].m_Canale.m_TipoOperatore)
                {
                    case clsCanale.enumTipoOperatore.enOperatoreTIM:
                        SelOperatore = "TIM";
                        break;
                    case clsCanale.enumTipoOperatore.enOperatoreVodafone:
                    case clsCanale.enumTipoOperatore.enOperatoreVodafone_2:
                        SelOperatore = "Vodafone";
                        break;
                    case clsCanale.enumTipoOperatore.enOperatoreWIND:
                    case clsCanale.enumTipoOperatore.enOperatoreWIND_2:
                        SelOperatore = "WIND";
                        break;
                    case clsCanale.enumTipoOperatore.enOperatoreH3G:
                    case clsCanale.enumTipoOperatore.enOperatoreH3G_2:
                        SelOperatore = "TRE";
                        break;
                    default:
                        SelOperatore = "";
                        break;
                }

                //' domanda utente
                if (MessageBox.Show(clsSupport.Traduci("MAIN", "080", "Intendete eseguire la scansione continua dei canali dell'operatore:") + " " + SelOperatore + " ?", SelOperatore, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //' estraggo dalla lista dei canali quelli appartenenti all'operatore evidenziato
                    List<clsCanale> ListaCanaliScansione = new List<clsCanale>();

                    //' ciclo alla lista dei canali globali    
                    for (int i = 0; i < _ListaCanali.Count; i++)
                    {
                        // The filter walks all of _ListaCanali, across every band that has been
                        // scanned, and tests only the operator: the selected bar picks the
                        // operator, not the band. Example: a TIM bar on the 900 MHz chart with
                        // _ListaCanali holding TIM channels from both a 900 MHz and a 2100 MHz
                        // scan puts all of them in the list.
                        switch (_ListaCanali[i].m_TipoOperatore)
                        {
                            case clsCanale.enumTipoOperatore.enOperatoreTIM:
                                if (SelOperatore == "TIM")
                                {
                                    // Channels are added in the same order they have in
                                    // _ListaCanali, and only when the name chosen above matches
                                    // this case.
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreVodafone:
                            case clsCanale.enumTipoOperatore.enOperatoreVodafone_2:
                                if (SelOperatore == "Vodafone")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreWIND:
                            case clsCanale.enumTipoOperatore.enOperatoreWIND_2:
                                if (SelOperatore == "WIND")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreH3G:
                            case clsCanale.enumTipoOperatore.enOperatoreH3G_2:
                                if (SelOperatore == "TRE")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                        }
                    }

                    //' Mostro form progress picture per la scansione continua
                    this.toolStrip1.Enabled = false;
                    // Toolbar and both chart panels are locked before the modal dialog opens;
                    // disabling PanelGraficoUMTS raises PanelGraficoUMTS_EnabledChanged, which
                    // greys the buffered UMTS chart.
                    PanelGraficoGSM.Enabled = false;
                    PanelGraficoUMTS.Enabled = false;

                    // Title, channel list and serial port are set on the new dialog before
                    // ShowDialog; fImpostaDimensioniFinestra is called after _ListaCanaliScansione
                    // has been assigned.
                    frmScansioneContinua _frmScansioneContinua = new frmScansioneContinua();
                    _frmScansioneContinua.Text = clsSupport.Traduci("MAIN", "081", "Scansione continua dell'operatore:") + " " + SelOperatore.ToUpper() + "...";
                    _frmScansioneContinua._ListaCanaliScansione = ListaCanaliScansione;
                    _frmScansioneContinua.fImpostaDimensioniFinestra();
                    // The dialog receives this form's own _COMPort instance, so both forms talk to
                    // the device through one object while the dialog is open.
                    _frmScansioneContinua._COMPort = _COMPort;

                    // ShowDialog blocks this handler until the dialog closes, so the cleanup and
                    // re-enabling below run only after continuous scanning has ended.
                    _frmScansioneContinua.ShowDialog();
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // released explicitly here.
                    _frmScansioneContinua.Dispose();


                    toolStrip1.Enabled = true;
                    PanelGraficoGSM.Enabled = true;
                    PanelGraficoUMTS.Enabled = true;
                    // fAggiorni_Grafici is called last, after both chart panels are enabled again.
                    fAggiorni_Grafici();
                }
            }
        }

        private void PanelGraficoUMTS_DoubleClick(object sender, EventArgs e)
        {
            // Same flow as the 900 MHz double click, driven by _idSelBarraGrafico2100Mhz and
            // _ListaBarreGrafico2100MHz from PanelGraficoUMTS_MouseMove. Its busy guard tests the
            // GSM 900, UMTS 900, UMTS 2100 and combined GSM/UMTS 900 flags; the two DCS scan flags
            // are not part of this guard, unlike the 900 MHz handler.
            if (_idSelBarraGrafico2100Mhz >= 0)
            {
                //' se in corso una scansione esci
                if (_isScanningGSM_900MHz == true | _isScanningUMTS_900MHz == true | _isScanningUMTS_2100MHz == true | _isScanningGSM_UMTS_900MHz == true)
                {
                    MessageBox.Show(clsSupport.Traduci("MAIN", "078", "Attendere il completamento della scansione in corso !!!"), clsSupport.Traduci("MAIN", "079", "Scansione in corso..."), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The operator names chosen here must stay identical to the strings compared in
                // the filter loop below, or no channel would be selected.
                string SelOperatore = "";

                //' identifico l'operatore appartente alla barra sel grafico
                switch (_ListaBarreGrafico2100MHz[_idSelBarraGrafico2100Mhz].m_Canale.m_TipoOperatore)
                {
                    case clsCanale.enumTipoOperatore.enOperatoreTIM:
                        SelOperatore = "TIM";
                        break;
                    case clsCanale.enumTipoOperatore.enOperatoreVodafone:
                    case clsCanale.enumTipoOperatore.enOperatoreVodafone_2:
                        SelOperatore = "Vodafone";
                        break;
                    case clsCanale.enumTipoOperatore.enOperatoreWIND:
                    case clsCanale.enumTipoOperatore.enOperatoreWIND_2:
                        SelOperatore = "WIND";
                        break;
                    case clsCanale.enumTipoOperatore.enOperatoreH3G:
                    case clsCanale.enumTipoOperatore.enOperatoreH3G_2:
                        SelOperatore = "TRE";
                        break;
                    default:
                        SelOperatore = "";
                        break;
                }

                //' domanda utente
                if (MessageBox.Show(clsSupport.Traduci("MAIN", "080", "Intendete eseguire la scansione continua dei canali dell'operatore:") + " " + SelOperatore + " ?", SelOperatore, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //' estraggo dalla lista dei canali quelli appartenenti all'operatore evidenziato
                    List<clsCanale> ListaCanaliScansione = new List<clsCanale>();

                    //' ciclo alla lista dei canali globali    
                    for (int i = 0; i < _ListaCanali.Count; i++)
                    {
                        // As on the 900 MHz chart, the filter runs over the whole _ListaCanali, so
                        // channels of the same operator from the 900 MHz scans are included too.
                        switch (_ListaCanali[i].m_TipoOperatore)
                        {
                            case clsCanale.enumTipoOperatore.enOperatoreTIM:
                                if (SelOperatore == "TIM")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreVodafone:
                            case clsCanale.enumTipoOperatore.enOperatoreVodafone_2:
                                if (SelOperatore == "Vodafone")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreWIND:
                            case clsCanale.enumTipoOperatore.enOperatoreWIND_2:
                                if (SelOperatore == "WIND")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                            case clsCanale.enumTipoOperatore.enOperatoreH3G:
                            case clsCanale.enumTipoOperatore.enOperatoreH3G_2:
                                if (SelOperatore == "TRE")
                                {
                                    ListaCanaliScansione.Add(_ListaCanali[i]);
                                }
                                break;
                        }
                    }

                    //' Mostro form progress picture per la scansione continua
                    toolStrip1.Enabled = false;
                    // Disabling the panels here also raises PanelGraficoUMTS_EnabledChanged and
                    // greys the buffered UMTS chart while the dialog is open.
                    PanelGraficoGSM.Enabled = false;
                    PanelGraficoUMTS.Enabled = false;

                    frmScansioneContinua _frmScansioneContinua = new frmScansioneContinua();
                    _frmScansioneContinua.Text = clsSupport.Traduci("MAIN", "081", "Scansione continua dell'operatore:") + " " + SelOperatore.ToUpper() + "...";
                    _frmScansioneContinua._ListaCanaliScansione = ListaCanaliScansione;
                    _frmScansioneContinua.fImpostaDimensioniFinestra();
                    _frmScansioneContinua._COMPort = _COMPort;

                    // Modal call: execution stays here until the continuous-scan dialog is closed.
                    _frmScansioneContinua.ShowDialog();

                    _frmScansioneContinua.Dispose();

                    // Controls are restored only after the dialog has been disposed, then
                    // fAggiorni_Grafici runs on the enabled panels.
                    toolStrip1.Enabled = true;
                    PanelGraficoGSM.Enabled = true;
                    PanelGraficoUMTS.Enabled = true;
                    fAggiorni_Grafici();
                }
            }
        }

        #endregion

        #region "Panel colorati di sfondo (cosmetici)"

        /// <summary>
        /// Empty paint handler; only the panel's own background painting appears.
        /// </summary>
        private void PanelBackGrafici_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PanelBackToolbar_Paint(object sender, PaintEventArgs e)
        {
            // Draws an etched line along the bottom edge: a dark line on the second-to-last pixel
            // row and a light line on the last row. For a 40 px tall panel these land on y = 38
            // and y = 39, spanning the full width.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, PanelBackToolbar.Height - 2, PanelBackToolbar.Width, PanelBackToolbar.Height - 2);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, PanelBackToolbar.Height - 1, PanelBackToolbar.Width, PanelBackToolbar.Height - 1);
        }
        #endregion

        #region "Close form: deregistrazione, etc"

        /// <summary>
        /// The fast deregistration is a call on _COMPort, so it runs while the port is still open,
        /// before fCloseSerialPort and Dispose.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            //' riprendi eventuale deregistrazione in corso e chiudi porta seriale
            _COMPort.fDeregistrazioneVeloce();
            _COMPort.fCloseSerialPort();
            _COMPort.Dispose();
            // From here _COMPort is null, so any later code on this form that dereferences it
            // throws NullReferenceException; Close follows immediately.
            _COMPort = null;

            Close();
        }
        #endregion

        #region "Scan GSM UMTS"
        //' Bottone Scansione Canali GSM
        private void ButtonScansioneGSM900MHz_Click(object sender, EventArgs e)
        {
            // Starts the GSM 900 MHz scan from the UI thread. Every step before RunWorkerAsync
            // runs synchronously, so stale channels are removed and _isScanningGSM_900MHz is set
            // before the worker starts. BackgroundWorker.RunWorkerAsync throws
            // InvalidOperationException if backgroundWorker1 is already busy.
            this.Cursor = Cursors.WaitCursor;
            ButtonScansioneGSM900MHz.Enabled = false;

            //' Set placement progress picture
            PicBocCircularProgress.Parent = PanelGraficoGSM;
            // Centres the progress picture in the chart panel's client area: with a 400×200 client
            // area and a 64×64 picture the location is (168, 68). Parent is set before Visible, so
            // PicBocCircularProgress_VisibleChanged already sees the new container and hides the
            // matching legend.
            PicBocCircularProgress.Location = new Point((PanelGraficoGSM.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoGSM.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            //' Show form progress picture
            PicBocCircularProgress.Visible = true;

            //' Hide elements
            PanelGraficoGSM.Enabled = false;

            //' setup contatore attesa in microsecondi
            _CounterAttesa = -1;
            // _CounterAttesa is put back to -1 just before timer1 is enabled, so each scan starts
            // the timer's counting from the same value and not from what a previous scan left.
            timer1.Enabled = true;  //' anche per scansione continua

            //' se una precedente scansione già eseguita, elimina i canali esistenti
            if (_isOKScanGSM_900MHz == true || _isOKScanGSM_UMTS_900MHz == true)
            {
                //' rimuove eventuali canali 900MHz GSM precedentemente rilevati 
                for (int i = _ListaCanali.Count - 1; i >= 0; i--)
                {
                    // Only channels tagged enScansioneGSM900MHz are removed, even when the earlier
                    // success was the combined GSM+UMTS scan, so UMTS 900 MHz channels from that
                    // scan stay in _ListaCanali.
                    if (_ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneGSM900MHz)
                    {
                        // The loop runs from the end so RemoveAt never shifts entries not yet
                        // visited: with [GSM, UMTS, GSM] it removes index 2, keeps index 1, then
                        // removes index 0, leaving [UMTS].
                        _ListaCanali.RemoveAt(i);
                    }
                }
            }

            //' setup flag
            _isScanningGSM_900MHz = true;

            //' start async scans
            backgroundWorker1.RunWorkerAsync();
        }

        //' Bottone Scansione Canali UMTS 900MHz
        private void ButtonScansioneUMTS900Mhz_Click(object sender, EventArgs e)
        {
            // Same sequence as the GSM 900 MHz button, for UMTS 900 MHz. It shares PanelGraficoGSM
            // with the GSM scans, so the progress picture goes into, and disables, the 900 MHz
            // chart panel.
            this.Cursor = Cursors.WaitCursor;
            ButtonScansioneUMTS900Mhz.Enabled = false;

            //' Set placement progress picture
            PicBocCircularProgress.Parent = PanelGraficoGSM;
            PicBocCircularProgress.Location = new Point((PanelGraficoGSM.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoGSM.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            //' Show form progress picture
            PicBocCircularProgress.Visible = true;

            //' Hide elements
            PanelGraficoGSM.Enabled = false;

            //' setup contatore attesa in microsecondi
            _CounterAttesa = -1;
            timer1.Enabled = true;  //' anche per scansione continua

            //' se una precedente scansione già eseguita, elimina i canali esistenti
            if (_isOKScanUMTS_900MHz == true || _isOKScanGSM_UMTS_900MHz == true)
            {
                //' rimuove eventuali canali 900MHz UMTS precedentemente rilevati 
                for (int i = _ListaCanali.Count - 1; i >= 0; i--)
                {
                    // Only enScansioneUMTS900MHz channels are removed, so GSM 900 MHz channels
                    // from a previous combined scan are kept alongside the new results.
                    if (_ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS900MHz)
                    {
                        _ListaCanali.RemoveAt(i);
                    }
                }
            }

            //' setup flag
            _isScanningUMTS_900MHz = true;

            //' start async scans
            backgroundWorker1.RunWorkerAsync();
        }

        //' Bottone Scansione Canali UMTS 2100MHz
        private void ButtonScansioneUMTS2100Mhz_Click(object sender, EventArgs e)
        {
            // UMTS 2100 MHz scan: the progress picture and the disabling move to PanelGraficoUMTS.
            // That raises PanelGraficoUMTS_EnabledChanged, which greys the buffered UMTS chart
            // while the scan runs.
            this.Cursor = Cursors.WaitCursor;
            ButtonScansioneUMTS2100Mhz.Enabled = false;

            //' Set placement progress picture
            PicBocCircularProgress.Parent = PanelGraficoUMTS;
            PicBocCircularProgress.Location = new Point((PanelGraficoUMTS.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoUMTS.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            //' Show form progress picture
            PicBocCircularProgress.Visible = true;

            //' Hide elements
            PanelGraficoUMTS.Enabled = false;
            // The 900 MHz band title label is disabled as well, as in the two other scans on
            // PanelGraficoUMTS, while PanelGraficoGSM itself stays enabled.
            lbTitoloBanda900MHz.Enabled = false;

            //' setup contatore attesa in microsecondi
            _CounterAttesa = -1;
            timer1.Enabled = true;   //' anche per scansione continua

            //' se una precedente scansione già eseguita, elimina i canali esistenti
            if (_isOKScanUMTS_2100MHz == true)
            {
                //' rimuove eventuali canali 2100MHz UMTS precedentemente rilevati 
                for (int i = _ListaCanali.Count - 1; i >= 0; i--)
                {
                    // Removal here depends only on _isOKScanUMTS_2100MHz; a success flag from the
                    // combined DCS+UMTS 2100 MHz scan does not, on its own, lead into this loop.
                    if (_ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS2100MHz)
                    {
                        _ListaCanali.RemoveAt(i);
                    }
                }
            }

            //' setup flag
            _isScanningUMTS_2100MHz = true;

            //' start async scans
            backgroundWorker1.RunWorkerAsync();
        }

        //' Bottone Scansione Canali GSM + UMTS 900MHz
        private void ButtonScansioneGSM_UMTS900MHz_Click(object sender, EventArgs e)
        {
            // Combined GSM+UMTS 900 MHz scan. It raises the single flag
            // _isScanningGSM_UMTS_900MHz, not the two single-band flags, and places the progress
            // picture on PanelGraficoGSM.
            this.Cursor = Cursors.WaitCursor;
            ButtonScansioneGSM_UMTS900MHz.Enabled = false;

            //' Set placement progress picture
            PicBocCircularProgress.Parent = PanelGraficoGSM;
            PicBocCircularProgress.Location = new Point((PanelGraficoGSM.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoGSM.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            //' Show form progress picture
            PicBocCircularProgress.Visible = true;

            //' Hide elements
            PanelGraficoGSM.Enabled = false;

            //' setup contatore attesa in microsecondi
            _CounterAttesa = -1;
            timer1.Enabled = true;  //' anche per scansione continua

            //' se una precedente scansione già eseguita, elimina i canali esistenti
            if (_isOKScanGSM_900MHz == true || _isOKScanUMTS_900MHz == true || _isOKScanGSM_UMTS_900MHz == true)
            {
                //' rimuove eventuali canali 900MHz GSM e UMTS precedentemente rilevati 
                for (int i = _ListaCanali.Count - 1; i >= 0; i--)
                {
                    // Both 900 MHz scan types are removed when any of the three earlier success
                    // flags is set, so no channel from a previous 900 MHz scan stays next to the
                    // new results.
                    if (_ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneGSM900MHz || _ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS900MHz)
                    {
                        _ListaCanali.RemoveAt(i);
                    }
                }
            }

            //' setup flag
            _isScanningGSM_UMTS_900MHz = true;

            //' start async scans
            backgroundWorker1.RunWorkerAsync();
        }

        //' Bottone Scansione Canali DCS 1900MHz
        private void ButtonScansioneDCS1900Mhz_Click(object sender, EventArgs e)
        {
            // DCS 1900 MHz scan. It shares PanelGraficoUMTS, the greying and the band-title label
            // handling with the UMTS 2100 MHz scan.
            this.Cursor = Cursors.WaitCursor;
            ButtonScansioneDCS1900Mhz.Enabled = false;

            //' Set placement progress picture
            PicBocCircularProgress.Parent = PanelGraficoUMTS;
            PicBocCircularProgress.Location = new Point((PanelGraficoUMTS.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoUMTS.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            //' Show form progress picture
            PicBocCircularProgress.Visible = true;

            //' Hide elements
            PanelGraficoUMTS.Enabled = false;
            lbTitoloBanda900MHz.Enabled = false;

            //' setup contatore attesa in microsecondi
            _CounterAttesa = -1;
            timer1.Enabled = true;   //' anche per scansione continua

            //' se una precedente scansione già eseguita, elimina i canali esistenti
            if (_isOKScanDCS_1900MHz == true || _isOKScanDCS_1900_UMTS_2100MHz == true)
            {
                //' rimuove eventuali canali DCS 1900MHz precedentemente rilevati 
                for (int i = _ListaCanali.Count - 1; i >= 0; i--)
                {
                    // Only DCS channels are removed; UMTS 2100 MHz channels from an earlier
                    // combined DCS+UMTS scan stay in _ListaCanali.
                    if (_ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneDCS1900MHz)
                    {
                        _ListaCanali.RemoveAt(i);
                    }
                }
            }

            //' setup flag
            _isScanningDCS_1900MHz = true;

            //' start async scans
            backgroundWorker1.RunWorkerAsync();
        }

        //' Bottone Scansione Canali DCS 1900MHz + UMTS 2100MHz
        private void ButtonScansioneDCS1900_UMTS2100MHz_Click(object sender, EventArgs e)
        {
            // Combined DCS 1900 MHz + UMTS 2100 MHz scan on PanelGraficoUMTS, tracked by its own
            // flag _isScanningDCS_1900_UMTS_2100MHz.
            this.Cursor = Cursors.WaitCursor;
            ButtonScansioneDCS1900_UMTS2100MHz.Enabled = false;

            //' Set placement progress picture
            PicBocCircularProgress.Parent = PanelGraficoUMTS;
            PicBocCircularProgress.Location = new Point((PanelGraficoUMTS.ClientSize.Width - PicBocCircularProgress.Width) / 2, (PanelGraficoUMTS.ClientSize.Height - PicBocCircularProgress.Height) / 2);

            //' Show form progress picture
            PicBocCircularProgress.Visible = true;

            //' Hide elements
            PanelGraficoUMTS.Enabled = false;
            lbTitoloBanda900MHz.Enabled = false;

            //' setup contatore attesa in microsecondi
            _CounterAttesa = -1;
            timer1.Enabled = true;   //' anche per scansione continua

            //' se una precedente scansione già eseguita, elimina i canali esistenti
            if (_isOKScanUMTS_2100MHz == true || _isOKScanDCS_1900MHz == true || _isOKScanDCS_1900_UMTS_2100MHz == true)
            {
                //' rimuove eventuali canali 2100MHz UMTS e DCS 1900MHz precedentemente rilevati 
                for (int i = _ListaCanali.Count - 1; i >= 0; i--)
                {
                    // Both channel types shown on this chart are removed when any of the three
                    // success flags is set, so a rerun replaces every earlier DCS and UMTS 2100
                    // MHz result.
                    if (_ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneUMTS2100MHz || _ListaCanali[i].m_TipoScansione == clsCanale.enumTipoScansione.enScansioneDCS1900MHz)
                    {
                        _ListaCanali.RemoveAt(i);
                    }
                }
            }

            //' setup flag
            _isScanningDCS_1900_UMTS_2100MHz = true;

            //' start async scans
            backgroundWorker1.RunWorkerAsync();
        }

        //' PImage progress
        private void PicBocCircularProgress_VisibleChanged(object sender, EventArgs e)
        {
            //' se PImage postato nel container PanelGraficoGSM...
            if (PicBocCircularProgress.Parent == PanelGraficoGSM)
            {
                // The progress picture and the legend take turns: while the picture is visible
                // inside PanelGraficoGSM, PanelBackLegendaGSM is hidden, and it returns when the
                // picture is hidden again. Only the legend of the picture's current parent is
                // changed.
                PanelBackLegendaGSM.Visible = !PicBocCircularProgress.Visible;
            }

            //' se PImage postato nel container PanelGraficoUMTS...
            if (PicBocCircularProgress.Parent == PanelGraficoUMTS)
            {
                // Same pairing for PanelGraficoUMTS and its legend; if the picture's parent is
                // neither chart panel, neither legend changes.
                PanelBackLegendaUMTS.Visible = !PicBocCircularProgress.Visible;
            }
        }

        /// <summary>
        /// Draws the TIM legend dot: an ellipse inset 3 px on every side of the client area, filled
        /// with the operator colour at alpha 128 and outlined in the full colour. For a 20×20
        /// client area the ellipse occupies (3, 3, 14, 14).
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            // The cast ties this handler to PictureBox senders; attaching it to another control
            // type would throw InvalidCastException on paint.
            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreTIM);

            // Brush and pen are created for each paint pass and released by the using blocks when
            // drawing ends.
            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    // Antialiasing smooths the ellipse edge for the drawing done on e.Graphics in
                    // this handler.
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// Empty; clicks on this dot are handled by pictureBox8_MouseClick, which starts the 900
        /// MHz TIM scan.
        /// </summary>
        private void pictureBox8_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Second TIM dot, drawn exactly like pictureBox1's; its MouseClick handler uses the 900
        /// MHz list, where pictureBox1 uses the 2100 MHz list.
        /// </summary>
        private void pictureBox8_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreTIM);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// Vodafone dot with the same inset, alpha and outline as the TIM dots; its MouseClick
        /// handler uses the 2100 MHz list.
        /// </summary>
        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreVodafone);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// Vodafone dot paired with pictureBox7_MouseClick, which scans the 900 MHz list.
        /// </summary>
        private void pictureBox7_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreVodafone);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// TRE dot from enColoreTRE, paired with pictureBox3_MouseClick and the 2100 MHz list.
        /// </summary>
        private void pictureBox3_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreTRE);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// TRE dot paired with pictureBox6_MouseClick and the 900 MHz list.
        /// </summary>
        private void pictureBox6_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreTRE);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// WIND dot paired with pictureBox4_MouseClick, which scans the 2100 MHz list.
        /// </summary>
        private void pictureBox4_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreWIND);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        /// <summary>
        /// WIND dot drawn from enColoreWIND with the same geometry as the other legend dots.
        /// </summary>
        private void pictureBox5_Paint(object sender, PaintEventArgs e)
        {
            PictureBox SelControl;
            Rectangle Rect;

            SelControl = (PictureBox)sender;

            Rect = new Rectangle(3, 3, SelControl.ClientSize.Width - 6, SelControl.ClientSize.Height - 6);

            Color ColoreOperatore = fGetColore(enumColoreOperatore.enColoreWIND);

            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, ColoreOperatore)))
            {
                using (Pen pen = new Pen(ColoreOperatore, 1))
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    e.Graphics.FillEllipse(br, Rect);
                    e.Graphics.DrawEllipse(pen, Rect);
                }
            }
        }

        //' Show meter level to Tooltip
        private void PanelGraficoUMTS_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-tests the pointer against the stored bar rectangles, taking the first bar whose
            // m_Rect contains it, or -1 when the list is null, empty or no rectangle matches.
            int SelBarra;

            SelBarra = -1;

            if (_ListaBarreGrafico2100MHz != null && _ListaBarreGrafico2100MHz.Count > 0)
            {
                //' verifica se il puntatore del mouse è posizionato sopra una barra
                for (int i = 0; i <= _ListaBarreGrafico2100MHz.Count - 1; i++)
                {
                    if (_ListaBarreGrafico2100MHz[i].m_Rect.Contains(e.X, e.Y) == true)
                    {
                        SelBarra = i;
                        break;
                    }
                }
            }

            //' se la barra selezionata dal puntatore è differente dalla precedente
            if (_idSelBarraGrafico2100Mhz != SelBarra)
            {
                // The tooltip is rebuilt only when the hovered bar changes, so moving within one
                // bar does not reset it on every MouseMove. The stored index is also what
                // PanelGraficoUMTS_DoubleClick acts on.
                _idSelBarraGrafico2100Mhz = SelBarra;

                //' set tooltip
                if (SelBarra == -1)
                {
                    // An empty string clears the tooltip once the pointer leaves every bar.
                    toolTip1.SetToolTip(PanelGraficoUMTS, "");
                }
                else
                {
                    string StrTooltip = clsSupport.Traduci("MAIN", "082", "Canale:") + " " + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_NumCanale.ToString() + Environment.NewLine;

                    // Any technology value other than enTecnologiaGSM is labelled UMTS in the
                    // tooltip.
                    if (_ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM)
                    {
                        StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "083", "Tipo:") + " GSM" + Environment.NewLine;
                    }
                    else
                    {
                        StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "083", "Tipo:") + " UMTS" + Environment.NewLine;
                    }

                    // Format "0.0" always shows one decimal, so 2112.8 stays 2112.8 and 947
                    // becomes 947.0; the decimal separator follows the current culture.
                    StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "084", "Frequenza:") + " " + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_Frequenza.ToString("0.0") + " MHz" + Environment.NewLine;
                    StrTooltip = StrTooltip + "MCC: " + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_MCC.ToString() + " - MNC:" + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_MNC.ToString() + Environment.NewLine;
                    StrTooltip = StrTooltip + "Cell ID: " + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_CellID.ToString() + Environment.NewLine;
                    StrTooltip = StrTooltip + "Local Area Cell: " + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_LocalAreaCell.ToString() + Environment.NewLine;

                    // The operator line shows the enum's numeric value followed by the name
                    // fGetNomeOperatore derives from MCC and MNC, so both appear side by side.
                    int Numero = (int)_ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_TipoOperatore;
                    StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "085", "Operatore:") + " " + Numero.ToString() + " (" + fGetNomeOperatore(_ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_MCC, _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_MNC) + ")" + Environment.NewLine;
                    // The state line comes last and has no trailing newline.
                    StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "086", "Stato:") + " " + _ListaBarreGrafico2100MHz[SelBarra].m_Canale.m_Stato;

                    toolTip1.SetToolTip(PanelGraficoUMTS, StrTooltip);
                }
            }
        }

        private void PanelGraficoGSM_MouseMove(object sender, MouseEventArgs e)
        {
            // Mirror of PanelGraficoUMTS_MouseMove for the 900 MHz chart; it writes
            // _idSelBarraGrafico900Mhz, which PanelGraficoGSM_DoubleClick reads.
            int SelBarra;

            SelBarra = -1;

            if (_ListaBarreGrafico900MHz != null && _ListaBarreGrafico900MHz.Count > 0)
            {
                //' verifica se il puntatore del mouse è posizionato sopra una barra
                for (int i = 0; i <= _ListaBarreGrafico900MHz.Count - 1; i++)
                {
                    if (_ListaBarreGrafico900MHz[i].m_Rect.Contains(e.X, e.Y) == true)
                    {
                        SelBarra = i;
                        break;
                    }
                }
            }

            //' se la barra selezionata dal puntatore è differente dalla precedente
            if (_idSelBarraGrafico900Mhz != SelBarra)
            {
                _idSelBarraGrafico900Mhz = SelBarra;

                //' set tooltip
                if (SelBarra == -1)
                {
                    toolTip1.SetToolTip(PanelGraficoGSM, "");
                }
                else
                {
                    // Tooltip lines follow the same order as on the 2100 MHz chart: channel, type,
                    // frequency, MCC/MNC, cell ID, local area, operator, state.
                    string StrTooltip = clsSupport.Traduci("MAIN", "082", "Canale:") + " " + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_NumCanale.ToString() + Environment.NewLine;

                    if (_ListaBarreGrafico900MHz[SelBarra].m_Canale.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM)
                    {
                        StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "083", "Tipo:") + " GSM" + Environment.NewLine;
                    }
                    else
                    {
                        StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "083", "Tipo:") + " UMTS" + Environment.NewLine;
                    }

                    StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "084", "Frequenza:") + " " + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_Frequenza.ToString("0.0") + " MHz" + Environment.NewLine;
                    StrTooltip = StrTooltip + "MCC: " + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_MCC.ToString() + " - MNC:" + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_MNC.ToString() + Environment.NewLine;
                    StrTooltip = StrTooltip + "Cell ID: " + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_CellID.ToString() + Environment.NewLine;
                    StrTooltip = StrTooltip + "Local Area Cell: " + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_LocalAreaCell.ToString() + Environment.NewLine;

                    int Numero = (int)_ListaBarreGrafico900MHz[SelBarra].m_Canale.m_TipoOperatore;
                    StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "085", "Operatore:") + " " + Numero.ToString() + " (" + fGetNomeOperatore(_ListaBarreGrafico900MHz[SelBarra].m_Canale.m_MCC, _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_MNC) + ")" + Environment.NewLine;
                    StrTooltip = StrTooltip + clsSupport.Traduci("MAIN", "086", "Stato:") + " " + _ListaBarreGrafico900MHz[SelBarra].m_Canale.m_Stato;

                    toolTip1.SetToolTip(PanelGraficoGSM, StrTooltip);
                }
            }
        }
        #endregion

        #region "SCAN PANEL web button style - TIM/Vodafone/Wind/TRE"
        /// <summary>
        /// Empty paint handler; nothing extra is drawn on the chart panel from here.
        /// </summary>
        private void PanelGraficoUMTS_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The Click handlers in this region have empty bodies; the legend dots and labels act
        /// through the MouseClick handlers further down.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox7_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing runs when the form is first shown.
        /// </summary>
        private void frmDispositivo_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each legend dot and its label start a continuous scan for one operator and one band
        /// list, and only once m_isFormLoaded is true, so clicks during loading are ignored. Dots
        /// 1, 2, 3, 4 and labels 9, 8, 7 pass _ListaCanali2100MHz; dots 8, 7, 6 and labels 2, 3, 4
        /// pass _ListaCanali900MHz.
        /// </summary>
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                // Unlike the chart double-click path, this passes a band list already split by
                // frequency to fScansioneContinuaCanali rather than filtering _ListaCanali here,
                // and the title is a literal that does not go through Traduci.
                fScansioneContinuaCanali("TIM", _ListaCanali2100MHz, "Scansione continua 2100MHz...", -1);
            }
        }

        private void label9_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TIM", _ListaCanali2100MHz, "Scansione continua 2100MHz...", -1);
            }
        }

        /// <summary>
        /// Same operator as pictureBox1, but with the 900 MHz list and title.
        /// </summary>
        private void pictureBox8_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TIM", _ListaCanali900MHz, "Scansione continua 900MHz...", -1);
            }
        }

        private void label2_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TIM", _ListaCanali900MHz, "Scansione continua 900MHz...", -1);
            }
        }

        /// <summary>
        /// Vodafone on 2100 MHz; label8_MouseClick below passes the same list with its own title
        /// string.
        /// </summary>
        private void pictureBox2_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("Vodafone", _ListaCanali2100MHz, "Scansione continua 2100MHz...", -1);
            }
        }

        private void label8_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("Vodafone", _ListaCanali2100MHz, "Scansione continuaa 2100MHz...", -1);
            }
        }

        /// <summary>
        /// Vodafone on 900 MHz, matching label3_MouseClick.
        /// </summary>
        private void pictureBox7_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("Vodafone", _ListaCanali900MHz, "Scansione continua 900MHz...", -1);
            }
        }

        private void label3_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("Vodafone", _ListaCanali900MHz, "Scansione continua 900MHz...", -1);
            }
        }

        /// <summary>
        /// TRE on 2100 MHz, matching label7_MouseClick.
        /// </summary>
        private void pictureBox3_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TRE", _ListaCanali2100MHz, "Scansione continua 2100MHz...", -1);
            }
        }

        private void label7_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TRE", _ListaCanali2100MHz, "Scansione continua 2100MHz...", -1);
            }
        }

        /// <summary>
        /// TRE on 900 MHz, matching label4_MouseClick.
        /// </summary>
        private void pictureBox6_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TRE", _ListaCanali900MHz, "Scansione continua 900MHz...", -1);
            }
        }

        private void label4_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("TRE", _ListaCanali900MHz, "Scansione continua 900MHz...", -1);
            }
        }

        /// <summary>
        /// WIND on 2100 MHz, the last operator dot wired to a continuous scan in this region.
        /// </summary>
        private void pictureBox4_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_isFormLoaded == true)
            {
                fScansioneContinuaCanali("WIND", _ListaCanali2100MHz, "Scansione continua 2100MHz...", -1);
            }
        }
        #endregion
    }
    #endregion

}
