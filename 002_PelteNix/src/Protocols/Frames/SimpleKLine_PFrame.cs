using System;

using PelteNix.Drivers.Utilities;
using PelteNix.Tools;

namespace PelteNix.Protocols.Frames {
	/// <summary>
	/// Protokoll-Rahmen für ein einfaches (K-Line) Protokoll
	/// </summary>
	public class SimpleKLine_PFrame :
		ProtocolFrame {
		/// <summary>
		/// Anzahl der Bytes des reinen Protokoll-Rahmens (ohne Nutzdaten) anhand der aktuellen Konfiguration
		/// </summary>
		public int FrameOverheadByteCount {
			get {
				int frameOverhead, headerLength;
				getFrameLengthInfos( out frameOverhead, out headerLength );
				return frameOverhead;
			}
		}
		
		/// <summary>
		/// "NoHeader" ComParam Datenwrapper (bool)
		/// </summary>
		public readonly ComParamDataWrapper<bool> noHeader =
			new ComParamDataWrapper<bool>( "NoHeader", false );
		/// <summary>
		/// "NoChecksum" ComParam Datenwrapper (bool)
		/// </summary>
		public readonly ComParamDataWrapper<bool> noChecksum =
            new ComParamDataWrapper<bool>("NoChecksum", false);
		/// <summary>
		/// "AddressFormat" ComParam Datenwrapper (<see cref="AddressFormat"/>)
		/// </summary>
		public readonly ComParamDataWrapper<AddressFormat> addressFormat =
			new ComParamDataWrapper<AddressFormat>( "AddressFormat", AddressFormat.TARGET_SOURCE );
		/// <summary>
		/// "SourceAddress" ComParam Datenwrapper (byte)
		/// </summary>
		public readonly ComParamDataWrapper<byte> sourceAddress =
			new ComParamDataWrapper<byte>( "SourceAddress", 0xF1 );
		/// <summary>
		/// "TargetAddress" ComParam Datenwrapper (byte)
		/// </summary>
		public readonly ComParamDataWrapper<byte> targetAddress =
			new ComParamDataWrapper<byte>( "TargetAddress", 0x11 );
		/// <summary>
		/// "HeaderLengthType" ComParam Datenwrapper (<see cref="HeaderLengthType"/>)
		/// </summary>
		public readonly ComParamDataWrapper<HeaderLengthType> headerLengthType =
			new ComParamDataWrapper<HeaderLengthType>( "HeaderLengthType", HeaderLengthType.ONE_BYTE );
		/// <summary>
		/// "ChecksumType" ComParam Datenwrapper (<see cref="ChecksumType"/>)
		/// </summary>
		public readonly ComParamDataWrapper<ChecksumType> checksumType =
			new ComParamDataWrapper<ChecksumType>( "ChecksumType", ChecksumType.XOR );
		/// <summary>
		/// "ChecksumBase" ComParam Datenwrapper (byte)
		/// </summary>
		public readonly ComParamDataWrapper<byte> checksumBase =
			new ComParamDataWrapper<byte>( "ChecksumBase", 0xAA );
		/// <summary>
		/// "RequestMinLength" ComParam Datenwrapper (int)
		/// 
		/// Die kleinste mögliche Länge des Nutzdatenteils der Anfrage muss angegeben werden.
		/// Unterschreitet der Nutzdatenteil diese Länge, wird er dementsprechend
		/// mit dem mit "FillerByte" bestimmten Inhalt aufgefüllt.
		/// 
		/// (0 bedeutet, dass Anfrage nach diesem Kriterium nie aufgefüllt wird.)
		/// </summary>
		public readonly ComParamDataWrapper<int> requestMinLength =
            new ComParamDataWrapper<int>("RequestMinLength", 0);
		/// <summary>
		/// "RequestMaxLength" ComParam Datenwrapper (int)
		/// 
		/// Die längste mögliche Länge des Nutzdatenteils der Anfrage muss angegeben werden.
		/// Wird beim Aufbau der finalen Anfrage der Nutzdatenteil die "RequestMaxLength" überschreiten,
		/// wird der Vorgang abgebrochen.
		/// 
		/// (0 bedeutet, dass Anfrage nicht abgebrochen wird.)
		/// </summary>
		public readonly ComParamDataWrapper<int> requestMaxLength =
            new ComParamDataWrapper<int>("RequestMaxLength", 0);
		/// <summary>
		/// "FillerByte" ComParam Datenwrapper (byte)
		/// </summary>
		public readonly ComParamDataWrapper<byte> requestFillerByte =
			new ComParamDataWrapper<byte>( "FillerByte", 0xFF );
		/// <summary>
		/// "ResponseMinLength" ComParam Datenwrapper (int)
		/// 
		/// Die kleinste mögliche Länge des Nutzdatenteils der Antwort muss angegeben werden.
		/// 
		/// (0 bedeutet, dass dieses Kriterium beim dekodieren nicht geprüft wird.)
		/// </summary>
		public readonly ComParamDataWrapper<int> responseMinLength = 
            new ComParamDataWrapper<int>("ResponseMinLength", 0);
		/// <summary>
		/// "ResponseMaxLength" ComParam Datenwrapper (int)
		/// 
		/// Die längste mögliche Länge des Nutzdatenteils der Antwort muss angegeben werden.
		/// 
		/// (0 bedeutet, dass dieses Kriterium beim dekodieren nicht geprüft wird.)
		/// </summary>
		public readonly ComParamDataWrapper<int> responseMaxLength =
            new ComParamDataWrapper<int>("ResponseMaxLength", 0);
		/// <summary>
		/// "IncommingTargetAddressFilter" ComParam Datenwrapper (bool)
		/// </summary>
		public readonly ComParamDataWrapper<bool> incommingTargetAddressFilter =
			new ComParamDataWrapper<bool>( "IncommingTargetAddressFilter", true, ComParamDataWrapperBase.TakeEffectType.Immediately );
		/// <summary>
		/// "IncommingSourceAddressFilter" ComParam Datenwrapper (bool)
		/// </summary>
		public readonly ComParamDataWrapper<bool> incommingSourceAddressFilter =
			new ComParamDataWrapper<bool>( "IncommingSourceAddressFilter", true, ComParamDataWrapperBase.TakeEffectType.Immediately );
		
		
		#region Methoden

		/// <summary>
		/// Kapselt den angegebenen Sendedatensatz in einen
		/// "SimpleKLine" Telegramm-Rahmen gemäß der aktuellen Protokollkonfiguration.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu verpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu verpackenden Telegrammabschnitts</param>
		/// <param name="createOutput">ist der Wert true, so wird ein neuer Ausgabepuffer mit entsprechender Größe erstellt</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outIndex">erstes zu überschreibendes Byte im Ausgabepuffer</param>
		/// <param name="outLength">Länge des fertigen (überschriebenen) Telegrammabschnitts im Ausgabepuffer</param>
		/// <param name="outPacketSize">Größe des fertigen Telegramms</param>
		/// <returns>gibt null bei Erfolg zurück, eine Fehlerbeschreibung im Problemfalle</returns>
		protected override string pack( byte[] input, int inIndex, int inLength,
		                                bool createOutput, ref byte[] output, int outIndex,
		                                out int outLength, out int outPacketSize ) {
			outLength = 0;
			outPacketSize = 0;
			if( createOutput ) {
				outIndex = 0;
			}
			if( inLength <= 0 ) {
				return "Leere Eingabe";
			}
			if( requestMaxLength.V > 0 && inLength > requestMaxLength.V ) {
				return "Nachricht ist länger als durch \"RequestMaxLength\" erlaubt (" + inLength + ":" + requestMaxLength.V + ")";
			}
			// Anzahl der Füll-Bytes
			int fillerCount = ( requestMinLength.V > inLength ) ? ( requestMinLength.V - inLength ) : 0;
			int frameOverhead, headerLength;
			try {
				getFrameLengthInfos( out frameOverhead, out headerLength );
			}
			catch( Exception ex ) {
				return ex.Message;
			}
			outLength = inLength + frameOverhead + fillerCount;
			
			// maximal mögliche Nutzdatenlänge anhand der Längenangabe
			int maxDataLength = -1;
			if( !noHeader.V ) {
				switch( headerLengthType.V ) {
					case SimpleKLine_PFrame.HeaderLengthType.NONE :
						break;
					case SimpleKLine_PFrame.HeaderLengthType.ONE_BYTE :
						maxDataLength = 0xFF;
						break;
					case SimpleKLine_PFrame.HeaderLengthType.TWO_BYTE :
						maxDataLength = 0xFFFF;
						break;
					default :
						return "Nicht unterstützer HeaderLengthType (" + headerLengthType.WorkValueString + ") (1)";
				}
			}
			if( maxDataLength > 0 ) {
				maxDataLength -= frameOverhead - headerLength;
			}
			if( maxDataLength > 0 && inLength + fillerCount > maxDataLength ) {
				return "Nachricht ist zu lang (" + ( inLength + fillerCount ) + ":" + maxDataLength + ")";
			}
			
			if( createOutput ) {
				output = new byte[outLength];
			}
			Array.Copy( input, inIndex, output, outIndex + headerLength, inLength );
			
			// Adressen
			if( !noHeader.V ) {
				switch( addressFormat.V ) {
					case SimpleKLine_PFrame.AddressFormat.NONE :
						break;
					case SimpleKLine_PFrame.AddressFormat.ONE_BYTE :
						output[outIndex] = (byte)( ( ( sourceAddress.V & 0x0F ) << 4 ) | ( targetAddress.V & 0x0F ) );
						break;
					case SimpleKLine_PFrame.AddressFormat.TARGET_ONLY :
						output[outIndex] = (byte)( targetAddress.V & 0xFF );
						break;
					case SimpleKLine_PFrame.AddressFormat.SOURCE_ONLY :
						output[outIndex] = (byte)( sourceAddress.V & 0xFF );
						break;
					case SimpleKLine_PFrame.AddressFormat.TARGET_SOURCE :
						output[outIndex] = (byte)( targetAddress.V & 0xFF );
						output[outIndex + 1] = (byte)( sourceAddress.V & 0xFF );
						break;
					case SimpleKLine_PFrame.AddressFormat.SOURCE_TARGET :
						output[outIndex] = (byte)( sourceAddress.V & 0xFF );
						output[outIndex + 1] = (byte)( targetAddress.V & 0xFF );
						break;
					default :
						return "Nicht unterstützes AddressFormat (" + addressFormat.WorkValueString + ") (2)";
				}
			}
			
			// Längenangabe
			if( !noHeader.V ) {
				int lengthValue = outLength - headerLength;
				switch( headerLengthType.V ) {
					case SimpleKLine_PFrame.HeaderLengthType.NONE :
						break;
					case SimpleKLine_PFrame.HeaderLengthType.ONE_BYTE :
						output[outIndex + headerLength - 1] = (byte)lengthValue;
						break;
					case SimpleKLine_PFrame.HeaderLengthType.TWO_BYTE :
						output[outIndex + headerLength - 2] = (byte)( ( lengthValue & 0xFF00 ) >> 8 );
						output[outIndex + headerLength - 1] = (byte)( lengthValue & 0xFF );
						break;
					default :
						return "Nicht unterstützer HeaderLengthType (" + headerLengthType.WorkValueString + ") (2)";
				}
			}
			
			// Auffüllen
			if( fillerCount > 0 ) {
				for( int i = outIndex + headerLength + inLength; i < outIndex + headerLength + inLength + fillerCount; i++ ) {
					output[i] = requestFillerByte.V;
				}
			}
			
			// Checksumme
			if( !noChecksum.V && checksumType.V != SimpleKLine_PFrame.ChecksumType.NONE ) {
				byte checksum = checksumBase.V;
				switch( checksumType.V ) {
					case SimpleKLine_PFrame.ChecksumType.XOR :
						checksum = Coder.Checksum_Xor8( output, outIndex, outLength - 1, checksum, false );
						break;
					case SimpleKLine_PFrame.ChecksumType.SUM :
						checksum = Coder.Checksum_Sum8( output, outIndex, outLength - 1, checksum, false, false );
						break;
					default :
						return "Nicht unterstützer ChecksumType (" + checksumType.WorkValueString + ")";
				}
				output[outIndex + outLength - 1] = checksum;
			}
			
			outPacketSize = outLength;
			return null;
		}
		
		/// <summary>
		/// Entpackt den angegebenen Antworttelegrammdatensatz aus einem
		/// "SimpleKLine" Telegramm-Rahmen gemäß der aktuellen Protokollkonfiguration.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu entpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu entpackenden Telegrammabschnitts</param>
		/// <param name="createOutput">ist der Wert true, so wird ein neuer Ausgabepuffer mit entsprechender Größe erstellt</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outIndex">erstes zurückzuschiebendes Antworttelegrammbyte im Ausgabepuffer</param>
		/// <param name="outLength">Länge des zurückgeschiebenen Antworttelegrammabschnitts im Ausgabepuffer</param>
		/// <param name="checkOnly">lässt die Ausgabe unbearbeitet, wenn auf true</param>
		/// <param name="msg">enthält bei Undeutlichkeit oder Fehlern eine Beschreibung</param>
		/// <returns>gibt ein <see cref="TelegramCheckResult"/> zurück</returns>
		protected override TelegramCheckResult unpack( byte[] input, int inIndex, int inLength,
		                                               bool createOutput, ref byte[] output, int outIndex,
		                                               out int outLength, bool checkOnly, out string msg ) {
			outLength = 0;
			msg = null;
			string ignoreMsg = null;
			if( createOutput ) {
				outIndex = 0;
			}
			if( inLength <= 0 ) {
				msg = "Leere Eingabe";
				return TelegramCheckResult.IGNORE;
			}
			int frameOverhead, headerLength;
			try {
				getFrameLengthInfos( out frameOverhead, out headerLength );
			}
			catch( Exception ex ) {
				msg = ex.Message;
				return TelegramCheckResult.ERROR;
			}
			if( inLength < frameOverhead ) {
				msg = "Eingabe (" + inLength + ") zu kurz für Frame (" + frameOverhead + ")";
				return TelegramCheckResult.ERROR;
			}
			int dataLength = inLength - frameOverhead;
			
			// Checksumme
			if( !noChecksum.V && checksumType.V != SimpleKLine_PFrame.ChecksumType.NONE ) {
				byte receivedChecksum = input[inIndex + inLength - 1];
				byte calculatedChecksum = checksumBase.V;
				switch( checksumType.V ) {
					case SimpleKLine_PFrame.ChecksumType.XOR :
						calculatedChecksum = Coder.Checksum_Xor8( input, inIndex, inLength - 1, calculatedChecksum, false );
						break;
					case SimpleKLine_PFrame.ChecksumType.SUM :
						calculatedChecksum = Coder.Checksum_Sum8( input, inIndex, inLength - 1, calculatedChecksum, false, false );
						break;
					default :
						msg = "Nicht unterstützer ChecksumType (" + checksumType.WorkValueString + ")";
						return TelegramCheckResult.ERROR;
				}
				if( receivedChecksum != calculatedChecksum ) {
					msg = string.Format( "ungültige Checksumme ({0:X2}h:{1:X2}h)", receivedChecksum, calculatedChecksum );
					return TelegramCheckResult.ERROR;
				}
			}
			
			// Längenangabe
			if( !noHeader.V && headerLengthType.V != SimpleKLine_PFrame.HeaderLengthType.NONE ) {
				int lengthValue;
				switch( headerLengthType.V ) {
					case SimpleKLine_PFrame.HeaderLengthType.ONE_BYTE :
						lengthValue = input[inIndex + headerLength - 1];
						break;
					case SimpleKLine_PFrame.HeaderLengthType.TWO_BYTE :
						lengthValue = ( input[inIndex + headerLength - 2] << 8 ) | input[inIndex + headerLength - 1];
						break;
					default :
						msg = "Nicht unterstützer HeaderLengthType (" + headerLengthType.WorkValueString + ") (2)";
						return TelegramCheckResult.ERROR;
				}
				if( inLength - headerLength != lengthValue ) {
					msg = string.Format( "ungültige Länge (inkl. Frame) ({0}:{1})", inLength - headerLength, lengthValue );
					return TelegramCheckResult.ERROR;
				}
			}
			
			// Nutzdatenlänge
			if( responseMinLength.V > 0 && dataLength < responseMinLength.V ) {
				msg = string.Format( "Nachricht ist kürzer als durch \"ResponseMinLength\" erlaubt ({0}:{1})", dataLength, responseMinLength.V );
				return TelegramCheckResult.ERROR;
			}
			if( responseMaxLength.V > 0 && dataLength > responseMaxLength.V ) {
				msg = string.Format( "Nachricht ist länger als durch \"ResponseMaxLength\" erlaubt ({0}:{1})", dataLength, responseMaxLength.V );
				return TelegramCheckResult.ERROR;
			}
			
			// Adressen
			if( !noHeader.V && addressFormat.V != SimpleKLine_PFrame.AddressFormat.NONE ) {
				int receivedTarget = -1;
				int receivedSource = -1;
				int expectedTarget = sourceAddress.V;
				int expectedSource = targetAddress.V;
				switch( addressFormat.V ) {
					case SimpleKLine_PFrame.AddressFormat.ONE_BYTE :
						receivedTarget = input[inIndex] & 0x0F;
						receivedSource = ( input[inIndex] & 0xF0 ) >> 4;
						expectedTarget = sourceAddress.V & 0x0F;
						expectedSource = targetAddress.V & 0x0F;
						break;
					case SimpleKLine_PFrame.AddressFormat.TARGET_ONLY :
						receivedTarget = input[inIndex];
						break;
					case SimpleKLine_PFrame.AddressFormat.SOURCE_ONLY :
						receivedSource = input[inIndex];
						break;
					case SimpleKLine_PFrame.AddressFormat.TARGET_SOURCE :
						receivedTarget = input[inIndex];
						receivedSource = input[inIndex + 1];
						break;
					case SimpleKLine_PFrame.AddressFormat.SOURCE_TARGET :
						receivedSource = input[inIndex];
						receivedTarget = input[inIndex + 1];
						break;
					default :
						msg = "Nicht unterstützes AddressFormat (" + addressFormat.WorkValueString + ") (2)";
						return TelegramCheckResult.ERROR;
				}
				if( incommingTargetAddressFilter.V && receivedTarget >= 0 && receivedTarget != expectedTarget ) {
					ignoreMsg = string.Format( "unerwartete TargetAddress ({0:X2}h:{1:X2}h)", receivedTarget, expectedTarget );
				}
				if( incommingSourceAddressFilter.V && receivedSource >= 0 && receivedSource != expectedSource ) {
					ignoreMsg = string.Format( "unerwartete SourceAddress ({0:X2}h:{1:X2}h)", receivedSource, expectedSource );
				}
			}
			
			if( !checkOnly ) {
				if( createOutput ) {
					output = new byte[dataLength];
				}
				Array.Copy( input, inIndex + headerLength, output, outIndex, dataLength );
				outLength = dataLength;
			}
			if( ignoreMsg != null ) {
				msg = ignoreMsg;
				return TelegramCheckResult.IGNORE;
			}
			return TelegramCheckResult.OK;
		}
		
		
		#endregion
		
		#region generateSimpleLengthTelRcvAssLengthInfo Methode
		/// <summary>
		/// Alias für <see cref="SimpleLengthTelegramReceiveAssistant.LengthInfo"/>,
		/// um das erstellen von <see cref="SimpleLengthTelegramReceiveAssistant.LengthInfo"/>-Objekten
		/// anhand der ComParam-Protokoll-Konfiguration zu ermöglichen.
		/// </summary>
		public SimpleLengthTelegramReceiveAssistant.LengthInfo generateSimpleLengthTelRcvAssLengthInfo() {
			if( this.noHeader.V || this.headerLengthType.V == SimpleKLine_PFrame.HeaderLengthType.NONE ) {
				// Telgramme haben keinen Header
				if( this.responseMinLength.V > 0 && this.responseMinLength.V == this.responseMaxLength.V ) {
					// Telgramme haben konstante Länge
					return new SimpleLengthTelegramReceiveAssistant.FixLengthInfo(
						this.responseMinLength.V + this.FrameOverheadByteCount );
				}
				else {
					// Telegrammlänge ist variabel
					return null;
				}
			}
			else {
				// Telgramme haben einen Header zur Längenangabe
				int frameOverhead;
				int headerLength;
				try {
					getFrameLengthInfos( out frameOverhead, out headerLength );
				}
				catch( Exception ) {
					// Frame ist zu kompliziert beschrieben
					return null;
				}
				switch( this.headerLengthType.V ) {
					case SimpleKLine_PFrame.HeaderLengthType.NONE :
						return null;
					case SimpleKLine_PFrame.HeaderLengthType.ONE_BYTE :
						return new SimpleLengthTelegramReceiveAssistant.DynamicLengthInfo(
							//  ...................[Bereich der Längenangabe           ].[Wert dieses Bereichs  |]
							(headerLength - 1), new byte[] {                      0xFF }  , (headerLength + 0));
					case SimpleKLine_PFrame.HeaderLengthType.TWO_BYTE :
						return new SimpleLengthTelegramReceiveAssistant.DynamicLengthInfo(
							//  ...................[Bereich der Längenangabe                   ].[Wert dieses Bereichs  |    ]
							(headerLength - 2), new byte[] {                             0xFF, 0xFF }  , (headerLength + 0));
				}
				return null;
			}
		}
		#endregion
		
		#region Hilfsmethoden
		
		/// <summary>
		/// Ermittelt aus dem ComParams die Frame- und die Headerlänge in Byte
		/// </summary>
		/// <param name="frameOverhead">Anzahl der Bytes des reinen Protokoll-Rahmens (ohne Nutzdaten)</param>
		/// <param name="headerLength">Anzahl der Bytes des Header-Teils des Protokoll-Rahmens</param>
		/// <exception cref="ArgumentException">Wenn die Frame-Struktur nicht unterstützt wird.</exception>
		private void getFrameLengthInfos( out int frameOverhead, out int headerLength ) {
			frameOverhead = 0;
			headerLength = 0;
			if( !noHeader.V ) {
				switch( addressFormat.V ) {
					case SimpleKLine_PFrame.AddressFormat.NONE :
						break;
					case SimpleKLine_PFrame.AddressFormat.ONE_BYTE :
					case SimpleKLine_PFrame.AddressFormat.SOURCE_ONLY :
					case SimpleKLine_PFrame.AddressFormat.TARGET_ONLY :
						frameOverhead += 1;
						break;			
					case SimpleKLine_PFrame.AddressFormat.TARGET_SOURCE :
					case SimpleKLine_PFrame.AddressFormat.SOURCE_TARGET :
						frameOverhead += 2;
						break;			
					default :
						throw new ArgumentException( "Nicht unterstützes AddressFormat (" + addressFormat.WorkValueString + ")" );
				}
				switch( headerLengthType.V ) {
					case SimpleKLine_PFrame.HeaderLengthType.NONE :
						break;
					case SimpleKLine_PFrame.HeaderLengthType.ONE_BYTE :
						frameOverhead += 1;
						break;
					case SimpleKLine_PFrame.HeaderLengthType.TWO_BYTE :
						frameOverhead += 2;
						break;
					default :
						throw new ArgumentException( "Nicht unterstützer HeaderLengthType (" + headerLengthType.WorkValueString + ")" );
				}
			}
			headerLength = frameOverhead;
			if( !noChecksum.V ) {
				switch( checksumType.V ) {
					case SimpleKLine_PFrame.ChecksumType.NONE :
						break;
					case SimpleKLine_PFrame.ChecksumType.XOR :
					case SimpleKLine_PFrame.ChecksumType.SUM :
						frameOverhead += 1;
						break;
					default :
						throw new ArgumentException( "Nicht unterstützer ChecksumType (" + checksumType.WorkValueString + ")" );
				}
			}
		}
		
		
		#endregion
		
		#region Enumerationen
		
		/// <summary>
		/// Aufzählung der möglichen Adressangaben für ein <see cref="SimpleKLine_PFrame"/>.
		/// Bestimmt die Form und den Inhalt der Adressbits.
		/// </summary>
		public enum AddressFormat {
			/// <summary>
			/// gibt an, dass keine Adressabfrage stattfindet
			/// </summary>
			NONE = 0,
			/// <summary>
			/// gibt an, dass Adressbyte im Format "SourceAddr:TargetAddr", wobei Target- und
			/// SourceAddresse nur ein halbes Byte groß sind
			/// </summary>
			ONE_BYTE,
			/// <summary>
			/// gibt an, dass Adressbytes im Format "TargetAddr:SourceAddr" 
			/// </summary>
			TARGET_SOURCE,
			/// <summary>
			/// gibt an, dass Adressbytes im Format "SourceAddr:TargetAddr" 
			/// </summary>
			SOURCE_TARGET,
			/// <summary>
			/// gibt an, dass nur Absenderadresse im Telegramm genutzt wird
			/// </summary>
			SOURCE_ONLY,
			/// <summary>
			/// gibt an, dass nur der Empfänger im Telegramm angegeben ist
			/// </summary>
			TARGET_ONLY,
			/// <summary>W-BUS: ein Adressbyte aus Sender- und Empfängeradresse (je ein Halbbyte, F4h hin, 4Fh zurück)</summary>
			WITHADDR_NO1ADD_NO2ADD = ONE_BYTE,
			/// <summary>WebStd1: ein Adressbyte (7 Bit) mit der Empfängeradresse</summary>
			Address_7Bit = TARGET_ONLY,
			/// <summary>ObnoRio: physikalische Adressierung (Empfängeradresse)</summary>
			Physical = TARGET_ONLY
		}
		/// <summary>
		/// Aufzählung der möglichen Checksummen-Algorithmen anhand der im <see cref="SimpleKLine_PFrame"/> verfahren wird.
		/// </summary>
		public enum ChecksumType {
			/// <summary>
			/// gibt an, dass keine Checksumme benutzt wird
			/// </summary>
			NONE = 0,
			/// <summary>
			/// gibt an, dass eine XOR-Checksumme benutzt wird
			/// </summary>
			XOR,
			/// <summary>
			/// gibt an, dass eine Summen-Checksumme benutzt wird
			/// </summary>
			SUM,
			/// <summary>W-BUS: ein Byte, XOR über alle Bytes ab dem ersten (Startwert ChecksumBase)</summary>
			SUM_START1 = XOR,
			/// <summary>WebStd1: ein Byte, Summe modulo 256 (Startwert ChecksumBase)</summary>
			AdditiveChecksum_8Bit = SUM,
			/// <summary>ObnoRio: keine Checksumme</summary>
			NoChecksum = NONE
		}
		/// <summary>
		/// Aufzählung der möglichen Headerlängen für ein <see cref="SimpleKLine_PFrame"/>.
		/// </summary>
		public enum HeaderLengthType {
			/// <summary>
			/// gibt an, dass keine Headerlängenbytes vorhanden sind
			/// </summary>
			NONE = 0,
			/// <summary>
			/// gibt an, dass ein Headerlängenbyte vorhanden ist
			/// </summary>
			ONE_BYTE,
			/// <summary>
			/// gibt an, dass zwei Headerlängenbytes vorhanden sind
			/// </summary>
			TWO_BYTE,
			/// <summary>W-BUS: ein Längenbyte (Anzahl der folgenden Bytes inkl. Checksumme)</summary>
			NODATALENGTH_DL3BIT = ONE_BYTE,
			/// <summary>WebStd1: ein Längenbyte (6 Bit genutzt)</summary>
			Length_6Bit = ONE_BYTE,
			/// <summary>ObnoRio: ein Längenbyte</summary>
			SingleByteHeader = ONE_BYTE
		}
		
		#endregion
	}
}
