/*
 * Holds the state behind the diagnostic layer tree: the ODX layer container, the node collection
 * shown in the tree and the name of the current layer. Each one raises PropertyChanged through the
 * base class when assigned.
 */
using Business.Entities;
using PelteNix.ODXData;

namespace UIControls
{
    /// <summary>
    /// ViewModel der Treeview
    /// </summary>
    public class DiagnosticLayerTreeViewModel :PropertyChangedEvent, IDiagnosticLayerTreeViewModel
    {
        private ODXDiagLayerContainer _diagLayerContainer;
        private BaseTreeNodeCollection _diagTreeNodeCollection;
        string _currentDiagnosticLayer;

        /// <summary>
        /// Setzt oder liefert den DiagLayerContainer
        /// </summary>
        public ODXDiagLayerContainer DiagLayerContainer
        {
            get
            {
                return _diagLayerContainer;
            }
            set
            {
                _diagLayerContainer = value;
                // Setting the container to null also empties the node collection, so
                // DiagTreeNodeCollection must be assigned before that happens; when it wraps the
                // tree's own nodes, this clears the visible tree.
                if (value == null)
                {
                    DiagTreeNodeCollection.Clear();
                }
                OnPropertyChanged(PropertyNames.DiagLayerContainer);
            }
        }

        /// <summary>
        /// Setzt oder liefert die DiagTreeNodeCollection
        /// </summary>
        public BaseTreeNodeCollection DiagTreeNodeCollection
        {
            get
            {
                return _diagTreeNodeCollection;
            }

            set
            {
                _diagTreeNodeCollection = value;
                OnPropertyChanged(PropertyNames.diagtreenodecollection);
            }
        }

        /// <summary>
        /// Setzt oder liefert die akutelle Diagnoseebene
        /// </summary>
        public string CurrentDiagnosticLayer
        {
            get
            {
                return _currentDiagnosticLayer;
            }
            set
            {
                _currentDiagnosticLayer = value;
                OnPropertyChanged(PropertyNames.CurrentDiagnosticLayer);
            }
        }
      
    }
}
