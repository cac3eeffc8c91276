namespace UIControls
{
	partial class SimulatorTreeView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.ColumnHeader columnHeaderTimeout;
		private DevComponents.AdvTree.ColumnHeader columnHeaderResponse;
		private DevComponents.AdvTree.ColumnHeader columnHeaderRequest;
		private DevComponents.AdvTree.ColumnHeader columnHeaderServiceName;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle2;
		private DevComponents.AdvTree.AdvTree advTree1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulatorTreeView));
			this.columnHeaderTimeout = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderResponse = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderRequest = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderServiceName = new DevComponents.AdvTree.ColumnHeader();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.advTree1 = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
			this.SuspendLayout();
			// 
			// columnHeaderTimeout
			// 
			this.columnHeaderTimeout.DisplayIndex = 3;
			this.columnHeaderTimeout.Name = "columnHeaderTimeout";
			this.columnHeaderTimeout.SortingEnabled = false;
			resources.ApplyResources(this.columnHeaderTimeout, "columnHeaderTimeout");
			this.columnHeaderTimeout.Width.Absolute = 100;
			// 
			// columnHeaderResponse
			// 
			this.columnHeaderResponse.DisplayIndex = 2;
			this.columnHeaderResponse.Name = "columnHeaderResponse";
			resources.ApplyResources(this.columnHeaderResponse, "columnHeaderResponse");
			this.columnHeaderResponse.Width.Absolute = 150;
			this.columnHeaderResponse.Width.AutoSize = true;
			this.columnHeaderResponse.Width.AutoSizeMinHeader = true;
			// 
			// columnHeaderRequest
			// 
			this.columnHeaderRequest.DisplayIndex = 1;
			this.columnHeaderRequest.Name = "columnHeaderRequest";
			resources.ApplyResources(this.columnHeaderRequest, "columnHeaderRequest");
			this.columnHeaderRequest.Width.Absolute = 150;
			this.columnHeaderRequest.Width.AutoSize = true;
			this.columnHeaderRequest.Width.AutoSizeMinHeader = true;
			// 
			// columnHeaderServiceName
			// 
			this.columnHeaderServiceName.DisplayIndex = 0;
			this.columnHeaderServiceName.Name = "columnHeaderServiceName";
			resources.ApplyResources(this.columnHeaderServiceName, "columnHeaderServiceName");
			this.columnHeaderServiceName.Width.Absolute = 150;
			this.columnHeaderServiceName.Width.AutoSize = true;
			this.columnHeaderServiceName.Width.AutoSizeMinHeader = true;
			// 
			// elementStyle1
			// 
			this.elementStyle1.BackColor = System.Drawing.Color.FromArgb(221, 230, 247);
			this.elementStyle1.BackColor2 = System.Drawing.Color.FromArgb(138, 168, 228);
			this.elementStyle1.BackColorGradientAngle = 90;
			this.elementStyle1.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderBottomWidth = 1;
			this.elementStyle1.BorderColor = System.Drawing.Color.DarkGray;
			this.elementStyle1.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderLeftWidth = 1;
			this.elementStyle1.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderRightWidth = 1;
			this.elementStyle1.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderTopWidth = 1;
			this.elementStyle1.CornerDiameter = 4;
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Description = "Blue";
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.PaddingBottom = 1;
			this.elementStyle1.PaddingLeft = 1;
			this.elementStyle1.PaddingRight = 1;
			this.elementStyle1.PaddingTop = 1;
			this.elementStyle1.TextColor = System.Drawing.Color.Black;
			// 
			// advTree1
			// 
			this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTree1.AllowDrop = true;
			this.advTree1.BackColor = System.Drawing.SystemColors.Window;
			this.advTree1.BackgroundStyle.BackgroundImageAlpha = ((byte)(50));
			this.advTree1.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Tile;
			this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
			this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTree1.Columns.Add(this.columnHeaderServiceName);
			this.advTree1.Columns.Add(this.columnHeaderRequest);
			this.advTree1.Columns.Add(this.columnHeaderResponse);
			this.advTree1.Columns.Add(this.columnHeaderTimeout);
			resources.ApplyResources(this.advTree1, "advTree1");
			this.advTree1.DoubleClickTogglesNode = false;
			this.advTree1.DragDropNodeCopyEnabled = false;
			this.advTree1.LicenseKey = "00000000-0000-0000-0000-000000000000";
			this.advTree1.MultiSelect = true;
			this.advTree1.Name = "advTree1";
			this.advTree1.NodesConnector = this.nodeConnector1;
			this.advTree1.NodeStyle = this.elementStyle2;
			this.advTree1.PathSeparator = ";";
			this.advTree1.Styles.Add(this.elementStyle2);
			this.advTree1.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.AdvTree1AfterCheck);
			this.advTree1.AfterCollapse += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterCollapse);
			this.advTree1.SelectionChanged += new System.EventHandler(this.AdvTree1SelectionChanged);
			this.advTree1.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.AdvTree1AfterNodeDrop);
			this.advTree1.DragOver += new System.Windows.Forms.DragEventHandler(this.AdvTree1DragOver);
			this.advTree1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.advTree1_KeyUp);
			this.advTree1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advTree1_MouseDown);
			this.advTree1.MouseHover += new System.EventHandler(this.AdvTree1MouseHover);
			this.advTree1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AdvTree1MouseUp);
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = "elementStyle2";
			this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// SimulatorTreeView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.advTree1);
			this.Name = "SimulatorTreeView";
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
