/*
 * Shows one identifier parameter as a bold tree row whose check box both mirrors and sets the
 * active state of the parameter's raw-mode DisplayIdentifier view. The view's value-added and
 * before-removed events decide the layout. A single identifier value is shown inline in the row's
 * Value, Unit and RawValue cells and followed through its ParameterChanged event. Two or more
 * values appear as regular-font LogEntryParameter_ParameterViewNode child rows, with the inline
 * cells blanked. OnBeforeCellCheck vetoes some check changes before they reach the view, and
 * Dispose detaches the handlers the row attached.
 */
namespace UIControls
{
    #region NameSpaces

    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;

    using Business.Entities;
    using Business.Entities.Extension;
    using Business.MultiLanguage.Properties;

    #endregion

    public class LogEntryParameter_IdentifierViewNode : LogEntryParameterNode
    {
        /// <summary>
        /// Null when the parameter has no raw display mode of type DisplayIdentifier; every member
        /// that reads it checks for null first.
        /// </summary>
        public DisplayIdentifier View { get; set; }

        public LogEntryParameter_IdentifierViewNode(ref LogEntryParameter parameter)
            : base(parameter)
        {
            View = parameter.GetDisplayMode(EDisplayMode.Raw) as DisplayIdentifier;

            DragDropEnabled = true;

            if (View != null)
            {
                View.IdentifierValueAdded += LogEntryParameterObjectOnIdentifierValueAdded;
                View.IdentifierValueBeforeRemoved += LogEntryParameterObjectOnIdentifierValueBeforeRemoved;
                View.ActiveChanged += IdentifierViewOnActiveChanged;
            }

            CheckBoxVisible = true;
            // The initial state comes from the parameter; after that, ActiveChanged keeps the box
            // in step.
            Checked = parameter.IsIdentifierActive;

            // X2 prints the coded value as at least two hex digits, so an integer coded value of
            // 26 with the name "Speed" gives "(1Ah) Speed".
            Text = string.Format("({0:X2}h) {1}", LogEntryParameterObject.CodedValue, LogEntryParameterObject.Name);

            Style = new ElementStyle(Color.Black)
                {
                    Font = new Font("Arial", 8, FontStyle.Bold)
                };

            // The three named cells are later addressed by name; the fourth, unnamed cell stays
            // empty.
            Cell value = new Cell() { Name = "Value", Editable = false };
            Cell unit = new Cell() { Name = "Unit", Editable = false };
            Cell rawValue = new Cell() { Name = "RawValue", Editable = false };
            Cell cellEmpty = new Cell() { Editable = false };

            Cells.Add(value);
            Cells.Add(unit);
            Cells.Add(rawValue);
            Cells.Add(cellEmpty);
        }

        /// <summary>
        /// Assigns Checked only when it differs from the view's new state, and does so on the
        /// tree's thread.
        /// </summary>
        private void IdentifierViewOnActiveChanged(object sender, BoolEventArgs boolEventArgs)
        {
            MethodInvoker methodInvoker = 
                delegate
                    {
                        if (Checked != boolEventArgs.Value)
                        {
                            Checked = boolEventArgs.Value;
                        }
                    };

            UpdateUI(methodInvoker);
        }
        
        /// <summary>
        /// Count 1 means the inline value is being removed; a larger count means a child row must
        /// go.
        /// </summary>
        private void LogEntryParameterObjectOnIdentifierValueBeforeRemoved(object sender, LogEntryParameterEventArgs logEntryParameterEventArgs)
        {
            if (View == null) return;          

            if (View.ListOfIdentifierValue.Count == 1)
            {
                // Disposes a lone child row, if there is one, before the inline cells are emptied.
                if (Nodes.Count == 1)
                {
                    ((LogEntryParameterNode)Nodes[0]).Dispose();
                }
                
                // Drops the single-value subscription made in the added handler, so the departing
                // value no longer writes into this row.
                View.ListOfIdentifierValue[0].ParameterChanged -= OnlyParameterOnParameterChanged;

                MethodInvoker methodInvoker = 
                    delegate
                        {
                            Cells["Value"].Text = string.Empty;
                            Cells["Unit"].Text = string.Empty;
                            Cells["RawValue"].Text = string.Empty;
                        };

                UpdateUI(methodInvoker);
            }
            else if (View.ListOfIdentifierValue.Count > 1)
            {
                // Child rows are found by using the removed value's ID as the key, searching all
                // descendants. Each match is disposed, and the handler returns at the first match
                // that is not a LogEntryParameterNode.
                foreach (Node node in Nodes.Find(logEntryParameterEventArgs.Value.ID.ToString(), true))
                {
                    LogEntryParameterNode logEntryParameterNode = node as LogEntryParameterNode;

                    if (logEntryParameterNode == null) return;

                    logEntryParameterNode.Dispose();
                }
            }
        }

