using System;
using System.Linq;
using PelteNix.Tools;

namespace PelteNix.Protocols.Frames
{
	/// <summary>
	/// Protokollframe für IsoTp
	/// </summary>
	public class IsoTp_PFrame : TpBaseFrame
	{
		#region enums
		/// <summary>
		/// Adressierungsmodus gemäß ISO-IEC_15765-2-2008
		/// seite 22, Tabelle 1
		/// </summary>
		public enum AddressingScheme { NORMAL, EXTENDED, NRMSND_EXTRCV, EXTSND_NRMRCV };

		/// <summary>
		/// Status Codes für Flow Control
		/// </summary>
		public enum FlowStatus { CONTINUE, WAIT, OVERFLOW };
		#endregion enums

		#region private properties
		/// <summary>
		/// Wird "extended addressing" fürs Senden genutzt?
		/// </summary>
		private bool ExtendedAddressingTx
		{
			get { return (addressingScheme.V == AddressingScheme.EXTENDED || addressingScheme.V == AddressingScheme.EXTSND_NRMRCV); }
		}


		/// <summary>
		/// bei Verwendung von "extended addressing" fürs Senden wird
		/// dem Frame ein Adressierungsbyte vorangestellt
		/// </summary>
		private int AddressingOverheadTx
		{
			get { return (ExtendedAddressingTx) ? 1 : 0; }
		}


		/// <summary>
		/// Wird "extended addressing" fürs Empfangen genutzt?
		/// </summary>
		private bool ExtendedAddressingRx
		{
			get { return (addressingScheme.V == AddressingScheme.EXTENDED || addressingScheme.V == AddressingScheme.NRMSND_EXTRCV); }
		}


		/// <summary>
		/// bei Verwendung von "extended addressing" fürs Empfangen wird
		/// dem Frame ein Adressierungsbyte vorangestellt
		/// </summary>
		private int AddressingOverheadRx
		{
			get { return (ExtendedAddressingRx) ? 1 : 0; }
		}
		#endregion private properties


		#region public fields
		/// <summary>
		/// ISO-IEC_15765-2-2008 Abschnitt 7.2.4 Tabelle 1
		/// </summary>
		public readonly ComParamDataWrapper<AddressingScheme> addressingScheme = new ComParamDataWrapper<AddressingScheme>("AddressingScheme", AddressingScheme.NORMAL);

		/// <summary>
		/// ISO-IEC_15765-2-2008 Abschnitt 9.3.2 Tabelle 10
		/// (Wert des Diagnostic Address Bytes im Extended Addressing Modus)
		/// </summary>
		public readonly ComParamDataWrapper<byte> diagnosticAddress = new ComParamDataWrapper<byte>("DiagnosticAddress", (byte)0x01);

		/// <summary>
		/// ISO-IEC_15765-2-2008 Abschnitt 9.6.5.3 Tabelle 15
		/// </summary>
		public readonly ComParamDataWrapper<int> blockSize = new ComParamDataWrapper<int>("BlockSize", 0);

		/// <summary>
		/// ISO-IEC_15765-2-2008 Abschnitt 9.6.5.4 Tabelle 16
		/// </summary>
		public readonly ComParamDataWrapper<int> stMin = new ComParamDataWrapper<int>("StMin", 0);
		#endregion public fields


		#region public functions
		/// <summary>
		/// Konstruktor
		/// </summary>
		public IsoTp_PFrame()
		{
			// ISO-IEC_15765-2-2008 Abschnitt 8.5.1 empfiehlt 0xFF als FrameFiller
			frameFillerByte.V = 0xff;
		}


