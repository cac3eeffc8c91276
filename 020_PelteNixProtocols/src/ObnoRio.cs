using System;
using AS.Logging;
using PelteNix.Drivers;
using PelteNix.Protocols;
using PelteNix.Protocols.Frames;
using PelteNix.ODXData;


namespace PelteNix.Protocols
{
   public class ObnoRio_Protocol: SimpleKLine_Protocol
   {
      //---------------------------------------------------------------------------------------------------
      public ObnoRio_Protocol(AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, String deviceCode):
         base(msgMgr, diagLayer, deviceCode) 
      {
        //Fill params with default values, if not defined in DB
        ap_ReceiveBuffer_AutomClear.setWorkValue_ifNotInDB(true);
        ap_TesterPresentHandling.setWorkValue_ifNotInDB(true);
        ap_TimeTesterPresent.setWorkValue_ifNotInDB(150);
        ap_TesterPresentMaxErrors.setWorkValue_ifNotInDB(1);
        ap_TesterPresentStrictTimeHandling.setWorkValue_ifNotInDB(false);

        klbp_Baudrate.setWorkValue_ifNotInDB(2400);
        klbp_DataBits.setWorkValue_ifNotInDB(8);
        klbp_Parity.setWorkValue_ifNotInDB('N');
        klbp_StopBits.setWorkValue_ifNotInDB(1);
        klbp_T2.setWorkValue_ifNotInDB(500);
        klbp_T3.setWorkValue_ifNotInDB(0);
        klbp_TesterPresentMessage.setWorkValue_ifNotInDB(new byte[] { (byte)13 });
        klbp_TesterPresentResponse.setWorkValue_ifNotInDB(new byte[] { 0xD0, 0x00, 0x00, 0x00, 0x00 });
        klbp_TesterPresentResponseMask.setWorkValue_ifNotInDB(new byte[] { 0xFF, 0x00, 0x00, 0x00, 0x00, 0x00 });
        klbp_WakeUpHandling.setWorkValue_ifNotInDB(false);

        sklp_NoHeader.setWorkValue_ifNotInDB(true);
        sklp_NoChecksum.setWorkValue_ifNotInDB(true);
        sklp_AddressFormat.setWorkValue_ifNotInDB(SimpleKLine_PFrame.AddressFormat.Physical);
        sklp_HeaderLengthType.setWorkValue_ifNotInDB(SimpleKLine_PFrame.HeaderLengthType.SingleByteHeader);
        sklp_ChecksumType.setWorkValue_ifNotInDB(SimpleKLine_PFrame.ChecksumType.NoChecksum);
        sklp_InitDiagSessionRequest.setWorkValue_ifNotInDB(new byte[] { (byte)0x00, (byte)0xFF, (byte)0x00, (byte)0xFF, (byte)0xF0 });
        sklp_InitDiagSessionResponse.setWorkValue_ifNotInDB(new byte[] { (byte)0x0F });


       //Overlaying protocols must not run these methods!, because they not override the controlling the driver,
       //so only base protocol implementation should instanciate + configure the driver
       if (this.GetType() == typeof(ObnoRio_Protocol))
       {
        //Driver erzeugen und konfigurieren
        configureDriver();

        //log all param values
        logValuesOfAllComParams();
       }
      }





      //---------------------------------------------------------------------------------------------------
      ///<summary>
      ///Initialisiert den Treiber (KlineDirect, KWP2000,...) und übergebt die ermittelten Parameter aus den
      ///ComParameteren an den Treiber.
      ///</summary>
      //---------------------------------------------------------------------------------------------------
      protected override void configureDriver()
      {
        //Call the method from the overlaied protocol class
        base.configureDriver();

        //call my configuration method
        configureDriver_ThisProtocol();
      }

      


      //---------------------------------------------------------------------------------------------------
      private void configureDriver_ThisProtocol()
      {
         if (kLineDriver is KLineDirect_Driver)
         {
           KLineDirect_Driver kd = (KLineDirect_Driver)kLineDriver;
            kd.DriverReceiveDelay.V = Math.Min(kd.DriverReceiveDelay.V, 100);
         }
      }

    } //Ende Klasse

} //EOF namespace