        private void LogEntryParameterObjectOnIdentifierValueAdded(object sender, EventArgs eventArgs)
        {
            if (LogEntryParameterObject == null) return;

            if (View == null) return;

            // With exactly one value, the value is shown inline. The row subscribes to it and
            // calls the handler once, so the cells fill at once rather than waiting for the
            // value's next change.
            if (View.ListOfIdentifierValue.Count == 1)
            {
                LogEntryParameter firstParameter = View.ListOfIdentifierValue[0];

                firstParameter.ParameterChanged += OnlyParameterOnParameterChanged;

                OnlyParameterOnParameterChanged(firstParameter, new EventArgs());
            }
            else if (View.ListOfIdentifierValue.Count > 1)
            {
                // On reaching two values, the first value leaves the inline cells: its
                // subscription is removed and it becomes a child row, so both values then appear
                // as children.
                if (View.ListOfIdentifierValue.Count == 2)
                {
                    LogEntryParameter firstParameter = View.ListOfIdentifierValue[0];
                    firstParameter.ParameterChanged -= OnlyParameterOnParameterChanged;

                    MethodInvoker methodInvodeKeyDown1 =
                        delegate
                            {
                                LogEntryParameter_ParameterViewNode logEntryParameterNodeFirst =
                                    new LogEntryParameter_ParameterViewNode(ref firstParameter)
                                        {
                                            Style =
                                                {
                                                    Font = new Font("Arial", 8, FontStyle.Regular)
                                                }
                                        };

                                Nodes.Add(logEntryParameterNodeFirst);
                            };

                    UpdateUI(methodInvodeKeyDown1);
                }

                // For every count above one, the inline cells are cleared, the last list element
                // gets its own child row, and the row expands. A third value therefore adds only
                // one new child.
                MethodInvoker methodInvodeKeyDown =
                    delegate
                        {
                            Cells["Value"].Text = string.Empty;
                            Cells["Unit"].Text = string.Empty;
                            Cells["RawValue"].Text = string.Empty;

                            // Guards the Count - 1 index, which would be -1 on an empty list.
                            if (View.ListOfIdentifierValue.Count == 0) return;
                            LogEntryParameter lastParameter = View.ListOfIdentifierValue[View.ListOfIdentifierValue.Count - 1];

                            LogEntryParameter_ParameterViewNode logEntryParameterNode =
                                new LogEntryParameter_ParameterViewNode(ref lastParameter)
                                        {
                                            Style =
                                                {
                                                    Font = new Font("Arial", 8, FontStyle.Regular)
                                                }
                                        };

                            Nodes.Add(logEntryParameterNode);

                            Expand();
                        };

                UpdateUI(methodInvodeKeyDown);
            }
        }

        /// <summary>
        /// Copies the sending parameter's value, unit and coded string into the inline cells;
        /// sender must be a LogEntryParameter or the cast throws.
        /// </summary>
        private void OnlyParameterOnParameterChanged(object sender, EventArgs eventArgs)
        {
            MethodInvoker methodInvokerParameterChanged =
                delegate
                {
                    if (string.IsNullOrEmpty(Text))
                    {
                        Text = string.Empty;
                    }

                    Cells["Value"].Text = ((LogEntryParameter)sender).Value;
                    Cells["Unit"].Text = ((LogEntryParameter)sender).UnitOfMeasurement;
                    Cells["RawValue"].Text = ((LogEntryParameter)sender).CodedValueString;
                };

            UpdateUI(methodInvokerParameterChanged);
        }

