/*
 * Groups one diagnostic service's four message lists (requests, positive, negative and global
 * negative responses) and routes additions, removals and conformance wiring to the list that
 * matches each entry's Type. The constructor builds each list with its type and points it back at
 * this service, which ListOfBaseServices.ConnectConformanceEvent needs before it can subscribe
 * entries to ConformanceDirty. The Active... properties pick the first active request, or the
 * first active negative and then positive response, and return its PDU bytes or text. Every
 * structural change raises SimulatorTreeNode, StatisticalRefresh and DirtyConformanceState so
 * listeners can redraw and recheck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelteNix.ODXData;

namespace Business.Entities {

    /// <summary>
    /// The conformance counters forward to the matching list, so they reflect the entries'
    /// OdxConformant flags at the moment of reading and store nothing themselves.
    /// </summary>
    [Serializable]
    public class DiagnosticService : CascadedConformanceCheckingChangedEvent {

        #region Construktor

        public DiagnosticService() {

            ListOfRequests = new ListOfBaseServices(RequestResponseType.Request);
            ListOfPositiveResponses = new ListOfBaseServices(RequestResponseType.PositiveResponse);
            ListOfNAKResponses = new ListOfBaseServices(RequestResponseType.NegativResponse);
            ListOfGlobalNAKResponses = new ListOfBaseServices(RequestResponseType.GlobalNegativResponse);

            // The chained assignment gives all four lists the same parent. A list's
            // ConnectConformanceEvent dereferences that parent, so the parent must be set before
            // any list is wired.
            ListOfRequests.ParentDiagnosticService = ListOfPositiveResponses.ParentDiagnosticService = ListOfNAKResponses.ParentDiagnosticService = ListOfGlobalNAKResponses.ParentDiagnosticService = this;

        }

        #endregion

        public int ConformantRequests {
            get { return ListOfRequests.ConformantSubItems; }
        }

        public int NonConformantRequests {
            get { return ListOfRequests.NonConformantSubItems; }
        }

        public int ConformantPositiveResponses {
            get { return ListOfPositiveResponses.ConformantSubItems; }
        }

        public int NonConformantPositiveResponses {
            get { return ListOfPositiveResponses.NonConformantSubItems; }
        }

        public int ConformantNegativeResponses {
            get { return ListOfNAKResponses.ConformantSubItems; }
        }

        public int NonConformantNegativeResponses {
            get { return ListOfNAKResponses.NonConformantSubItems; }
        }

        public int ConformantGlobalNegativeResponses {
            get { return ListOfGlobalNAKResponses.ConformantSubItems; }
        }

        public int NonConformantGlobalNegativeResponses {
            get { return ListOfGlobalNAKResponses.NonConformantSubItems; }
        }

        public int Timeout { get; set; }

        public bool IsTimeoutActive { get; set; }

        private string _name;

        public string Name {
            get { return _name; }
            set {
                _name = value;
                // Passing this as the value tells tree listeners which service node to relabel.
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            }
        }

        /// <summary>
        /// Uses the first request with IsActive set. If that request has never built its
        /// MessagePDU, the PDU is computed once and cached on it, and later reads return the cache
        /// until something reassigns MessagePDU. With no active request the result is an empty
        /// array, never null.
        /// </summary>
        public byte[] ActiveRequestMessage {
            get {
                if (ListOfRequests.Find(r => r.IsActive) != null) {
                    if (ListOfRequests.Find(r => r.IsActive).MessagePDU == null) {
                        ListOfRequests.Find(r => r.IsActive).MessagePDU = ListOfRequests.Find(r => r.IsActive).MessagePDUCalculate;
                    }
                    return ListOfRequests.Find(r => r.IsActive).MessagePDU;
                }
                return new byte[0];
            }
        }

        /// <summary>
        /// Returns an empty string when no request is active; otherwise returns the request's
        /// hyphen-separated hex text, which also computes and caches a missing PDU.
        /// </summary>
        public string ActiveRequestMessageAsString {
            get {
                return ListOfRequests.Find(r => r.IsActive) != null ? ListOfRequests.Find(r => r.IsActive).MessagePDUAsString : string.Empty;
            }
        }

        public string ActiveRequestMessageAsShortString {
            get {
                return ListOfRequests.Find(r => r.IsActive) != null ? ListOfRequests.Find(r => r.IsActive).MessagePDUAsShortString : string.Empty;
            }
        }

        /// <summary>
        /// Negative responses take priority: if any NAK entry is active its PDU is returned,
        /// otherwise the first active positive response's PDU. Global negative responses are never
        /// considered. The result is null when neither list has an active entry, and a PDU that was
        /// never built is not computed here.
        /// </summary>
        public byte[] ActiveResponseMessage {
            get {
                byte[] result = null;
                if (ListOfNAKResponses.Find(r => r.IsActive) == null) {
                    if (ListOfPositiveResponses.Find(r => r.IsActive) != null) {
                        result = ListOfPositiveResponses.Find(r => r.IsActive).MessagePDU;
                    }
                }
                else {
                    result = ListOfNAKResponses.Find(r => r.IsActive).MessagePDU;
                }
                return result;
            }
        }

        /// <summary>
        /// Follows the same NAK-before-positive choice as ActiveResponseMessage but yields an empty
        /// string instead of null when nothing is active. Reading the text builds a missing PDU.
        /// </summary>
        public string ActiveResponseMessageAsString {
            get {
                if (ListOfNAKResponses.Find(r => r.IsActive) == null) {
                    if (ListOfPositiveResponses.Find(r => r.IsActive) == null) {
                        return string.Empty;
                    }
                    return ListOfPositiveResponses.Find(r => r.IsActive).MessagePDUAsString;
                }
                return ListOfNAKResponses.Find(r => r.IsActive).MessagePDUAsString;
            }
        }

        /// <summary>
        /// Makes the same choice; texts longer than 30 characters are cut and end with "...".
        /// </summary>
        public string ActiveResponseMessageAsShortString {
            get {
                if (ListOfNAKResponses.Find(r => r.IsActive) == null) {
                    if (ListOfPositiveResponses.Find(r => r.IsActive) == null) {
                        return string.Empty;
                    }
                    return ListOfPositiveResponses.Find(r => r.IsActive).MessagePDUAsShortString;
                }
                return ListOfNAKResponses.Find(r => r.IsActive).MessagePDUAsShortString;
            }
        }

        public List<DiagnosticService> ListOfDiagnosticServices { get; set; }

        public ListOfBaseServices ListOfRequests { get; set; }

        public ListOfBaseServices ListOfPositiveResponses { get; set; }

        public ListOfBaseServices ListOfNAKResponses { get; set; }

        public ListOfBaseServices ListOfGlobalNAKResponses { get; set; }

        #region Implementation of CascadedConformanceCheckingChangedEvent

        /// <summary>
        /// Cascades the subscription: each list subscribes its entries to this service's
        /// ConformanceDirty, and each entry then subscribes its own parameters. Every call adds
        /// another set of handlers.
        /// </summary>
        public override void ConnectConformanceEvent() {

            ListOfRequests.ConnectConformanceEvent();
            ListOfPositiveResponses.ConnectConformanceEvent();
            ListOfNAKResponses.ConnectConformanceEvent();
            ListOfGlobalNAKResponses.ConnectConformanceEvent();

        }

        #endregion

        /// <summary>
        /// Only raises DirtyConformanceState for this service. The check itself runs in whatever
        /// handles that notification.
        /// </summary>
        public void PerformConformanceCheck() {

            OnPropertyChanged(PropertyNames.DirtyConformanceState, this);

        }

        /// <summary>
        /// Raises SimulatorTreeNode for this service so listeners refresh its node once checking is
        /// done.
        /// </summary>
        public void ConformanceCheckingFinished() {

            OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);

        }

        /// <summary>
        /// Diese Methode fügt die UDS Nachrichten oder auch Negativ
        /// Antworten der Liste hinzu.
        /// </summary>
        /// <param name="baseService"></param>
        public void AddRequestResponse(BaseService baseService) {

            // Appends at the end: the index is the current count of the list that matches the
            // entry's Type. A Type that matches no case leaves the index at 0.
            int index = 0;

            switch (baseService.Type) {
                case RequestResponseType.Request:
                    index = ListOfRequests.Count;
                    break;
                case RequestResponseType.PositiveResponse:
                    index = ListOfPositiveResponses.Count;
                    break;
                case RequestResponseType.NegativResponse:
                    index = ListOfNAKResponses.Count;
                    break;
                case RequestResponseType.GlobalNegativResponse:
                    index = ListOfGlobalNAKResponses.Count;
                    break;
            }

            AddRequestResponse(baseService, index);

        }

        /// <summary>
        /// Inserts an entry into the list that matches its Type, subscribes it to ConformanceDirty
        /// and sets its list and parent back references.
        /// </summary>
        public void AddRequestResponse(BaseService baseService, int index) {

            baseService.PropertyChanged += ConformanceDirty;

            switch (baseService.Type) {
                case RequestResponseType.Request:
                    baseService.ListOfService = ListOfRequests;
                    // A new request is switched off when another request is already active, so
                    // adding requests never adds a second active one. The response lists get no
                    // such check.
                    if (ListOfRequests.Find(r => r.IsActive) != null) {
                        baseService.IsActive = false;
                    }
                    break;
                case RequestResponseType.PositiveResponse:
                    baseService.ListOfService = ListOfPositiveResponses;
                    break;
                case RequestResponseType.NegativResponse:
                    baseService.ListOfService = ListOfNAKResponses;
                    break;
                case RequestResponseType.GlobalNegativResponse:
                    baseService.ListOfService = ListOfGlobalNAKResponses;
                    break;
            }

            // An index past the end is clamped to Count, and any index below Count is shifted up
            // by one, so the entry lands after that position. Example with three entries: index 1
            // inserts at 2, index 3 appends at 3, index 7 is clamped to 3.
            if (baseService.ListOfService.Count != index) {
                if (baseService.ListOfService.Count < index)
                    index = baseService.ListOfService.Count;
                else
                    index++;
            }

            baseService.ListOfService.Insert(index, baseService);
            baseService.ParentDiagnosticService = this;
            OnPropertyChanged(PropertyNames.SimulatorTreeNode, baseService.ListOfService);
            OnPropertyChanged(PropertyNames.StatisticalRefresh, this);
            // The entry raises DirtyConformanceState itself, and the subscription made above
            // carries it to ConformanceDirty.
            baseService.OnPropertyChanged(PropertyNames.DirtyConformanceState, baseService);

        }

        /// <summary>
        /// Creates a RequestService for Request and a ResponseService for every other type, each
        /// with a generic name and the given Type, then inserts it at the index.
        /// </summary>
        public void AddRequestResponse(RequestResponseType type, int index) {

            if (type == RequestResponseType.Request) {
                BaseService baseService = new RequestService { ParentDiagnosticService = this, Name = "Request", Type = type };
                AddRequestResponse(baseService, index);
            }
            else {
                BaseService baseService = new ResponseService { ParentDiagnosticService = this, Name = "Response", Type = type };
                AddRequestResponse(baseService, index);
            }
        }

        /// <summary>
        /// Appends at the end. The parent is assigned later by the inserting overload.
        /// </summary>
        public void AddRequestResponse(RequestResponseType type) {

            if (type == RequestResponseType.Request) {
                BaseService baseService = new RequestService { Name = "Request", Type = type };
                AddRequestResponse(baseService);
            }
            else {
                BaseService baseService = new ResponseService { Name = "Response", Type = type };
                AddRequestResponse(baseService);
            }
        }

        /// <summary>
        /// Removes the entry from the list chosen by its Type. The entry keeps its ListOfService
        /// reference, which is passed in the tree notification so listeners know which list
        /// changed.
        /// </summary>
        public void RemoveService(BaseService baseService) {

            baseService.PropertyChanged -= ConformanceDirty;

            switch (baseService.Type) {
                case RequestResponseType.Request:
                    ListOfRequests.Remove(baseService);
                    break;
                case RequestResponseType.PositiveResponse:
                    ListOfPositiveResponses.Remove(baseService);
                    break;
                case RequestResponseType.NegativResponse:
                    ListOfNAKResponses.Remove(baseService);
                    break;
                case RequestResponseType.GlobalNegativResponse:
                    ListOfGlobalNAKResponses.Remove(baseService);
                    break;
            }

            OnPropertyChanged(PropertyNames.SimulatorTreeNode, baseService.ListOfService);
            OnPropertyChanged(PropertyNames.StatisticalRefresh, this);
            OnPropertyChanged(PropertyNames.DirtyConformanceState, this);

        }

    }

}
