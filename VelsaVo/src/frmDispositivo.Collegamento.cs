using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using BelriLio;
using System.Drawing.Drawing2D;

namespace VelsaVo
{
    public partial class frmDispositivo : Form
    {
        /// <summary>
        /// Draws a full light-gray ring with a 90-degree green arc rotated around it, puts
        /// txtProgress at the center and a status caption near the top whose trailing dots change
        /// with the clock.
        /// </summary>
        private void DrawProgress(Graphics g, Rectangle rect, float percentage, string txtProgress)
        {
            // The arc start moves 3 degrees per unit of percentage, so 120 turns the arc one full
            // circle and 30 sets it at 90 degrees.
            Single angle = 3f * percentage;
            // Width/2 is integer division before the cast, so an odd width puts the center half a
            // pixel to the left.
            float centerx = (float)rect.Left + (float)(rect.Width / 2);
            float centery = (float)rect.Top + (float)(rect.Height / 2);

            using (Pen pen = new Pen(Color.LightSeaGreen, 6f))
            using (Pen pen2 = new Pen(Color.LightGray, 4f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // The background ring is drawn first so that the wider green arc is painted on top
                // of it.
                g.DrawArc(pen2, rect, -90, 360);
                g.DrawArc(pen, rect, -90 + angle, 90);
            }

            using (Font myFont = new Font(this.Font.FontFamily, 17f))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                string text = txtProgress;

                var txtSize = g.MeasureString(text, myFont);
                Point textpoint = new System.Drawing.Point(Convert.ToInt32(centerx - txtSize.Width / 2), Convert.ToInt32(centery - txtSize.Height / 2));
                g.DrawString(text, myFont, Brushes.Black, textpoint);
            }

            using (Font myFont = new Font(this.Font.FontFamily, 10f, FontStyle.Bold))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                string text = clsSupport.Traduci("MAIN", "094", "Scansione in corso");

                // The size is measured before the dots are added, so the caption's left edge stays
                // still while 0 to 4 dots are appended.
                var txtSize = g.MeasureString(text, myFont);

                // The dot count follows the wall-clock second (0..4), so the animation only
                // advances when the control is repainted.
                int t = DateTime.Now.Second % 5;
                text = text.PadRight(text.Length + t, '.');

                Point textpoint = new System.Drawing.Point(Convert.ToInt32(centerx - txtSize.Width / 2), 20);
                g.DrawString(text, myFont, Brushes.Black, textpoint);
            }
        }

