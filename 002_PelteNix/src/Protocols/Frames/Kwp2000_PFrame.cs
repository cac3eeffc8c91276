using System;

using PelteNix.Drivers.Utilities;
using PelteNix.Tools;

namespace PelteNix.Protocols.Frames {
	/// <summary>
	/// Protokoll-Rahmen für das Kwp2000 Protokoll
	/// </summary>
	public class Kwp2000_PFrame :
		ProtocolFrame {
		
		/// <summary>
		/// "ChecksumCheck" ComParam Datenwrapper (bool)
		/// </summary>
		public readonly ComParamDataWrapper<bool> checksumCheck =
			new ComParamDataWrapper<bool>( "ChecksumCheck", true );
		/// <summary>
		/// "ChecksumGeneration" ComParam Datenwrapper (bool)
		/// </summary>
		public readonly ComParamDataWrapper<bool> checksumGeneration =
			new ComParamDataWrapper<bool>( "ChecksumGeneration", true );
		/// <summary>
		/// "HeaderFormat" ComParam Datenwrapper (<see cref="HeaderFormat"/>)
		/// </summary>
		public readonly ComParamDataWrapper<HeaderFormat> headerFormat =
			new ComParamDataWrapper<HeaderFormat>( "HeaderFormat", HeaderFormat.THREE_BYTE_HEADER );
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
		/// "Kwp2000" Telegramm-Rahmen gemäß der aktuellen Protokollkonfiguration.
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
			outLength = inLength;
			int headerLength = 0;
			int maxDataLength = -1;
			switch( headerFormat.V ) {
				case Kwp2000_PFrame.HeaderFormat.ONE_BYTE_HEADER :
					headerLength = 1;
					maxDataLength = 0x3F;
					break;
				case Kwp2000_PFrame.HeaderFormat.TWO_BYTE_HEADER :
					headerLength = 2;
					maxDataLength = 0xFF;
					break;
				case Kwp2000_PFrame.HeaderFormat.THREE_BYTE_HEADER :
					headerLength = 3;
					maxDataLength = 0x3F;
					break;
				case Kwp2000_PFrame.HeaderFormat.FOUR_BYTE_HEADER :
					headerLength = 4;
					maxDataLength = 0xFF;
					break;
				case Kwp2000_PFrame.HeaderFormat.RAW_HEADER :
					break;
				default :
					return "Nicht unterstützes HeaderFormat (" + headerFormat.WorkValueString + ")";
			}
			outLength += headerLength;
			if( checksumGeneration.V ) {
				outLength += 1;
			}
			if( maxDataLength >= 0 && inLength > maxDataLength ) {
				return "Nachricht ist zu lang (" + inLength + ":" + maxDataLength + ")";
			}
			if( createOutput ) {
				output = new byte[outLength];
			}
			Array.Copy( input, inIndex, output, outIndex + headerLength, inLength );
			
			// Header
			switch( headerFormat.V ) {
				case Kwp2000_PFrame.HeaderFormat.ONE_BYTE_HEADER :
					output[outIndex] = (byte)( 0x00 | ( inLength & 0x3F ) );
					break;
				case Kwp2000_PFrame.HeaderFormat.TWO_BYTE_HEADER :
					output[outIndex] = 0x00;
					output[outIndex + 1] = (byte)( inLength & 0xFF );
					break;
				case Kwp2000_PFrame.HeaderFormat.THREE_BYTE_HEADER :
					output[outIndex] = (byte)( 0x80 | ( inLength & 0x3F ) );
					output[outIndex + 1] = targetAddress.V;
					output[outIndex + 2] = sourceAddress.V;
					break;
				case Kwp2000_PFrame.HeaderFormat.FOUR_BYTE_HEADER :
					output[outIndex] = 0x80;
					output[outIndex + 1] = targetAddress.V;
					output[outIndex + 2] = sourceAddress.V;
					output[outIndex + 3] = (byte)( inLength & 0xFF );
					break;
				case Kwp2000_PFrame.HeaderFormat.RAW_HEADER :
					break;
				default :
					return "Nicht unterstützes HeaderFormat (" + headerFormat.WorkValueString + ")";
			}
			
			// Checksumme
			if( checksumGeneration.V ) {
				byte checksum = Coder.Checksum_Sum8( output, outIndex, outLength - 1, 0, false, false );
				output[outIndex + outLength - 1] = checksum;
			}
			outPacketSize = outLength;
			return null;
		}
		/// <summary>
		/// Entpackt den angegebenen Antworttelegrammdatensatz aus einem
		/// "Kwp2000" Telegramm-Rahmen gemäß der aktuellen Protokollkonfiguration.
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
			outLength = inLength;
			int headerLength = 0;
			
