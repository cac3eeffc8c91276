/*
 * Declares the request and response kind enum and a dual COM interface that describes a response
 * definition by ID, short name and kind.
 */
using System.Runtime.InteropServices;

namespace PelteNix.ODXData
{
    [ComVisible(true)]
    public enum RequestResponseType
    {
        REQUEST,
        POS_RESPONSE,
        NEG_RESPONSE,
        GLOBAL_NEG_RESPONSE,
        UNKNOWN,
        // Names other parts use for the same kinds
        Request = REQUEST,
        PositiveResponse = POS_RESPONSE,
        POSITIVERESPONSE = POS_RESPONSE,
        RT_Response = POS_RESPONSE,
        NegativResponse = NEG_RESPONSE,
        NegativeResponse = NEG_RESPONSE,
        NEGATIVERESPONSE = NEG_RESPONSE,
        GlobalNegativResponse = GLOBAL_NEG_RESPONSE,
        RT_Undefined = UNKNOWN,
        C1Request = REQUEST,
        C1Response = POS_RESPONSE,
        C1Response_NR = NEG_RESPONSE,
        C1Request_R = GLOBAL_NEG_RESPONSE
    }

    [Guid("CE35096B-3D25-436F-9F7B-727EA2040194")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXResponse
    {
        [DispId(101)] string ID { get; }
        [DispId(102)] string ShortName { get; }
        [DispId(103)] RequestResponseType Type { get; }
        [DispId(104)] string TypeName { get; }
        [DispId(0)] new string ToString();
    }
}
