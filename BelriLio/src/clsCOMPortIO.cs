/*
 * Drives a modem on a serial COM port by writing AT command text and polling the port until the
 * reply holds an OK line, an ERROR or a time limit runs out. fOpenSerialPort must come first: it
 * opens the port and runs the mode check and the version read, which fill m_CodiceEmei and
 * m_VersioneFirmware. The command methods all work on the port it creates. Each command method
 * starts by discarding both port buffers, sends one command and gathers every arriving chunk into
 * one growing byte array, which is decoded as ASCII and searched again after each chunk. Band
 * scans wait up to 120 seconds, can be ended through m_StopOnline and keep the raw reply for the
 * read-only properties, while the other commands wait 2 seconds and report only success or a
 * parsed dBm value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;


namespace BelriLio
{

	/// <summary>
	/// Every method reads whatever bytes are pending on the one shared port, so calls must run one
	/// after another; overlapping calls would read each other's replies.
	/// </summary>
	public class clsCOMPortIO : IDisposable
	{

		#region CTOR e DTOR

		/// <summary>
		/// Set after the first Dispose so that later calls do not close the port again.
		/// </summary>
		private bool disposedValue;
		/// <summary>
		/// Created by fOpenSerialPort and set back to null by fCloseSerialPort, so it is null
		/// before opening and after closing.
		/// </summary>
		private SerialPort m_SerialPort;
		/// <summary>
		/// True only after fOpenSerialPort passed both checks; cleared by fCloseSerialPort.
		/// </summary>
		private bool m_isSerialPortOpen;
		/// <summary>
		/// Polled by the four band scan loops; setting it true from another thread ends a scan at
		/// its next check, returning false unless OK already arrived. The UMTS scans reset it to
		/// false before sending and the GSM and DCS scans do not, so a true value left over makes
		/// those two return after a single pass.
		/// </summary>
		public bool m_StopOnline;
		private string cmdInizialeAvvioModulo;
		private string cmdRichiestaEmei;
		private string cmdRichiestaVerSW;
		/// <summary>
		/// Second non-empty line of the AT+CGMR reply, written by
		/// fVerificaCodiciVersioneDispositivo; it keeps its earlier value when the reply has too
		/// few lines.
		/// </summary>
		public string m_VersioneFirmware;
		/// <summary>
		/// Filled from the AT+CGSN reply by fVerificaCodiciVersioneDispositivo, following the split
		/// rule described there.
		/// </summary>
		public string m_CodiceEmei;
		/// <summary>
		/// Full ASCII text of the last scan reply that reached OK, echo and result lines included;
		/// the same holds for the three fields below, each exposed by a read-only property.
		/// </summary>
		private string _txtRisposta_ScansioneBandaGSM900MHz;
		private string _txtRisposta_ScansioneBandaUMTS900MHz;
		private string _txtRisposta_ScansioneBandaUMTS2100MHz;
		private string _txtRisposta_ScansioneBandaDCS1900MHz;
		/// <summary>
		/// -1 before any open, the port number after a successful open, and 0 after
		/// fCloseSerialPort.
		/// </summary>
		private int _SerialPortNumber;

		/// <summary>
		/// Only sets defaults; no port is touched until fOpenSerialPort.
		/// </summary>
		public clsCOMPortIO()
		{
			m_SerialPort = null;
			m_isSerialPortOpen = false;
			m_StopOnline = false;
			cmdInizialeAvvioModulo = "ATE1";
			cmdRichiestaEmei = "AT+CGSN";
			cmdRichiestaVerSW = "AT+CGMR";
			m_VersioneFirmware = "";
			m_CodiceEmei = "";
			_txtRisposta_ScansioneBandaGSM900MHz = "";
			_txtRisposta_ScansioneBandaUMTS900MHz = "";
			_txtRisposta_ScansioneBandaUMTS2100MHz = "";
			_txtRisposta_ScansioneBandaDCS1900MHz = "";
			_SerialPortNumber = -1;

		}

		// This code added by Visual Basic to correctly implement the disposable pattern.

		#region IDisposable Support


		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			// Guarded so that a second Dispose call skips fCloseSerialPort; the disposing flag
			// does not change what is done.
			if (!this.disposedValue)
			{
				this.fCloseSerialPort();
			}
			this.disposedValue = true;
		}

		// Metodo Dispose a livello di classe pubblica che non accetta parametri.
		// Il codice di pulizia dovrebbe andare qui.
		#region IDisposable Support
		// Questo codice viene aggiunto da Visual Basic per implementare correttamente il pattern appropriato.
		public void Dispose()
		{
			// Runs the same close as fCloseSerialPort, then tells the garbage collector no
			// finalizer call is needed.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion


		#endregion

		#endregion

		/// <summary>
		/// Only fEffettua_Scansione_Banda_GSM_900MHz writes the backing field, and only when OK
		/// arrived, so a failed scan leaves the earlier text in place.
		/// </summary>
		public string m_txtRisposta_ScansioneBandaGSM900MHz
		{
			get { return _txtRisposta_ScansioneBandaGSM900MHz; }
		}

		/// <summary>
		/// Written only by a UMTS 900 scan that reached OK.
		/// </summary>
		public string m_txtRisposta_ScansioneBandaUMTS900MHz
		{
			get { return _txtRisposta_ScansioneBandaUMTS900MHz; }
		}


		/// <summary>
		/// Written only by a UMTS 2100 scan that reached OK.
		/// </summary>
		public string m_txtRisposta_ScansioneBandaUMTS2100MHz
		{
			get { return _txtRisposta_ScansioneBandaUMTS2100MHz; }
		}


		/// <summary>
		/// Written only by a DCS scan that reached OK.
		/// </summary>
		public string m_txtRisposta_ScansioneBandaDCS1900MHz
		{
			get { return _txtRisposta_ScansioneBandaDCS1900MHz; }
		}


		/// <summary>
		/// The setter changes only the stored number; it does not reopen or move the port.
		/// </summary>
		public int m_SerialPortNumber
		{
			get { return _SerialPortNumber; }
			set { _SerialPortNumber = value; }
		}


		/// <summary>
		/// Opens COMn at 115200 baud, 8 data bits, no parity, one stop bit and no flow control,
		/// with DTR and RTS raised. The port counts as open only after the mode check and the
		/// version read both succeed, and only then does m_SerialPortNumber become n. A failed
		/// check closes the port and returns false.
		/// </summary>
		public bool fOpenSerialPort(int COMPortNumber)
		{
			m_SerialPort = new SerialPort();
			m_SerialPort.PortName = "COM" + COMPortNumber.ToString();
			m_SerialPort.BaudRate = 115200;
			m_SerialPort.DataBits = 8;
			m_SerialPort.Parity = Parity.None;
			m_SerialPort.StopBits = StopBits.One;
			m_SerialPort.Handshake = Handshake.None;
			// A write that cannot finish within 1000 ms throws TimeoutException; reads in this
			// class take only bytes already counted by BytesToRead, so they do not wait.
			m_SerialPort.WriteTimeout = 1000;
			m_SerialPort.ReadTimeout = 1000;
			m_SerialPort.WriteBufferSize = 1280;
			m_SerialPort.ReadBufferSize = 1280;
			m_SerialPort.NewLine = @"\r\n";
			m_SerialPort.DtrEnable = true;
			m_SerialPort.RtsEnable = true;

			try
			{

				// Open throws for a missing or busy port, and the catch below handles it.
				m_SerialPort.Open();

				// Returns true whenever the module answered AT#TESTMODE? with OK, after switching
				// it out of test mode if needed.
				if (fVerificaOperationModeDispositivo())
				{
					// Waits one second after the mode check before the echo, IMEI and version
					// commands.
					System.Threading.Thread.Sleep(1000);
					//Leggi Codici Versione
					if (fVerificaCodiciVersioneDispositivo())
					{
						// IsOpen is read instead of setting true, so the flag follows the port's
						// own state.
						m_isSerialPortOpen = m_SerialPort.IsOpen;
						_SerialPortNumber = COMPortNumber;
					}
					else
					{
						this.fCloseSerialPort();
						return false;
					}

				}
				else
				{
					this.fCloseSerialPort();
					return false;
				}

			}
			catch (Exception ex)
			{
				// Any exception, including Open failing on a busy or missing port, is shown in a
				// message box and reported as false; a port already opened is closed again.
				MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.fCloseSerialPort();
				m_isSerialPortOpen = false;
				m_SerialPort = null;
				return false;
			}

			// Reached only after both checks passed, since every failure path has already
			// returned.
			if (m_isSerialPortOpen)
			{
				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// Sends AT#CSURV=0,124 and waits up to 120 s for an OK line; on success the whole reply is
		/// kept in _txtRisposta_ScansioneBandaGSM900MHz. Returns false on timeout, on m_StopOnline
		/// or when any exception is thrown, including a null port.
		/// </summary>
		public bool fEffettua_Scansione_Banda_GSM_900MHz()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;

			int BytesReaded = 0;
			int StartTime = 0;

			try
			{


				// Clearing both buffers first keeps leftover bytes from an earlier command out of
				// this reply.
				m_SerialPort.DiscardOutBuffer();
				m_SerialPort.DiscardInBuffer();

				m_SerialPort.Write("AT#CSURV=0,124\r\n");
				// TickCount counts milliseconds; the unchecked int subtraction in the loop
				// condition still gives the elapsed time if TickCount wraps between the two reads.
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 120 secondi
				do
				{
					// When no bytes are pending the loop only re-checks the exit condition.
					if (m_SerialPort.BytesToRead > 0)
					{

						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							// CopyArray returns the larger array holding the old bytes, and the
							// new chunk goes after them. Example: 10 bytes are held and 5 arrive,
							// so the array grows to 15 and the chunk is copied from index 15 - 5 =
							// 10.
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}

						// The whole buffer is decoded again after each chunk, so an OK split
						// across two chunks is still found.
						string recvStr = System.Text.Encoding.ASCII.GetString(BufferComplessivo);
						// Only an OK framed by CRLF on both sides ends the wait; an ERROR reply
						// does not, so the loop runs until the time limit or a stop request.
						if (recvStr.Contains("\r\nOK\r\n"))
						{
							_txtRisposta_ScansioneBandaGSM900MHz = recvStr;
							funRit = true;
							break;
						}
					}
				} while (!(m_StopOnline | (Environment.TickCount - StartTime) > 120000));
			}
			catch (Exception Err)
			{
				// Exceptions such as a write timeout end the scan as false and keep the earlier
				// stored reply.
				funRit = false;
			}
			return funRit;
		}

		/// <summary>
		/// Same steps as the GSM scan with AT#CSURV=512,885, storing the reply in
		/// _txtRisposta_ScansioneBandaDCS1900MHz and not resetting m_StopOnline.
		/// </summary>
		public bool fEffettua_Scansione_Banda_DCS_1900MHz()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;

			int BytesReaded = 0;
			int StartTime = 0;

			try
			{


				m_SerialPort.DiscardOutBuffer();
				m_SerialPort.DiscardInBuffer();

				m_SerialPort.Write("AT#CSURV=512,885\r\n");
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 120 secondi
				do
				{
					if (m_SerialPort.BytesToRead > 0)
					{

						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}

						string recvStr = System.Text.Encoding.ASCII.GetString(BufferComplessivo);
						if (recvStr.Contains("\r\nOK\r\n"))
						{
							_txtRisposta_ScansioneBandaDCS1900MHz = recvStr;
							funRit = true;
							break;
						}
					}
				} while (!(m_StopOnline | (Environment.TickCount - StartTime) > 120000));
			}
			catch (Exception Err)
			{
				funRit = false;
			}
			return funRit;
		}
		/// <summary>
		/// Same as the GSM scan with AT#CSURV=10562,10838, except that it resets m_StopOnline to
		/// false before sending, so only a stop request made during this scan ends it.
		/// </summary>
		public bool fEffettua_Scansione_Banda_UMTS_2100MHz()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;

			int BytesReaded = 0;
			int StartTime = 0;

			try
			{


				m_SerialPort.DiscardOutBuffer();
				m_SerialPort.DiscardInBuffer();

				m_StopOnline = false;
				m_SerialPort.Write("AT#CSURV=10562,10838\r\n");
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 120 secondi
				do
				{
					if (m_SerialPort.BytesToRead > 0)
					{

						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}

						string recvStr = System.Text.Encoding.ASCII.GetString(BufferComplessivo);
						if (recvStr.Contains("\r\nOK\r\n"))
						{
							_txtRisposta_ScansioneBandaUMTS2100MHz = recvStr;
							funRit = true;
							break;
						}
					}
				} while (!(m_StopOnline | (Environment.TickCount - StartTime) > 120000));
			}
			catch (Exception Err)
			{
				funRit = false;
			}
			return funRit;
		}


		/// <summary>
		/// Sends AT#CSURV=2937, 3088 and stores the OK reply in
		/// _txtRisposta_ScansioneBandaUMTS900MHz. It has no try block, so a null port or a write
		/// timeout throws to the caller instead of returning false.
		/// </summary>
		public bool fEffettua_Scansione_Banda_UMTS_900MHz()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;

			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			m_StopOnline = false;
			m_SerialPort.Write("AT#CSURV=2937, 3088\r\n");
			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 120 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);
					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					string recvStr = System.Text.Encoding.ASCII.GetString(BufferComplessivo);

					if (recvStr.Contains("\r\nOK\r\n"))
					{
						_txtRisposta_ScansioneBandaUMTS900MHz = recvStr;
						funRit = true;
						break;
					}
				}
			} while (!(m_StopOnline | ((Environment.TickCount - StartTime) > 120000)));

			return funRit;
		}

		/// <summary>
		/// Sends AT+COPS=2 and then AT+WS46=25, waiting up to 2 s on each, and returns true only
		/// when both replies reach OK. The second command is sent only after the first OK. ERROR
		/// replies are not matched, so they cost the full 2 s and give false.
		/// </summary>
		public bool fImposta_Modalita_senza_SIM_e_Scansione_UMTS_GSM()
		{
			bool funRit = false;
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool Flag_modalita_UMTS = false;
			int BytesReaded = 0;
			int StartTime = 0;

			funRit = false;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			m_StopOnline = false;
			m_SerialPort.Write("AT+COPS=2\r\n");

			funRit = false;
			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{

					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			//Imposta modalità UMTS

			if (funRit == true)
			{
				//clean buffer
				// Only the local buffer is reset. Bytes left in the port after the previous OK are
				// read into the next reply.
				BufferComplessivo = null;

				m_SerialPort.Write("AT+WS46=25\r\n");
				funRit = false;
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
				do
				{
					if (m_SerialPort.BytesToRead > 0)
					{

						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}

						// ToUpper makes the OK match ignore letter case; the CRLF in the pattern
						// is unaffected.
						if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).ToUpper().Contains("\r\nOK\r\n"))
						{
							funRit = true;
							Flag_modalita_UMTS = true;
							break;
						}
					}
				} while ((Environment.TickCount - StartTime) <= 2000);

			}
			// Flag_modalita_UMTS is set only together with the second OK, so the result does not
			// depend on funRit.
			return Flag_modalita_UMTS;
		}
		/// <summary>
		/// Selects channel NumCanale with AT#TESTMODE="CH3G n", then sends AT#TESTMODE="RL3G"
		/// NumTentativi times and parses a dBm value from each reply. Returns the last value
		/// parsed, or 0 when the channel command got ERROR or no OK within 2 s, when NumTentativi
		/// is below 1, or when no reply had a dBm line; a real reading of 0 looks the same. A
		/// non-numeric value makes int.Parse throw, with no catch.
		/// </summary>
		public int fScanPotenzaCanaleUMTS(int NumCanale, int NumTentativi = 1)
		{
			bool funRit = false;
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			int PotenzaCanale = 0;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			// Example: NumCanale 10700 gives the text AT#TESTMODE="CH3G 10700" followed by CRLF.
			string Comando = "AT#TESTMODE=\"CH3G " + NumCanale.ToString() + "\"";
			m_SerialPort.Write(Comando + "\r\n");

			funRit = false;
			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK o un ERROR oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					System.String multistring = System.Text.Encoding.ASCII.GetString(BufferComplessivo);
					if (multistring.Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
					else if (multistring.Contains("ERROR"))
					{
						// An ERROR leaves funRit false, so no reading is taken and 0 is returned.
						break;
					}

				}
			} while ((Environment.TickCount - StartTime) <= 2000);


			if (funRit == true)
			{
				// Attempts run back to back without discarding the port buffers, so a reply that
				// arrives late can land in the next attempt's buffer. A later parse overwrites
				// PotenzaCanale, while a failed attempt leaves the earlier value.
				for (int i = 1; i <= NumTentativi; i++)
				{
					//clean buffer
					BufferComplessivo = null;

					Comando = "AT#TESTMODE=\"RL3G\"";
					m_SerialPort.Write(Comando + "\r\n");

					funRit = false;
					StartTime = Environment.TickCount;
					//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
					do
					{
						if (m_SerialPort.BytesToRead > 0)
						{
							BytesReaded = m_SerialPort.BytesToRead;
							ReadBuffer = new byte[BytesReaded];
							m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

							if (BufferComplessivo == null)
							{
								BufferComplessivo = new byte[BytesReaded];
								ReadBuffer.CopyTo(BufferComplessivo, 0);
							}
							else
							{
								BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
								ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
							}

							System.String multistring = System.Text.Encoding.ASCII.GetString(BufferComplessivo);

							if (multistring.ToUpper().Contains("\r\nOK\r\n"))
							{
								// Splitting at CRLF with empty pieces dropped leaves three pieces
								// for a reply of echo, value line and OK, with the value at index
								// 1.
								string[] subs1 = multistring.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
								// Contains("dBm") is case-sensitive, unlike the upper-cased OK
								// test; if index 1 holds no dBm text the attempt still ends here
								// but PotenzaCanale is unchanged.
								if (subs1.Length >= 3 && subs1[1].Contains("dBm"))
								{
									//qui si calcola il valore in dBm
									subs1[1] = subs1[1].Substring(0, subs1[1].IndexOf("dBm") - 1).Trim();

									// The piece was cut one character before "dBm" and trimmed.
									// Example: "-85 dBm" has "dBm" at index 4, Substring(0, 3)
									// gives "-85" and the result is -85; the character just before
									// "dBm" is always dropped.
									PotenzaCanale = int.Parse(subs1[1]);
								}

								// funRit is reset for each attempt and its value does not stop the
								// remaining attempts.
								funRit = true;
								break;
							}
						}
					} while ((Environment.TickCount - StartTime) <= 2000);
				}
			}
			return PotenzaCanale;
		}
		/// <summary>
		/// Same two steps as fScanPotenzaCanaleUMTS with AT#TESTMODE="CH n" and a single
		/// AT#TESTMODE="RL" read. Returns 0 on ERROR, timeout or an unparsed reply, and int.Parse
		/// can throw.
		/// </summary>
		public int fScanPotenzaCanaleGSM(int NumCanale)
		{
			bool funRit = false;
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			int PotenzaCanale = 0;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			string Comando = "AT#TESTMODE=\"CH " + NumCanale.ToString() + "\"";
			m_SerialPort.Write(Comando + "\r\n");

			funRit = false;
			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK o un ERROR oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					System.String multistring = System.Text.Encoding.ASCII.GetString(BufferComplessivo);

					if (multistring.Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
					else if (multistring.Contains("ERROR"))
					{
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			if (funRit == true)
			{
				//clean buffer
				BufferComplessivo = null;

				Comando = "AT#TESTMODE=\"RL\"";
				m_SerialPort.Write(Comando + "\r\n");

				funRit = false;
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
				do
				{
					if (m_SerialPort.BytesToRead > 0)
					{
						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}

						System.String multistring = System.Text.Encoding.ASCII.GetString(BufferComplessivo);

						if (multistring.ToUpper().Contains("\r\nOK\r\n"))
						{
							string[] subs1 = multistring.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
							// Same parse as the UMTS read: index 1 must contain "dBm" and the text
							// before the character preceding it must be an integer.
							if (subs1.Length >= 3 && subs1[1].Contains("dBm"))
							{
								//qui si calcola il valore in dBm
								subs1[1] = subs1[1].Substring(0, subs1[1].IndexOf("dBm") - 1).Trim();

								PotenzaCanale = int.Parse(subs1[1]);
							}

							funRit = true;
							break;
						}
					}
				} while ((Environment.TickCount - StartTime) <= 2000);
			}
			return PotenzaCanale;
		}
		/// <summary>
		/// Sends AT#TESTMODE="OM" and returns true if an OK line arrives within 2 s; an ERROR reply
		/// waits out the 2 s and returns false.
		/// </summary>
		public bool fImpostaOPERATIVEModeDispositivo()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;

			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			string Comando = "AT#TESTMODE=\"OM\"";
			m_SerialPort.Write(Comando + "\r\n");

			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			return funRit;
		}


		/// <summary>
		/// Sends AT#TESTMODE="INIT3G" with the same 2 s OK wait and the same false result for ERROR
		/// or silence.
		/// </summary>
		public bool fImpostaTESTMode_x_INIT3G_Dispositivo()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			string Comando = "AT#TESTMODE=\"INIT3G\"";
			m_SerialPort.Write(Comando + "\r\n");

			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi

			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			return funRit;
		}


		/// <summary>
		/// Sends AT+CFUN=1 and reports whether an OK line came back within 2 s.
		/// </summary>
		public bool fAttivaRegistrazioneVeloce()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool retVal = false;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			string CommandString = "AT+CFUN=1";
			m_SerialPort.Write(CommandString + "\r\n");

			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						retVal = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);


			return retVal;
		}

		/// <summary>
		/// Sends AT+CFUN=12 with the same 2 s OK wait as fAttivaRegistrazioneVeloce.
		/// </summary>
		public bool fDeregistrazioneVeloce()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool retVal = false;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			string Comando = "AT+CFUN=12";
			m_SerialPort.Write(Comando + "\r\n");

			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						retVal = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			return retVal;
		}


		/// <summary>
		/// Sends AT#TESTMODE="TM" with the same 2 s OK wait; fVerificaOperationModeDispositivo
		/// switches the module back with OM when it finds test mode on.
		/// </summary>
		public bool fImpostaTESTModeDispositivo()
		{
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool funRit = false;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			string Comando = "AT#TESTMODE=\"TM\"";
			m_SerialPort.Write(Comando + "\r\n");

			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{
					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			return funRit;
		}

		/// <summary>
		/// Checks that the module answers AT, then asks AT#TESTMODE? and, if the reply contains
		/// "TESTMODE: 1", sends AT#TESTMODE="OM" and waits up to 2 s for its OK. Returns true
		/// whenever the query reached OK, whatever the mode and whether or not OM got its OK;
		/// returns false if AT or the query timed out.
		/// </summary>
		public bool fVerificaOperationModeDispositivo()
		{
			bool funRit = false;
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool TestModeON = false;
			int BytesReaded = 0;
			int StartTime = 0;

			funRit = false;
			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			m_SerialPort.Write("AT" + "\r\n");

			funRit = false;
			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{

					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);

			// The 500 ms pause runs even when AT got no OK.
			System.Threading.Thread.Sleep(500);

			if (funRit)
			{

				//clean buffer
				BufferComplessivo = null;
				m_SerialPort.Write("AT#TESTMODE?\r\n");

				funRit = false;
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
				do
				{
					if (m_SerialPort.BytesToRead > 0)
					{
						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}


						// The reply is upper-cased before matching, so "TestMode: 1" also counts;
						// any other mode text skips the OM step.
						if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).ToUpper().Contains("\r\nOK\r\n"))
						{
							if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).ToUpper().Contains("TESTMODE: 1"))
							{

								//clean buffer
								BufferComplessivo = null;
								string Comando = "AT#TESTMODE=\"OM\"";
								m_SerialPort.Write(Comando + "\r\n");

								// Restarting StartTime here also gives the enclosing query loop a
								// new 2 s, but that loop breaks right after this step anyway.
								StartTime = Environment.TickCount;
								//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
								do
								{
									if (m_SerialPort.BytesToRead > 0)
									{
										BytesReaded = m_SerialPort.BytesToRead;
										ReadBuffer = new byte[BytesReaded];
										m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

										if (BufferComplessivo == null)
										{
											BufferComplessivo = new byte[BytesReaded];
											ReadBuffer.CopyTo(BufferComplessivo, 0);
										}
										else
										{
											BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
											ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
										}

										if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
										{
											// The OM result is not recorded; the method reports
											// success either way.
											break;
										}
									}
								} while ((Environment.TickCount - StartTime) <= 2000);
							}

							funRit = true;
							TestModeON = true;
							break;
						}
					}
				} while ((Environment.TickCount - StartTime) <= 2000);
			}

			return TestModeON;
		}

		/// <summary>
		/// Sends ATE1, AT+CGSN and AT+CGMR in order, each only after the previous one got OK within
		/// 2 s. Returns true only when all three replied OK, setting m_CodiceEmei and
		/// m_VersioneFirmware on the way when their replies have enough lines. A timeout at any
		/// step returns false and leaves the later fields unchanged.
		/// </summary>
		public bool fVerificaCodiciVersioneDispositivo()
		{
			bool funRit = false;
			byte[] ReadBuffer = null;
			byte[] BufferComplessivo = null;
			bool CodiciVersioneOK = false;
			int BytesReaded = 0;
			int StartTime = 0;

			m_SerialPort.DiscardOutBuffer();
			m_SerialPort.DiscardInBuffer();

			funRit = false;
			// ATE1 turns command echo on, so the later replies start with the echoed command,
			// which is why the value sits at index 1.
			m_SerialPort.Write("ATE1\r\n");

			funRit = false;
			StartTime = Environment.TickCount;
			//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
			do
			{
				if (m_SerialPort.BytesToRead > 0)
				{

					BytesReaded = m_SerialPort.BytesToRead;
					ReadBuffer = new byte[BytesReaded];
					m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

					if (BufferComplessivo == null)
					{
						BufferComplessivo = new byte[BytesReaded];
						ReadBuffer.CopyTo(BufferComplessivo, 0);
					}
					else
					{
						BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
						ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
					}

					if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
					{
						funRit = true;
						break;
					}
				}
			} while ((Environment.TickCount - StartTime) <= 2000);


			//LEGGI IL CODICE DEL MODULO
			if (funRit)
			{
				//clean buffer
				BufferComplessivo = null;
				// Only the local buffer is reset, not the port, so bytes trailing the previous OK
				// join this reply.
				m_SerialPort.Write("AT+CGSN\r\n");

				funRit = false;
				StartTime = Environment.TickCount;
				//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
				do
				{
					if (m_SerialPort.BytesToRead > 0)
					{

						BytesReaded = m_SerialPort.BytesToRead;
						ReadBuffer = new byte[BytesReaded];
						m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

						if (BufferComplessivo == null)
						{
							BufferComplessivo = new byte[BytesReaded];
							ReadBuffer.CopyTo(BufferComplessivo, 0);
						}
						else
						{
							BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
							ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
						}

						if (System.Text.Encoding.ASCII.GetString(BufferComplessivo).Contains("\r\nOK\r\n"))
						{
							// The module ends every line with "\r\n" on any platform, so this
							// splits at blank lines. Line[1] is kept only when there are at least
							// 3 pieces. Otherwise m_CodiceEmei keeps its previous value, "" at
							// first, and the step still counts as a success.
							string[] Line = System.Text.Encoding.ASCII.GetString(BufferComplessivo).Split(new string[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries);

							if (Line.Length >= 3)
							{
								m_CodiceEmei = Line[1];
							}

							funRit = true;
							break;
						}
					}
				} while ((Environment.TickCount - StartTime) <= 2000);


				if (funRit)
				{

					//LEGGI IL VERSION SW
					//clean buffer
					BufferComplessivo = null;
					m_SerialPort.Write("AT+CGMR\r\n");

					funRit = false;
					StartTime = Environment.TickCount;
					//Leggi finche` non ricevi un OK oppure sono passati piu` di 2 secondi
					do
					{
						if (m_SerialPort.BytesToRead > 0)
						{

							BytesReaded = m_SerialPort.BytesToRead;
							ReadBuffer = new byte[BytesReaded];
							m_SerialPort.Read(ReadBuffer, 0, BytesReaded);

							if (BufferComplessivo == null)
							{
								BufferComplessivo = new byte[BytesReaded];
								ReadBuffer.CopyTo(BufferComplessivo, 0);
							}
							else
							{
								BufferComplessivo = (byte[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(BufferComplessivo, new byte[BufferComplessivo.Length + BytesReaded]);
								ReadBuffer.CopyTo(BufferComplessivo, BufferComplessivo.Length - BytesReaded);
							}

							String StringOutput = System.Text.Encoding.ASCII.GetString(BufferComplessivo);
							if (StringOutput.Contains("\r\nOK\r\n"))
							{
								// Split at line ends, blank lines dropped: echo, version and OK,
								// also when the echo ends with "\r" alone. CodiciVersioneOK becomes
								// true on OK even when m_VersioneFirmware was not updated.
								string[] Line = StringOutput.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

								if (Line.Length >= 3)
								{
									m_VersioneFirmware = Line[1];
								}
								CodiciVersioneOK = true;

								funRit = true;
								break;
							}
						}
					} while ((Environment.TickCount - StartTime) <= 2000);
				}
			}

			return CodiciVersioneOK;
		}

		/// <summary>
		/// Can be called with no port, an open port or a closed one: it discards and closes only an
		/// open port, disposes any port object and sets m_SerialPort to null. Any exception is
		/// swallowed, and the flag and port number are reset in every case, the number to 0 rather
		/// than the constructor's -1.
		/// </summary>
		public void fCloseSerialPort()
		{
			try
			{
				if ((m_SerialPort != null))
				{
					if (m_SerialPort.IsOpen)
					{
						m_SerialPort.DiscardInBuffer();
						m_SerialPort.DiscardOutBuffer();
						m_SerialPort.Close();
					}
					// Dispose runs even when the port was already closed, so the object is
					// released either way.
					m_SerialPort.Dispose();
					m_SerialPort = null;

				}
			}
			catch (Exception ex)
			{
			}

			m_isSerialPortOpen = false;
			_SerialPortNumber = 0;
		}


	}
}
