/*
 * Draws a power chart for a list of radio channels onto a bitmap and shows it as a panel's
 * background image. It also records where each bar was drawn, and it provides helpers that turn
 * operator values into a colour or a display name. The caller passes the Graphics, the bitmap, the
 * target panel, the channel list and an output list that receives one clsBarraGrafico per bar.
 * Drawing also reads form state: m_RectGraphs for the margins, _MINdBmGraph and _STEPdBmGraph for
 * the dBm scale, and the fonts of several labels. The output list is cleared and refilled on each
 * draw that fits the panel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BelriLio;
using enumColoreOperatore = VelsaVo.frmScansioneContinua.enumColoreOperatore;

namespace VelsaVo
{
    #region frmDispositivo (form principale)
    public partial class frmDispositivo : Form
    {
        #region Metodi privati
        /// <summary>
        /// Paints the whole chart in one pass: background, axes, dBm grid with alternating bands,
        /// coloured threshold strips on both axes, then one bar per channel from left to right.
        /// Finally it assigns the bitmap to PanelDest. Each bar's height is measured from
        /// _MINdBmGraph up to the channel's m_Potenza, and vMAXdBmGraph sets the top of the scale.
        /// </summary>
        private void Disegna_Grafico_Canali(Graphics gr, Bitmap bmp, Panel PanelDest, string txtTitolo, List<clsCanale> _Lista, List<clsBarraGrafico> _ListaBarreGrafico, int vMAXdBmGraph)
        {
            // proteggiamoci da disegni per aree troppo piccole:
            int w = PanelDest.ClientSize.Width - m_RectGraphs.X - m_RectGraphs.Width;
            // m_RectGraphs serves as a set of margins: X and Y are the left and top gaps, Width
            // and Height the right and bottom gaps. For example, a panel 600 px wide with X 50 and
            // Width 40 leaves w = 510 px of plot.
            int h = PanelDest.ClientSize.Height - m_RectGraphs.Y - m_RectGraphs.Height;

            // If either size is zero or negative, nothing is drawn. The panel keeps its previous
            // background image and _ListaBarreGrafico keeps its previous bars.
            if ((h > 0) && (w > 0))
            {
                Pen pen = new Pen(Color.Black);

                Color col = Color.Gray;

                // valori arrotondati in eccesso (per evitare numeri decimali):
                int hBarra = 0;
                int xWidth = 0;

                string txt = txtTitolo;
                int PotenzaBarra = 0;
                int div_count = 0;

                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                gr.Clear(PanelDest.BackColor);

                // disegno dei contorni
                Rectangle r = new Rectangle(m_RectGraphs.X, m_RectGraphs.Y, w, h);
                // r is the plot area, and every later coordinate is measured from its edges. The
                // checkerboard uses two near-white colours, so it shows only as a faint texture.
                HatchBrush backBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.FromArgb(252, 252, 252), Color.White);
                gr.FillRectangle(backBrush, r);

                // ombreggiatura in basso:
                Rectangle r1 = new Rectangle(r.X, r.Bottom, r.Width, 12);
                LinearGradientBrush br1 = new LinearGradientBrush(r1, Color.FromArgb(248, 248, 248), Color.White, LinearGradientMode.Vertical);
                gr.DrawRectangle(Pens.LightGray, r);

                backBrush.Dispose();

                // posizione del titolo sul grafico:
                SizeF sString = gr.MeasureString(txt, lbTitoloGrafico.Font);
                int x = m_RectGraphs.X + (int)(w - sString.Width) / 2;
                int y = m_RectGraphs.Y - (int)sString.Height - 2;

                // The arrow cap is set on pen, so only the three axis lines drawn with it get
                // arrowheads. Tick marks use Pens.Black and have plain ends.
                pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

                // asse Y:
                Point pt1 = new Point(r.Left, r.Bottom);
                // The axis extends 10 px above the plot so the arrowhead and the "dBm" label sit
                // clear of the topmost tick label.
                Point pt2 = new Point(r.Left, r.Top - 10);
                gr.DrawLine(pen, pt1, pt2);

                txt = "dBm";
                sString = gr.MeasureString(txt, lbdBm.Font);
                x = pt2.X + 4;
                y = pt2.Y - (int)sString.Height;

                gr.DrawString(txt, lbdBm.Font, Brushes.Black, x, y);

                // 2° asse Y:
                pt1 = new Point(r.Right, r.Bottom);
                pt2 = new Point(r.Right, r.Top - 10);
                gr.DrawLine(pen, pt1, pt2);

                txt = "dBm";
                sString = gr.MeasureString(txt, lbdBm.Font);
                x = pt2.X - (int)sString.Width - 4;
                y = pt2.Y - (int)sString.Height;

                gr.DrawString(txt, lbdBm.Font, Brushes.Black, x, y);

                // asse X:
                pt1 = new Point(r.Left, r.Bottom);
                // The X axis runs 8 px past the right edge so its arrowhead does not overlap the
                // right axis.
                pt2 = new Point(r.Right + 8, r.Bottom);
                gr.DrawLine(pen, pt1, pt2);

                // disegniamo le barre con la misura di potenza:
                double _ScaleY = (double)h / (double)(vMAXdBmGraph - _MINdBmGraph);   // pixel necessari per ogni punto di potenza

                // penna a puntini per la griglia:
                Pen pen2 = new Pen(Color.LightGray);

                // The dotted pen draws the interior grid lines only; ticks and borders are solid.
                pen2.EndCap = LineCap.Round;
                pen2.StartCap = LineCap.Round;
                pen2.DashStyle = DashStyle.Dot;

                int yPrec;

                div_count = 0;
                // yPrec holds the y of the previous tick. It starts at the bottom, so the first
                // band has zero height.
                yPrec = r.Bottom;

                // _ScaleY was computed from the plot height before this loop, because the loop
                // reuses h for tick offsets. With h 300, min -120 and max -40, the scale is 300 /
                // 80 = 3.75 px per dBm. If the range is not a multiple of _STEPdBmGraph, the last
                // tick falls below vMAXdBmGraph.
                for (int _tempDBm = _MINdBmGraph; _tempDBm <= vMAXdBmGraph; _tempDBm += _STEPdBmGraph)
                {
                    div_count++;

                    // h is the pixel offset of this tick above the bottom. For example, -100 dBm
                    // with min -120 and scale 3.75 gives (int)75 = 75 px.
                    h = (int)((_tempDBm - _MINdBmGraph) * _ScaleY);

                    pt1 = new Point(r.X - 2, r.Bottom - h);
                    pt2 = new Point(r.X + 2, r.Bottom - h);   // divisione sull'asse primario

                    // Bands fill between the previous tick and this one on odd counts. Count 1 is
                    // empty, count 3 fills ticks 2 to 3, count 5 fills ticks 4 to 5, so every
                    // other interval is shaded with a half-transparent grey.
                    if (div_count % 2 == 1)
                    {
                        // potenza dal precendente segno di division:
                        int a = (r.Bottom - h);
                        int b = (yPrec - a);

                        Rectangle r2 = new Rectangle(r.Left + 1, a, r.Width - 2, b);

                        // fondo grigiolino
                        using (SolidBrush lBrushFondo = new SolidBrush(Color.FromArgb(128, 248, 248, 248)))
                            gr.FillRectangle(lBrushFondo, r2);
                    }

                    // Each tick's y is kept so the next odd tick can size its band from it.
                    yPrec = r.Bottom - h;

                    // disegna le linee orizzontali:
                    if ((_tempDBm != _MINdBmGraph) && (_tempDBm != vMAXdBmGraph))
                    {
                        // Antialiasing is turned off so the dotted line stays one pixel sharp,
                        // then restored for the text. The min tick lies on the X axis and the max
                        // tick on the border of r, so neither gets a grid line.
                        gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                        Point pt3 = new Point(r.Right, pt1.Y);
                        gr.DrawLine(pen2, pt1, pt3);

                        gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    }

                    // The tick mark extends 2 px on each side of the left axis.
                    gr.DrawLine(Pens.Black, pt1, pt2);

                    txt = _tempDBm.ToString();
                    sString = gr.MeasureString(txt, lbEtichetta.Font);
                    // The label is right-aligned 2 px left of the tick and centred vertically on
                    // it.
                    x = pt1.X - (int)sString.Width - 2;
                    y = pt1.Y - (int)(sString.Height / 2);
                    gr.DrawString(txt, lbEtichetta.Font, Brushes.Black, x, y);

                    pt1 = new Point(r.Right - 2, r.Bottom - h);
                    pt2 = new Point(r.Right + 2, r.Bottom - h);   // divisione sull'asse secondario
                    gr.DrawLine(Pens.Black, pt1, pt2);

                    // The right-hand copy of the label starts 8 px past the end of the right tick.
                    x = pt2.X + 8;
                    y = pt1.Y - (int)(sString.Height / 2);
                    gr.DrawString(txt, lbEtichetta.Font, Brushes.Black, x, y);
                }

                // disegnamo le zone alte (-100 .... -85) e (-85 .... -50) e (-50 .... vMAXdBmGraph) dei rilevamenti:
                int yFirstRect = r.Bottom;
                // Threshold strips are 10 px wide and centred on each axis. Each strip starts
                // where the previous one ended: bottom to -100 red, -100 to -85 orange, -85 to -50
                // green, -50 to the maximum red. If _MINdBmGraph is above -100 or vMAXdBmGraph
                // below -50, a strip gets a negative height.
                h = (int)((-100 - _MINdBmGraph) * _ScaleY);
                int yActualRect = r.Bottom - h;

                Rectangle actualRect = new Rectangle(r.Left - 5, yActualRect, 10, yFirstRect - yActualRect);
                SolidBrush sBrushDB = new SolidBrush(Color.FromArgb(128, Color.Red));
                gr.FillRectangle(sBrushDB, actualRect);

                actualRect = new Rectangle(r.Right - 5, yActualRect, 10, yFirstRect - yActualRect);
                gr.FillRectangle(sBrushDB, actualRect);

                // traccia la seconda zona:
                yFirstRect = yActualRect;
                h = (int)((-85 - _MINdBmGraph) * _ScaleY);
                yActualRect = r.Bottom - h;

                actualRect = new Rectangle(r.Left - 5, yActualRect, 10, yFirstRect - yActualRect);
                SolidBrush sBrushOrange = new SolidBrush(Color.FromArgb(128, Color.Orange));
                gr.FillRectangle(sBrushOrange, actualRect);

                actualRect = new Rectangle(r.Right - 5, yActualRect, 10, yFirstRect - yActualRect);
                gr.FillRectangle(sBrushOrange, actualRect);

                // traccia la terza zona:
                yFirstRect = yActualRect;
                h = (int)((-50 - _MINdBmGraph) * _ScaleY);
                yActualRect = r.Bottom - h;

                actualRect = new Rectangle(r.Left - 5, yActualRect, 10, yFirstRect - yActualRect);
                SolidBrush sBrushGreen = new SolidBrush(Color.FromArgb(128, Color.Green));
                gr.FillRectangle(sBrushGreen, actualRect);

                actualRect = new Rectangle(r.Right - 5, yActualRect, 10, yFirstRect - yActualRect);
                gr.FillRectangle(sBrushGreen, actualRect);

                // traccia la quarta zona:
                yFirstRect = yActualRect;
                // The top of the last strip is the full scale height, which equals the plot top
                // apart from integer truncation. The red brush is reused for this strip.
                h = (int)((vMAXdBmGraph - _MINdBmGraph) * _ScaleY);
                yActualRect = r.Bottom - h;

                actualRect = new Rectangle(r.Left - 5, yActualRect, 10, yFirstRect - yActualRect);
                gr.FillRectangle(sBrushDB, actualRect);

                actualRect = new Rectangle(r.Right - 5, yActualRect, 10, yFirstRect - yActualRect);
                gr.FillRectangle(sBrushDB, actualRect);

                // The strip brushes are created without using blocks, so they are released here by
                // hand once the strips are done.
                sBrushDB.Dispose();
                sBrushOrange.Dispose();
                sBrushGreen.Dispose();

                // disegna le barre dei canali GSM:
                _ListaBarreGrafico.Clear();
                if (_Lista.Count > 0)
                {
                    int X;
                    int Y1;
                    int Y2;
                    int nBarre = _Lista.Count;
                    // Slot edges come from i * iBarra truncated, not from adding a rounded width,
                    // so rounding never accumulates. With w 500 and 3 channels, the edges fall at
                    // 166, 333 and 500, giving slots of 166, 167 and 167 px. The last edge lands
                    // exactly on r.Right.
                    double iBarra = (double)w/(double)nBarre;

                    int x1, x2;
                    x1 = r.Left;
                    // ciclo grafico sulle misure di potenza:
                    for (int i = 1; i <= nBarre; i++)
                    {
                        // coordinate dell'asse orizzontale:
                        x2 = r.Left + (int)(i * iBarra);
                        pt1 = new Point(x2, r.Bottom - 4);
                        pt2 = new Point(x2, r.Bottom + 4);
                        gr.DrawLine(Pens.Black, pt1, pt2);

                        // The grey 1-based position number is drawn one text height lower than the
                        // channel label, so it sits under "ch: N".
                        txt = i.ToString();
                        sString = gr.MeasureString(txt, lbCanale.Font);
                        x = x1 + (x2 - x1 - (int)sString.Width) / 2;
                        y = pt2.Y + (int)sString.Height - 2;
                        gr.DrawString(txt, lbCanale.Font, Brushes.Gray, x, y);

                        // sotto visualizza anche il numero del canale
                        txt = "ch: " + _Lista[i - 1].m_NumCanale.ToString();
                        sString = gr.MeasureString(txt, lbCanale.Font);
                        x = x1 + (x2 - x1 - (int)sString.Width) / 2;
                        y = pt2.Y - 1;
                        gr.DrawString(txt, lbCanale.Font, Brushes.Black, x, y);

                        PotenzaBarra = _Lista[i - 1].m_Potenza;
                        col = _Lista[i - 1].m_ColoreCodifica;

                        // The previous brush is released before it is replaced. The gradient spans
                        // the full plot height, opaque at the top and alpha 96 at the bottom, so a
                        // bar's shade depends on its y position rather than its length. A short
                        // bar shows only the paler lower part.
                        br1.Dispose();
                        br1 = new LinearGradientBrush(new Rectangle(x1, r.Top, (x2 - x1), r.Height),
                                                      Color.FromArgb(255, col),
                                                      Color.FromArgb(96, col),
                                                      LinearGradientMode.Vertical);

                        // The bar width is fixed from the first slot and reused for every bar.
                        // Narrow slots (under 32 px) are filled completely, under 44 px use 3/4,
                        // under 128 px use 2/3, otherwise 1/2. With a 166 px slot the bar is 83 px
                        // wide. The first branch leaves the value unchanged.
                        if (i == 1) {
                            xWidth = x2 - x1;
                            if (xWidth < 32) { xWidth = x2 - x1; }
                            else
                                if (xWidth < 44) { xWidth = (int)((x2 - x1) / 4d * 3d); }
                                else
                                    if (xWidth < 128) { xWidth = (int)((x2 - x1) / 3d * 2d); }
                                    else { xWidth = (int)((x2 - x1) / 2d); }
                        }

                        // m_Potenza is a negative dBm value. (_MINdBmGraph - PotenzaBarra) is
                        // negative for readings above the minimum, so Y2 lies above the bottom.
                        // With min -120, power -70 and a 3.75 scale, hBarra = -187 and the bar
                        // rises 187 px. Readings below the minimum give a downward height, making
                        // Y1 - Y2 negative.
                        hBarra = (int)((_MINdBmGraph - PotenzaBarra) * _ScaleY);

                        // The bar is centred in its slot. With a 166 px slot and an 83 px bar, X =
                        // x1 + 41.
                        X = x1 + (x2 - x1 - xWidth) / 2;

                        Y1 = r.Bottom;
                        Y2 = r.Bottom + hBarra;

                        // barra:
                        gr.FillRectangle(br1, X, Y2, xWidth, Y1 - Y2);

                        // The outline uses the solid channel colour so the edge stays visible
                        // where the gradient fades.
                        using (Pen lPenBarra = new Pen(col))
                            gr.DrawRectangle(lPenBarra, X, Y2, xWidth, Y1 - Y2);
                        
                        // visualizzatore del valore in dBm della potenza letta:
                        txt = _Lista[i - 1].m_Potenza.ToString();
                        sString = gr.MeasureString(txt, lbPotenza.Font);
                        // The power value is centred on the bar's width and rests on its top edge
                        // Y2.
                        x = x1 + (x2 - x1 - xWidth) / 2 + (xWidth - (int)sString.Width) / 2;
                        y = Y2 - (int)sString.Height;
                        gr.DrawString(txt, lbPotenza.Font, Brushes.Black, x, y);
                        // disegna il simbolo di GSM oppure UMTS:
                        switch (_Lista[i - 1].m_TipoBanda)
                        {
                            case clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM:
                                txt = "GSM";
                                break;
                            case clsCanale.enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS:
                                txt = "UMTS";
                                break;
                            // Any other technology value gives an empty string, so no badge is
                            // drawn for that bar.
                            default:
                                txt = "";
                                break;
                        }
                        sString = gr.MeasureString(txt, lbGSMUMTS.Font);
                        x = x1 + (x2 - x1 - xWidth) / 2 + (xWidth - (int)sString.Width) / 2;
                        y = Y1 - (int)sString.Height;

                        // The same text is drawn six times, each offset by one pixel, in the bar
                        // colour to form an outline. The white copy drawn after it therefore stays
                        // readable over the gradient.
                        using (SolidBrush sBrush = new SolidBrush(col))
                        {
                            gr.DrawString(txt, lbGSMUMTS.Font, sBrush, x - 1, y - 1);
                            gr.DrawString(txt, lbGSMUMTS.Font, sBrush, x + 1, y + 1);
                            gr.DrawString(txt, lbGSMUMTS.Font, sBrush, x, y - 1);
                            gr.DrawString(txt, lbGSMUMTS.Font, sBrush, x, y + 1);
                            gr.DrawString(txt, lbGSMUMTS.Font, sBrush, x - 1, y);
                            gr.DrawString(txt, lbGSMUMTS.Font, sBrush, x + 1, y);
                        }
                        gr.DrawString(txt, lbGSMUMTS.Font, Brushes.White, x, y);

                        // la prossima barra parte dalla fine di questa:
                        x1 = x2;

                        // aggiungi all'array di biffer per memorizzare l'oggetto per il menù contestuale sulle barre del grafico:
                        clsBarraGrafico bg;
                        // Each bar record is created after its bar is painted, in the same order
                        // as _Lista.
                        bg = new clsBarraGrafico();

                        // The stored rectangle is exactly the one filled and outlined, including
                        // the negative height of a reading below the minimum. m_Index is 1-based
                        // and matches the grey number under the bar.
                        bg.m_Rect = new Rectangle(X, Y2, xWidth, Y1 - Y2);
                        bg.m_Index = i;
                        bg.m_Canale = _Lista[i - 1];
                        _ListaBarreGrafico.Add(bg);
                    }
                }

                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                // controllo se il pannello è disabilitato e lo visualizza in grigio:
                if (!PanelDest.Enabled)
                {
                    // The image is converted to grey in place through ref. ChangeOpacity then
                    // returns a bitmap that replaces the local bmp, so only that result is
                    // assigned to the panel below.
                    modDesktopCapture.ConvertGrayscale(ref bmp);
                    // calcola la nuova visualizzazione con la trasparenza:
                    bmp = Program.ChangeOpacity(bmp, 0.33f);
                }
                pen.Dispose();
                pen2.Dispose();
                // br1 holds the last gradient brush: the bottom-shadow brush and the earlier per-bar
                // brushes were disposed before being replaced.
                br1.Dispose();

                // The assignment happens whether or not the panel is enabled. The chart appears
                // only as the content of bmp, not as anything painted on the panel itself.
                PanelDest.BackgroundImage = bmp;
            }
        }

        /// <summary>
        /// Maps an operator colour value to a drawing colour. Any value without its own case,
        /// including the default enum value, falls back to grey.
        /// </summary>
        private Color fGetColore(enumColoreOperatore Operatore)
        {
            Color col = Color.Gray;

            switch (Operatore)
            {
                case enumColoreOperatore.enColoreTIM:
                    col = Color.Blue;
                    break;
                case enumColoreOperatore.enColoreVodafone:
                    col = Color.Red;
                    break;
                case enumColoreOperatore.enColoreWIND:
                    col = Color.Orange;
                    break;
                case enumColoreOperatore.enColoreTRE:
                    col = Color.Green;
                    break;
            }

            return col;
        }

        /// <summary>
        /// Turns an operator enum into a display name, with some pairs of enum values mapping to
        /// the same name. Any unlisted value returns the enum member's own name instead of an empty
        /// string.
        /// </summary>
        private string fGetNomeOperatore(clsCanale.enumTipoOperatore Operatore)
        {
            string str = "";

            switch (Operatore)
            {
                case clsCanale.enumTipoOperatore.enOperatoreTIM:
                    str = "TIM";
                    break;
                case clsCanale.enumTipoOperatore.enOperatoreVodafone:
                case clsCanale.enumTipoOperatore.enOperatoreVodafone_2:
                    str = "Vodafone";
                    break;
                case clsCanale.enumTipoOperatore.enOperatoreWIND:
                case clsCanale.enumTipoOperatore.enOperatoreWIND_2:
                    str = "WIND";
                    break;
                case clsCanale.enumTipoOperatore.enOperatoreH3G:
                case clsCanale.enumTipoOperatore.enOperatoreH3G_2:
                    str = "H3G";
                    break;
                default:
                    str = Operatore.ToString();
                    break;
            }

            return str;
        }

        /// <summary>
        /// Searches Program.Lista_Operatori in order for the first entry whose MCC and MNC both
        /// match, and returns its network operator name. If there is a duplicate pair, the earlier
        /// entry wins. An empty list or no match returns "...".
        /// </summary>
        private string fGetNomeOperatore(int MCC, int MNC)
        {
            string str = "...";

            foreach(clsOperatore op in Program.Lista_Operatori)
            {
                if ((op.m_MCC == MCC) && (op.m_MNC == MNC))
                {
                    str = op.m_NetworkOperator;
                    break;
                }
            }

            return str;
        }
        #endregion
    }
    #endregion
}
