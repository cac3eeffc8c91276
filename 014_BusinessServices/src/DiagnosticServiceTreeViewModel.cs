namespace Business.Services
{
	using System.Collections.Generic;
	using Business.Entities;
	using Business.Services.Link;


	/// <summary>
	/// Model of the DiagnosticServiceTreeView
	/// </summary>
	[System.Serializable]
	public class DiagnosticServiceTreeViewModel : PropertyChangedEvent, IDiagnosticServiceTreeViewModel
	{
		DiagnosticService _highlightedService;

		/// <summary>
		/// holds the Conformance statistical evaluation.
		/// </summary>
		public IDiagnosticServiceTreeViewModelStatistics Statistics
		{
			get
			{
				return GetStatistics();
			}
		}

		/// <summary>
		/// holds the highlighted DiagnosticService.
		/// </summary>
		public DiagnosticService HighlightedService
		{
			get
			{
				return _highlightedService;
			}
			set
			{
				_highlightedService = value;
			}
		}

		/// <summary>
		/// holds the TestSequenceItems.
		/// </summary>
		public List<ITestSequenceItem> ListOfTestSequenceItems
		{
			get
			{
				return _listOfTestSequenceItems;
			}
			set
			{
				_listOfTestSequenceItems = value;
			}
		}

		/// <summary>
		/// holds the DiagnosticServices.
		/// </summary>
		public List<DiagnosticService> ListOfDiagnosticServices
		{
			get
			{
				return _listOfDiagnosticServices;
			}
			set
			{
				_listOfDiagnosticServices = value;
				OnPropertyChanged(PropertyNames.ListOfDiagnosticServices);
			}
		}

		/// <summary>
		/// Creates an new DiagnosticService element.
		/// </summary>
		public DiagnosticService CreateDiagnosticService(string name)
		{
			DiagnosticService diagnosticService = new DiagnosticService();
			diagnosticService.Timeout = 500;
			diagnosticService.Name = name + "_" + System.DateTime.Now.ToString() + "." + System.DateTime.Now.Millisecond.ToString();

			diagnosticService.ListOfDiagnosticServices = ListOfDiagnosticServices;

			return diagnosticService;
		}

		/// <summary>
		/// adds a TestSequenceItem to the Test Sequene.
		/// </summary>
		/// <param name="testSequenceItem">TestSequenceItem to be added.</param>
		public ITestSequenceItem AddTestSequenceItem(ITestSequenceItem testSequenceItem)
		{
			ListOfTestSequenceItems.Add(testSequenceItem);
			return testSequenceItem;
		}

		/// <summary>
		/// initiates the Conformacne Evaluation of all DiagnostiService elements.
		/// </summary>
		public int InitiateConformanceChecking()
		{
			foreach (DiagnosticService diagnosticService in _listOfDiagnosticServices)
			{
				diagnosticService.PerformConformanceCheck();
			}
			return _listOfDiagnosticServices.Count;
		}

		/// <summary>
		/// adds a new DiagnosticService element.
		/// </summary>
		/// <param name="diagnosticService">DiagnosticService element.</param>
		/// <param name="index">index of the DiagnosticService element.</param>
		public void AddDiagnosticService(DiagnosticService diagnosticService, int index)
		{
			if (index > ListOfDiagnosticServices.Count)
			{
				ListOfDiagnosticServices.Add(diagnosticService);
			}
			else
			{
				ListOfDiagnosticServices.Insert(index, diagnosticService);
			}
			diagnosticService.PropertyChanged += new System.EventHandler<PropertyChangedEventArgsEnum>(BaseServiceOdxDatabaseConformancyChecker.GetBaseServiceOdxDatabaseConformancyChecker().ConformanceDirty);
			diagnosticService.PropertyChanged += OnStatisticalEvaluationRequired;
			diagnosticService.ConnectConformanceEvent();
			OnPropertyChanged(PropertyNames.ListOfDiagnosticServices);
			OnPropertyChanged(PropertyNames.Statistics);
		}

		/// <summary>
		/// returns the statistical evaluation.
		/// </summary>
		/// <returns></returns>
		private IDiagnosticServiceTreeViewModelStatistics GetStatistics()
		{
			int conformantDiagnosticServices = 0;
			int nonConformantDiagnosticServices = 0;
			int conformantRequests = 0;
			int nonConformantRequests = 0;
			int conformantResponses = 0;
			int nonConformantResponses = 0;

			foreach (DiagnosticService diagnosticService in _listOfDiagnosticServices)
			{
				int thisConformantRequests = diagnosticService.ConformantRequests;
				int thisNonConformantRequests = diagnosticService.NonConformantRequests;
				int thisConformantResponses = diagnosticService.ConformantPositiveResponses + diagnosticService.ConformantNegativeResponses + diagnosticService.ConformantGlobalNegativeResponses;
				int thisNonConformantResponses = diagnosticService.NonConformantPositiveResponses + diagnosticService.NonConformantNegativeResponses + diagnosticService.NonConformantGlobalNegativeResponses;

				if ((thisNonConformantRequests + thisNonConformantResponses) == 0)
				{
					conformantDiagnosticServices++;
				}
				else
				{
					nonConformantDiagnosticServices++;
				}

				conformantRequests += thisConformantRequests;
				nonConformantRequests += thisNonConformantRequests;
				conformantResponses += thisConformantResponses;
				nonConformantResponses += thisNonConformantResponses;
			}

			return new DiagnosticServiceTreeViewModelStatistics(conformantDiagnosticServices, nonConformantDiagnosticServices,conformantRequests, nonConformantRequests, conformantResponses, nonConformantResponses);
		}

		/// <summary>
		/// handles the statistical evaluation events.
		/// </summary>
		public void OnStatisticalEvaluationRequired(object sender, PropertyChangedEventArgsEnum e)
		{
			PropertyNames propertyEnumName = e.PropertyEnumName;
			if (propertyEnumName == PropertyNames.Statistics)
			{
				OnPropertyChanged(PropertyNames.Statistics, this);
			}
		}

		/// <summary>
		/// adds a DiagnosticService.
		/// </summary>
		/// <param name="diagnosticService">DiagnosticService to be added.</param>
		public void AddDiagnosticService(DiagnosticService diagnosticService)
		{
			AddDiagnosticService(diagnosticService, ListOfDiagnosticServices.Count);
		}

		/// <summary>
		/// adds a new DiagnosticService element.
		/// </summary>
		/// <param name="name">Name of the DiagnosticService element.</param>
		/// <param name="index">index of the DiagnosticService element.</param>
		/// <returns>The new DiagnosticService element.</returns>
		public DiagnosticService AddDiagnosticService(string name, int index)
		{
			DiagnosticService diagnosticService = CreateDiagnosticService(name);
			AddDiagnosticService(diagnosticService, index);

			return diagnosticService;
		}

		/// <summary>
		/// adds a new DiagnosticService element.
		/// </summary>
		/// <param name="name">Name of the DiagnosticService element.</param>
		/// <returns>The new DiagnosticService element.</returns>
		public DiagnosticService AddDiagnosticService(string name)
		{
			return AddDiagnosticService(name, ListOfDiagnosticServices.Count);
		}

		/// <summary>
		/// removes the SenderService elements linked to a DiagnosticService.
		/// </summary>
		/// <param name="testItem">the TestSequenceItem to be searched.</param>
		/// <param name="diagnosticService">the DiagnosticService.</param>
		private void RemoveTestItemsAssociatedToDiagnosticService(ITestSequenceItem testItem, DiagnosticService diagnosticService)
		{
			if (testItem.IsLogical)
			{
				for (int i = testItem.Items.Count - 1; i >= 0; i--)
				{
					ITestSequenceItem currentTestItem = testItem.Items[i];
					if (currentTestItem.IsLogical)
					{
						RemoveTestItemsAssociatedToDiagnosticService(currentTestItem, diagnosticService);
					}
					else
					{
						if ((currentTestItem is SenderService) && ((currentTestItem as SenderService).Service == diagnosticService))
						{
							testItem.Items.RemoveAt(i);
						}
					}
				}
			}
		}

		/// <summary>
		/// removes the TestSequenceItems linked to a diagnosticService.
		/// </summary>
		/// <param name="diagnosticService">DiagnosticService.</param>
		public void RemoveTestSequenceItemsAssociatedToDiagnosticService(DiagnosticService diagnosticService)
		{
			for (int i = ListOfTestSequenceItems.Count - 1; i >= 0; i--)
			{
				ITestSequenceItem testItem = ListOfTestSequenceItems[i];
				if ((testItem is SenderService) && ((testItem as SenderService).Service == diagnosticService))
				{
					ListOfTestSequenceItems.RemoveAt(i);
				}
				else
				{
					RemoveTestItemsAssociatedToDiagnosticService(testItem, diagnosticService);
				}
			}
		}

		/// <summary>
		/// test if a element is linked in a TestSequenceItem.
		/// </summary>
		/// <param name="testItem">TestSequenceItem.</param>
		/// <param name="diagnosticService">element looking for.</param>
		/// <returns>is the element linked?</returns>
		private bool IsDiagnosticServiceLinked(ITestSequenceItem testItem, DiagnosticService diagnosticService)
		{
			bool isLinked = false;
			if (testItem.IsLogical)
			{
				foreach (ITestSequenceItem item in testItem.Items)
				{
					isLinked = IsDiagnosticServiceLinked(item, diagnosticService);
					if (isLinked) { break; }
				}
			}
			else
			{
				if (testItem is SenderService)
				{
					isLinked |= (testItem as SenderService).Service == diagnosticService;
				}
			}
			return isLinked;
		}

		/// <summary>
		/// test if a DiagnosticService is used in the Test Sequece.
		/// </summary>
		/// <param name="diagnosticService">DiagnosticService.</param>
		public bool IsDiagnosticServiceUsedInTestSequence(DiagnosticService diagnosticService)
		{
			bool isUsed = false;
			foreach (ITestSequenceItem testItem in ListOfTestSequenceItems)
			{
				if (IsDiagnosticServiceLinked(testItem, diagnosticService))
				{
					isUsed = true;
					break;
				}
			}
			return isUsed;
		}

		/// <summary>
		/// removes a DiagnosticService.
		/// </summary>
		/// <param name="diagnosticService">DiagnosticService to be removed.</param>
		public void RemoveDiagnosticService(DiagnosticService diagnosticService)
		{
			ListOfDiagnosticServices.Remove(diagnosticService);
			diagnosticService.PropertyChanged -= new System.EventHandler<PropertyChangedEventArgsEnum>(BaseServiceOdxDatabaseConformancyChecker.GetBaseServiceOdxDatabaseConformancyChecker().ConformanceDirty);
			diagnosticService.PropertyChanged -= OnStatisticalEvaluationRequired;
			OnPropertyChanged(PropertyNames.ListOfDiagnosticServices);
			OnPropertyChanged(PropertyNames.Statistics);
		}

		/// <summary>
		/// removes all TestSequences.
		/// </summary>
		public void ClearListOfTestSequences()
		{
			ListOfTestSequenceItems.Clear();
		}

		/// <summary>
		/// removes all DiagnosticService elements.
		/// </summary>
		public void ClearListOfDiagnosticServices()
		{
			foreach (DiagnosticService diagnosticService in ListOfDiagnosticServices)
			{
				diagnosticService.PropertyChanged -= new System.EventHandler<PropertyChangedEventArgsEnum>(BaseServiceOdxDatabaseConformancyChecker.GetBaseServiceOdxDatabaseConformancyChecker().ConformanceDirty);
				diagnosticService.PropertyChanged -= OnStatisticalEvaluationRequired;
			}
			ListOfDiagnosticServices.Clear();
			OnPropertyChanged(PropertyNames.ListOfDiagnosticServices);
			OnPropertyChanged(PropertyNames.Statistics);
		}

		private bool _showNames = false;
		public bool ShowNames
		{
			get
			{
				return _showNames;
			}
			set
			{
				_showNames = value;
				OnPropertyChanged(PropertyNames.ShowNames);
			}
		}

		private bool _showODXTest = true;
		public bool ShowODXTest
		{
			get
			{
				return _showODXTest;
			}
			set
			{
				_showODXTest = value;
				OnPropertyChanged(PropertyNames.ShowODXTest);
			}
		}

		private bool _showColumns = false;
		public bool ShowColumns
		{
			get
			{
				return _showColumns;
			}
			set
			{
				_showColumns = value;
				OnPropertyChanged(PropertyNames.ShowColumns);
			}
		}

		/// <summary>
		/// updates the diagnostic address bytes.
		/// </summary>
		/// <param name="requestAddress">Carrier-ID of the Client-Diagnostic address.</param>
		/// <param name="responseAddress">Carrier-ID of the Server-Diagnostic address.</param>
		public void UpdateAddressBytes(byte requestAddress, byte responseAddress)
		{
			UpdateAddressBytes(ListOfDiagnosticServices, requestAddress, responseAddress);
			OnPropertyChanged(PropertyNames.ListOfDiagnosticServices);
		}

		/// <summary>
		/// updates the diagnostic address bytes.
		/// </summary>
		/// <param name="requestAddress">Carrier-ID of the Client-Diagnostic address.</param>
		/// <param name="responseAddress">Carrier-ID of the Server-Diagnostic address.</param>
		private void UpdateAddressBytes(List<DiagnosticService> listOfDiagnosticServices, byte requestAddress, byte responseAddress)
		{
			foreach (DiagnosticService diagnosticService in listOfDiagnosticServices)
			{
				UpdateAddressBytes(diagnosticService.ListOfGlobalNAKResponses, requestAddress, responseAddress);
				UpdateAddressBytes(diagnosticService.ListOfNAKResponses, requestAddress, responseAddress);
				UpdateAddressBytes(diagnosticService.ListOfPositiveResponses, requestAddress, responseAddress);
				UpdateAddressBytes(diagnosticService.ListOfRequests, requestAddress, responseAddress);
			}
		}

		/// <summary>
		/// updates the diagnostic address bytes.
		/// </summary>
		/// <param name="requestAddress">Carrier-ID of the Client-Diagnostic address.</param>
		/// <param name="responseAddress">Carrier-ID of the Server-Diagnostic address.</param>
		private void UpdateAddressBytes(List<BaseService> listOfBaseServices, byte requestAddress, byte responseAddress)
		{
			foreach (BaseService baseService in listOfBaseServices)
			{
				switch (baseService.Type)
				{
					case PelteNix.ODXData.RequestResponseType.C1Request:
						{
							baseService.DatabyteSourceTarget = requestAddress;
							break;
						}
					case PelteNix.ODXData.RequestResponseType.C1Response:
					case PelteNix.ODXData.RequestResponseType.C1Response_NR:
					case PelteNix.ODXData.RequestResponseType.C1Request_R:
						{
							baseService.DatabyteSourceTarget = responseAddress;
							break;
						}
				}
				baseService.MessagePDU = baseService.MessagePDUCalculate;
			}
		}

		/// <summary>
		/// TestSequenceItems
		/// </summary>
		List<ITestSequenceItem> _listOfTestSequenceItems = new List<ITestSequenceItem>();
		/// <summary>
		/// DiagnosticService elements
		/// </summary>
		List<DiagnosticService> _listOfDiagnosticServices = new List<DiagnosticService>();
	}
}
