
/*
 * Enumerates five diagnostic layer kinds, shared data through ECU variant.
 */
namespace PelteNix.ODXData
{
    public enum DiagLayerType
    {
        ECUSHAREDDATA,
        PROTOCOL,
        FUNCTIONALGROUP,
        BASEVARIANT,
        ECUVARIANT
    }
}
