/*
 * A typed list of request or response entries that counts conformant entries and can step its
 * active entry round-robin. The constructor stores the type and a display name, which ToString
 * shows together with the count. Setting IsIntervall to true snapshots each entry's IsActive and
 * leaves a single active entry; setting it to false writes the snapshot back. IntervallServices
 * then advances activation. ConnectConformanceEvent requires ParentDiagnosticService to be set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelteNix.ODXData;

namespace Business.Entities {

    [Serializable]
    public class ListOfBaseServices : List<BaseService> {

        public ListOfBaseServices(RequestResponseType type) {

            _saveActiveServices = new Dictionary<BaseService, bool>();

            Type = type;

            switch (type) {
                case RequestResponseType.GlobalNegativResponse:
                    Name = "Globale Negative Response";
                    break;
                case RequestResponseType.NegativResponse:
                    Name = "Negative Response";
                    break;
                case RequestResponseType.PositiveResponse:
                    Name = "Positive Response";
                    break;
                case RequestResponseType.Request:
                    Name = "Request";
                    break;
                default:
                    return;
            }

        }

        public int ConformantSubItems {
            get { return this.Count(p => p.OdxConformant); }
        }

        public int NonConformantSubItems {
            get { return this.Count(p => p.OdxConformant == false); }
        }

        public void ConnectConformanceEvent() {

            foreach (var item in this) {
                item.PropertyChanged += _parentDiagnosticService.ConformanceDirty;
                item.ConnectConformanceEvent();
            }

        }

        private DiagnosticService _parentDiagnosticService;

        public DiagnosticService ParentDiagnosticService {
            get { return (_parentDiagnosticService); }
            set { _parentDiagnosticService = value; }
        }

        private readonly Dictionary<BaseService, bool> _saveActiveServices;
        private bool _isIntervall;

        /// <summary>
        /// On enable with a non-empty list, records every entry's state, clears every active
        /// entry, then switches on one entry whose recorded state was true and returns with the
        /// snapshot kept. On disable, writes each recorded state back onto its entry and empties
        /// the snapshot. Enabling twice without a disable in between throws ArgumentException,
        /// because the keys are still stored, so calls must alternate.
        /// </summary>
        private void SetIntervallForActiveServices(bool intervall) {

            if (intervall && Count != 0) {
                ForEach(o => _saveActiveServices.Add(o, o.IsActive));
                if (Find(o => o.IsActive) != null) {
                    ForEach(o => o.IsActive = false);
                }
                var ms = _saveActiveServices.GetEnumerator();
                while (ms.MoveNext())
                    if (ms.Current.Value) {
                        ms.Current.Key.IsActive = true;
                        return;
                    }
                return;
            }
            else {
                var ms = _saveActiveServices.GetEnumerator();
                while (ms.MoveNext())
                    ForEach(o => {
                        if (o == ms.Current.Key) o.IsActive = ms.Current.Value;
                    });
            }

            _saveActiveServices.Clear();

        }

        public bool IsIntervall {
            get { return _isIntervall; }
            set {
                _isIntervall = value;
                SetIntervallForActiveServices(_isIntervall);
            }
        }

        public string Name { get; set; }

        public RequestResponseType Type { get; set; }

        public override string ToString() {
            return Name + "(" + Count + ")";
        }

        /// <summary>
        /// Works only in interval mode and activates the entry after the first active one, wrapping
        /// at the end. Example with four entries: index 1 active activates index 2; index 3 active
        /// activates index 0. The previously active entry is cleared, so the next call starts
        /// from the newly active index.
        /// </summary>
        public void IntervallServices() {
            if (IsIntervall) {
                if (Find(o => o.IsActive) != null && Count != 0) {
                    int index = FindIndex(o => o.IsActive);
                    this[index].IsActive = false;
                    if ((index + 1) == Count)
                        index = 0;
                    else
                        index++;
                    this[index].IsActive = true;
                }
            }
        }

    }


}
