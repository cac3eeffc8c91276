/*
 * Shows log parameters that have an Identifier display mode in a tree with two category nodes, one
 * for Block-type and one for Instantly-type identifiers, and columns for name, value, unit and raw
 * value. The base class calls CheckParameter to decide whether a parameter belongs here and
 * UpdateParameterView to place it. UpdateParameterView hangs a new view node under the matching
 * category node and creates that node on first use. Refresh later recounts the visible children of
 * both category nodes, sorts them and rewrites their captions with translated text. Drag and drop
 * onto this tree is refused.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using Business.Entities;
using Business.Entities.Extension;
using Business.MultiLanguage;
using Business.MultiLanguage.Properties;

using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace UIControls
{
    public class AdvTreeViewIdentifier : AdvTreeViewDefault
    {
        /// <summary>
        /// One style instance shared by every category node created in UpdateParameterView; the
        /// constructor sets its font.
        /// </summary>
        private ElementStyle style = new ElementStyle();
        /// <summary>
        /// Internal names of the two category nodes; FindNodeByName looks nodes up by these, and
        /// they also form the first caption until Refresh replaces it with translated text.
        /// </summary>
        private const string ICDName = "Identifikationsdaten und Einstellungen";
        private const string SWDName = "Status und Betriebsdaten";

        /// <summary>
        /// Verbietet Drag and Drop auf den Verzeichnisbaum
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // Setting the effect to None without calling the base handler rejects every drop.
            drgevent.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der Identifikations TreeView-Klasse.
        /// </summary>
        public AdvTreeViewIdentifier()
        {
            style.Font = new System.Drawing.Font("Arial", 10.0f);

            // Columns are built here, so they exist before any parameter is shown.
            CreateColumnHeader();

            // New instances start with all nodes visible; UpdateParameterView reads this flag each
            // time it reapplies the filter.
            ShowOnlyActive = false;
        }

        #region override Methods
        /// <summary>
        /// Überprüft, ob der Parameter dargestellt werden soll
        /// </summary>
        /// <param name="parameter">Log-Parameter</param>
        /// <returns>True: Parameter darstellen, False: verstecken</returns>
        protected override bool CheckParameter(LogEntryParameter parameter)
        {
            parameter.GetDisplayMode(EDisplayMode.Identifier);

            // A disabled parameter is rejected, but Refresh runs first so that the counts in both
            // category captions are recomputed.
            if (!parameter.Enabled)
            {
                Refresh();
                return false;
            }

            // Parameters without an Identifier display mode are rejected before their identifier
            // settings are read.
            if (!parameter.IsDisplayMode(EDisplayMode.Identifier))
            {
                return false;
            }

            var display = parameter.GetDisplayMode(EDisplayMode.Identifier) as DisplayIdentifier;

            // The Exists flag of the identifier settings decides the result.
            return display.Exists;
        }

        /// <summary>
        /// Aktualisiert die TreeView
        /// </summary>
        public override void Refresh()
        {
            // All work runs inside one delegate that is handed to UpdateUI.
            MethodInvoker methodInvoker = () =>
            {
                Node IDC_Node = FindNodeByName(ICDName);

                Node SWD_Node = FindNodeByName(SWDName);

                if (IDC_Node != null)
                {
                    // Only visible children are counted, so nodes hidden by the filter are left
                    // out of the caption; 5 children with 2 hidden give a caption ending in (3).
                    int identifier_count = IDC_Node.Nodes.Cast<Node>().Count(node => node.Visible);
                    IDC_Node.Nodes.Sort();
                    IDC_Node.Text = string.Format("{0} ({1})", Translate.TranslateRes(() => Resource_CommonTranslation.IDS_IDENTIFICATION_CALIBRATION), identifier_count);
                }

                if (SWD_Node != null)
                {
                    int statusdata_count = SWD_Node.Nodes.Cast<Node>().Count(node => node.Visible);
                    SWD_Node.Nodes.Sort();
                    SWD_Node.Text = string.Format("{0} ({1})", Translate.TranslateRes(() => Resource_CommonTranslation.IDS_STATUS_WORKINGDATA), statusdata_count);
                }

                // The base refresh runs after both captions have been rewritten.
                base.Refresh();
            };

            UpdateUI(methodInvoker);
        }

        /// <summary>
        /// Fügt einen neuen Parameter in die TreeView ein
        /// </summary>
        /// <param name="parameter">Parameter, der eingefügt werden soll</param>
        protected override void UpdateParameterView(LogEntryParameter parameter)
        {
            MethodInvoker methodInvoker = () =>
            {
                string parameterCategory = string.Empty;

                // Instantly identifiers go under the status category and Block identifiers under
                // the identification category. Any other type leaves the name empty, and a
                // category node with an empty name is then looked up or created.
                switch (parameter.IdentifierType)
                {
                    case IdentifierType.Instantly:
                        {
                            parameterCategory = SWDName;
                            break;
                        }
                    case IdentifierType.Block:
                        {
                            parameterCategory = ICDName;
                            break;
                        }
                }

                var currentNode = FindNodeByName(parameterCategory);

                // The category node is created on first use, so a category with no parameters
                // never appears.
                if (currentNode == null)
                {
                    currentNode = new Node()
                    {
                        Style = style,
                        Name = parameterCategory,
                        Text = string.Format("{0} (0)", parameterCategory),
                        DragDropEnabled = false
                    };

                    Nodes.Add(currentNode);
                }

                currentNode.Nodes.Add(new LogEntryParameter_IdentifierViewNode(ref parameter));
                // Unlike Refresh, this count includes hidden children, and the caption uses the
                // untranslated name until the next Refresh.
                currentNode.Text = string.Format("{0} ({1})", parameterCategory, currentNode.Nodes.Count);
                // The active filter is reapplied after each insert so that the new node follows
                // ShowOnlyActive; the text filter is given an empty string.
                CommandOnlyActive(ShowOnlyActive, "");

                currentNode.Expand();
            };

            UpdateUI(methodInvoker);
        }

        /// <summary>
        /// Erstellt die Spaltendefinitionen.
        /// </summary>
        protected override void CreateColumnHeader()
        {
            //------------------------------
            var columnHeader1 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_NAME))
            {
                // DisplayIndex runs from 1 to 5 in the order the headers are added below, and
                // sorting is turned off for every column.
                DisplayIndex = 1,
                Name = "ColName",
                ColumnName = "ColName",
                SortingEnabled = false
            };

            // The width follows the content but never gets narrower than the header text.
            columnHeader1.Width.AutoSize = true;
            columnHeader1.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader2 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_VALUE))
            {
                DisplayIndex = 2,
                Name = "ColValue",
                ColumnName = "ColValue",
                SortingEnabled = false
            };

            columnHeader2.Width.AutoSize = true;
            columnHeader2.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader3 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_UNIT))
            {
                DisplayIndex = 3,
                Name = "ColUnit",
                ColumnName = "ColUnit",
                SortingEnabled = false
            };

            columnHeader3.Width.AutoSize = true;
            columnHeader3.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader4 = new ColumnHeader(Translate.TranslateRes(() => Resource_CommonTranslation.IDS_RAWVALUE))
            {
                DisplayIndex = 4,
                Name = "ColRawValue",
                ColumnName = "ColRawValue",
                SortingEnabled = false
            };

            columnHeader4.Width.AutoSize = true;
            columnHeader4.Width.AutoSizeMinHeader = true;
            //------------------------------
            var columnHeader5 = new ColumnHeader("")
            {
                DisplayIndex = 5,
                Name = "ColDummy",
                ColumnName = "ColDummy",
                SortingEnabled = false,
                StretchToFill = true
            };
            //------------------------------
            Columns.Add(columnHeader1);
            Columns.Add(columnHeader2);
            Columns.Add(columnHeader3);
            Columns.Add(columnHeader4);
            // The last header has no caption and stretches to fill the width left over by the four
            // data columns.
            Columns.Add(columnHeader5);
        }
        #endregion

        #region additional methods
        /// <summary>
        /// setzt den nur aktiven Filter auf die TreeView bzw. löscht diesen wieder
        /// </summary>
        /// <param name="onlyActive">True, wenn nur aktive angezeigt werden sollen</param>
        public void CommandOnlyActive(bool onlyActive, string text)
        {
            // With onlyActive set, the node filter hides inactive entries; otherwise every node is
            // made visible again. In both cases the text filter is applied afterwards.
            if(onlyActive)
            {
                NodeFilter.Filter(true, this);
            }
            else
            {
                NodeFilter.AllNodesVisible(this);
            }

            NodeFilter.Filter(text, this, true);
        }
        #endregion

        #region properties
        /// <summary>
        /// Orders nodes by their parameter's CodedValue converted to int, so values 7 and 3 compare
        /// as greater. If either node has no parameter, the two count as equal. Both arguments must
        /// be LogEntryParameter_OverviewBARNode, or the cast throws.
        /// </summary>
        public class IdentifierComparer : IComparer
        {
            int IComparer.Compare(Object x, Object y)
            {
                var px = ((LogEntryParameter_OverviewBARNode)x).LogEntryParameterObject;
                var py = ((LogEntryParameter_OverviewBARNode)y).LogEntryParameterObject;

                if(px == null || py == null)
                {
                    return 0;
                }

                var idx = (int)px.CodedValue;
                var idy = (int)py.CodedValue;

                return idx.CompareTo(idy);
            }
       }

        public bool ShowOnlyActive { get; set; }
        #endregion
    }
}
