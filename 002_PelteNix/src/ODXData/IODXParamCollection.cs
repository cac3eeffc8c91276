/*
 * Exposes an ODXParam collection and a call that finishes their construction.
 */
using PelteNix.ODXData;

namespace PelteNix.ODXData 
{
    public interface IODXParamCollection
    {
        ODXGenericCollection<ODXParam> OdxParams { get; }
        void finishConstructionOfAllOdxParams();
    }
}