		/// <summary>
		/// packt eine Nachricht gemäß- ISO-IEC_15765-2-2008 PCI-Layer (normal und extended addressing)
		/// Parameter wie in der abstrakten Funktion in der Basisklasse dokumentiert
		/// </summary>
		protected override string pack(byte[] input, int inIndex, int inLength, bool createOutput, ref byte[] output, int outIndex, out int outLength, out int outPacketSize)
		{
			outLength = 0;
			outPacketSize = packetSize.V;
			
			if (createOutput)
				outIndex = 0;

			if (inLength <= 0)
				return "Leere Eingabe";
			if (inLength > 0xfff)
				return "Eingabe zu lang";


			bool eaTx = ExtendedAddressingTx;
			int eaOverhead = this.AddressingOverheadTx;
			// ISO-IEC_15765-2-2008 Seite 46
			int overhead = 1;
			if (inLength <= outPacketSize - overhead - eaOverhead)
			{
				// Single Frame, ISO-IEC_15765-2-2008 Abschnitt 9.6.1
				outLength = (frameFillerByteHandling.V) ? outPacketSize : inLength + overhead + eaOverhead;
				if (createOutput)
					output = new byte[outLength];

				if (eaTx) output[outIndex] = diagnosticAddress.V;
				output[outIndex + eaOverhead] = (byte)inLength;
				Array.Copy(input, inIndex, output, outIndex + eaOverhead + overhead, inLength);

				if (frameFillerByteHandling.V)
				{
					// übrige Bytes mit "Frame Filler Byte" auffüllen
					for(int i = outIndex + eaOverhead + overhead + inLength; i < outIndex + outLength; i++)
							output[i] = frameFillerByte.V;
				}

				return string.Empty;
			}


			int splitCount = getFrameCount(inLength, false);
			int totalOverheadBytes = getOverheadByteCount(splitCount, false);
			outLength = (frameFillerByteHandling.V) ? splitCount * outPacketSize : inLength + totalOverheadBytes;
			if (createOutput)
				output = new byte[outLength];

			#region per Split übertragen
			overhead = 2;
			int inIdx = inIndex, outIdx = outIndex, remainingLength = inLength;
			int segmentLength = outPacketSize - overhead - eaOverhead;

			// First Frame, ISO-IEC_15765-2-2008 Abschnitt 9.6.2
			if (eaTx) output[outIdx] = diagnosticAddress.V;
			output[outIdx + eaOverhead] = Convert.ToByte(0x10 | (inLength / 0x100));			// PCI 0x10
			output[outIdx + eaOverhead + 1] = (byte)(inLength & 0xff);							// Länge LowByte
			Array.Copy(input, inIdx, output, outIdx + eaOverhead + overhead, segmentLength);
			inIdx += segmentLength; outIdx += eaOverhead + overhead + segmentLength; remainingLength -= segmentLength;


			// Consecutive Frames, ISO-IEC_15765-2-2008 Abschnitt 9.6.3
			overhead = 1;
			int seq = getFirstSeqNo();

			for (int i = 1; i < splitCount; i++)
			{
				if (eaTx) output[outIdx] = diagnosticAddress.V;
				output[outIdx + eaOverhead] = Convert.ToByte(0x20 | seq);						// PCI 0x20
				segmentLength = Math.Min(outPacketSize - eaOverhead - overhead, remainingLength);
				Array.Copy(input, inIdx, output, outIdx + eaOverhead + overhead, segmentLength);
				inIdx += segmentLength; outIdx += eaOverhead + overhead + segmentLength; remainingLength -= segmentLength;
				seq = getNextSeqNo(seq);
			}

			if (frameFillerByteHandling.V)
			{
				// übrige Bytes im letzten Frame mit "Frame Filler Byte" auffüllen
				for (int i = outIdx; i < outIndex + outLength; i++)
					output[i] = frameFillerByte.V;
			}

			#endregion per Split übertragen

			return null; // null bedeutet ok, Error-Body per "string"
		}


