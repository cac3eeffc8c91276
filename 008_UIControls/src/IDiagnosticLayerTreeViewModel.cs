/*
 * The model behind the diagnostic layer tree keeps the ODX layer container, a
 * BaseTreeNodeCollection and the current layer name. All three are read/write, and it inherits
 * IPropertyChangedEvent.
 */
using Business.Entities;
using PelteNix.ODXData;

namespace UIControls
{
    public interface IDiagnosticLayerTreeViewModel : IPropertyChangedEvent
    {
        #region Properties

        ODXDiagLayerContainer DiagLayerContainer
        {
            get;
            set;
        }

        BaseTreeNodeCollection DiagTreeNodeCollection
        {
            get;
            set;
        }

        string CurrentDiagnosticLayer
        {
            get;
            set;
        }
        #endregion
    }
}
