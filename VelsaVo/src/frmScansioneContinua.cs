/*
 * Shows a window that keeps measuring the signal level of a list of GSM and UMTS channels through
 * a serial device and draws it as a bar chart. The Shown handler puts the device into test mode,
 * sends INIT3G and then runs the scan loop on the UI thread. The loop reads each channel's power
 * into its clsCanale and redraws the chart into an off-screen bitmap. That bitmap is rebuilt
 * whenever the chart panel is resized and is displayed as the panel's background image. The loop
 * pumps messages with Application.DoEvents, which lets the close label, the Escape key or closing
 * the window set m_StopScanning and end it. Two failed readings also set it and mark a connection
 * error.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;


namespace VelsaVo
{
    public partial class frmScansioneContinua : Form
    {

        /// <summary>
        /// Values are powers of two, but fGetColore matches only single values, so a combination or
        /// enColoreNone maps to gray.
        /// </summary>
        public enum enumColoreOperatore {enColoreNone=0,enColoreTIM=1,enColoreVodafone=2,enColoreWIND=4,enColoreTRE=8};
        /// <summary>
        /// Must be assigned by the caller before the form is shown, because Shown calls it at once;
        /// the loops and FormClosing use it too.
        /// </summary>
        public BelriLio.clsCOMPortIO _COMPort;
        /// <summary>
        /// Filled by the caller; the scan loops overwrite each entry's m_Potenza, and the chart
        /// draws one bar per entry in list order.
        /// </summary>
        public List<clsCanale> _ListaCanaliScansione = new List<clsCanale>();
        /// <summary>
        /// Set when the error threshold is reached; FormClosing then skips the command that returns
        /// the device to operative mode.
        /// </summary>
        public bool m_isErroreConnessione = false;
        /// <summary>
        /// Translated when the form is created, with the Italian text as the fallback; drawn
        /// centred above the plot.
        /// </summary>
        public string _TitoloGrafico = clsSupport.Traduci("MAIN", "072", "Scansione continua Canali in corso...");
        /// <summary>
        /// Off-screen chart image owned by the form, recreated on each panel resize and shown as
        /// the panel's BackgroundImage.
        /// </summary>
        private Bitmap m_BufferBitmap = null ;
        private Graphics m_BufferGraphics = null;

        /// <summary>
        /// Win32 call used only to read the primary screen size in pixels for
        /// fImpostaDimensioniFinestra.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        private const int SM_CXSCREEN = 0;
        private const int SM_CYSCREEN = 1;

        /// <summary>
        /// Maps one operator value to a bar colour; any value without a case, such as enColoreNone,
        /// gives gray.
        /// </summary>
        private Color fGetColore(enumColoreOperatore Operatore)
        {
            Color ret = Color.Gray;

            switch (Operatore)
            {
                case enumColoreOperatore.enColoreTIM:
                    ret = Color.Blue;
                    break;
                case enumColoreOperatore.enColoreVodafone:
                    ret = Color.Red;
                    break;
                case enumColoreOperatore.enColoreWIND:
                    ret = Color.Orange;
                    break;
                case enumColoreOperatore.enColoreTRE:
                    ret = Color.Green;
                    break;
            }
            return ret;
        }


        /// <summary>
        /// Only code that sets it to true is shown, so once a scan stops this form instance does
        /// not scan again.
        /// </summary>
        private bool m_StopScanning = false;

        /// <summary>
        /// Does nothing until the first panel SizeChanged has created the buffer pair, so redraws
        /// before that point are skipped.
        /// </summary>
        private void fAggiorna_Grafico()
        {
            if ((m_BufferGraphics != null) && (m_BufferBitmap != null))
                Disegna_Grafico_Canali(m_BufferGraphics, m_BufferBitmap, PanelGrafico, _TitoloGrafico, _ListaCanaliScansione);

        }
        /// <summary>
        /// Draws the whole chart into gr, then sets bmp as PanelDest's background. It draws a
        /// checkered plot area, the title and arrowed axes with dBm ticks on both sides, and
        /// coloured quality bands. Each entry of _Lista then gets a bar scaled from _MINdBmGraph to
        /// _MAXdBmGraph, with its power value and GSM/UMTS tag.
        /// </summary>
        private void Disegna_Grafico_Canali(Graphics gr, Bitmap bmp, Panel PanelDest, string txtTitolo,
            List<clsCanale> _Lista)
        {
            string str;
            int x, y, yo;
            int yGraphDimY, GraphDimX;
            double ScalaY;
            int i, numcanali;

            Pen PenDisegna = new Pen(Color.Black);
            Color colBar = Color.Gray;
            int X1;
            int YBarBottom = 0;
            int YBarTop = 0;
            int LarghezzaSlot = 0;
            string CanaleStr = txtTitolo;
            int LarghezzaBarra = 0;
            int XBarra = 0;

            gr.SmoothingMode = SmoothingMode.AntiAlias;
            gr.TextRenderingHint = TextRenderingHint.AntiAlias;

            // m_RectGraphs holds margins, not a rectangle: X left, Width right, Y top, Height
            // bottom. An 873 px wide panel gives a plot 873 - 48 - 48 = 777 px wide.
            GraphDimX = PanelDest.ClientSize.Width - m_RectGraphs.X - m_RectGraphs.Width;
            yGraphDimY = PanelDest.ClientSize.Height - m_RectGraphs.Y - m_RectGraphs.Height;

            // A panel no larger than the margins is left untouched, and its previous background
            // image stays in place.
            if ((yGraphDimY <= 0) || (GraphDimX <= 0))
                return;

            gr.Clear(PanelDest.BackColor);

            Rectangle RectGraph= new Rectangle(m_RectGraphs.X, m_RectGraphs.Y, GraphDimX, yGraphDimY);
 
            HatchBrush brushGraph = new HatchBrush(HatchStyle.LargeCheckerBoard,
                Color.FromArgb(252, 252, 252), Color.White);
            gr.FillRectangle(brushGraph, RectGraph);

            Rectangle RectDisegno;
            RectDisegno = new Rectangle(RectGraph.X, RectGraph.Bottom,
                RectGraph.Width, 12);


            // Created over the 12 px strip below the plot and disposed at the end of the method.
            LinearGradientBrush brushReflection = new LinearGradientBrush(RectDisegno,
                 Color.FromArgb(248, 248, 248), Color.White, LinearGradientMode.Vertical);


            gr.DrawRectangle(Pens.LightGray, RectGraph);

            brushGraph.Dispose();

            //----------------------------------------

            SizeF sizetext;

            // Centred on the plot width and placed 2 px above the top margin, using the hidden
            // label's font.
            sizetext =gr.MeasureString(CanaleStr, lbTitoloGrafico.Font);
            x = m_RectGraphs.X + ((int)(GraphDimX - sizetext.Width) / 2);
            y = m_RectGraphs.Y - ((int)sizetext.Height) - 2;
            gr.DrawString(CanaleStr, lbTitoloGrafico.Font, Brushes.Black, x, y);


            //------------------------------------

            PenDisegna.EndCap = LineCap.ArrowAnchor;

            // Both vertical axes rise 10 px above the plot and end in an arrow, with a "dBm"
            // caption at each tip.
            Point ptStart = new Point(RectGraph.Left, RectGraph.Bottom);
            Point ptEnd = new Point(RectGraph.Left, RectGraph.Top - 10);
            gr.DrawLine(PenDisegna, ptStart, ptEnd);

            CanaleStr = "dBm";
            sizetext = gr.MeasureString(CanaleStr, lbdBm.Font);
            x = ptEnd.X + 4;
            y = ptEnd.Y - (int)sizetext.Height;
            gr.DrawString(CanaleStr, lbdBm.Font, Brushes.Black, x, y);

            ptStart = new Point(RectGraph.Right, RectGraph.Bottom);
            ptEnd = new Point(RectGraph.Right, RectGraph.Top - 10);
            gr.DrawLine(PenDisegna, ptStart, ptEnd);

            CanaleStr = "dBm";
            sizetext = gr.MeasureString(CanaleStr, lbdBm.Font);
            x = ptEnd.X - (int)sizetext.Width - 4;
            y = ptEnd.Y - (int)sizetext.Height;
            gr.DrawString(CanaleStr, lbdBm.Font, Brushes.Black, x, y);


            // The horizontal axis runs 8 px past the right edge so its arrow clears the right-hand
            // axis.
            ptStart = new Point(RectGraph.Left, RectGraph.Bottom);
            ptEnd = new Point(RectGraph.Right + 8, RectGraph.Bottom);
            gr.DrawLine(PenDisegna, ptStart, ptEnd);

            //----------------------------------------------------
            //GESTIONE DINAMICA DELLA SCALA
            ScalaY = (double)yGraphDimY / ((double)(_MAXdBmGraph - _MINdBmGraph));

            Pen gridPen = new Pen(Color.LightGray);
            gridPen.EndCap = LineCap.Round;
            gridPen.StartCap = LineCap.Round;
            gridPen.DashStyle = DashStyle.Dot;

            Rectangle GridRect;

            // ScalaY is pixels per dB: a plot 300 px tall over the 100 dB span gives 3, so the -90
            // tick sits (−90 + 120) × 3 = 90 px above the bottom.
            i = 0;
            YBarBottom = RectGraph.Bottom;
            // With -120, -20 and 10 this draws 11 ticks; when the span is not a multiple of the
            // step, no tick falls on the top edge.
            for (int ss = _MINdBmGraph; ss <= _MAXdBmGraph; ss += _STEPdBmGraph)
            {
                i++;

                // From here yGraphDimY holds the pixel offset of the current tick above the axis,
                // no longer the plot height; ScalaY was already taken from the height.
                yGraphDimY = (int)((ss - _MINdBmGraph) * ScalaY);

                ptStart = new System.Drawing.Point(RectGraph.X - 2, RectGraph.Bottom - yGraphDimY);
                ptEnd = new System.Drawing.Point(RectGraph.X + 2, RectGraph.Bottom - yGraphDimY);
                //Disengo la sfalzatura dello sfondo
                if ((i % 2) == 1)
                {
                    // On odd ticks this shades the band between this tick and the previous one.
                    // The first pass has height 0, so the bands -110 to -100, -90 to -80 and so on
                    // are shaded.
                    int tempX = RectGraph.Left + 1;
                    int tempY = RectGraph.Bottom - yGraphDimY;
                    int tempW = RectGraph.Width - 2;
                    int tempH = YBarBottom - tempY;
                    GridRect = new Rectangle(tempX, tempY, tempW, tempH);
                    using (SolidBrush brushGrid = new SolidBrush(Color.FromArgb(128, 248, 248, 248)))
                        gr.FillRectangle(brushGrid, GridRect);
                }
                // Remembers this tick's y so the next odd tick can shade down to it.
                YBarBottom = RectGraph.Bottom - yGraphDimY;

                // The bottom and top ticks lie on the plot border, so dotted grid lines go only on
                // the inner ticks, drawn without antialiasing.
                if ((ss != _MINdBmGraph) && (ss != _MAXdBmGraph))
                {
                    //Disengo della linea tratteggiata
                    gr.SmoothingMode = SmoothingMode.Default;
                    Point linePoint = new Point(RectGraph.Right, ptStart.Y);
                    gr.DrawLine(gridPen, ptStart, linePoint);
                    gr.SmoothingMode = SmoothingMode.AntiAlias;
                }


                gr.DrawLine(Pens.Black, ptStart, ptEnd);


                // The same dBm label is printed left of the left axis and right of the right axis,
                // each vertically centred on its tick.
                str = ss.ToString();
                sizetext = gr.MeasureString(str, lbEtichetta.Font);
                x = ptStart.X - (int)sizetext.Width - 2;
                y = ptStart.Y - (int)(sizetext.Height / 2);

                gr.DrawString(str, lbEtichetta.Font, Brushes.Black, x, y);

                ptStart = new Point(RectGraph.Right - 2, RectGraph.Bottom - yGraphDimY);
                ptEnd = new Point(RectGraph.Right + 2, RectGraph.Bottom - yGraphDimY);
                gr.DrawLine(Pens.Black, ptStart, ptEnd);

                x = ptEnd.X + 8;
                y = ptStart.Y - (int)(sizetext.Height / 2);

                gr.DrawString(str, lbEtichetta.Font, Brushes.Black, x, y);

            }

            Rectangle BarTrack;

            //-------------------------------
            //Disegna Rettangoli Rossi per interruzione comm
            YBarBottom = RectGraph.Bottom;
            // Quality bands on both vertical axes, bottom to top: red up to -100 dBm, orange to
            // -85, green to -50, red to _MAXdBmGraph. Each band starts where the previous one
            // ended, so the order must be kept.
            yGraphDimY = (int)((-100 - _MINdBmGraph) * ScalaY);
            // With the plot 300 px tall, the first red band covers 0–60 px, orange 60–105, green
            // 105–210 and the last red 210–300.
            YBarTop = RectGraph.Bottom - yGraphDimY;
            BarTrack = new Rectangle(RectGraph.Left - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Red)))
                gr.FillRectangle(brushZona, BarTrack);
            BarTrack = new Rectangle(RectGraph.Right - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Red)))
                gr.FillRectangle(brushZona, BarTrack);

            YBarBottom = YBarTop;
            yGraphDimY = (int)((-85 - _MINdBmGraph) * ScalaY);
            YBarTop = RectGraph.Bottom - yGraphDimY;
            BarTrack = new Rectangle(RectGraph.Left - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Orange)))
                gr.FillRectangle(brushZona, BarTrack);
            BarTrack = new Rectangle(RectGraph.Right - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Orange)))
                gr.FillRectangle(brushZona, BarTrack);

            YBarBottom = YBarTop;
            yGraphDimY = (int)((-50 - _MINdBmGraph) * ScalaY);
            YBarTop = RectGraph.Bottom - yGraphDimY;
            BarTrack = new Rectangle(RectGraph.Left - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Green)))
                gr.FillRectangle(brushZona, BarTrack);
            BarTrack = new Rectangle(RectGraph.Right - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Green)))
                gr.FillRectangle(brushZona, BarTrack);

            YBarBottom = YBarTop;
            yGraphDimY = (int)((_MAXdBmGraph - _MINdBmGraph) * ScalaY);
            YBarTop = RectGraph.Bottom - yGraphDimY;
            BarTrack = new Rectangle(RectGraph.Left - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Red)))
                gr.FillRectangle(brushZona, BarTrack);
            BarTrack = new Rectangle(RectGraph.Right - 5, YBarTop, 10, YBarBottom - YBarTop);
            using (SolidBrush brushZona = new SolidBrush(Color.FromArgb(128, Color.Red)))
                gr.FillRectangle(brushZona, BarTrack);


            
            // An empty list leaves only the axes, scale and bands on the chart.
            if (_Lista.Count > 0)
            {
                numcanali = _Lista.Count;
                // Each channel gets an equal slot: 800 px for 10 channels gives 80 px slots,
                // ending at X1 = left + i × 80.
                double fattor = (double)GraphDimX / (double)numcanali;
                int precPanel = RectGraph.Left;
                for (i = 1; i <= numcanali; i++)
                {

                    X1 = RectGraph.Left + (int)((double)i * fattor);

                    //Disegno della tacca sull'Asse orizzontale
                    ptStart = new Point(X1, RectGraph.Bottom - 4);
                    ptEnd = new Point(X1, RectGraph.Bottom + 4);
                    gr.DrawLine(Pens.Black, ptStart, ptEnd);

                    //Numero progressivo sotto asse Orizzontale
                    str = i.ToString();

                    sizetext = gr.MeasureString(str, lbCanale.Font);
                    // Both texts are centred in the slot between the previous tick and this one;
                    // the "ch:" text sits just under the axis and the ordinal below it in gray.
                    x = precPanel + (X1 - precPanel - (int)sizetext.Width) / 2;
                    y = ptEnd.Y + (int)(sizetext.Height) - 2;
                    gr.DrawString(str, lbCanale.Font, Brushes.Gray, x, y);

                    //----------------------------------
                    //Numero del canale

                    str = "ch: " + _Lista[i - 1].m_NumCanale.ToString();

                    sizetext = gr.MeasureString(str, lbCanale.Font);
                    x = precPanel + (X1 - precPanel - (int)sizetext.Width) / 2;
                    y = ptEnd.Y - 1;
                    gr.DrawString(str, lbCanale.Font, Brushes.Black, x, y);

                    colBar = _Lista[i - 1].m_ColoreCodifica;
                    // The gradient spans the whole plot height, opaque at the top and alpha 96 at
                    // the bottom, so low bars show only its paler lower part.
                    LinearGradientBrush brushBars = new LinearGradientBrush(new Rectangle(precPanel, RectGraph.Top, X1 - precPanel, RectGraph.Height),
                        Color.FromArgb(255, colBar), Color.FromArgb(96, colBar), LinearGradientMode.Vertical);

                    // yo is the bar height in pixels, negated: a reading above the scale floor
                    // gives a negative value. With a plot 300 px tall the scale spans 100 dB, so
                    // ScalaY is 3, and -70 dBm gives yo = (-120 + 70) * 3 = -150.
                    yo = (int)((_MINdBmGraph - _Lista[i - 1].m_Potenza) * ScalaY);

                    // The bar width is set from the first slot and reused for all bars. Slots
                    // under 32 px are filled, under 44 get three quarters, under 128 two thirds,
                    // others half: an 80 px slot gives 53.
                    if (i == 1)
                    {
                        LarghezzaSlot = X1 - precPanel;
                        if (LarghezzaSlot < 32)
                            LarghezzaBarra = LarghezzaSlot;
                        else if (LarghezzaSlot < 44)
                            LarghezzaBarra = (int)(((double)(X1 - precPanel) / 4.0) * 3.0);
                        else if (LarghezzaSlot < 128)
                            LarghezzaBarra = (int)(((double)(X1 - precPanel) / 3.0) * 2.0);
                        else
                            LarghezzaBarra = (int)((double)(X1 - precPanel) / 2.0);
                    }
                    // Centres the bar in its slot: an 80 px slot and 53 px bar start 13 px in.
                    XBarra = precPanel + (X1 - precPanel - LarghezzaBarra) / 2;

                    // The rectangle starts -yo px above the axis and runs down to it, so its
                    // height is -yo.
                    BarTrack = new Rectangle(XBarra, RectGraph.Bottom + yo, LarghezzaBarra, -yo);
                    gr.FillRectangle(brushBars, BarTrack);
                    brushBars.Dispose();
                    using (Pen penBar = new Pen(colBar))
                        gr.DrawRectangle(penBar, BarTrack);

                    // Failed readings are stored as _MINdBmGraph, so they show as an empty bar
                    // with no value above it.
                    if (_Lista[i - 1].m_Potenza != _MINdBmGraph)
                    {
                        str = _Lista[i - 1].m_Potenza.ToString();
                        sizetext = gr.MeasureString(str, lbPotenza.Font);
                        x = XBarra + ((LarghezzaBarra - (int)sizetext.Width) / 2);
                        y = BarTrack.Top - (int)sizetext.Height;

                        gr.DrawString(str, lbPotenza.Font, Brushes.Black, x, y);
                    }

                    // Any band other than GSM or UMTS gets an empty tag, which still goes through
                    // the drawing below.
                    switch (_Lista[i - 1].m_TipoBanda)
                    {
                        case clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM:
                            str = "GSM";
                            break;
                        case clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS:
                            str = "UMTS";
                            break;
                        default:
                            str = "";
                            break;
                    }

                    sizetext = gr.MeasureString(str, lbGSMUMTS.Font);
                    x = XBarra + ((LarghezzaBarra - (int)sizetext.Width) / 2);
                    // The tag is placed inside the bottom of the bar, centred on its width.
                    y = BarTrack.Bottom - (int)sizetext.Height;

                    // Six copies offset by one pixel in the bar colour make an outline, and the
                    // white copy drawn last sits on top of it.
                    using (SolidBrush gl = new SolidBrush(colBar))
                    {
                        gr.DrawString(str, lbGSMUMTS.Font, gl, x - 1, y - 1);//UL
                        gr.DrawString(str, lbGSMUMTS.Font, gl, x + 1, y + 1);//DR
                        gr.DrawString(str, lbGSMUMTS.Font, gl, x, y - 1);//UU
                        gr.DrawString(str, lbGSMUMTS.Font, gl, x, y + 1);//DD
                        gr.DrawString(str, lbGSMUMTS.Font, gl, x - 1, y);//LL
                        gr.DrawString(str, lbGSMUMTS.Font, gl, x + 1, y);//RR
                    }
                    gr.DrawString(str, lbGSMUMTS.Font, Brushes.White, x, y);

                    // The next slot starts at this tick.
                    precPanel = X1;
                }

            }

            gr.SmoothingMode = SmoothingMode.Default;

            PenDisegna.Dispose();
            gridPen.Dispose();
            brushReflection.Dispose();

            // The panel shows this same bitmap; later redraws change it in place and
            // PanelGrafico.Refresh makes them visible.
            PanelDest.BackgroundImage = bmp;
             

        }


        /// <summary>
        /// The chart's scale in dBm; the span MAX − MIN divides the plot height, so it must not be
        /// zero.
        /// </summary>
        private int _MINdBmGraph = -120;
        private int _MAXdBmGraph = -20;
        private int _STEPdBmGraph = 10;
        /// <summary>
        /// Margins around the plot, read as described in Disegna_Grafico_Canali.
        /// </summary>
        private Rectangle m_RectGraphs = new Rectangle(48, 48, 48, 48);
        /// <summary>
        /// Sweeps the channel list until m_StopScanning is set. GSM channels use
        /// fScanPotenzaCanaleGSM and UMTS channels fScanPotenzaCanaleUMTS. A result of 0 counts as
        /// an error and stores _MINdBmGraph. The chart is redrawn after every channel.
        /// </summary>
        private void fLoopScansione()
        {
            // Not reset between sweeps, so two zero readings in total, even many sweeps apart, end
            // the scan.
            int numerrori = 0;
            int potdb = 0;

            do
            {
                int tempTimer = Environment.TickCount;
                foreach (clsCanale cc in _ListaCanaliScansione)
                {
                    // Channels of any other band are not read, but the chart is still redrawn for
                    // them.
                    if (cc.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM)
                    {
                        potdb = _COMPort.fScanPotenzaCanaleGSM(cc.m_NumCanale);
                        if (potdb != 0)
                        {
                            cc.m_Potenza = potdb;
                        }
                        else
                        {
                            numerrori++;
                            cc.m_Potenza = _MINdBmGraph;
                        }
                    }
                    else if (cc.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS)
                    {
                        potdb = _COMPort.fScanPotenzaCanaleUMTS(cc.m_NumCanale, 2);
                        if (potdb != 0)
                        {
                            cc.m_Potenza = potdb;
                        }
                        else
                        {
                            numerrori++;
                            cc.m_Potenza = _MINdBmGraph;
                        }
                    }

                    // Render time of one redraw is written to a label that the designer keeps
                    // hidden.
                    int tempRender = Environment.TickCount;
                    fAggiorna_Grafico();
                    PanelGrafico.Refresh();
                    int temp2Timer = Environment.TickCount;
                    lbTimerRender.Text = (temp2Timer - tempRender).ToString() + " ms";
                    // The scan runs on the UI thread inside Shown, so this and the pump after each
                    // sweep are the only points where the close label, the Escape key or closing the
                    // window can run and set m_StopScanning, which is tested just below.
                    Application.DoEvents();

                    // The current sweep stops at once, and FormClosing will not send the
                    // operative-mode command.
                    if (numerrori >= 2)
                    {
                        m_isErroreConnessione = true;
                        m_StopScanning = true;
                        numerrori = 0;
                    }
                    if (m_StopScanning)
                        break;
                }

                // Time for the whole sweep, including every redraw and message pump.
                int tempTimer2 = Environment.TickCount;
                lbTimerScan.Text = (tempTimer2 - tempTimer).ToString() + " ms";
                // anche con la lista vuota i comandi dell'utente devono arrivare
                Application.DoEvents();

            } while (!m_StopScanning);

        }

        //----------------------------------------------------------
        private void fLoopScansione_New()
        { 
            // numCanaliGSM and numCanaliUMTS count channels of each kind; they decide below
            // whether INIT3G is resent after each sweep.
            int Count_Err = 0;
            int numCanaliUMTS = 0;
            int numCanaliGSM = 0;
            int potdb = 0;

            foreach (clsCanale cc in _ListaCanaliScansione)
            {
                if (cc.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM)
                {
                    numCanaliGSM++;
                }
                else if (cc.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS)
                {
                    numCanaliUMTS++;
                }
            }

            
            // The chart is redrawn for every entry in each pass, including entries the pass does
            // not read.
            do
            {
                int tempTimer = Environment.TickCount;
                foreach (clsCanale cc in _ListaCanaliScansione)
                {
                    if (cc.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS)
                    {
                        potdb = _COMPort.fScanPotenzaCanaleUMTS(cc.m_NumCanale, 2);
                        if (potdb != 0)
                        {
                            cc.m_Potenza = potdb;
                        }
                        else
                        {
                            Count_Err++;
                            cc.m_Potenza = _MINdBmGraph;
                        }
                    }

                    int tempRender = Environment.TickCount;
                    fAggiorna_Grafico();
                    PanelGrafico.Refresh();
                    int temp2Timer = Environment.TickCount;
                    lbTimerRender.Text = (temp2Timer - tempRender).ToString() + " ms";
                    Application.DoEvents();

                    if (m_StopScanning)
                        break;
                }
                if (m_StopScanning)
                    break;

                foreach (clsCanale cc in _ListaCanaliScansione)
                {
                    if (cc.m_TipoBanda == clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM)
                    {
                        potdb = _COMPort.fScanPotenzaCanaleGSM(cc.m_NumCanale);
                        if (potdb != 0)
                        {
                            cc.m_Potenza = potdb;
                        }
                        else
                        {
                            Count_Err++;
                            cc.m_Potenza = _MINdBmGraph;
                        }
                    }

                    int tempRender = Environment.TickCount;
                    fAggiorna_Grafico();
                    PanelGrafico.Refresh();
                    int temp2Timer = Environment.TickCount;
                    lbTimerRender.Text = (temp2Timer - tempRender).ToString() + " ms";
                    Application.DoEvents();

                    if (m_StopScanning)
                        break;
                }

                // The error count is kept across sweeps, as in fLoopScansione.
                if (Count_Err >= 2)
                {
                    m_isErroreConnessione = true;
                    m_StopScanning = true;
                    Count_Err = 0;
                }

                int tempTimer2 = Environment.TickCount;
                lbTimerScan.Text = (tempTimer2 - tempTimer).ToString() + " ms";

                if (m_StopScanning)
                    break;

                if ((numCanaliGSM > 0) && (numCanaliUMTS > 0) && (!m_StopScanning))
                {
                    // A failure is only reported in a message box; the scan goes on.
                    if (!_COMPort.fImpostaTESTMode_x_INIT3G_Dispositivo())
                    {
                        MessageBox.Show("Invio del Parametro INIT3G fallito !!!",
                            "INIT3G...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    System.Threading.Thread.Sleep(500);
                }
            } while (!m_StopScanning);

        }

        /// <summary>
        /// Sizes and centres the window on the primary screen. The width is 64 px per channel, at
        /// least 800 px and at most the screen width rounded down to 20 px. With no channels the
        /// maximum is used. 20 channels on a 1366 px screen give 1280 px, capped at 1360.
        /// </summary>
        public void fImpostaDimensioniFinestra()
        {
                int LarghezzaSchermo = GetSystemMetrics(SM_CXSCREEN);
                int AltezzaSchermo = GetSystemMetrics(SM_CYSCREEN);
                int LarghezzaMassima = (LarghezzaSchermo / 20) * 20;
                int LarghezzaMinima = 800;
                int LarghezzaFinestra = LarghezzaMassima;
                if (_ListaCanaliScansione.Count > 0)
                {
                    LarghezzaFinestra = _ListaCanaliScansione.Count * 64;
                    if (LarghezzaFinestra < LarghezzaMinima)
                        LarghezzaFinestra = LarghezzaMinima;
                    // The maximum is applied last, so on a screen narrower than 800 px it wins
                    // over the minimum.
                    if (LarghezzaFinestra > LarghezzaMassima)
                        LarghezzaFinestra = LarghezzaMassima;
                }


                // Integer division first: a 1080 px screen gives 108 × 6 = 648 px, about 60 %.
                int AltezzaFinestra = (AltezzaSchermo / 10) * 6;

                int PosX = (LarghezzaSchermo - LarghezzaFinestra) / 2;
                int PosY = (AltezzaSchermo - AltezzaFinestra) / 2;
                // Keeps the window on screen when it is at least as large as the screen.
                if (PosX < 0)
                    PosX = 0;
                if (PosY < 0)
                    PosY = 0;
                if (PosX > (LarghezzaSchermo - LarghezzaFinestra))
                    PosX = LarghezzaSchermo - LarghezzaFinestra;
                if (PosY > (AltezzaSchermo - AltezzaFinestra))
                    PosY = AltezzaSchermo - AltezzaFinestra;
                this.Location = new Point(PosX, PosY);
                this.Size = new Size(LarghezzaFinestra, AltezzaFinestra);


                // Turns on double buffering for the chart panel, through
                // Program.SetDoubleBuffering.
                Program.SetDoubleBuffering(PanelGrafico, true);
            
        }
        public frmScansioneContinua()
        {
            InitializeComponent();
        }
        private void frmScansioneContinua_Load(object sender, EventArgs e)
        {
            // Caption and close label are looked up by key, with the designer text as the
            // fallback.
            this.Text = clsSupport.Traduci("MAIN", "070", this.Text);
            lbClose.Text = clsSupport.Traduci("MAIN", "071", lbClose.Text);
        }
        /// <summary>
        /// Runs the whole scan inside this handler, so it returns only when scanning stops. The
        /// initial DoEvents lets the window paint before the UI thread blocks.
        /// </summary>
        private void frmScansioneContinua_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;


            // If test mode cannot be set, no scan runs and the window closes straight away.
            if (_COMPort.fImpostaTESTModeDispositivo())
            {
                // Blocks the UI thread for four seconds between setting test mode and sending
                // INIT3G.
                System.Threading.Thread.Sleep(4000);

                if (!_COMPort.fImpostaTESTMode_x_INIT3G_Dispositivo())
                {
                    MessageBox.Show("Invio del Parametro INIT3G fallito !!!",
                        "INIT3G...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                this.Cursor = Cursors.Default;
                // Returns only after m_StopScanning has been set.
                fLoopScansione();
            }
            this.Cursor = Cursors.Default;
            // Closes the form once the scan ends; FormClosing then sends the device back to
            // operative mode.
            Close();
        }
        /// <summary>
        /// Stops the loop and the timer. Unless a connection error ended the scan, it sends the
        /// operative-mode command and waits one second when that succeeds.
        /// </summary>
        private void frmScansioneContinua_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_StopScanning = true;
            timer1.Enabled = false;
            if (!m_isErroreConnessione && _COMPort.fImpostaOPERATIVEModeDispositivo())
            {
                System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Draws etched dark and light line pairs across the toolbar strip and along its bottom
        /// edge.
        /// </summary>
        private void PanelBackToolbar_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 1, PanelBackToolbar.Width, 1);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 2, PanelBackToolbar.Width, 2);

            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 5 + 1, PanelBackToolbar.Width, 5 + 1);

            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 9 + 1, PanelBackToolbar.Width, 9 + 1);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 10 + 1, PanelBackToolbar.Width, 10 + 1);

            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 14 + 1, PanelBackToolbar.Width, 14 + 1);

            e.Graphics.DrawLine(SystemPens.ControlDark, 0, PanelBackToolbar.Height - 2, PanelBackToolbar.Width, PanelBackToolbar.Height - 2);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, PanelBackToolbar.Height - 1, PanelBackToolbar.Width, PanelBackToolbar.Height - 1);

        }
        private void PanelBackStatusBar_Paint(object sender, PaintEventArgs e)
        {
            // One dark and one light line make an etched edge along the top of the status bar.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, PanelBackStatusBar.Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, PanelBackStatusBar.Width, 1);
        }

        /// <summary>
        /// Only raises the stop flag; the running loop sees it after its next DoEvents and Shown
        /// then closes the form.
        /// </summary>
        private void lbClose_Click(object sender, EventArgs e)
        {
            this.m_StopScanning = true;

        }
        private void PanelBackStatusBar_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the close label centred in the status bar whenever the bar is resized.
            this.lbClose.Location = new Point((this.PanelBackStatusBar.ClientSize.Width - this.lbClose.Width) / 2, (this.PanelBackStatusBar.ClientSize.Height - this.lbClose.Height) / 2);
        }
        /// <summary>
        /// Fills the space between the top toolbar and the bottom status bar with the chart panel,
        /// which in turn raises its SizeChanged.
        /// </summary>
        private void frmScansioneContinua_SizeChanged(object sender, EventArgs e)
        {
            int Xleft = 0;
            int Xwidth = this.ClientSize.Width;
            int Ytop = this.PanelBackToolbar.Height;
            int Yheight = this.ClientSize.Height - this.PanelBackStatusBar.Height - this.PanelBackToolbar.Height;
            this.PanelGrafico.Location = new Point(Xleft, Ytop);
            this.PanelGrafico.Size = new Size(Xwidth, Yheight);

        }

        /// <summary>
        /// Disables itself while redrawing and re-enables afterwards, so no further tick runs
        /// during a slow render.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            int tempTimer = Environment.TickCount;
            this.fAggiorna_Grafico();
            this.PanelGrafico.Refresh();
            int temp2Timer = Environment.TickCount;
            lbTimerRender.Text = (temp2Timer - tempTimer).ToString() + " ms";
            timer1.Enabled = true;

        }

        /// <summary>
        /// A panel with zero width or height keeps its old buffer, because a zero-sized Bitmap
        /// cannot be created.
        /// </summary>
        private void PanelGrafico_SizeChanged(object sender, EventArgs e)
        {
            if (PanelGrafico.ClientSize.Width > 0)
            {
                if (PanelGrafico.ClientSize.Height > 0)
                {
                    // The old bitmap is kept aside because the panel may still be showing it as
                    // its background image.
                    Bitmap BitmapPrecedente = m_BufferBitmap;
                    if (m_BufferGraphics != null)
                        m_BufferGraphics.Dispose();
                    // Created from the panel's Graphics so the buffer matches the panel's display
                    // resolution.
                    using (Graphics GraphicsPannello = PanelGrafico.CreateGraphics())
                        m_BufferBitmap = new System.Drawing.Bitmap(PanelGrafico.ClientSize.Width, PanelGrafico.ClientSize.Height, GraphicsPannello);
                    m_BufferGraphics = Graphics.FromImage(m_BufferBitmap);
                    this.fAggiorna_Grafico();
                    // il buffer precedente si libera quando il pannello non lo mostra più
                    if (BitmapPrecedente != null && PanelGrafico.BackgroundImage != BitmapPrecedente)
                        BitmapPrecedente.Dispose();
                }
            }
        }

        /// <summary>
        /// Forces an immediate repaint of the chart panel from its current background image.
        /// </summary>
        private void PanelGrafico_DoubleClick(object sender, EventArgs e)
        {
            this.PanelGrafico.Refresh();
        }

        /// <summary>
        /// The designer sets KeyPreview, so Escape reaches this handler whatever control has focus;
        /// Keys.Escape converts to character 27.
        /// </summary>
        private void frmScansioneContinua_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                m_StopScanning = true;
            }
        }



    }
}