		/// <summary>
		/// entpackt eine Nachricht gemäß- ISO-IEC_15765-2-2008 PCI-Layer (normal und extended addressing)
		/// Parameter wie in der abstrakten Funktion in der Basisklasse dokumentiert
		/// </summary>
		protected override TelegramCheckResult unpack(byte[] input, int inIndex, int inLength, bool createOutput, ref byte[] output, int outIndex, out int outLength, bool checkOnly, out string msg)
		{
			int packetSize = this.packetSize.V;
			outLength = 0;
			msg = null;

			if (createOutput)
				outIndex = 0;

			if (inLength <= 0)
			{
				msg = "Leere Eingabe";
				return TelegramCheckResult.IGNORE;
			}

			#region Einlesen und prüfen des ersten Frame
			// SingleFrame oder SeqFrame?
			bool singleFrame;
			int dataStart, dataLen, messageLen;
			try
			{
				singleFrame = evalSingleOrFirstFrame(input, inIndex, Math.Min(packetSize, inLength), out dataStart, out dataLen, out messageLen);
			}
			catch (Exception e)
			{
				msg = e.Message;
				return TelegramCheckResult.ERROR;
			}

			// evtl. Header (bei ext. Addressierung) vor Datenanteil, der später zu ausgeben ist
			int eaOverhead = this.AddressingOverheadRx;

			if (singleFrame)
			{
				// SingleFrame, ISO-IEC_15765-2-2008 Abschnitt 9.6.1
				outLength = dataLen;
				if (!checkOnly)
				{
					if(createOutput) output = new byte[outLength];
					Array.Copy(input, dataStart,
								output, outIndex,
								outLength);
				}
				return TelegramCheckResult.OK;
			}
			#endregion Einlesen und prüfen des ersten Frame
				

			#region "first" Frame
			// messageLen = tatsächliche Länge aller Nutzdaten

			int inIdx = inIndex, outIdx = outIndex, remainingLength = messageLen;

			// First Frame, ISO-IEC_15765-2-2008 Abschnitt 9.6.2
			outLength = messageLen;
			int frameCount = getFrameCount(messageLen, true);
			int totalOverheadBytes = getOverheadByteCount(frameCount, true);
			if (messageLen + totalOverheadBytes > inLength)
			{
				msg = string.Format("Längenangabe ({0} => {1} Frames mit {2} Bytes Overhead) im FirstFrame passt nicht zur Länge ({3}) aller Frames",
									messageLen, frameCount, totalOverheadBytes, inLength);
				return TelegramCheckResult.ERROR;
			}


			if (!checkOnly)
			{
				// Ausgabepuffer erzeugen
				if(createOutput) output = new byte[messageLen];
				Array.Copy(input, dataStart,
							output, outIdx,
							dataLen);
			}

			inIdx += dataStart - inIndex + dataLen;
			outIdx += dataLen; remainingLength -= dataLen;
			#endregion "first" Frame


			#region "consecutive" Frames
			int overhead = 1;
			int seq = getFirstSeqNo();

			for (int i = 1; i < frameCount; i++)
			{
				try
				{
					evalConsecutiveFrame(input, inIdx, Math.Min(packetSize, inLength - (inIdx - inIndex)), seq,
										out dataStart, out dataLen);
				}
				catch (Exception e)
				{
					msg = e.Message;
					return TelegramCheckResult.ERROR;
				}

				int segmentLength = Math.Min(packetSize - eaOverhead - overhead, remainingLength);
				if (!checkOnly)
					Array.Copy(input, inIdx + eaOverhead + overhead,
							output, outIdx,
							segmentLength);

				// evtl. Frame Filler Byte am Ende vernachlässigen
				inIdx += eaOverhead + overhead + segmentLength; outIdx += segmentLength; remainingLength -= segmentLength;
				seq = getNextSeqNo(seq);
			}
			#endregion "consecutive" Frames

			return TelegramCheckResult.OK;
		}