			// Checksumme
			if( checksumCheck.V ) {
				outLength -= 1;
				byte receivedChecksum = input[inIndex + inLength - 1];
				byte calculatedChecksum = Coder.Checksum_Sum8( input, inIndex, inLength - 1, 0, false, false );
				if( receivedChecksum != calculatedChecksum ) {
					msg = string.Format( "ungültige Checksumme ({0:X2}h:{1:X2}h)", receivedChecksum, calculatedChecksum );
					return TelegramCheckResult.ERROR;
				}
			}
			
			// Header
			int lengthValue = -1;
			switch( headerFormat.V ) {
				case Kwp2000_PFrame.HeaderFormat.ONE_BYTE_HEADER :
				case Kwp2000_PFrame.HeaderFormat.TWO_BYTE_HEADER :
					if( ( input[inIndex] & 0xC0 ) != 0x00 ) {
						msg = string.Format( "ungültiger AddressMode ({0}:{1})", input[inIndex] & 0xC0, 0x00 );
						return TelegramCheckResult.ERROR;
					}
					outLength -= 1;
					headerLength += 1;
					if( outLength <= 0 ) {
						msg = "Eingabe zu kurz für HeaderFormat (" + headerFormat.WorkValueString + ")";
						return TelegramCheckResult.ERROR;
					}
					lengthValue = input[inIndex] & 0x3F;
					if( lengthValue == 0 ) {
						// Länge im zusätzlichen Längenbyte
						outLength -= 1;
						headerLength += 1;
						if( outLength <= 0 ) {
							msg = "Eingabe zu kurz für HeaderFormat (" + headerFormat.WorkValueString + ")";
							return TelegramCheckResult.ERROR;
						}
						lengthValue = input[inIndex + 1];
					}
					break;
				case Kwp2000_PFrame.HeaderFormat.THREE_BYTE_HEADER :
				case Kwp2000_PFrame.HeaderFormat.FOUR_BYTE_HEADER :
					if( ( input[inIndex] & 0xC0 ) != 0x80 ) {
						msg = string.Format( "ungültiger AddressMode ({0}:{1})", input[inIndex] & 0xC0, 0x80 );
						return TelegramCheckResult.ERROR;
					}
					outLength -= 3;
					headerLength += 3;
					if( outLength <= 0 ) {
						msg = "Eingabe zu kurz für HeaderFormat (" + headerFormat.WorkValueString + ")";
						return TelegramCheckResult.ERROR;
					}
					lengthValue = input[inIndex] & 0x3F;
					if( lengthValue == 0 ) {
						// Länge im zusätzlichen Längenbyte
						outLength -= 1;
						headerLength += 1;
						if( outLength <= 0 ) {
							msg = "Eingabe zu kurz für HeaderFormat (" + headerFormat.WorkValueString + ")";
							return TelegramCheckResult.ERROR;
						}
						lengthValue = input[inIndex + 3];
					}
					if( incommingTargetAddressFilter.V && input[inIndex + 1] != sourceAddress.V ) {
						ignoreMsg = string.Format( "ungültige TargetAddress ({0:X2}h:{1:X2}h)", input[inIndex + 1], sourceAddress.V );
					}
					if( incommingSourceAddressFilter.V && input[inIndex + 2] != targetAddress.V ) {
						ignoreMsg = string.Format( "ungültige SourceAddress ({0:X2}h:{1:X2}h)", input[inIndex + 2], targetAddress.V );
					}
					break;
				case Kwp2000_PFrame.HeaderFormat.RAW_HEADER :
					break;
				default :
					msg = "Unbekanntes HeaderFormat (" + headerFormat.WorkValueString + ")";
					return TelegramCheckResult.ERROR;
			}
			
