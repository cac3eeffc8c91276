/*
 * Presents a list of diagnostic services as a multi-level AdvTree. Each service node holds
 * request, positive-response and negative-response list nodes, these hold message nodes, and
 * message nodes hold parameter nodes; every node keeps its model object in DataKey. Nodes are
 * built top-down by the CreateNodeFor… methods, and each creator subscribes
 * ParameterPropertyChanged on its object. A later coded-value change then flows through
 * UpdateTreeNode, which adds or removes child nodes to match the model lists, and
 * UpdateTreeNodeText, which refreshes cells and colours up to the root. User actions go the other
 * way: check boxes, drag and drop, sliders, toggles, the timeout editor and the edit dialog write
 * into the model objects, and calls from other threads are marshalled through UpdateUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelteNix.ODXData;
using Business.Entities;
using Business.MultiLanguage;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using UIControls.Properties;

namespace UIControls
{
	/// <summary>
	/// Used to show the simulator object model in a tree view.
	/// </summary>
	public partial class SimulatorTreeView : UserControl
	{
		/// <summary>
		/// Base name of the ressources for culture dependent handling.
		/// </summary>
		private const string RessourceBaseName = "UIControls.Properties.Resources";

		/// <summary>
		/// Handles the access to the ressources.
		/// </summary>
		private readonly IRessourceHandler ressourceHandler;

		/// <summary>
		/// List of diagnostic services which are diplayed in the tree view.
		/// </summary>
		private List<DiagnosticService> diagnosticServices;

		/// <summary>
		/// Currently highlighted service.
		/// </summary>
		private DiagnosticService highlightedService;

		/// <summary>
		/// Style of old highlighted service.
		/// </summary>
		private ElementStyle oldStyle;

		/// <summary>
		/// Shows if columns are visible.
		/// </summary>
		private bool showColumns;

		/// <summary>
		/// Shows if names of object model elements are visible.
		/// </summary>
		private bool showNames;

		/// <summary>
		/// Shows if ODX data col check items are visible.
		/// </summary>
		private bool showODXTest;

		/// <summary>
		/// Shows if the check handling is active.
		/// </summary>
		private bool fireEvent = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="SimulatorTreeView"/> class.
		/// </summary>
		public SimulatorTreeView()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// The handler resolves the localized column titles used by CreateColumns and
			// ShowNames. ShowNames finds the name column by that same localized string, so both
			// must read the same resource key.
			ressourceHandler = new ResourceHandler(GetType(), RessourceBaseName);
		}

		/// <summary>
		/// Conformance states of the tree items.
		/// </summary>
		private enum eConformanceState
		{
			/// <summary>
			/// The values run from best to worst. CreateElementStyleforConformanceState maps 0 and
			/// 2 to a single background colour each, and 1 to a two-colour pair of both.
			/// </summary>
			FullyConformant = 0,
			PartiallyConformant = 1,
			NotConformant = 2
		}

		/// <summary>
		/// Gets or sets a list of diagnostice services which are displayed in the tree view.
		/// </summary>
		public List<DiagnosticService> DiagnosticServices
		{
			get { return diagnosticServices; }

			set
			{
				// A null list is stored but leaves the tree as it is. Any other list is merged
				// into the existing nodes rather than rebuilding them; see UpdateServiceTreeView.
				diagnosticServices = value;
				if (value != null)
				{
					UpdateServiceTreeView(diagnosticServices);
				}
			}
		}

		/// <summary>
		/// Gets or sets the highlighted service.
		/// </summary>
		/// <value>The highlighted service.</value>
		public DiagnosticService HighlightedService
		{
			get
			{
				DiagnosticService service = null;
				// The read goes through UpdateUI, so a caller on a worker thread gets the value on
				// the UI thread. Invoke is synchronous, so the local is filled before it is
				// returned.
				MethodInvoker uiDelegate = delegate
				                             {
				                             	service = highlightedService;
				                             };
				UpdateUI(uiDelegate);
				return service;
			}

			set
			{
				MethodInvoker uiDelegate = delegate
				                             {
				                             	// Order matters: the old highlight must be undone
				                             	// while the field still names the old service,
				                             	// because UnhighlightService and UpdateHighlighted
				                             	// both find their node through this property.
				                             	UnhighlightService();
				                             	highlightedService = value;
				                             	UpdateHighlighted();
				                             };
				UpdateUI(uiDelegate);
			}
		}

		/// <summary>
		/// Gets the selected node data key as an object.
		/// </summary>
		public object SelectedNodeDataKeyObject
		{
			get
			{
				if (advTree1.SelectedNode == null)
				{
					return null;
				}
				return advTree1.SelectedNode.DataKey;
			}
		}

		/// <summary>
		/// Gets the selected node data key as an Parameter[] array
		/// Entries are in same order as in parent ListOfParameter.
		/// </summary>
		public Parameter[] SelectedNodeDataKeyObjects
		{
			get
			{
				if (advTree1.SelectedNode == null)
				{
					return null;
				}

				// The array is indexed by each node's position in SelectedNodes, so it starts out
				// in selection order before it is sorted below.
				var selectionAsParameters = new Parameter[advTree1.SelectedNodes.Count];

				foreach (var item in advTree1.SelectedNodes)
				{
					var selectedNode = item as Node;
					selectionAsParameters[advTree1.SelectedNodes.IndexOf(selectedNode)] = selectedNode.DataKey as Parameter;
				}

				// In a mixed selection, for example a parameter together with a message node, one
				// entry is null and the whole result is null.
				if (selectionAsParameters.All(p => p != null))
				{
					// Parameters are sorted by their index in their own message's ListOfParameter.
					// Selecting the parameters at positions 3 and 1 returns them in the order 1,
					// 3.
					return selectionAsParameters.OrderBy(p => p.RequestResponseService.ListOfParameter.IndexOf(p)).ToArray();
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether columns are visible or not.
		/// </summary>
		public bool ShowColumns
		{
			get { return showColumns; }

			set
			{
				// The flag is stored first so that columns created later by CreateColumns start
				// with the same visibility.
				showColumns = value;

				// BeginUpdate suspends repainting while every nested column set changes, and
				// EndUpdate repaints once.
				Cursor.Current = Cursors.WaitCursor;
				advTree1.BeginUpdate();

				MethodInvoker uiDelegate = delegate
				                             {
				                             	// HandleTreeItems walks every level, so the column
				                             	// headers shown above the children of each node
				                             	// follow the flag. The top-level columns from the
				                             	// designer are not touched.
				                             	HandleTreeItems(item => item.NodesColumnsHeaderVisible = value, advTree1.Nodes);
				                             };

				UpdateUI(uiDelegate);

				advTree1.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether names are visible or not.
		/// </summary>
		public bool ShowNames
		{
			get { return showNames; }

			set
			{
				showNames = value;

				Cursor.Current = Cursors.WaitCursor;
				advTree1.BeginUpdate();

				MethodInvoker uiDelegate = delegate
				                             {
				                             	HandleTreeItems(item =>
				                             	                 	{
				                             	                 		// Only nodes whose child column set contains a
				                             	                 		// column named by the localized IDS_NAME string are
				                             	                 		// affected. CreateColumns names each header after
				                             	                 		// its text, which is why the lookup uses that
				                             	                 		// string.
				                             	                 		if (item.NodesColumns.IndexOf(ressourceHandler.GetString("IDS_NAME")) != -1)
				                             	                 		{
				                             	                 			item.NodesColumns[ressourceHandler.GetString("IDS_NAME")].Visible = value;
				                             	                 		}
				                             	                 	}, advTree1.Nodes);
				                             };

				UpdateUI(uiDelegate);

				advTree1.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the ODX test items should be shown or not.
		/// </summary>
		public bool ShowODXTest
		{
			get { return showODXTest; }
			set
			{
				showODXTest = value;

				Cursor.Current = Cursors.WaitCursor;
				advTree1.BeginUpdate();

				MethodInvoker uiDelegate = delegate
				                             {
				                             	HandleTreeItems(item =>
				                             	                 	{
				                             	                 		// Turning the flag off clears the style of every
				                             	                 		// node. This also removes a gold highlight set by
				                             	                 		// UpdateHighlighted and the colours of list nodes.
				                             	                 		if (!value)
				                             	                 		{
				                             	                 			item.Style = null;
				                             	                 		}
				                             	                 		else if (item.DataKey is DiagnosticService)
				                             	                 		{
				                             	                 			if (value) 
				                             	                 				item.Style = CreateElementStyleforConformanceState(GetConformanceState((DiagnosticService) item.DataKey));
				                             	                 		}
				                             	                 		else if (item.DataKey is BaseService)
				                             	                 		{
				                             	                 			if (value)
				                             	                 				item.Style = CreateElementStyleforConformanceState(GetConformanceState((BaseService) item.DataKey));
				                             	                 		}
				                             	                 	}, advTree1.Nodes);
				                             };

				UpdateUI(uiDelegate);


				advTree1.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Event that gets fired when a frequent operation should be started
		/// like slider track changed.
		/// </summary>
		public event EventHandler FrequentOperationStarted;

		/// <summary>
		/// Event that gets fired when a frequent operation should be stopped
		/// like slider track changed.
		/// </summary>
		public event EventHandler FrequentOperationStopped;

		/// <summary>
		/// Event that gets fired if the user clicks on a node.
		/// </summary>
		public event EventHandler<EventArgs> NodeClick;

		/// <summary>
		/// Event that gets fired when a key is released.
		/// </summary>
		public event EventHandler<KeyEventArgs> KeyUp;

		/// <summary>
		/// Event that gets fired when a mouse key is pressed.
		/// </summary>
		public event EventHandler<MouseEventArgs> MouseDown;

		/// <summary>
		/// The node click event (control interface).
		/// </summary>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		public void OnNodeClick(EventArgs e)
		{
			// AdvTree1SelectionChanged raises this event, so subscribers see every selection
			// change, including ones made in code or by keyboard.
			if (NodeClick != null)
			{
				NodeClick(this, e);
			}
		}

		/// <summary>
		/// Updates the service tree view.
		/// </summary>
		/// <param name="list">
		/// The list of services.
		/// </param>
		public void UpdateServiceTreeView(List<DiagnosticService> list)
		{
			// Merges the list into the top-level nodes instead of rebuilding them. When the list
			// is shorter than the node count, nodes are removed; otherwise services without a node
			// get new nodes. Nodes are matched by their DataKey, and matched nodes are left
			// untouched.
			var sEnumerator = list.GetEnumerator();
			var nodesEnumerator = advTree1.Nodes.GetEnumerator();
			bool foundKey = false;

			if (list.Count < advTree1.Nodes.Count)
			{
				// An empty list clears all nodes at once.
				if (list.Count == 0)
				{
					advTree1.Nodes.Clear();
				}
				else
				{
					Node nodeForRemoval = null;
					// The loop stops at the first node whose service is no longer in the list, and
					// only that node is removed, so each call removes at most one node. With tree
					// [A, B, C] and list [A, C], B is removed.
					while (nodesEnumerator.MoveNext())
					{
						nodeForRemoval = nodesEnumerator.Current as Node;
						if (!list.Exists(s => nodeForRemoval != null && s == (DiagnosticService) nodeForRemoval.DataKey))
						{
							break;
						}
					}
					if (nodeForRemoval != null)
					{
						advTree1.Nodes.Remove(nodeForRemoval);
					}
				}
			}
			else
			{
				// lastIndex starts at 0. Afterwards it moves to just after the last matched or
				// inserted node, and each new node is inserted at that position, so new nodes
				// follow the order of the list.
				int lastIndex = 0;
				while (sEnumerator.MoveNext())
				{
					var i = sEnumerator.Current as DiagnosticService;
					while (nodesEnumerator.MoveNext())
					{
						var j = nodesEnumerator.Current as Node;
						if (j != null && j.DataKey.Equals(i))
						{
							lastIndex = advTree1.Nodes.IndexOf(j) + 1;
							foundKey = true;
							break;
						}
					}
					if (!foundKey)
					{
						Node n = CreateNodeForDiagnosticService(i);
						advTree1.Nodes.Insert(lastIndex, n);
						lastIndex++;

						// The new node is selected only when at least one other node already
						// existed, so the first node put into an empty tree is not selected.
						if (advTree1.Nodes.Count > 1 && n != null)
						{
							advTree1.SelectedNode = n;
						}
					}
					foundKey = false;
					// The node enumerator is recreated for each service, because the insert above
					// changes the collection and the previous scan may have stopped part-way.
					nodesEnumerator = advTree1.Nodes.GetEnumerator();
				}
			}
		}

		/// <summary>
		/// Updates the service treeview with existing data.
		/// </summary>
		public void UpdateServiceTreeviewWithExistingData()
		{
			// Refreshes the texts of existing nodes without adding or removing any: the two
			// active-message cells of each service node and the PDU text of each message node two
			// levels below it.
			var sEnumerator = DiagnosticServices.GetEnumerator();
			var nodesEnumerator = advTree1.Nodes.GetEnumerator();
			while (sEnumerator.MoveNext())
			{
				var i = sEnumerator.Current as DiagnosticService;
				// The node enumerator is reset for each service, so every search starts at the
				// first node.
				nodesEnumerator.Reset();
				while (nodesEnumerator.MoveNext())
				{
					var j = nodesEnumerator.Current as Node;
					if (j != null && j.DataKey.Equals(i))
					{
						advTree1.Nodes.IndexOf(j);
						UpdateCellsForDiagnosticService(j, i);
						foreach (Node node in j.Nodes)
						{
							foreach (Node n in node.Nodes)
							{
								// Grandchildren are message nodes whose DataKey is cast to
								// BaseService. The list node between them and the service node is
								// not updated here.
								n.Text = ((BaseService) n.DataKey).MessagePDUAsShortString;
							}
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Event handling after node collapse event of tree view.
		/// </summary>
		/// <param name="sender">
		/// sender of event.
		/// </param>
		/// <param name="e">
		/// event arguments of sender
		/// </param>
		private void advTree1_AfterCollapse(object sender, AdvTreeNodeEventArgs e)
		{
			// Collapsing a node also collapses all its descendants, so expanding it again shows
			// only one level.
			e.Node.CollapseAll();
		}

		/// <summary>
		/// Handle the after check event of tree view.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void AdvTree1AfterCheck(object sender, AdvTreeCellEventArgs e)
		{
			// fireEvent is false while sibling messages are deactivated below. Any AfterCheck
			// raised during that time is ignored, so the handler does not run inside itself.
			if (fireEvent)
			{
				if (e.Cell.Parent.DataKey is BaseService)
				{
					fireEvent = false;
					var service = e.Cell.Parent.DataKey as BaseService;
					service.IsActive = e.Cell.Checked;
					// && binds tighter than ||, so the rule covers requests and negative responses
					// always, and positive responses only in interval mode. In those cases every
					// other message in the same list is set inactive, whether the box was checked
					// or unchecked.
					if (service.Type == RequestResponseType.Request ||
					    service.Type == RequestResponseType.NegativeResponse ||
					    service.Type == RequestResponseType.PositiveResponse && service.ListOfService.IsIntervall)
					{
						foreach (BaseService s in service.ListOfService.Where(n => n != service))
						{
							s.IsActive = false;
						}
					}
					fireEvent = true;
				} 
				else if (e.Cell.Parent.DataKey is Parameter)
				{
					((Parameter) e.Cell.Parent.DataKey).IsActive = e.Cell.Checked;
				}
			}
		}

		/// <summary>
		/// Event handling of AfterNodeDrop-Evnet.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void AdvTree1AfterNodeDrop(object sender, TreeDragDropEventArgs e)
		{
			// Only drops between two message nodes are written back to the model. The tree has
			// already moved the node, so the model lists are rebuilt from the new node order.
			if (e.NewParentNode.DataKey is BaseService && e.OldParentNode.DataKey is BaseService)
			{
				var oldParentService = e.OldParentNode.DataKey as BaseService;
				var newParentService = e.NewParentNode.DataKey as BaseService;
				// The new parent's parameter list is cleared and refilled in node order, and each
				// parameter's back reference is pointed at that parent. Moving the third of three
				// parameters to the top gives [P3, P1, P2]. MessagePDU is recomputed after each
				// addition, so the last pass holds the PDU for the full list.
				newParentService.ListOfParameter.Clear();
				foreach (Node node in e.NewParentNode.Nodes)
				{
					((Parameter) node.DataKey).RequestResponseService = newParentService;
					newParentService.ListOfParameter.Add((Parameter) node.DataKey);
					newParentService.MessagePDU = newParentService.MessagePDUCalculate;
				}
				// For a move between two messages, the source message is rebuilt the same way, so
				// it no longer lists the moved parameter.
				if (oldParentService != newParentService)
				{
					oldParentService.ListOfParameter.Clear();
					foreach (Node node in e.OldParentNode.Nodes)
					{
						((Parameter) node.DataKey).RequestResponseService = oldParentService;
						oldParentService.ListOfParameter.Add((Parameter) node.DataKey);
						oldParentService.MessagePDU = oldParentService.MessagePDUCalculate;
					}
				}
			}
			// Both parents are refreshed, and through UpdateTreeNodeText this climbs to their list
			// and diagnostic service ancestors.
			UpdateTreeNodeText(e.OldParentNode);
			UpdateTreeNodeText(e.NewParentNode);
		}

		/// <summary>
		/// Event handling for DragOver-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void AdvTree1DragOver(object sender, DragEventArgs e)
		{
			// Drag coordinates arrive in screen space and are converted to client space before the
			// hit test.
			var target =
					advTree1.GetNodeAt(advTree1.PointToClient(new Point(e.X, e.Y)));
			if (target != null)
			{
				// A drop is allowed only from a parameter onto another parameter, and only when
				// the two stand at different indexes in their own parameter lists. Parameters at
				// the same index in two different messages are refused too. Every refusal also
				// turns off DragDropEnabled, and AdvTree1MouseUp turns it back on.
				if (target.DataKey is Parameter && advTree1.SelectedNode.DataKey is Parameter)
				{
					advTree1.DropAsChildOffset = target.Bounds.Width;
					var source = advTree1.SelectedNode.DataKey as Parameter;
					var targetParameter = target.DataKey as Parameter;
					if (source.RequestResponseService.ListOfParameter.IndexOf(source) == targetParameter.RequestResponseService.ListOfParameter.IndexOf(targetParameter))
					{
						e.Effect = DragDropEffects.None;
						advTree1.DragDropEnabled = false;
					}
					else
					{
						advTree1.DragDropEnabled = true;
						e.Effect = DragDropEffects.All;
					}
				}
				else
				{
					e.Effect = DragDropEffects.None;
					advTree1.DragDropEnabled = false;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
				advTree1.DragDropEnabled = false;
			}
		}

		/// <summary>
		/// Event handling of MouseHover-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void AdvTree1MouseHover(object sender, EventArgs e)
		{
			// Cursor.Position is in screen coordinates and is converted before the hit test.
			Node target =
					advTree1.GetNodeAt(advTree1.PointToClient(Cursor.Position));
			if (target != null)
			{
				if (target.DataKey is BaseService)
				{
					var service = target.DataKey as BaseService;
					// For a message node, the message cell shows the full PDU. A message that is
					// not conformant also gets the reason from OdxConformanceImpediment appended
					// to that tooltip.
					if (target.Cells[CellType.MessageOrParameter.ToString()].IsMouseOver)
						target.Cells[CellType.MessageOrParameter.ToString()].Tooltip = service.MessagePDUAsString + "\n";
					if (!service.OdxConformant)
						target.Cells[CellType.MessageOrParameter.ToString()].Tooltip = target.Cells[CellType.MessageOrParameter.ToString()].Tooltip +  
							                                                               "Nicht ODX-konform: " + service.OdxConformanceImpediment;
				}
				else if (target.DataKey is ListOfBaseServices)
				{
					var listOfBaseServices = target.DataKey as ListOfBaseServices;
					// List nodes show how many of their messages are conformant out of the total.
					target.Tooltip = listOfBaseServices.ConformantSubItems + " von " + listOfBaseServices.Count + " Telegrammen sind ODX-konform";
				} else if (target.DataKey is DiagnosticService)
				{
					var diagnosticService = target.DataKey as DiagnosticService;
					// Hovering over the active request or response cell shows that full message
					// and skips the summary below.
					if (target.Cells[CellType.ActiveRequestData.ToString()].IsMouseOver)
					{
 						target.Cells[CellType.ActiveRequestData.ToString()].Tooltip = diagnosticService.ActiveRequestMessageAsString;
						return;
					}
					if (target.Cells[CellType.ActiveResponseData.ToString()].IsMouseOver)
					{
						target.Cells[CellType.ActiveResponseData.ToString()].Tooltip = diagnosticService.ActiveResponseMessageAsString;
						return;
					}

					// Otherwise the first cell gets one line for each non-empty message list. A
					// service with only requests and positive responses gets just those two lines.
					// Global negative responses are counted here, although they get no node of
					// their own.
					string req = diagnosticService.ConformantRequests + " von " + diagnosticService.ListOfRequests.Count + " Requests sind ODX-konform";
					string resp = diagnosticService.ConformantPositiveResponses + " von " + diagnosticService.ListOfPositiveResponses.Count + " positiven Responses sind ODX-konform";
					string respn = diagnosticService.ConformantNegativeResponses + " von " + diagnosticService.ListOfNAKResponses.Count + " negativen Responses sind ODX-konform";
					string respgn = diagnosticService.ConformantGlobalNegativeResponses + " von " + diagnosticService.ListOfGlobalNAKResponses.Count + " global negativen Responses sind ODX-konform";
					string ttip = "";
					if (diagnosticService.ListOfRequests.Count > 0) ttip = ttip + req + "\n";
					if (diagnosticService.ListOfPositiveResponses.Count > 0) ttip = ttip + resp + "\n";
					if (diagnosticService.ListOfNAKResponses.Count > 0) ttip = ttip + respn + "\n";
					if (diagnosticService.ListOfGlobalNAKResponses.Count > 0) ttip = ttip + respgn + "\n";
					target.Cells[0].Tooltip = ttip;
				}
			}
		}

		/// <summary>
		/// Event handling for MouseUp-Event.
		/// Also used to reactivate dragging.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void AdvTree1MouseUp(object sender, MouseEventArgs e)
		{
			// DragOver disables dragging on a refused target, and slider presses disable it too.
			// Releasing the mouse always enables it again.
			advTree1.DragDropEnabled = true;
		}

		/// <summary>
		/// Event handling of SelectionChanged-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void AdvTree1SelectionChanged(object sender, EventArgs e)
		{
			OnNodeClick(new EventArgs());
		}

		/// <summary>
		/// Event handling on button click.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void ButtonShowFrameClick(object sender, EventArgs e)
		{
			// The checksum setting is written to the message of the selected node. It is not
			// looked up from the row that hosts the button.
			Node node = advTree1.SelectedNode;
			if (node != null)
			{
				if ((sender is ButtonItem) && node.DataKey is BaseService)
				{
					(node.DataKey as BaseService).IsAutoCalculateChecksum = (sender as ButtonItem).Checked;
				}
			}
		}

		/// <summary>
		/// Create the cells for a base service.
		/// </summary>
		/// <param name="node">
		/// Node to create the cells for.
		/// </param>
		/// <param name="baseService">
		/// Object for binding to node.
		/// </param>
		private void CreateCellsForBaseService(Node node, BaseService baseService)
		{
			// Cell 0 of the node already holds the PDU text. The name cell and the cell hosting
			// the checksum toggle follow it, matching the three BaseServiceNode columns: data
			// bytes, name and protocol frame.
			var cell = new Cell { Name = CellType.ServiceName.ToString(), Text = baseService.Name };
			var empty = new Cell { Name = CellType.StylingEmpty.ToString() };
			var buttonProtocolFrame = new ButtonItem("ButtonShowFrame", "Protokoll Frame berechnen")
			                          	{ColorTable = eButtonColor.Flat, Checked = baseService.IsAutoCalculateChecksum, AutoCheckOnClick = true};
			empty.HostedItem = buttonProtocolFrame;

			buttonProtocolFrame.Click += ButtonShowFrameClick;
			node.Cells.Add(cell);
			node.Cells.Add(empty);
		}

		/// <summary>
		/// Create cells for base service parent node.
		/// </summary>
		/// <param name="listNode">
		/// parent node which needs buttons for intervall.
		/// </param>
		/// <param name="listOfBaseServices">
		/// object for binding to node.
		/// </param>
		private void CreateCellsForBaseServiceParentNode(Node listNode, ListOfBaseServices listOfBaseServices)
		{
			// Only positive-response lists get these cells (see CreateNodeForBaseServiceParent):
			// an empty cell, then a cell hosting the interval toggle, whose checked state starts
			// from IsIntervall.
			var cell2 = new Cell();
			var buttonIntervall = new ButtonItem("ButtonIntervall", "Intervall")
			                      	{ColorTable = eButtonColor.Flat, Checked = listOfBaseServices.IsIntervall, AutoCheckOnClick = true};
			cell2.HostedItem = buttonIntervall;
			buttonIntervall.Click += IntervallButtonClick;

			listNode.Cells.Add(new Cell());
			listNode.Cells.Add(cell2);
		}

		/// <summary>
		/// Create cells for creating a diagnostic service node.
		/// </summary>
		/// <param name="diagnosticServiceNode">
		/// node which needs buttons.
		/// </param>
		/// <param name="diagnosticService">
		/// object for binding to node.
		/// </param>
		private void CreateCellsForDiagnosticService(Node diagnosticServiceNode, DiagnosticService diagnosticService)
		{
			// These three cells follow the node's own text cell and line up with the designer
			// columns for request, response and timeout after the service name column.
			var cellRequest = new Cell(diagnosticService.ActiveRequestMessageAsShortString) {Name = CellType.ActiveRequestData.ToString()};
			var cellResponse = new Cell(diagnosticService.ActiveResponseMessageAsShortString) {Name = CellType.ActiveResponseData.ToString()};
			Cell cellTimeout = CreateTimeoutCell(diagnosticService);

			diagnosticServiceNode.Cells.Add(cellRequest);
			diagnosticServiceNode.Cells.Add(cellResponse);
			diagnosticServiceNode.Cells.Add(cellTimeout);
		}

		/// <summary>
		/// Creates the cells for a parameter node.
		/// </summary>
		/// <param name="parameterNode">
		/// The parameter node.
		/// </param>
		/// <param name="parameterObject">
		/// The parameter object.
		/// </param>
		private void CreateCellsForParameter(Node parameterNode, Parameter parameterObject)
		{
			// pinButton_CheckedChanged copies the toggle state into the parameter, and
			// UpdateTreeNodeText copies it back from RandomState.
			var buttonRandom = new ButtonItem("ButtonRandom", "Random");
			buttonRandom.CheckedChanged += pinButton_CheckedChanged;
			buttonRandom.ColorTable = eButtonColor.Flat;
			buttonRandom.AutoCheckOnClick = true;

			// Merged parameters never show a random toggle, and it is also disabled below.
			if (parameterObject is MergeParameter)
			{
				buttonRandom.Visible = false;
			}

			var sliderRange = new SliderItem
			                  	{
			                  		Minimum = 0,
			                  		Name = "SliderItem",
			                  		LabelVisible = false
			                  	};

			// Together with the node's own text cell, which holds ParameterHEX, these four cells
			// fill the five ParameterNode columns: data byte, name, decimal/binary/ASCII, random
			// and data range.
			var cellParameterHex = new Cell(parameterObject.Name) {Name = CellType.ServiceName.ToString()};
			var cellParameterDataDex = new Cell(parameterObject.ToString()) {Name = CellType.ParameterData.ToString()};
			var cellButtonRandom = new Cell {Name = CellType.ButtonRandom.ToString()};
			cellButtonRandom.HostedItem = buttonRandom;
			var cellSlider = new Cell {Name = CellType.SliderRange.ToString()};

			// A single parameter's slider spans 0 to 255, and a merged parameter's spans 0 to its
			// MaximalValue. The start value is ParameterDEZ run through Convert.ToInt32, so a
			// value of 200 puts the slider at 200.
			if (parameterObject is SingleParameter)
			{
				sliderRange.Maximum = 255;
				sliderRange.Value = Convert.ToInt32(parameterObject.ParameterDEZ);
			}
			else if (parameterObject is MergeParameter)
			{
				buttonRandom.Enabled = false;
				sliderRange.Maximum = ((MergeParameter) parameterObject).MaximalValue;
				sliderRange.Value = Convert.ToInt32(parameterObject.ParameterDEZ);
			}

			// Handlers are attached after Maximum and Value are set, so building the cell does not
			// write back to the parameter.
			sliderRange.ValueChanged += SliderRangeValueChanged;
			sliderRange.MouseDown += sliderRange_MouseDown;
			sliderRange.MouseUp += sliderRange_MouseUp;

			cellSlider.HostedItem = sliderRange;

			// GetSliderItemFromParameterNode and GetRandomizeButtonFromParameterNode return their
			// items only when DataKey is a Parameter, so this assignment must stay.
			parameterNode.DataKey = parameterObject;

			parameterNode.Cells.Add(cellParameterHex);
			parameterNode.Cells.Add(cellParameterDataDex);
			parameterNode.Cells.Add(cellButtonRandom);
			parameterNode.Cells.Add(cellSlider);
		}

		/// <summary>
		/// Creates the name of the columns.
		/// </summary>
		/// <param name="responseNode">
		/// The response node.
		/// </param>
		/// <param name="type">
		/// The type.
		/// </param>
		private void CreateColumns(Node responseNode, NodeType type)
		{
			// Each header's Name is its localized text, so columns can later be found by that
			// text, as ShowNames does. Other node types get no columns.
			string[] columnNames;
			switch (type)
			{
				case NodeType.ParameterNode:
					columnNames = new[]
					              	{
					              		ressourceHandler.GetString("IDS_DATABYTE"),
					              		ressourceHandler.GetString("IDS_NAME"),
					              		ressourceHandler.GetString("IDS_DEZ_BIN_ASCII"),
					              		ressourceHandler.GetString("IDS_RANDOM"),
					              		ressourceHandler.GetString("IDS_DATARANGE")
					              	};
					break;
				case NodeType.BaseServiceNode:
					columnNames = new[] {ressourceHandler.GetString("IDS_DATABYTES"), ressourceHandler.GetString("IDS_NAME"), ressourceHandler.GetString("IDS_PROTOCOLLFRAME")};
					break;
				case NodeType.BaseServiceParentNode:
					columnNames = new[] {ressourceHandler.GetString("IDS_SERVICE"), ressourceHandler.GetString("IDS_TIMEOUT")};
					break;
				default:
					return;
			}
			foreach (string columnName in columnNames)
			{
				// New headers start with the current ShowColumns visibility and auto-size to at
				// least their header text. Sorting is off, so clicking a header leaves the rows in
				// model order.
				var header = new DevComponents.AdvTree.ColumnHeader(columnName) {Width = {AutoSizeMinHeader = true, AutoSize = true}, Visible = ShowColumns, Name = columnName, SortingEnabled = false};
				responseNode.NodesColumns.Add(header);
			}
		}

		/// <summary>
		/// Creates the element style for conformance state.
		/// </summary>
		/// <param name="conformanceState">
		/// State of the conformance.
		/// </param>
		/// <returns>
		/// Element style as ElementStyle.
		/// </returns>
		private ElementStyle CreateElementStyleforConformanceState(eConformanceState conformanceState)
		{
			// Both colours are partly transparent ARGB values. A partially conformant node gets
			// the first as BackColor and the second as BackColor2, so both appear in one
			// background.
			Color green = Color.FromArgb(96, 211, 255, 201);
			Color red = Color.FromArgb(224, 255, 84, 79);
			var diagnosticServiceStyle = new ElementStyle();
			switch (conformanceState)
			{
				case eConformanceState.FullyConformant:
					diagnosticServiceStyle.BackColor = green;
					break;

				case eConformanceState.PartiallyConformant:
					diagnosticServiceStyle.BackColor = green;
					diagnosticServiceStyle.BackColor2 = red;
					break;

				case eConformanceState.NotConformant:
					diagnosticServiceStyle.BackColor = red;
					break;
			}

			return diagnosticServiceStyle;
		}

		/// <summary>
		/// Create node for base service.
		/// </summary>
		/// <param name="baseService">
		/// base service used to create the node.
		/// </param>
		/// <returns>
		/// The <see cref="Node"/>.
		/// </returns>
		private Node CreateNodeForBaseService(BaseService baseService)
		{
			// This subscription makes a later ParameterDez change on this message refresh its node
			// through ParameterPropertyChanged.
			baseService.PropertyChanged += ParameterPropertyChanged;
			// The check box mirrors IsActive, and the node text, which lands in cell 0, is the
			// short PDU.
			var baseServiceNode = new Node {DataKey = baseService, CheckBoxVisible = true, Checked = baseService.IsActive, Text = baseService.MessagePDUAsShortString};
			switch (baseService.Type)
			{
				case RequestResponseType.Request:
					baseServiceNode.Image = Resources.LeftArrowLong_Orange_16;
					break;
				case RequestResponseType.PositiveResponse:
					baseServiceNode.Image = Resources.RightArrowLong_Green_16;
					break;
				case RequestResponseType.NegativeResponse:
					baseServiceNode.Image = Resources.LeftArrowError_Orange_16;
					break;
			}

			// Conformance colouring is applied at creation only when ShowODXTest is on, but
			// UpdateTreeNodeText applies it on every refresh.
			if (ShowODXTest)
			{
				baseServiceNode.Style = CreateElementStyleforConformanceState(GetConformanceState(baseService));
			}

			// Cell 0 is named so that AdvTree1MouseHover and UpdateTreeNodeText can find it by its
			// CellType name.
			baseServiceNode.Cells[0].Name = CellType.MessageOrParameter.ToString();
			CreateCellsForBaseService(baseServiceNode, baseService);
			baseServiceNode.NodeDoubleClick += Node1NodeDoubleClick;
			// Parameter columns are created only when parameters exist. UpdateTreeNode creates
			// them when the first parameter is added and clears them when the last is removed.
			if (baseService.ListOfParameter.Count > 0)
			{
				CreateColumns(baseServiceNode, NodeType.ParameterNode);
				baseService.ListOfParameter.ForEach(p => baseServiceNode.Nodes.Add(CreateNodeForSingleParameter(p)));
			}

			return baseServiceNode;
		}

		/// <summary>
		/// Create node for base service parent.
		/// </summary>
		/// <param name="listOfBaseServices">
		/// List of base services to use to create node.
		/// </param>
		/// <returns>
		/// Node as <see cref="Node"/>.
		/// </returns>
		private Node CreateNodeForBaseServiceParent(ListOfBaseServices listOfBaseServices)
		{
			// List nodes cannot be dragged. Unlike message and service nodes, they always get a
			// conformance style at creation.
			var ListNode = new Node {DataKey = listOfBaseServices, DragDropEnabled = false, Style = CreateElementStyleforConformanceState(GetConformanceState(listOfBaseServices))};
			switch (listOfBaseServices.Type)
			{
				case RequestResponseType.Request:
					ListNode.Image = Resources.LeftArrowLong_Orange_16;
					break;
				case RequestResponseType.PositiveResponse:
					// Only the positive-response list gets the interval toggle cells.
					CreateCellsForBaseServiceParentNode(ListNode, listOfBaseServices);
					ListNode.Image = Resources.RightArrowLong_Green_16;
					break;
				case RequestResponseType.NegativeResponse:
					ListNode.Image = Resources.LeftArrowError_Orange_16;
					break;
			}

			ListNode.Text = listOfBaseServices.ToString();

			ListNode.NodeDoubleClick += Node1NodeDoubleClick;
			if (listOfBaseServices.Count > 0)
			{
				CreateColumns(ListNode, NodeType.BaseServiceNode);
			}
			listOfBaseServices.ForEach(bs => ListNode.Nodes.Add(CreateNodeForBaseService(bs)));
			return ListNode;
		}

		/// <summary>
		/// Creates the node for diagnostic service.
		/// </summary>
		/// <param name="service">
		/// service used to create the node.
		/// </param>
		/// <returns>
		/// The <see cref="Node"/>.
		/// </returns>
		private Node CreateNodeForDiagnosticService(DiagnosticService service)
		{
			service.PropertyChanged += ParameterPropertyChanged;
			var serviceNode = new Node
			                  	{
			                  		DragDropEnabled = false,
			                  		DataKey = service,
			                  		Name = service.Name,
			                  		Text = service.Name,
			                  		Image = Resources.Diagnose_Service_16
			                  	};
			if (ShowODXTest)
			{
				serviceNode.Style = CreateElementStyleforConformanceState(GetConformanceState(service));
			}
			serviceNode.NodeDoubleClick += Node1NodeDoubleClick;
			CreateCellsForDiagnosticService(serviceNode, service);
			// Only the request, positive-response and NAK lists get child nodes, in that order.
			// Global negative responses count toward conformance but are not shown.
			Node node = CreateNodeForBaseServiceParent(service.ListOfRequests);
			serviceNode.Nodes.Add(node);
			node = CreateNodeForBaseServiceParent(service.ListOfPositiveResponses);
			serviceNode.Nodes.Add(node);
			node = CreateNodeForBaseServiceParent(service.ListOfNAKResponses);
			serviceNode.Nodes.Add(node);
			return serviceNode;
		}

		/// <summary>
		/// Creates the node for single parameter.
		/// </summary>
		/// <param name="parameter">
		/// parameter used to create the node as dynamic object.
		/// </param>
		/// <returns>
		/// The <see cref="Node"/>.
		/// </returns>
		private Node CreateNodeForSingleParameter(dynamic parameter)
		{
			var newNode = new Node {CheckBoxVisible = true, DragDropEnabled = true, DataKey = parameter};
			newNode.NodeDoubleClick += Node1NodeDoubleClick;
			// The parameter is typed dynamic, so its members and the call to
			// CreateCellsForParameter are bound at run time against the actual object. A method
			// group cannot take part in a dynamic operation, so the handler is wrapped in a typed
			// delegate.
			parameter.PropertyChanged += new EventHandler<PropertyChangedEventArgsEnum>(ParameterPropertyChanged);
			newNode.Text = parameter.ParameterHEX;
			newNode.Checked = parameter.IsActive;
			CreateCellsForParameter(newNode, parameter);

			return newNode;
		}

		/// <summary>
		/// Creates the timeout cell.
		/// </summary>
		/// <param name="service">
		/// The service.
		/// </param>
		/// <returns>
		/// Cell as <see cref="Cell"/>.
		/// </returns>
		private Cell CreateTimeoutCell(DiagnosticService service)
		{
			// The editor carries its service in Tag, and the three handlers below use Tag to write
			// back.
			var cellTimeout = new Cell();
			var di = new DevComponents.Editors.DoubleInput {Tag = service};
			di.LockUpdateChanged += di_LockUpdateChanged;
			di.KeyDown += di_KeyDown;
			di.ValueChanged += di_ValueChanged;
			// The editor's check box mirrors IsTimeoutActive.
			di.LockUpdateChecked = service.IsTimeoutActive;
			di.ShowCheckBox = true;
			di.ShowUpDown = true;
			di.IsInputReadOnly = false;
			di.FieldNavigation = DevComponents.Editors.eInputFieldNavigation.AllSameFieldsWrap;
			// The current Timeout is shown with three-digit padding, so 50 appears as 050 ms.
			// MinValue 0 keeps the timeout from going negative.
			di.Text = service.Timeout.ToString();
			di.DisplayFormat = "000 ms";
			di.Increment = 1;
			di.MinValue = 0;
			cellTimeout.HostedControl = di;
			
			cellTimeout.Name = CellType.ConformantTimeout.ToString();
			return cellTimeout;
		}

		/// <summary>
		/// Event handling of KeyDown-Event.
		/// (used to update doubleinput value -> enter)
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void di_KeyDown(object sender, KeyEventArgs e)
		{
			// On Enter the editor is disabled and re-enabled. The entered value reaches the
			// service through di_ValueChanged, not here.
			if (e.KeyCode == Keys.Return)
			{
				((DevComponents.Editors.DoubleInput) sender).Enabled = false;
				((DevComponents.Editors.DoubleInput) sender).Enabled = true;
			}
		}

		/// <summary>
		/// Event handling of LockUpdateChanged-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void di_LockUpdateChanged(object sender, EventArgs e)
		{
			((DiagnosticService) ((DevComponents.Editors.DoubleInput) sender).Tag).IsTimeoutActive =
					((DevComponents.Editors.DoubleInput) sender).LockUpdateChecked;
		}

		/// <summary>
		/// Event handling of ValueChanged-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void di_ValueChanged(object sender, EventArgs e)
		{
			((DiagnosticService) ((DevComponents.Editors.DoubleInput) sender).Tag).Timeout =
					Convert.ToInt32(((DevComponents.Editors.DoubleInput) sender).Value);
		}

		/// <summary>
		/// Gets the state of the conformance.
		/// </summary>
		/// <param name="service">
		/// The service.
		/// </param>
		/// <returns>
		/// State of conformance
		/// </returns>
		private eConformanceState GetConformanceState(DiagnosticService service)
		{
			// Counts cover all four message lists, including global negative responses. A service
			// with no messages has 0 of 0 conformant and counts as fully conformant. With 2 of 2
			// requests and 0 of 1 positive responses conformant, the total is 2 of 3, which is
			// partial; 0 of 3 would be not conformant.
			var conformanceState = eConformanceState.NotConformant;
			int totalCount = service.ListOfGlobalNAKResponses.Count + service.ListOfNAKResponses.Count +
			                 service.ListOfPositiveResponses.Count + service.ListOfRequests.Count;
			int allConformant = service.ConformantGlobalNegativeResponses + service.ConformantNegativeResponses +
			                    service.ConformantPositiveResponses + service.ConformantRequests;

			if (allConformant == totalCount)
			{
				conformanceState = eConformanceState.FullyConformant;
			}
			else
			{
				conformanceState = allConformant > 0 ? eConformanceState.PartiallyConformant : eConformanceState.NotConformant;
			}

			return conformanceState;
		}

		/// <summary>
		/// Get the state of the conformance.
		/// </summary>
		/// <param name="listOfBaseServices">
		/// List of base services.
		/// </param>
		/// <returns>
		/// State of the conformance.
		/// </returns>
		private eConformanceState GetConformanceState(ListOfBaseServices listOfBaseServices)
		{
			var conformanceState = eConformanceState.NotConformant;

			// The same rule applies to one list: all conformant, including an empty list, is full,
			// some is partial and none is not conformant. For example, 1 of 4 gives partial.
			if (listOfBaseServices.ConformantSubItems == listOfBaseServices.Count)
			{
				conformanceState = eConformanceState.FullyConformant;
			}
			else
			{
				conformanceState = listOfBaseServices.ConformantSubItems > 0 ? eConformanceState.PartiallyConformant : eConformanceState.NotConformant;
			}

			return conformanceState;
		}

		/// <summary>
		/// Get conformance state.
		/// </summary>
		/// <param name="service">
		/// Base service used to check conformance.
		/// </param>
		/// <returns>
		/// State of conformance.
		/// </returns>
		private eConformanceState GetConformanceState(BaseService service)
		{
			// A single message has no partial state.
			return service.OdxConformant ? eConformanceState.FullyConformant : eConformanceState.NotConformant;
		}

		/// <summary>
		/// Gets the random button from parameter node.
		/// </summary>
		/// <param name="parameterNode">
		/// The parameter node.
		/// </param>
		/// <returns>
		/// Random button.
		/// </returns>
		private ButtonItem GetRandomizeButtonFromParameterNode(Node parameterNode)
		{
			// Both helpers return null when the node is not a parameter node or the named cell
			// hosts another item type. UpdateTreeNodeText relies on parameter nodes built by
			// CreateCellsForParameter, where both cells exist.
			if (parameterNode.DataKey is Parameter && parameterNode.Cells[CellType.ButtonRandom.ToString()].HostedItem is ButtonItem)
			{
				return parameterNode.Cells[CellType.ButtonRandom.ToString()].HostedItem as ButtonItem;
			}
			return null;
		}

		/// <summary>
		/// Gets the slider item from parameter node.
		/// </summary>
		/// <param name="parameterNode">
		/// The parameter node.
		/// </param>
		/// <returns>
		/// Slider item.
		/// </returns>
		private SliderItem GetSliderItemFromParameterNode(Node parameterNode)
		{
			if (parameterNode.DataKey is Parameter && parameterNode.Cells[CellType.SliderRange.ToString()].HostedItem is SliderItem)
			{
				return parameterNode.Cells[CellType.SliderRange.ToString()].HostedItem as SliderItem;
			}
			return null;
		}

		/// <summary>
		/// Handles the tree items.
		/// </summary>
		/// <param name="item">
		/// The item.
		/// </param>
		/// <param name="parent">
		/// The parent.
		/// </param>
		private void HandleTreeItems(Action<Node> item, NodeCollection parent)
		{
			// Children are visited before their parent, depth first, so the action reaches every
			// node at every level. An empty collection ends the recursion.
			if (parent.Count > 0)
			{
				foreach (Node child in parent)
				{
					HandleTreeItems(item, child.Nodes);
					item(child);
				}
			}
		}

		/// <summary>
		/// Event handling on interval button click.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void IntervallButtonClick(object sender, EventArgs e)
		{
			// The interval setting is written to the selected node. It takes effect only when that
			// node is a list node.
			Node node = advTree1.SelectedNode;
			if (node != null)
			{
				if ((sender is ButtonItem) && node.DataKey is ListOfBaseServices)
				{
					(node.DataKey as ListOfBaseServices).IsIntervall = (sender as ButtonItem).Checked;
				}
			}
		}

		/// <summary>
		/// Event handling on node double click.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void Node1NodeDoubleClick(object sender, EventArgs e)
		{
			// Double-click edits single parameters, messages, lists and diagnostic services. Nodes
			// with any other DataKey type are ignored.
			if (advTree1.SelectedNode.DataKey is SingleParameter || advTree1.SelectedNode.DataKey is BaseService ||
			    advTree1.SelectedNode.DataKey is ListOfBaseServices || advTree1.SelectedNode.DataKey is DiagnosticService)
			{
				// Double-clicks on a check box cell, or on a cell hosting a button, slider or
				// editor, are left to that control and open no dialog.
				if (advTree1.SelectedNode.SelectedCell.CheckBoxVisible || advTree1.SelectedNode.SelectedCell.HostedItem != null)
				{
					return;
				}
				// The dialog receives the model object, and on OK its fields are copied back.
				// Editing a parameter can also rename its message and the diagnostic service above
				// it through the back references.
				var form = new ChangeDatabyteForm(SelectedNodeDataKeyObject);
				if (DialogResult.OK == form.ShowDialog())
				{
					if (advTree1.SelectedNode.DataKey is SingleParameter)
					{
						var parameter = advTree1.SelectedNode.DataKey as SingleParameter;
						parameter.ParameterCodedValue = Convert.ToInt32(form.DatabyteValue);
						parameter.Name = form.ParameterName;
						parameter.RequestResponseService.Name = form.ServiceName;
						parameter.RequestResponseService.ParentDiagnosticService.Name = form.DiagnosticServiceName;
					}
					else if (advTree1.SelectedNode.DataKey is BaseService)
					{
						var service = advTree1.SelectedNode.DataKey as BaseService;
						service.Name = form.ServiceName;
						service.ParentDiagnosticService.Name = form.DiagnosticServiceName;
					}
					else if (advTree1.SelectedNode.DataKey is ListOfBaseServices)
					{
						var service = advTree1.SelectedNode.DataKey as ListOfBaseServices;
						service.ParentDiagnosticService.Name = form.DiagnosticServiceName;
					}
					else
					{
						var service = advTree1.SelectedNode.DataKey as DiagnosticService;
						service.Name = form.DiagnosticServiceName;
					}
				}
			}
		}

		/// <summary>
		/// Event handling on parameter property changed.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void ParameterPropertyChanged(object sender, PropertyChangedEventArgsEnum e)
		{
			// Only ParameterDez changes are handled. The node is looked up by the object that
			// raised the change, which can be a parameter, message or diagnostic service, because
			// all three subscribe this handler. The tree update itself runs on the UI thread.
			PropertyNames propertyNames = e.PropertyEnumName;
			if (propertyNames == PropertyNames.ParameterDez)
			{
				MethodInvoker uiDelegate = delegate
				                             {
				                             	Node node = advTree1.FindNodeByDataKey(e.PropertyObject);
				                             	// No node is found when the object is not in the
				                             	// tree, and then nothing happens.
				                             	if (node != null)
				                             	{
				                             		UpdateTreeNode(node);
				                             	}
				                             };
				UpdateUI(uiDelegate);
			}
		}

		/// <summary>
		/// Event handling on random button checked change.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void pinButton_CheckedChanged(object sender, EventArgs e)
		{
			// The toggle state is written to the selected node's parameter. It is not looked up
			// from the row that hosts the button.
			if (SelectedNodeDataKeyObject is Parameter)
			{
				((Parameter) SelectedNodeDataKeyObject).RandomState = (sender as ButtonItem).Checked;
			}
		}

		/// <summary>
		/// Event handling of MouseDown-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void sliderRange_MouseDown(object sender, MouseEventArgs e)
		{
			// Dragging is off while the slider is held, so moving the thumb does not start a node
			// drag. The event tells the owner that a run of value changes follows, until
			// FrequentOperationStopped.
			advTree1.DragDropEnabled = false;
			if (FrequentOperationStarted != null)
			{
				FrequentOperationStarted(this, new EventArgs());
			}
		}

		/// <summary>
		/// Event handling of MouseUp-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void sliderRange_MouseUp(object sender, MouseEventArgs e)
		{
			advTree1.DragDropEnabled = true;
			if (FrequentOperationStopped != null)
			{
				FrequentOperationStopped(this, new EventArgs());
			}
		}

		/// <summary>
		/// Event handling of ValueChanged-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void SliderRangeValueChanged(object sender, EventArgs e)
		{
			// The target node is the one under the mouse cursor, not the slider's own row. A value
			// is written only when the cursor is over a parameter row that hosts a slider.
			Node node = advTree1.GetNodeAt(advTree1.PointToClient(Cursor.Position));
			if (node != null)
			{
				SliderItem slider = GetSliderItemFromParameterNode(node);
				var targetParameter = node.DataKey as Parameter;
				if (slider != null && targetParameter != null)
				{
					// The parameter is written only when the slider differs from its current
					// decimal text and random mode is off. A slider at 120 against a ParameterDEZ
					// of 120 writes nothing.
					if (((Parameter) node.DataKey).ParameterDEZ != slider.Value.ToString() && !targetParameter.RandomState)
					{
						((Parameter) node.DataKey).ParameterCodedValue = slider.Value;
					}
				}
			}
		}

		/// <summary>
		/// Remove the highlight from the highlighted service.
		/// </summary>
		private void UnhighlightService()
		{
			// Only top-level nodes are searched, and these are the diagnostic service nodes. The
			// matching node gets the style saved in oldStyle back.
			foreach (Node node in advTree1.Nodes)
			{
				if (HighlightedService != null && node.DataKey == HighlightedService)
				{
					node.Style = oldStyle;
				}
			}
		}

		/// <summary>
		/// Updates the cells for diagnostic services.
		/// </summary>
		/// <param name="diagnosticServiceNode">
		/// The service node.
		/// </param>
		/// <param name="diagnosticService">
		/// The service.
		/// </param>
		private void UpdateCellsForDiagnosticService(Node diagnosticServiceNode, DiagnosticService diagnosticService)
		{
			// Only the two active-message cells are refreshed. The timeout editor is left as it
			// is.
			diagnosticServiceNode.Cells[CellType.ActiveRequestData.ToString()].Text = diagnosticService.ActiveRequestMessageAsShortString;
			diagnosticServiceNode.Cells[CellType.ActiveResponseData.ToString()].Text = diagnosticService.ActiveResponseMessageAsShortString;
		}

		/// <summary>
		/// Updates the highlighted service.
		/// </summary>
		private void UpdateHighlighted()
		{
			// The node's current style is saved in oldStyle before being replaced with one built
			// from black and gold, so UnhighlightService can restore it.
			foreach (Node node in advTree1.Nodes)
			{
				if (HighlightedService != null && node.DataKey == HighlightedService)
				{
					oldStyle = node.Style;
					node.Style = new ElementStyle(Color.Black, Color.Gold);
				}
			}
		}

		/// <summary>
		/// Updates the node of tree.
		/// </summary>
		/// <param name="node">
		/// The node.
		/// </param>
		private void UpdateTreeNode(Node node)
		{
			// Brings the children of a message or list node in line with its model list, then
			// refreshes texts. Each call handles one direction: more nodes than items removes one
			// node, fewer adds the missing ones, and equal counts leave the children alone.
			bool foundKey = false;
			var nodesEnumerator = node.Nodes.GetEnumerator();
			if (node.DataKey is BaseService)
			{
				Node newNode = null;
				var service = node.DataKey as BaseService;
				var parameterEnumerator = service.ListOfParameter.GetEnumerator();
				// The first child whose parameter is gone from the list is removed. Selection
				// moves to the child now at the same index, or to the previous one if the last was
				// removed: with [P1, P2, P3] and P3 gone, lastIndex 2 equals the new count 2, so
				// P2 is selected. With no child left, the columns are cleared and the message is
				// selected.
				if (node.Nodes.Count > service.ListOfParameter.Count)
				{
					while (nodesEnumerator.MoveNext())
					{
						newNode = nodesEnumerator.Current as Node;
						if (!service.ListOfParameter.Exists(p => p == (Parameter) newNode.DataKey))
						{
							break;
						}
					}
					if (newNode != null)
					{
						int lastIndex = node.Nodes.IndexOf(newNode);
						node.Nodes.Remove(newNode);
						if (node.Nodes.Count == 0)
						{
							node.NodesColumns.Clear();
							node.TreeControl.SelectedNode = node;
						}
						else
						{
							if (lastIndex == node.Nodes.Count)
							{
								lastIndex--;
							}
							node.TreeControl.SelectedNode = node.Nodes[lastIndex];
						}
					}
				}
				else if (node.Nodes.Count < service.ListOfParameter.Count)
				{
					// Each missing parameter is inserted at its index in ListOfParameter, so node
					// order follows the model. The enumerator is recreated afterwards because the
					// collection changed.
					while (parameterEnumerator.MoveNext())
					{
						var i = parameterEnumerator.Current as Parameter;
						while (nodesEnumerator.MoveNext())
						{
							var j = nodesEnumerator.Current as Node;
							if (j != null && j.DataKey.Equals(i))
							{
								foundKey = true;
								break;
							}
						}
						if (!foundKey)
						{
							newNode = CreateNodeForSingleParameter(i);

							// Columns are created before the first child arrives, and the node is
							// expanded once it has that child.
							if (node.Nodes.Count == 0)
							{
								CreateColumns(node, NodeType.ParameterNode);
							}
							node.Nodes.Insert(service.ListOfParameter.IndexOf(i), newNode);
							if (node.Nodes.Count == 1)
							{
								node.Expand();
							}
						}
						foundKey = false;
						nodesEnumerator = node.Nodes.GetEnumerator();
					}
				}
			}
			else if (node.DataKey is ListOfBaseServices)
			{
				var service = node.DataKey as ListOfBaseServices;
				Node newNode = null;
				var parameterEnumerator = service.GetEnumerator();
				// Messages in a list are removed and reselected by the same rule as parameters.
				if (node.Nodes.Count > service.Count)
				{
					while (nodesEnumerator.MoveNext())
					{
						newNode = nodesEnumerator.Current as Node;
						if (!service.Exists(p => newNode != null && p == (BaseService) newNode.DataKey))
						{
							break;
						}
					}
					if (newNode != null)
					{
						int lastIndex = node.Nodes.IndexOf(newNode);
						node.Nodes.Remove(newNode);
						if (node.Nodes.Count == 0)
						{
							node.NodesColumns.Clear();
							node.TreeControl.SelectedNode = node;
						}
						else
						{
							if (lastIndex == node.Nodes.Count)
							{
								lastIndex--;
							}
							node.TreeControl.SelectedNode = node.Nodes[lastIndex];
						}
					}
				}
				else if (node.Nodes.Count < service.Count)
				{
					while (parameterEnumerator.MoveNext())
					{
						// lastIndex is reset to the child count for every message and changes only
						// on a match. A missing message is therefore always appended at the end.
						int lastIndex = node.Nodes.Count;
						var i = parameterEnumerator.Current as BaseService;
						while (nodesEnumerator.MoveNext())
						{
							var j = nodesEnumerator.Current as Node;
							if (j != null && j.DataKey.Equals(i))
							{
								lastIndex = node.Nodes.IndexOf(j);
								foundKey = true;
								break;
							}
						}
						if (!foundKey)
						{
							newNode = CreateNodeForBaseService(i);

							if (node.Nodes.Count == 0)
							{
								CreateColumns(node, NodeType.BaseServiceNode);
							}
							node.Nodes.Insert(lastIndex, newNode);
							if (node.Nodes.Count == 1)
							{
								node.Expand();
								if (newNode != null)
								{
									// The first message added to an empty list is expanded and
									// selected.
									node.TreeControl.SelectedNode = newNode;
								}
							}
						}
						foundKey = false;
						nodesEnumerator = node.Nodes.GetEnumerator();
					}
				}
			}
			// Texts are refreshed in every case, including when the counts are equal.
			UpdateTreeNodeText(node);
		}

		/// <summary>
		/// Update the node text for a given node.
		/// </summary>
		/// <param name="node">
		/// Node to update.
		/// </param>
		private void UpdateTreeNodeText(Node node)
		{
			// Refreshes a node's cells from its model, then calls itself on the parent. One change
			// therefore climbs parameter, message, list and diagnostic service.
			advTree1.BeginUpdate();
			if (node.DataKey is Parameter)
			{
				var parameter = node.DataKey as Parameter;
				if ((node.Cells[0].Text != parameter.ParameterHEX) || node.Checked != parameter.IsActive)
				{
					node.Cells[0].Text = parameter.ParameterHEX;
					node.Checked = parameter.IsActive;
				}
				// Merged parameters show no check box.
				node.CheckBoxVisible = !parameter.IsMergedParameter;
				SliderItem slider = GetSliderItemFromParameterNode(node);
				// The slider is moved only when it disagrees with the parameter, so no
				// ValueChanged is raised when nothing has changed.
				if (slider.Value != Convert.ToInt32(parameter.ParameterDEZ))
				{
					slider.Value = Convert.ToInt32(parameter.ParameterDEZ);
				}
				ButtonItem button = GetRandomizeButtonFromParameterNode(node);
				button.Checked = parameter.RandomState;

				node.Cells[CellType.ServiceName.ToString()].Text = parameter.Name;
				node.Cells[CellType.ParameterData.ToString()].Text = parameter.ToString();
				if (node.Parent != null)
				{
					UpdateTreeNodeText(node.Parent);
				}
			}
			else if (node.DataKey is BaseService)
			{
				var service = node.DataKey as BaseService;
				node.Cells[CellType.MessageOrParameter.ToString()].Text = service.MessagePDUAsShortString;
				
				node.Cells[CellType.ServiceName.ToString()].Text = service.Name;
				node.Checked = service.IsActive;
				// Message and list nodes get their conformance colour on every refresh, whatever
				// ShowODXTest is set to.
				node.Style = CreateElementStyleforConformanceState(GetConformanceState(service));
				if (node.Parent != null)
				{
					UpdateTreeNodeText(node.Parent);
				}
			}
			else if (node.DataKey is ListOfBaseServices)
			{
				var service = node.DataKey as ListOfBaseServices;
				node.Text = service.ToString();
				node.Style = CreateElementStyleforConformanceState(GetConformanceState(service));
				if (node.Parent != null)
				{
					UpdateTreeNodeText(node.Parent);
				}
			}
			else if (node.DataKey is DiagnosticService)
			{
				// The service node ends the climb, and its conformance colour is not recomputed
				// here.
				var service = node.DataKey as DiagnosticService;
				node.Text = service.Name;

				node.Cells[CellType.ActiveRequestData.ToString()].Text = service.ActiveRequestMessageAsShortString;
				node.Cells[CellType.ActiveResponseData.ToString()].Text = service.ActiveResponseMessageAsShortString;
			}
			advTree1.EndUpdate();
		}

		/// <summary>
		/// Updates the UI.
		/// </summary>
		/// <param name="uiDelegate">
		/// The UI delegate.
		/// </param>
		private void UpdateUI(MethodInvoker uiDelegate)
		{
			// From another thread, Invoke blocks until the delegate has run on the UI thread. On
			// the UI thread the delegate runs directly.
			if (InvokeRequired)
			{
				Invoke(uiDelegate);
			}
			else
			{
				uiDelegate();
			}
		}

		/// <summary>
		/// Event handling of MouseDown-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void advTree1_MouseDown(object sender, MouseEventArgs e)
		{
			// Forwarded with advTree1 as sender, not this control; KeyUp below is forwarded the
			// same way.
			if (MouseDown != null)
				MouseDown(sender, e);
		}

		/// <summary>
		/// Event handling of KeyUp-Event.
		/// </summary>
		/// <param name="sender">
		/// object which fired the event.
		/// </param>
		/// <param name="e">
		/// Provides event data.
		/// </param>
		private void advTree1_KeyUp(object sender, KeyEventArgs e)
		{
			if (KeyUp != null)
				KeyUp(sender, e);
		}
	}
}
