using System;
using PelteNix.Tools;

namespace PelteNix.Protocols.Frames
{
	/// <summary>
	/// Protokollframe für eine Infineon-Sonderform von TP
	/// </summary>
	public class InfineonTp_PFrame : TpBaseFrame
	{
		#region public functions
		/// <summary>
		/// Konstruktor
		/// </summary>
		public InfineonTp_PFrame()
		{
			frameFillerByteHandling.V = true;
			frameFillerByte.V = 0;
		}


		/// <summary>
		/// packt eine Nachricht gemäß der Infineon-TP-Spezifikation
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


			if (inLength <= outPacketSize - 1)
			{
				// eine Einzelmessage, Verpackung in ein Paket "exactPacketSize" bytes groß
				outLength = outPacketSize;
				if (createOutput)
					output = new byte[outLength];
				int overhead = 1;																// PCI = 0x00
				output[outIndex] = 0x00;														// PCI = 0x00
				Array.Copy(input, inIndex, output, outIndex + overhead, inLength);
				for (int i = outIndex + overhead + inLength; i < outIndex + outLength; i++)
						output[i] = frameFillerByte.V;
				return string.Empty;
			}

			int splitCount = getFrameCount(inLength, false);
			if (inLength % (outPacketSize - 1) == 0)
				splitCount++;															// zusätzlicher leerer Abschlussframe
			outLength = splitCount * outPacketSize;
			if (createOutput)
				output = new byte[outLength];

			int remainingLength = inLength, inIdx = inIndex, outIdx = outIndex;
			bool lastSegmentWritten = false;
			while (!lastSegmentWritten)
			{
				int overhead, segmentLength;
				if (remainingLength < outPacketSize - 1)
				{
					overhead = 2;															// PCI (1 Byte) + Bytelänge (1 Byte)
					output[outIdx] = 0x02;													// letztmögliches segment
					output[outIdx + 1] = Convert.ToByte(remainingLength);					// Datenlänge im letzten Frame
					segmentLength = remainingLength;
					lastSegmentWritten = true;
				}
				else
				{
					overhead = 1;															// Intermediate Segment, PCI = 0x01
					output[outIdx] = 0x01;
					segmentLength = outPacketSize - overhead;
				}

				Array.Copy(input, inIdx, output, outIdx + overhead, segmentLength);
				// evtl. Frame Filler Byte am Ende vernachlässigen
				inIdx += segmentLength; outIdx += overhead + segmentLength; remainingLength -= segmentLength;
			}

			// übrige Bytes im letzten Frame mit "Frame Filler Byte" auffüllen
			for (int i = outIdx; i < outIndex + outLength; i++)
					output[i] = frameFillerByte.V;

			return null; // null bedeutet ok, Error-Body per "string"
		}


		/// <summary>
		/// entpackt eine Nachricht gemäß der Infineon-TP-Spezifikation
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

			#region Lesen des ersten Frame
			bool lastFrame;
			int dataStart, dataLen, messageLen;
			try
			{
				lastFrame = evalSingleOrFirstFrame(input, inIndex, Math.Min(packetSize, inLength),
											out dataStart, out dataLen, out messageLen);
			}
			catch (Exception e)
			{
				msg = e.Message;
				return TelegramCheckResult.ERROR;
			}

			if (lastFrame)
			{
				outLength = dataLen;
				if (!checkOnly)
				{
					if(createOutput) output = new byte[dataLen];
					Array.Copy(input, dataStart,
								output, outIndex,
								dataLen);
				}
				return TelegramCheckResult.OK;
			}
			#endregion Lesen des ersten Frame
				

			int inIdx = inIndex, outIdx = outIndex;
			#region lesen des ersten Frame dieser Message
			if (!checkOnly)
			{
				if(createOutput) output = new byte[inLength];
				Array.Copy(input, dataStart,
							output, outIdx,
							dataLen);
				outIdx += dataLen;
			}

			inIdx += dataStart - inIndex + dataLen;
			#endregion lesen des ersten Frame dieser Message

			#region lesen der folgenden Frames dieser Message, ggf. auch Auswertung der Längenangabe und
			// soweit vorhanden copy Nutzdaten des Frames in Output-Array
			try
			{
				bool? prevFrameWasFragmentized = true;

				while (prevFrameWasFragmentized ?? true)
				{
					if (inIdx >= inIndex + inLength)
						throw new Exception("Nachricht unvollständig");

					int dataIdx, datLen;
					prevFrameWasFragmentized = evalConsecutiveFrame(input, inIdx,
						packetSize, 0, out dataIdx, out datLen);

					if (!checkOnly)
					{
						Array.Copy(input, dataIdx,
								output, outIdx,
								datLen);
						outIdx += datLen;
					}
					inIdx += dataIdx - inIdx + datLen;
				}
			}
			catch (Exception e)
			{
				msg = e.Message;
				return TelegramCheckResult.ERROR;
			}
			#endregion lesen der folgenden Frames dieser Message...