			if( lengthValue >= 0 && lengthValue != outLength ) {
				msg = string.Format( "ungültige Antwortlänge (inkl. Frame) ({0}:{1})", outLength, lengthValue );
				return TelegramCheckResult.ERROR;
			}
			if( !checkOnly ) {
				if( createOutput ) {
					output = new byte[outLength];
				}
				Array.Copy( input, inIndex + headerLength, output, outIndex, outLength );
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
			int checkLen = this.checksumCheck.V ? 1 : 0;
			switch( this.headerFormat.V ) {
				case Kwp2000_PFrame.HeaderFormat.RAW_HEADER :
					// keine Angaben zur Länge möglich!
					return null;
				case Kwp2000_PFrame.HeaderFormat.ONE_BYTE_HEADER :
					return new SimpleLengthTelegramReceiveAssistant.DynamicLengthInfo(
							//  ...................[Bereich der Längenangabe].[Wert dieses Bereichs  |]
					               0, new byte[] {                      0x3F }  , (1 + checkLen)     );
				case Kwp2000_PFrame.HeaderFormat.TWO_BYTE_HEADER :
					return new SimpleLengthTelegramReceiveAssistant.DynamicLengthInfo(
							//  ...................[Bereich der Längenangabe     ].[Wert dieses Bereichs  |    ]
					               1, new byte[] {                      0xFF }  , (2 + checkLen) );
				case Kwp2000_PFrame.HeaderFormat.THREE_BYTE_HEADER :
					return new SimpleLengthTelegramReceiveAssistant.DynamicLengthInfo(
							//  ...................[Bereich der Längenangabe].[Wert dieses Bereichs  |]
					               0, new byte[] {                      0x3F }  , (3 + checkLen)     );
				case Kwp2000_PFrame.HeaderFormat.FOUR_BYTE_HEADER :
					return new SimpleLengthTelegramReceiveAssistant.DynamicLengthInfo(
							//  ...................[Bereich der Längenangabe     ].[Wert dieses Bereichs  |    ]
					               3, new byte[] {                      0xFF }  , (4 + checkLen) );
			}
			return null;
		}
		#endregion
		
		#region Enumerationen
		/// <summary>
		/// Aufzählung der möglichen Header für die Kwp2000 Protokollrahmen
		/// </summary>
		public enum HeaderFormat {
			/// <summary>
			/// gibt an, dass ein Header ohne Adressen genutzt
			/// und im Formatbyte die Nutzlänge gespeichert ist
			/// </summary>
			ONE_BYTE_HEADER = 1,
			/// <summary>
			/// gibt an, dass ein Header ohne Adressen genutzt
			/// und in einem zusätzlichen Byte die Nutzlänge gespeichert ist
			/// </summary>
			TWO_BYTE_HEADER = 2,
			/// <summary>
			/// gibt an, dass ein Header mit Adressen genutzt
			/// und im Formatbyte die Nutzlänge gespeichert ist
			/// </summary>
			THREE_BYTE_HEADER = 3,
			/// <summary>
			/// gibt an, dass ein Header mit Adressen genutzt
			/// und in einem zusätzlichen Byte die Nutzlänge gespeichert ist
			/// </summary>
			FOUR_BYTE_HEADER = 4,
			/// <summary>
			/// gibt an, dass das Telegramm genutzt wird wie es kommt / geht
			/// </summary>
			RAW_HEADER = 5
		}
		#endregion
	}
}