        private bool fInserisciNuovoCodiceEMAI()
        {
            bool ret = false;

            frmInserisciCodiceEMEI oModuloInserisciCodiceEMEI = new frmInserisciCodiceEMEI();
            
            // The dialog is pre-filled with the device code and a trailing dash, so the user only
            // has to type the check part after it.
            oModuloInserisciCodiceEMEI.fSetCodice(_COMPort.m_CodiceEmei + "-");
            System.Windows.Forms.DialogResult dlgr = oModuloInserisciCodiceEMEI.ShowDialog();
            if (dlgr == System.Windows.Forms.DialogResult.OK)
            {
                string temp = oModuloInserisciCodiceEMEI.fGetCodice();
                if (temp.Trim() != "")
                {
                    // A valid entry is exactly "code-check"; an empty side or an extra dash gives
                    // a count other than 2 and is rejected.
                    string[] strTemp = temp.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strTemp.Length == 2)
                    {
                        // The check part must equal the value computed from the code part.
                        if (Program.fGetCRC_EMEI(strTemp[0]) == strTemp[1])
                        {                            
                            // The duplicate check compares the full "code-check" string, which is
                            // the same form written to the file.
                            if (Program.Lista_Devices_Abilitati != null && Program.Lista_Devices_Abilitati.Contains(temp))
                            {
                                MessageBox.Show(clsSupport.Traduci("MAIN", "034", "Attenzione: il CODICE inserito è già presente !!!"), temp, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                // The code is added to the in-memory list before the file append,
                                // so if the append throws it stays enabled for this session but
                                // ret remains false.
                                if (Program.Lista_Devices_Abilitati == null) Program.Lista_Devices_Abilitati = new List<string>();
                                Program.Lista_Devices_Abilitati.Add(temp);

                                try
                                {
                                    System.IO.File.AppendAllText(Program.NAME_FILE_LISTA_DEVICE_ABILITATI, string.Format("{0}{1}", temp, Environment.NewLine));

                                    MessageBox.Show(clsSupport.Traduci("MAIN", "035", "(OK) Il nuovo CODICE è stato inserito correttamente !!!"), temp, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    ret = true;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(clsSupport.Traduci("MAIN", "036", "Attenzione: il CODICE inserito NON è valido !!!"), temp, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    else
                    {
                        MessageBox.Show(clsSupport.Traduci("MAIN", "036", "Attenzione: il CODICE inserito NON è valido !!!"), temp, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }

            oModuloInserisciCodiceEMEI.Dispose();
            oModuloInserisciCodiceEMEI = null;

            return ret;
        }


        #region Funzioni Public

        public void fChiudiDispositivo()
        {

            if (_COMPort != null)
            {
                _COMPort.fCloseSerialPort();                
                _COMPort.Dispose();
                _COMPort = null;
            }

        }

        /// <summary>
        /// Opens the port, requires the device code to be on the enabled list (the user may add
        /// it), then switches the device to no-SIM scanning with fast registration. Returns true
        /// only when every step succeeds.
        /// </summary>
        public bool fVerificaPresenzaDispositivo(Int32 COMPort)
        {
            _COMPort = new clsCOMPortIO();
                                    
            if (_COMPort.fOpenSerialPort(COMPort))
            {
                // Controllo la presenza del dispositivo nella lista di device abilitati.
                string CodiceEmei = _COMPort.m_CodiceEmei;
                string CRC = Program.fGetCRC_EMEI(CodiceEmei);
                // The list holds entries as "code-check", so the lookup key is built in that same
                // form.
                CodiceEmei = CodiceEmei + "-" + CRC;
                if (Program.Lista_Devices_Abilitati == null || Program.Lista_Devices_Abilitati.Contains(CodiceEmei) == false)
                {
                    frmInfoNuovoCodice oModuloInfoCodiceDispositivo = new frmInfoNuovoCodice();
                    
                    oModuloInfoCodiceDispositivo.Text = clsSupport.Traduci("MAIN", "093", "Codice Dispositivo:") + " " + _COMPort.m_CodiceEmei ;
                    DialogResult dlgr = oModuloInfoCodiceDispositivo.ShowDialog();
                    if (dlgr == System.Windows.Forms.DialogResult.Yes)
                    {
                        Process.Start("http:\\\\www.vendor.example\\prodotto\\");
                        return false;
                    }
                    else if (dlgr == System.Windows.Forms.DialogResult.OK)
                    {
                        if (fInserisciNuovoCodiceEMAI() == false)
                        {
                            return false;
                        }
                        else if (Program.Lista_Devices_Abilitati.Contains(CodiceEmei) == false)
                        {
                            return false;
                        }
                    }
                    else if (dlgr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return false;
                    }

                    oModuloInfoCodiceDispositivo.Dispose();
                    oModuloInfoCodiceDispositivo = null;
                    

                }

                // These are copied only after the enabled-list check has passed.
                m_CodiceEmei = _COMPort.m_CodiceEmei;
                m_VersioneFirmware = _COMPort.m_VersioneFirmware;
                this.Text = "";
                // Fast registration is requested only after the no-SIM and scan mode has been set
                // successfully.
                if (_COMPort.fImposta_Modalita_senza_SIM_e_Scansione_UMTS_GSM())
                {
                    if (_COMPort.fAttivaRegistrazioneVeloce() == true)
                    {                                    
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }


        #endregion

    }
}