			outLength = outIdx - outIndex;

			if(!checkOnly)
			{
				if (createOutput)
				{
					// da der Ausgabepuffer größer ist als die eigentliche Antwort, wird er auf die
					// eigentliche Antwortlänge geschnitten
					byte[] temp = new byte[outLength];
					Array.Copy(output, outIndex, temp, 0, outLength);
					output = temp;
				}
			}

			return TelegramCheckResult.OK;
		}


		/// <summary>
		/// wertet die erste Message eines "First/Consecutive"-Frames aus
		/// </summary>
		public override bool evalSingleOrFirstFrame(byte[] buffer, int offset, int count, out int dataIndex, out int dataLength, out int msgLength)
		{
			// senderbezogene Längenangabe ist nicht enthalten !

			// PCI-Codes:
			// 0x00: "last frame of the last subpacket including data" (ggf. auch first frame)
			// 0x01: "other subpacket, not first one"
			// 0x02: "last frame of a subpacket including data" (when subpacket remaining length < max. fragment - 1
			// 0x55: "only one frame in request" (last frame, only request, incoming of go)

			if (buffer == null || count < 2)
				throw new ArgumentException("Eingabe zu klein oder NULL");

			int inIdx = offset;
			byte pci = buffer[inIdx];
			if (pci != 0x00 && pci != 0x01 && pci != 0x55)
				throw new ArgumentException(string.Format("Unerwartetes bzw. unbekanntes PCI-Byte (0x{0:X2})", pci));

			bool lastFrame = (pci == 0x00 || pci == 0x55);

			if (lastFrame)
			{
				dataIndex = inIdx + 1;
				dataLength = count - (dataIndex - offset);
				msgLength = dataLength;	// wird von der Infineontp nicht entsprechend gesendet
			}
			else
			{
				dataIndex = inIdx + 1;
				dataLength = count - (dataIndex - offset);
				msgLength = -1;
			}
			return lastFrame;
		}


		/// <summary>
		/// wertet einen ConsecutiveFrame aus, Parameterdokumentation im mehrfach instanziertem TP-Basisframe
		/// </summary>
		public override bool? evalConsecutiveFrame(byte[] buffer, int offset, int count, int seqNo, out int dataIndex, out int dataLength)
		{
			// 'seqNo' wird bei Infineon ignoriert !

			// PCI-Codes:
			// 0x01: "interim frame"
			// 0x02: "last frame of a subpacket including data"

			if (buffer == null || count < 2)
				throw new ArgumentException("Eingabe zu klein oder NULL");

			if (count != packetSize.V)
					throw new ArgumentException(string.Format("Eingabelänge ({0}) entspricht nicht der PacketSize ({1})", count, packetSize.V));

			int inIdx = offset;
			byte pci = buffer[inIdx];
			if (pci != 0x01 && pci != 0x02)
				throw new ArgumentException(string.Format("ConsecutiveFrame erwartet aber Frame mit PCI-Byte 0x{0:X2} erhalten bei SeqNo {1}", pci, seqNo));

			if (pci == 0x02)
			{
				dataIndex = inIdx + 2;
				dataLength = buffer[inIdx + 1];
				if (dataLength > packetSize.V - 2)
					throw new ArgumentException(string.Format("ungültige Längeninfo (0x{0:X2}) im Paket", buffer[inIdx + 1]));
			}
			else
			{
				dataIndex = inIdx + 1;
				dataLength = count - 1;
			}

			return (pci == 0x01);
		}


		/// <summary>
		/// wird hier ignoriert
		/// </summary>
		public override int getFirstSeqNo()
		{
			return 1;
		}


		/// <summary>
		/// wird hier ignoriert
		/// </summary>
		public override int getNextSeqNo(int seqNo)
		{
			return seqNo + 1;
		}


		/// <summary>
		/// Liefert die Anzahl der benötigten Frames für die Übertragung
		/// einer bestimmten Datenlänge
		/// </summary>
		/// <param name="dataLength">die zu prüfende Datenlänge</param>
		/// <param name="rx">Rx-Seite?</param>
		public override int getFrameCount(int dataLength, bool rx)
		{
			// nur ein Frame ?
			if(dataLength<0)
				return -1;
			if (dataLength == 0)
				return 0;
			int overhead = 1;
			if (dataLength + overhead <= packetSize.V)
				return 1;

			// bis hierher ist kein "Consecutive Frame" etc nötig, die Nachrichtenlänge wird also
			// im ersten Paket unterzubringen versucht

			// aus der Spezifikation:
			// - the length indication points to the last data byte received,
            // - interim frames contain 14 Bytes of data.
			overhead = 1;
			int segmentLength = packetSize.V - overhead;
			return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dataLength) / Convert.ToDouble(segmentLength)));
		}
		#endregion public functions
	}
}
