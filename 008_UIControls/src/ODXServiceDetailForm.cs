/*
 * Shows the parameters of one diagnostic service result as a multi-column tree.
 * ShowServiceParameter rebuilds the six top-level columns, then walks result.Values and adds one
 * row per parameter with its coded value, type, physical value, data type and unit. When a
 * parameter has a data object property, the CreateNodeFor helpers build a subtree under its row.
 * They call each other in a fixed nesting: property, then coded type, compu method with its scales
 * and their limit coded types, and unit. Each subtree level gets its own Name/Wert header from
 * CreateColumnHeaderForAttribute, and a null or failed result leaves the tree empty.
 */
using PelteNix.ODXData;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace UIControls
{
    /// <summary>
    /// Dialog whose only content is the parameter tree; every constructor must run
    /// InitializeComponent before anything touches advTree_ODXParameter, because the tree is
    /// created there.
    /// </summary>
    public class ODXServiceDetailForm : Office2007Form
    {
        #region Darstellung

        /// <summary>
        /// Sole display control; ShowServiceParameter clears and refills both its Columns and its
        /// Nodes on every call, so nothing from an earlier service survives.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree_ODXParameter;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Connector and style are created in InitializeComponent and attached to the tree as its
        /// NodesConnector and NodeStyle; the style is also registered in the tree's Styles
        /// collection.
        /// </summary>
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;

        #endregion

        #region Konstruktor/Destruktor

        /// <summary>
        /// Öffentlicher Konstruktor.
        /// </summary>
        public ODXServiceDetailForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Öffentlicher Konstruktor.
        /// </summary>
        /// <param name="result"></param>
        public ODXServiceDetailForm(IntertreterResult result)
        {
            InitializeComponent();
            // The tree must exist before it can be filled, so InitializeComponent has to come
            // first here.
            ShowServiceParameter(result);
        }

        #endregion

        #region öffentliche Methoden

        /// <summary>
        /// Zeigt die Detailinformationen zu den Parametern des selektierten Services an.
        /// </summary>
        /// <param name="result">Liste der ODX-Parameter.</param>
        public void ShowServiceParameter(IntertreterResult result)
        {

            // A null result, or one carrying an Error, goes to the else branches, which only empty
            // the tree; no exception is raised and no rows are shown.
            if (result != null)
            {
                if (result.Error == null)
                {
                    // Walked by hand with MoveNext below; each Current is one parameter of the
                    // service and becomes one top-level row.
                    var serviceList = result.Values.GetEnumerator();

                    // Löscht alle Spalten und Zeilen
                    advTree_ODXParameter.Nodes.Clear();
                    // Columns are dropped as well as rows and built again below, so calling this
                    // method repeatedly never piles up duplicate headers.
                    advTree_ODXParameter.Columns.Clear();

                    // Erstellt einen Spaltenkopf für den Parameternamen
                    var columnParameter = new ColumnHeader("Parameter");
                    // Every column sizes to its widest content but never narrower than its header
                    // text, and sorting is off so rows keep the order in which result.Values
                    // yields them.
                    columnParameter.Width.AutoSizeMinHeader = true;
                    columnParameter.Width.AutoSize = true;
                    columnParameter.SortingEnabled = false;

                    // Erstellt einen Spaltenkopf für den kodierten Wert
                    var columnValue = new ColumnHeader("Kodierter Wert");
                    columnValue.Width.AutoSizeMinHeader = true;
                    columnValue.Width.AutoSize = true;
                    columnValue.SortingEnabled = false;

                    // Erstellt einen Spaltenkopf für den Parameter-typ
                    var columnType = new ColumnHeader("Typ");
                    columnType.Width.AutoSizeMinHeader = true;
                    columnType.Width.AutoSize = true;
                    columnType.SortingEnabled = false;

                    // Erstellt einen Spaltenkopf für das Object Property
                    var columnDOPName = new ColumnHeader("Parameter");
                    columnDOPName.Width.AutoSizeMinHeader = true;
                    columnDOPName.Width.AutoSize = true;
                    columnDOPName.SortingEnabled = false;

                    // Erstellt einen Spaltenkopf für den Object Property Typ
                    var columnDOPType = new ColumnHeader("Typ");
                    columnDOPType.Width.AutoSizeMinHeader = true;
                    columnDOPType.Width.AutoSize = true;
                    columnDOPType.SortingEnabled = false;

                    // Erstellt einen Spaltenkopf für die Einheit des Object Propertys
                    var columnUnit = new ColumnHeader("Einheit");
                    columnUnit.Width.AutoSizeMinHeader = true;
                    columnUnit.Width.AutoSize = true;
                    columnUnit.SortingEnabled = false;

                    // Spaltenköpfe anhängen
                    advTree_ODXParameter.Columns.Add(columnParameter);
                    advTree_ODXParameter.Columns.Add(columnValue);
                    advTree_ODXParameter.Columns.Add(columnType);
                    advTree_ODXParameter.Columns.Add(columnDOPName);
                    advTree_ODXParameter.Columns.Add(columnDOPType);
                    advTree_ODXParameter.Columns.Add(columnUnit);



                    // Schreibt die wichtigsten Parameter in eine Liste
                    while (serviceList.MoveNext())
                    {
                        // Erstellt eine neue Node mit dem Namen des angefragten Parameters
                        var node = new Node(serviceList.Current.FullQualifiedName);


                        // Stays empty when CodedValue is null, so every row still has a cell in
                        // the coded value column and the later cells do not shift left.
                        var cellValue = new Cell();

                        // Hat der Parameter einen kodierten Wert?
                        if (serviceList.Current.CodedValue != null)
                        {
                            string hexa = string.Empty;
                            // Arrays are listed element by element in their default text without
                            // hex, each followed by "; ". For example, {1, 2} shows as "1; 2; ".
                            if (serviceList.Current.CodedValue is System.Array)
                            {
                                foreach (var tmp in (System.Array)serviceList.Current.CodedValue)
                                    hexa += tmp.ToString() + "; ";
                                cellValue.Text = hexa;
                            }
                            else
                            {
                                // Liest den hexdezimalen RAW-Wert des Parameters aus
                                hexa = string.Format(@"({0:X2}h)", serviceList.Current.CodedValue);
                                // Scalars show their default text followed by two-digit hex in
                                // brackets. For example, a coded value of 10 becomes "10 (0Ah)".
                                var text = serviceList.Current.CodedValue.ToString() + " " + hexa;
                                cellValue.Text = text;
                            }
                        }

                        // Liest den Typen des Parameters aus
                        var cellType = new Cell(serviceList.Current.Type.ToString());

                        // Liest den dekodierten (realen) Wert des Parameters aus
                        var cellPhysicalValue = new Cell();
                        // Decoded value of the parameter; the cell is left blank when no physical
                        // value is present, keeping the column count intact.
                        if (serviceList.Current.PhysicalValue != null)
                            cellPhysicalValue.Text = serviceList.Current.PhysicalValue.ToString();

                        // Erstellt eine Zelle für Info des Datenobjektes
                        var cellDop = new Cell();
                        // Erstellt eine Zelle für die Informationen zu  der Einheit
                        var cellUnit = new Cell();

                        // Data type, unit and the detail subtree exist only when there is a data
                        // object property; otherwise those cells stay empty and the row has no
                        // children. This check also keeps the non-null precondition of
                        // CreateNodeForDataObjectProperty.
                        if (serviceList.Current.DataObjectProperty != null)
                        {
                            // Liest den Datentyp des Parameters aus
                            cellDop.Text = serviceList.Current.DataObjectProperty.PhysicalType.ToString();

                            // Liest die Einheit des Parameters aus, falls vorhanden
                            if (serviceList.Current.DataObjectProperty.Unit != null)
                                cellUnit.Text = serviceList.Current.DataObjectProperty.Unit.ToDetailString();


                            // Erstellt einen neuen Knoten für die Eigenschaften des aktuellen Datenobjektes
                            node.Nodes.Add(CreateNodeForDataObjectProperty(serviceList.Current.DataObjectProperty));
                        }

                        // The node text already fills the first column, so these five cells fill
                        // the remaining five columns in header order. Reordering them here without
                        // reordering the headers would put values under the wrong titles.
                        node.Cells.Add(cellValue);
                        node.Cells.Add(cellType);
                        node.Cells.Add(cellPhysicalValue);
                        node.Cells.Add(cellDop);
                        node.Cells.Add(cellUnit);


                        // Fügt die Parameter dem Tree anzeigen hinzu
                        advTree_ODXParameter.Nodes.Add(node);
                    }
                }
                else
                {
                    // Löscht alle Spalten und Zeilen
                    advTree_ODXParameter.Nodes.Clear();
                    advTree_ODXParameter.Columns.Clear();
                }
            }
            else
            {
                // Löscht alle Spalten und Zeilen
                advTree_ODXParameter.Nodes.Clear();
                advTree_ODXParameter.Columns.Clear();
            }
        }

        #endregion

        #region allgemeine private Methoden
  

        /// <summary>
        /// Erstellt den ColumnHeader für den Parameter-Baum
        /// </summary>
        /// <param name="node">Node die den Header enthalten soll</param>
        private void CreateColumnHeaderForAttribute(Node node)
        {
            // PARAMETERNAME
            var columnHeader = new ColumnHeader("Name");
            // Spalte standardmäßig an die Breite des größten Namens anpassen
            columnHeader.Width.AutoSize = true;
            // Mind Spaltenbreite an aktuelle Fomatvorlage anpassen
            columnHeader.Width.AutoSizeMinHeader = true;

            // PARAMETERWERT
            var columnValue = new ColumnHeader("Wert");
            columnValue.Width.AutoSize = true;
            columnValue.Width.AutoSizeMinHeader = true;

            // ColumnHeader erstellen
            node.NodesColumns.Add(columnHeader);
            // NodesColumns gives this node's children their own two-column header, separate from
            // the six top-level columns. Child rows from CreateNodeForParameter fill it with their
            // name and one value cell.
            node.NodesColumns.Add(columnValue);
        }

        #endregion

        #region ODXParameter private Methoden

        /// <summary>
        /// Erstellt einen Node für ODXParameter
        /// </summary>
        /// <param name="name">Name für Node</param>
        /// <param name="dop">Parameter für Node</param>
        /// <returns></returns>
        private Node CreateNodeForParameter(string name, object dop)
        {
            // Node text fills the Name column and the single cell fills Wert; a null value leaves
            // the cell empty, but the row is still shown with its name.
            var node = new Node(name);

            // Spalte Parameterwert
            var cellValue = new Cell();
            if (dop != null)
            {
                // Arrays are flattened the same way as in ShowServiceParameter by appending each
                // element and "; ". For example, {3, 4} gives "3; 4; ".
                if (dop is System.Array)
                {
                    foreach (var tmp in (System.Array)dop)
                        cellValue.Text += tmp.ToString() + "; ";
                }
                else
                    cellValue.Text = dop.ToString();
            }

            // Spalten hinzufügen
            node.Cells.Add(cellValue);

            return node;
        }

        #endregion



        #region ODXDataObjectProperty private Methoden

        /// <summary>
        /// Erstellt einen Node für ODXDataObjectProperty
        /// </summary>
        /// <param name="dop">ODXDataObjectProperty</param>
        /// <returns>DOP Node</returns>
        private Node CreateNodeForDataObjectProperty(ODXDataObjectProperty dop)
        {
            // Expects a non-null dop because its members are read without a check;
            // ShowServiceParameter only calls this inside its own null test.
            var node = new Node("DataObjectProperty");

            // ColumnHeader erstellen
            CreateColumnHeaderForAttribute(node);

            // Coded type, compu method and unit become nested subtrees through their own builders;
            // everything else becomes a flat name/value row. Children always appear in this fixed
            // order.
            node.Nodes.Add(CreateNodeForCodedType(dop.CodedType));
            node.Nodes.Add(CreateNodeForParameter("CodedTypeIsNumeric", dop.CodedTypeIsNumeric));
            node.Nodes.Add(CreateNodeForParameter("CodedTypeIsString", dop.CodedTypeIsString));
            node.Nodes.Add(CreateNodeForCompuMethod(dop.CompuMethod));
            node.Nodes.Add(CreateNodeForParameter("DisplayRadix", dop.DisplayRadix));
            node.Nodes.Add(CreateNodeForParameter("ID", dop.ID));
            node.Nodes.Add(CreateNodeForParameter("PhysicalType", dop.PhysicalType));
            node.Nodes.Add(CreateNodeForParameter("PhysicalTypeIsNumeric", dop.PhysicalTypeIsNumeric));
            node.Nodes.Add(CreateNodeForParameter("PhysicalTypeIsString", dop.PhysicalTypeIsString));
            node.Nodes.Add(CreateNodeForParameter("Precision", dop.Precision));
            node.Nodes.Add(CreateNodeForParameter("ShortName", dop.ShortName));
            node.Nodes.Add(CreateNodeForUnit(dop.Unit));

            return node;
        }

        #endregion

        #region ODXCompuMethod private Methoden

        /// <summary>
        /// Erstellt einen Node für ODXCompuMethod
        /// </summary>
        /// <param name="compuMethod">CodedType</param>
        /// <returns>CompuMethod Node</returns>
        private Node CreateNodeForCompuMethod(ODXCompuMethod compuMethod)
        {
            // The node is returned even for a null method, so the parent always lists a
            // CompuMethod entry; only a non-null method gets a header and children.
            var node = new Node("CompuMethod");

            if (compuMethod != null)
            {
                // ColumnHeader erstellen
                CreateColumnHeaderForAttribute(node);

                node.Nodes.Add(CreateNodeForParameter("CompuMethodType", compuMethod.CompuMethodType));
                // One CompuScales child per scale, in the collection's order, placed between the
                // CompuMethodType row and the default value row.
                foreach (var CompuScale in compuMethod.CompuScales)
                    node.Nodes.Add(CreateNodeForCompuScale(CompuScale));

                node.Nodes.Add(CreateNodeForParameter("TexttableDefaultPhysValue", compuMethod.TexttableDefaultPhysValue));
            }
            return node;
        }

        #endregion

        #region ODXCodedType private Methoden

        /// <summary>
        /// Erstellt einen Node für ODXCodedType
        /// </summary>
        /// <param name="codedType">CodedType</param>
        /// <returns>CodedType Node</returns>
        private Node CreateNodeForCodedType(ODXDiagCodedType codedType)
        {
            var node = new Node("CodedType");

            // Same null rule as the compu method: a null coded type yields an empty CodedType node
            // with no header. This also applies to each scale's LimitDataType.
            if (codedType != null)
            {
                // ColumnHeader erstellen
                CreateColumnHeaderForAttribute(node);

                node.Nodes.Add(CreateNodeForParameter("BaseDataType", codedType.BaseDataType));
                node.Nodes.Add(CreateNodeForParameter("BitLength", codedType.BitLength));
                // The bit mask is preformatted as eight hex digits before it is stored, so the row
                // shows a string. For example, an integer mask of 255 becomes "000000FF".
                node.Nodes.Add(CreateNodeForParameter("BitMask", string.Format("{0:X8}", codedType.BitMask)));
                node.Nodes.Add(CreateNodeForParameter("Encoding", codedType.Encoding));
                node.Nodes.Add(CreateNodeForParameter("IsNumeric", codedType.IsNumeric));
                node.Nodes.Add(CreateNodeForParameter("IsString", codedType.IsString));
                node.Nodes.Add(CreateNodeForParameter("LengthInfo", codedType.LengthInfo));
                node.Nodes.Add(CreateNodeForParameter("MaxLength", codedType.MaxLength));
                node.Nodes.Add(CreateNodeForParameter("MinLength", codedType.MinLength));
            }
            return node;
        }

        #endregion

        #region ODXUnit private Methoden

        /// <summary>
        /// Erstellt einen Node für ODXUnit
        /// </summary>
        /// <param name="unit">ODXUnit</param>
        /// <returns>ODXUnit Node</returns>
        private Node CreateNodeForUnit(ODXUnit unit)
        {
            var node = new Node("Unit");

            // A null unit still yields a Unit node without header or children, so the property
            // subtree always ends with a Unit entry.
            if (unit != null)
            {
                // ColumnHeader erstellen
                CreateColumnHeaderForAttribute(node);

                node.Nodes.Add(CreateNodeForParameter("DisplayName", unit.DisplayName));
                node.Nodes.Add(CreateNodeForParameter("ID", unit.ID));
                node.Nodes.Add(CreateNodeForParameter("ShortName", unit.ShortName));
            }
            return node;
        }

        #endregion

        #region ODXCompuScale private Methoden

        /// <summary>
        /// Erstellt einen Node für ODXCompuScale
        /// </summary>
        /// <param name="CompuScale">ODXCompuScale</param>
        /// <returns>ODXCompuScale Node</returns>
        private Node CreateNodeForCompuScale(ODXCompuScale CompuScale)
        {
            // Built once per scale, so several siblings can share the text "CompuScales". The
            // extra cell puts the scale's Text on the row itself, which lets scales be told apart
            // without expanding them.
            var node = new Node("CompuScales");

            if (CompuScale != null)
            {
                // ColumnHeader erstellen
                CreateColumnHeaderForAttribute(node);

                var cellText = new Cell(CompuScale.Text);
                node.Cells.Add(cellText);

                node.Nodes.Add(CreateNodeForParameter("InverseValue", CompuScale.InverseValue));
                node.Nodes.Add(CreateNodeForParameter("IsInverseValuePresent", CompuScale.IsInverseValuePresent));
                // Recurses into CreateNodeForCodedType for the limit data type, so each scale
                // carries its own nested CodedType subtree.
                node.Nodes.Add(CreateNodeForCodedType(CompuScale.LimitDataType));
                node.Nodes.Add(CreateNodeForParameter("LowerLimit", CompuScale.LowerLimit));
                node.Nodes.Add(CreateNodeForParameter("LowerLimitType", CompuScale.LowerLimitType));
                node.Nodes.Add(CreateNodeForParameter("Text", CompuScale.Text));
                node.Nodes.Add(CreateNodeForParameter("UpperLimit", CompuScale.UpperLimit));
                node.Nodes.Add(CreateNodeForParameter("UpperLimitType", CompuScale.UpperLimitType));
                node.Nodes.Add(CreateNodeForParameter("VDs", CompuScale.VDs));
                node.Nodes.Add(CreateNodeForParameter("VNs", CompuScale.VNs));
            }

            return node;
        }
        #endregion

        #region Autogeneriert

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only releases the container when called from Dispose() rather than a finalizer; the
            // tree and other child controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ODXServiceDetailForm));
            this.advTree_ODXParameter = new DevComponents.AdvTree.AdvTree();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ODXParameter)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree_ODXParameter
            //
            resources.ApplyResources(this.advTree_ODXParameter, "advTree_ODXParameter");

            this.advTree_ODXParameter.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_ODXParameter.AllowDrop = true;
            this.advTree_ODXParameter.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree_ODXParameter.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_ODXParameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree_ODXParameter.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree_ODXParameter.Name = "advTree_ODXParameter";
            this.advTree_ODXParameter.NodesConnector = this.nodeConnector1;
            this.advTree_ODXParameter.NodeStyle = this.elementStyle1;
            this.advTree_ODXParameter.PathSeparator = ";";
            this.advTree_ODXParameter.Styles.Add(this.elementStyle1);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;

            // ODXServiceDetailForm
            // 

            resources.ApplyResources(this, "$this");

            this.Controls.Add(this.advTree_ODXParameter);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ODXServiceDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TitleText = "Service Details";
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ODXParameter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
