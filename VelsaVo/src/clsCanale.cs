/*
 * Represents one radio channel reported by a modem scan and turns the modem's text line into
 * channel number, signal level, MCC, MNC, LAC, cell ID and status. The parsing constructor reads
 * each field by its key, then derives a frequency in MHz from the channel number, using the
 * formula for the scan type the caller passes in. Display values such as the colours and the
 * operator title are plain settable properties with defaults. Instances are equal only by
 * reference and sort by frequency.
 */
using System;

namespace VelsaVo {

    [System.Serializable]
    public class clsCanale : IDisposable, IEquatable<clsCanale>, IComparable {
        /// <summary>
        /// Set to true on the first Dispose call and stays true afterwards.
        /// </summary>
        private bool disposedValue; // Per rilevare chiamate ridondanti

        /// <summary>
        /// Filled only by the name constructor and read only by ToString; the scan constructor
        /// leaves both null.
        /// </summary>
        public string FirstName;
        public string LastName;

        //Codifica tipologia operatore Radio (MNC)
        public enum enumTipoOperatore
        {
            /// <summary>
            /// Each value equals an MNC number, because the parser casts the parsed mnc straight to
            /// this enum; an mnc with no named member still casts to an unnamed value.
            /// </summary>
            enOperatoreNone = 0,
            enOperatoreTIM = 1,
            enOperatoreElsacom = 2,
            enOperatoreVodafone = 6,
            enOperatoreNovercaItaliaSrl = 7,
            enOperatoreVodafone_2 = 10,
            enOperatoreRFIReteFerroviariaItaliana = 30,
            enOperatoreH3G = 33,
            enOperatoreBTItalia = 34,
            enOperatoreLycamobile = 35,
            enOperatoreTelecomItalia = 43,
            enOperatoreWIND = 44,
            enOperatoreTelecomItalia_2 = 48,
            enOperatoreIPSE2000 = 77,
            enOperatoreWIND_2 = 88,
            enOperatoreH3G_2 = 99
        }

        //Codifica tipo di scansione
        public enum enumTipoScansione
        {
            /// <summary>
            /// Chosen by the caller, not parsed; it selects the frequency formula in the parsing
            /// constructor.
            /// </summary>
            enScansioneNone = 0,
            enScansioneGSM900MHz = 1,
            enScansioneUMTS900MHz = 2,
            enScansioneUMTS2100MHz = 3,
            enScansioneDCS1900MHz = 4
        }