		/// <summary>
		/// erzeugt eine "Flow Control" Nachricht gem. ISO-IEC_15765-2-2008 Abschnitt 9.6.5.2
		/// </summary>
		/// <returns>Array mit Nachrichtenbytes</returns>
		public byte[] getFlowControl()
		{
			bool eaTx = this.ExtendedAddressingTx;
			int eaOverhead = this.AddressingOverheadTx;

			int outputLength = (frameFillerByteHandling.V) ? packetSize.V : eaOverhead + 3;
			byte[] outBytes = new byte[outputLength];
			if (eaTx) outBytes[0] = diagnosticAddress.V;
			outBytes[eaOverhead] = 0x30;											// PCI 0x30
			outBytes[eaOverhead + 1] = Convert.ToByte(blockSize.V);
			outBytes[eaOverhead + 2] = Convert.ToByte(stMin.V);

			if (frameFillerByteHandling.V)
			{
				// übrige Bytes im letzten Frame mit "Frame Filler Byte" auffüllen
				for (int i = eaOverhead + 3; i < outputLength; i++)
						outBytes[i] = frameFillerByte.V;
			}

			return outBytes;
		}


		/// <summary>
		/// wertet eine Flow-Control-Nachricht gem. ISO-IEC_15765-2-2008 Abschnitt 9.6.5.2 aus
		/// </summary>
		/// <param name="bytes">Nachricht in Bytes</param>
		/// <param name="blockSize">Block Size zurückgeliefert</param>
		/// <param name="stMin">ST Min zurückgeliefert</param>
		/// <returns>Flow Status</returns>
		public FlowStatus evalFlowControl(byte[] bytes, out int blockSize, out int stMin)
		{
			int eaOverhead = this.AddressingOverheadRx;

			int idx = eaOverhead;
			if (bytes == null || bytes.Length < eaOverhead + 3)
				throw new ArgumentException("Eingabe zu klein oder NULL");

			int type = bytes[idx] >> 4;
			if (type != 0x03)
				throw new ArgumentException("Eingabe ist kein FlowControl (PCI-Type " + type + ")");

			int flow = bytes[idx] & 0x0f;
			if (flow > (int)FlowStatus.OVERFLOW)
				throw new ArgumentException("Ungültiger oder unbekannter FlowStatus (" + flow + ")");

			blockSize = Convert.ToInt32(bytes[idx + 1]);
			stMin = Convert.ToInt32(bytes[idx + 2]);

			return (FlowStatus)flow;
		}


		/// <summary>
		/// wertet einen SingleFrame oder FirstFrame aus
		/// Parameterdokumentation im abstrakten Basisframe in "TpBaseFrame"
		/// </summary>
		public override bool evalSingleOrFirstFrame(byte[] buffer, int offset, int count, out int dataIndex, out int dataLength, out int msgLength)
		{
			if (buffer == null || count <= 0)
				throw new ArgumentException("Eingabe zu klein oder NULL");

			int eaOverhead = this.AddressingOverheadRx;
			int idx = offset + eaOverhead;

			int pci = (buffer[idx] & 0xf0) >> 4;
			if (pci != 0x00 && pci != 0x01)
				throw new ArgumentException("Unerwarteter bzw. unbekannter PCI-Type (" + pci + ")");

			bool singleFrame = (pci == 0x00);
			int overhead;
			if (singleFrame)
			{
				overhead = 1;								// PCI = 0x0
				msgLength = buffer[idx] & 0x0f;				// Länge Lowbyte
				if (msgLength == 0 || msgLength > packetSize.V - eaOverhead - overhead)
					throw new ArgumentException("Ungültige Längenangabe (" + msgLength + ") bei SingleFrame");
				if (msgLength + eaOverhead + overhead > count)
					throw new ArgumentException(string.Format("Längenangabe ({0}) im SingleFrame passt nicht zur Länge ({1}) des SingleFrame",
						msgLength, count));
				dataLength = msgLength;
			}
			else
			{
				// FirstFrame, ISO-IEC_15765-2-2008 Abschnitt 9.6.2
				overhead = 2;			// 1. Byte = PCI-Code, 2. Byte LowByte für Länge 										
				if(count < eaOverhead + overhead)
					throw new ArgumentException(string.Format("FirstFrame ist kleiner als Header({0}<{1})",					
																count, eaOverhead+overhead));
				msgLength = (buffer[idx] & 0x0f) * 256 + buffer[idx + 1];
				if (msgLength <= packetSize.V - eaOverhead - 1)
					throw new ArgumentException("Ungültige Längenangabe (" + msgLength + ") bei FirstFrame");

				// der FirstFrame enthält so viele Daten wie nötig um die PacketSize zu füllen
				// da evtl. "Frame Filler" Bytes vernachlässigt werden müssen, muss das tatsächlich
				// vorhandene Ende eingehalten werden
				dataLength = count - eaOverhead - overhead;
			}
			dataIndex = idx + overhead;
			return singleFrame;
		}


