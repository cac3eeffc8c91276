using System;
using PelteNix.Tools;

namespace PelteNix.Protocols.Frames
{
	/// <summary>
	/// abstrakter Basisframe für TP
	/// </summary>
	public abstract class TpBaseFrame : ProtocolFrame
	{
		#region public fields
		/// <summary>
		/// das Byte mit dem ggf. bis zur PacketSize aufgefüllt wird wenn
		/// FrameFillerByteHandling an ist
		/// </summary>
		public readonly ComParamDataWrapper<byte> frameFillerByte = new ComParamDataWrapper<byte>("FrameFillerByte", 0);

		/// <summary>
		/// wenn an, wird mit FrameFillerByte bis zur PacketSize aufgefüllt
		/// </summary>
		public readonly ComParamDataWrapper<bool> frameFillerByteHandling = new ComParamDataWrapper<bool>("FrameFillerByteHandling", false);

		/// <summary>
		/// PacketSize - die Länge eines gesendeten Frames ohne evtl. Auffüllbytes "Singe-"
		/// bzw. "FirstFrame" sind dabei enthalten! CFs weniger
		/// wird automatisch gesetzt, z.B. bei Protokollumschaltung (wegen ISO-TP vs Infineon-TP)
		/// </summary>
		public readonly ComParamDataWrapper<int> packetSize = new ComParamDataWrapper<int>("PacketSize", 8);
		#endregion public fields


		#region public functions
		/// <summary>
		/// Konstruktor
		/// </summary>
		public TpBaseFrame() : base()
		{
		}
		#endregion public functions


		#region abstract public functions
		/// <summary>
		/// wertet einen SingleFrame oder FirstFrame aus
		/// </summary>
		/// <param name="buffer">die Daten</param>
		/// <param name="offset">Beginn der relevanten Daten im Buffer</param>
		/// <param name="count">Umfang der relevanten Daten im Buffer</param>
		/// <param name="dataIndex">Beginn der Nutzdaten im PDU</param>
		/// <param name="dataLength">Länge der Nutzdaten im PDU</param>
		/// <param name="msgLength">die "message Length" aus der Längenangabe</param>
		/// <returns>SingleFrame?</returns>
		public abstract bool evalSingleOrFirstFrame(byte[] buffer, int offset, int count,
													out int dataIndex, out int dataLength, out int msgLength);


		/// <summary>
		/// wertet einen ConsecutiveFrame aus
		/// </summary>
		/// <param name="buffer">die Daten</param>
		/// <param name="offset">Beginn der relevanten Daten im Buffer</param>
		/// <param name="count">Umfang der relevanten Daten im Buffer</param>
		/// <param name="seqNo">die erwartete SeqNo</param>
		/// <param name="dataIndex">Beginn der Nutzdaten im PDU</param>
		/// <param name="dataLength">Länge der Nutzdaten im PDU</param>
		/// <returns>Länge dabei in Consecutive-Frames enthalten?</returns>
		public abstract bool? evalConsecutiveFrame(byte[] buffer, int offset, int count, int seqNo,
													out int dataIndex, out int dataLength);


		/// <summary>
		/// liefert die erste gültige Consecutive Frame Sequenznummer
		/// </summary>
		public abstract int getFirstSeqNo();


		/// <summary>
		/// liefert die Consecutive Frame Sequenznummer, die auf seqNo folgt
		/// </summary>
		public abstract int getNextSeqNo(int seqNo);


		/// <summary>
		/// Liefert die Anzahl der benötigten Frames für die Übertragung
		/// einer bestimmten Datenlänge
		/// </summary>
		/// <param name="dataLength">die zu prüfende Datenlänge</param>
		/// <param name="rx">Rx-Seite?</param>
		public abstract int getFrameCount(int dataLength, bool rx);
		#endregion abstract public functions
	}
}