        //Codifica tecnologia
        public enum enumTipoTecnologia_GSM_UMTS
        {
            /// <summary>
            /// Set from the key found in the modem string: uarfcn gives UMTS and arfcn gives GSM;
            /// otherwise None stays.
            /// </summary>
            enTecnologiaNone = 0,
            enTecnologiaGSM = 1,
            enTecnologiaUMTS = 2
        }

        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
            }
            disposedValue = true;
        }

        // Aggiunto dal codice per consentire la corretta implementazione del criterio eliminabile.
        public void Dispose() {
            // Non modificare questo codice. Inserire il codice Pulizia in Dispose(bool disposing) di sopra.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Funzione

        /// <summary>
        /// Frequency in MHz, computed by the parsing constructor; CompareTo orders by this field
        /// alone.
        /// </summary>
        private float _Frequenza;
        public float m_Frequenza {
            get { return _Frequenza; }
            set { _Frequenza = value; }
        }

        /// <summary>
        /// Raw text after cellStatus:, stored without conversion.
        /// </summary>
        private string _Stato = "";
        public string m_Stato {
            get { return _Stato; }
            set { _Stato = value; }
        }

        private int _CellID;
        public int m_CellID {
            get { return _CellID; }
            set { _CellID = value; }
        }

        /// <summary>
        /// -1 marks a value that was never set; the parsing constructor also writes -1 when the
        /// field is not a number.
        /// </summary>
        private int _MCC = -1;
        public int m_MCC {
            get { return _MCC; }
            set { _MCC = value; }
        }

        private int _MNC = -1;
        public int m_MNC {
            get { return _MNC; }
            set { _MNC = value; }
        }

        private int _LocalAreaCell;
        public int m_LocalAreaCell {
            get { return _LocalAreaCell; }
            set { _LocalAreaCell = value; }
        }

        private int _Potenza;
        public int m_Potenza {
            get { return _Potenza; }
            set { _Potenza = value; }
        }

        private int _NumCanale;
        public int m_NumCanale {
            get { return _NumCanale; }
            set { _NumCanale = value; }
        }

        private enumTipoScansione _TipoScansione;
        public enumTipoScansione m_TipoScansione {
            get { return _TipoScansione; }
            set { _TipoScansione = value; }
        }

        private enumTipoTecnologia_GSM_UMTS _TipoBanda;
        public enumTipoTecnologia_GSM_UMTS m_TipoBanda {
            get { return _TipoBanda; }
            set { _TipoBanda = value; }
        }
        /// <summary>
        /// Maps the technology to a label; None and any unnamed value give "None".
        /// </summary>
        public string m_TipoBandaToString() {
            string x = "";
            switch (_TipoBanda) {
                case enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM: x = "GSM"; break;
                case enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS: x = "UMTS"; break;
                default: x = "None"; break;
            }
            return x;
        }


        private enumTipoOperatore _TipoOperatore;
        public enumTipoOperatore m_TipoOperatore {
            get { return _TipoOperatore; }
            set { _TipoOperatore = value; }
        }

        private bool _isCodificato;
        public bool m_isCodificato {
            get { return _isCodificato; }
            set { _isCodificato = value; }
        }

        /// <summary>
        /// The default grey colours and the -1 ID stay until a caller assigns an operator coding.
        /// </summary>
        private System.Drawing.Color _ColoreCodifica = System.Drawing.Color.Gray;
        public System.Drawing.Color m_ColoreCodifica {
            get { return _ColoreCodifica; }
            set { _ColoreCodifica = value; }
        }

        private System.Drawing.Color _ColoreLightCodifica = System.Drawing.Color.LightGray;
        public System.Drawing.Color m_ColoreLightCodifica {
            get { return _ColoreLightCodifica; }
            set { _ColoreLightCodifica = value; }
        }

        private string _TitoloOperatoreCodifica = "";
        public string m_TitoloOperatoreCodifica {
            get { return _TitoloOperatoreCodifica; }
            set { _TitoloOperatoreCodifica = value; }
        }

        private int _IDOperatoreCodifica = -1;
        public int m_IDOperatoreCodifica {
            get { return _IDOperatoreCodifica; }
            set { _IDOperatoreCodifica = value; }
        }
        #endregion

        /// <summary>
        /// Holds the modem line exactly as it was passed in.
        /// </summary>
        public string _StringaModem = "";

        public clsCanale() {
        }

        public clsCanale(string stringamodem, enumTipoScansione tiposcansione) {
            _StringaModem = stringamodem;
            _TipoScansione = tiposcansione;
            // uarfcn: is tested first because that text also contains arfcn:, so the other order
            // would label every UMTS line as GSM.
            if (stringamodem.Contains("uarfcn:")) _TipoBanda = enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS;
            else if (stringamodem.Contains("arfcn:")) _TipoBanda = enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM;

            string line = "";
            string s = "";
            int n = 0;
            int i0 = 0, i1 = 0;

            if (_TipoBanda == enumTipoTecnologia_GSM_UMTS.enTecnologiaGSM) s = "arfcn: ";
            else if (_TipoBanda == enumTipoTecnologia_GSM_UMTS.enTecnologiaUMTS) s = "uarfcn: ";

            // Each field is read the same way: find the key, step past it and its trailing space,
            // then take the text up to the next space. Example: in "arfcn: 62 rxLev: 30 " the
            // value is "62". A value is read only when a space follows it.
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0) i0 += s.Length;

            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();
            // A non-numeric value stores -1 instead of throwing.
            if (int.TryParse(line, out n)) _NumCanale = n;
            else _NumCanale = -1;

            s = "rxLev: ";
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0) 
                i0 += s.Length;

            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();
            if (int.TryParse(line, out n))
                _Potenza = n;
            else 
                _Potenza = -1;

            s = "mcc: ";
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0)
                i0 += s.Length;
            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();

            if (int.TryParse(line, out n))
                _MCC = n;
            else 
                _MCC = -1;

            s = "mnc: ";
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0)
                i0 += s.Length;
            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();

            if (int.TryParse(line, out n)) {
                _MNC = n;
                // The mnc number becomes the operator directly, e.g. mnc 10 gives
                // enOperatoreVodafone_2.
                _TipoOperatore = (enumTipoOperatore)n;
            }
            else {
                _MNC = -1;
                _TipoOperatore = enumTipoOperatore.enOperatoreNone;
            }

            s = "lac: ";
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0) 
                i0 += s.Length;

            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();
            if (int.TryParse(line, out n))
                _LocalAreaCell = n;
            else 
                _LocalAreaCell = -1;

            s = "cellId: ";
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0)
                i0 += s.Length;

            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();
            if (int.TryParse(line, out n))
                _CellID = n;
            else 
                _CellID = -1;

            s = "cellStatus: ";
            i0 = stringamodem.IndexOf(s);
            if (i0 >= 0) 
                i0 += s.Length;

            i1 = stringamodem.IndexOf(" ", i0);
            line = stringamodem.Substring(i0, i1 - i0).Trim();
            // Status is kept as text, so any value is accepted.
            _Stato = line;

            // The frequency depends on the scan type given, not on the detected technology;
            // enScansioneNone matches no case and leaves the frequency at 0.
            switch (tiposcansione) {
                case enumTipoScansione.enScansioneGSM900MHz:
                    // Channels 975 to 1023 use the extended formula, so channel 975 gives
                    // 975*0.2+730.2 = 925.2; other channels use 0.2*n+935, so channel 1 gives
                    // 935.2.
                    if (_NumCanale >= 975 && _NumCanale <= 1023) {
                        //EGSM
                        _Frequenza = _NumCanale * 0.2f + 730.2f; //Valido per EGSM le restanti bande sotto
                    }
                    else {
                        //GSM
                        _Frequenza = _NumCanale * 0.2f + 45 + 890;
                    }
                    break;

                case enumTipoScansione.enScansioneDCS1900MHz:
                    // The offset works out to 1702.8, so channel 512 gives 102.4+1702.8 = 1805.2.
                    _Frequenza = _NumCanale * 0.2f + (1710.2f - 7.4f);
                    break;

                case enumTipoScansione.enScansioneUMTS900MHz: // UMTS900
                    // The channel is divided by 5 and 340 is added, e.g. channel 3000 gives 940.
                    _Frequenza = (_NumCanale / 5f) + 340f;
                    break;

                case enumTipoScansione.enScansioneUMTS2100MHz: // UMTS2100
                    // The channel is only divided by 5, e.g. channel 10700 gives 2140.
                    _Frequenza = (_NumCanale / 5f);
                    break;
            }

        }

        public clsCanale(string first_name, string last_name) {
            FirstName = first_name;
            LastName = last_name;
        }
        public override string ToString() {
            return FirstName + " " + LastName;
        }
        /// <summary>
        /// Reference equality only: two channels with identical fields are not equal.
        /// </summary>
        public bool Equals(clsCanale other) {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return false;
        }

        public override bool Equals(Object obj) {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // By this point the reference test has already failed, so every path after it ends
            // false, whether or not the types match.
            if (obj.GetType() != GetType())
                return false;

            return Equals(obj as clsCanale);
        }

        /// <summary>
        /// Sorts by frequency, ascending; an argument that is not a clsCanale, including null,
        /// compares as equal (0).
        /// </summary>
        public int CompareTo(Object obj) {
            if (obj is clsCanale) {
                var p = (clsCanale)obj;
                return _Frequenza.CompareTo(p._Frequenza);
            }
            else 
            return 0;
        }
    }
}