		/// <summary>
		/// wertet einen ConsecutiveFrame aus
		/// Parameterdokumentation im abstrakten Basisframe in "TpBaseFrame"
		/// </summary>
		public override bool? evalConsecutiveFrame(byte[] buffer, int offset, int count, int seqNo, out int dataIndex, out int dataLength)
		{
			int eaOverhead = this.AddressingOverheadRx;
			int pos = offset + eaOverhead;
			dataIndex = pos + 1; dataLength = -1;

			if (buffer == null || pos >= offset + count)
				throw new ArgumentException("Eingabe zu klein oder NULL");

			if (count > packetSize.V)
					throw new ArgumentException(string.Format("Eingabelänge ({0}) ist größer als die PacketSize ({1})", count, packetSize.V));

			int pci = buffer[pos] >> 4;
			if (pci != 0x02)
				throw new ArgumentException("ConsecutiveFrame erwartet aber Frame mit Typ " + pci + " erhalten bei SeqNo " + seqNo);

			int seq = buffer[pos] & 0x0f;
			if (seq != seqNo)
				throw new ArgumentException("SequenceNo " + seqNo + " erwartet aber " + seq + " erhalten");

			return null; // Länge in consecutiv Frames nicht enthalten
		}


		/// <summary>
		/// Erste gültige Consecutive Frame Sequenznummer, ISO-IEC_15765-2-2008 Abschnitt 9.6.3 Tabelle 12
		/// </summary>
		public override int getFirstSeqNo()
		{
			return 1;
		}


		/// <summary>
		/// liefert Nachfolger der Consecutive Frame Sequenznummer, ISO-IEC_15765-2-2008 Abschnitt 9.6.3 Tabelle 12
		/// </summary>
		public override int getNextSeqNo(int seqNo)
		{
			return (seqNo >= 15) ? 0 : seqNo + 1;
		}


		/// <summary>
		/// Liefert die Anzahl der benötigten Frames für die Übertragung
		/// einer bestimmten Datenlänge
		/// </summary>
		/// <param name="dataLength">die zu prüfende Datenlänge</param>
		/// <param name="rx">Rx-Seite? (sonst Tx)</param>
		public override int getFrameCount(int dataLength, bool rx)
		{
			int eaOverhead = (rx) ? this.AddressingOverheadRx : this.AddressingOverheadTx;
			int overhead = 1;	// im ersten Paket
			if (dataLength + eaOverhead + overhead <= packetSize.V)
				return 1;

			// bis hierher ist kein "Consecutive Frame" etc nötig, die Nachrichtenlänge wird also
			// im zweiten Paket unterzubringen versucht
			// (im "First Frame" fehlt wegen der längeren Längenangabe eine Nachrichtenlänge)

			overhead = 2;
			dataLength -= (packetSize.V - eaOverhead - overhead);
			int segLength = packetSize.V - eaOverhead - 1;	// im weiteren mit normaler Länge
			int segCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dataLength) / Convert.ToDouble(segLength)));
			return 1 + segCount;
		}


		/// <summary>
		/// liefert Anteil am Nachrichtenumfang, den das PCI-Protokoll benötigt
		/// </summary>
		private int getOverheadByteCount(int frameCount, bool rx)
		{
			int eaOverhead = (rx) ? this.AddressingOverheadRx : this.AddressingOverheadTx;
			return (frameCount == 1) ? eaOverhead + 1
									: eaOverhead + 2 + (frameCount - 1) * (eaOverhead + 1);
		}
		#endregion public functions
	}
}