        /// <summary>
        /// Replaces the row text with the parameter's value, overwriting the hex-and-name text set
        /// in the constructor.
        /// </summary>
        public override void Refresh()
        {
            MethodInvoker methodInvokerParameterChanged =
                delegate
                    {
                        Text = LogEntryParameterObject.Value;
                    };

            UpdateUI(methodInvokerParameterChanged);
        }

        /// <summary>
        /// The guards run in order, and the first that applies shows a toast and cancels the
        /// change. The first two react only to keyboard or mouse actions; the logging guard cancels
        /// any action.
        /// </summary>
        protected override void OnBeforeCellCheck(Cell cell, AdvTreeCellBeforeCheckEventArgs e)
        {
            if ((LogEntryParameterObject.IdentifierType == IdentifierType.CallbackForCheckECU)
                ||
                (LogEntryParameterObject.IdentifierType == IdentifierType.EvaluationValue))
            {
                if (GlobalDataProvider.Instance.IsApplicationInPlayerMode)
                {
                    if ((e.Action == eTreeAction.Keyboard) || (e.Action == eTreeAction.Mouse))
                    {
                        ToastNotification.Show(
                            TreeControl,
                            Resource_CommonTranslation.IDS_IDENTIFIER_CANNOT_CHANGED_IN_PLAYERMODE);
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Evaluation values can never be toggled by the user, in player mode or not; the
            // earlier block differs only in the message it shows.
            if (LogEntryParameterObject.IdentifierType == IdentifierType.EvaluationValue)
            {
                if ((e.Action == eTreeAction.Keyboard) || (e.Action == eTreeAction.Mouse))
                {
                    ToastNotification.Show(TreeControl, Resource_CommonTranslation.IDS_IDENTIFIER_CANNOT_CHANGED);
                    e.Cancel = true;
                    return;
                }
            }
            
            // While measurement logging runs, every check change is cancelled whatever its action,
            // including changes set from code, as long as the node sits in a tree.
            if (GlobalDataProvider.Instance.IsMeasurementLoggingRunning && TreeControl != null)
            {
                ToastNotification.Show(TreeControl, Resource_CommonTranslation.IDS_MEASUREMENT_MUST_DISABLED);
                e.Cancel = true;
                return;
            }

            // Without a view, permitted changes alter only the check box.
            if (View == null) return;

           // Indeterminate has no case, so it leaves View.Active unchanged.
           switch (e.NewCheckState)
           {
                case CheckState.Unchecked:
                    View.Active = false;
                    break;

                case CheckState.Checked:
                    View.Active = true;
                    break;
            }
        }

        /// <summary>
        /// Hides the base Dispose, so only calls through this type reach these unsubscriptions. The
        /// single-value subscription exists only while the list holds exactly one value, matching
        /// the added and removed handlers.
        /// </summary>
        public new void Dispose()
        {
            if (View != null)
            {
                Debug.WriteLine("IdentifierValueAdded -= LogEntryParameterObjectOnIdentifierValueAdded");
                Debug.WriteLine("IdentifierValueBeforeRemoved -= LogEntryParameterObjectOnIdentifierValueBeforeRemoved");
                Debug.WriteLine("ActiveChanged -= IdentifierViewOnActiveChanged");

                View.IdentifierValueAdded -= LogEntryParameterObjectOnIdentifierValueAdded;
                View.IdentifierValueBeforeRemoved -= LogEntryParameterObjectOnIdentifierValueBeforeRemoved;
                View.ActiveChanged -= IdentifierViewOnActiveChanged;

                if (View.ListOfIdentifierValue.Count == 1)
                {
                    View.ListOfIdentifierValue[0].ParameterChanged -= OnlyParameterOnParameterChanged;
                }
            }
            
            base.Dispose();
        }
    }
}
