using System.Runtime.InteropServices;
namespace PelteNix
{
    [ComVisible(true)]
    public enum ODXErrorKategory
    {
        OK             = 0,//OK
        UNKNOWNANSWER  = 10,//Report package is a unknwon answer
        INVALIDANSWER  = 20,//Report package is a invalid Answer ( wrong format)
        NOANSWER       = 30,//Receiving answer failed
        RECEIVING      = 40,//Receiving Questions failed
        SENDING        = 50,//Sending Comm failed.
        ARGUMENT       = 60,
        CONFIG         = 70,
        EXTERN         = 80,
        INTERN         = 90//Unknown Error
	}
}
