/*
 * Dialog that edits a simulator tree node: the data byte (decimal, hex, ASCII and bits through a
 * ChangeDatabyte control) and the names of the parameter, its message and its diagnostic service.
 * The model takes the node's DataKey and decides which boxes can be edited; on OK the caller reads
 * DatabyteValue and the three names back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Business.Entities;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace UIControls
{
    public class ChangeDatabyteForm : Form, IChangeDatabyteFormView
    {
        private readonly ChangeDatabyteFormPresenter _presenter;
        private ChangeDatabyte changeDatabyte;
        private TextBoxX textBoxParameterName;
        private TextBoxX textBoxServiceName;
        private TextBoxX textBoxDiagnosticServiceName;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;

        /// <summary>
        /// The order matters here: the presenter gets its view and model before DataKeyObject is
        /// set, and the TextChanged handlers are attached last, so filling the boxes from the
        /// presenter below does not write those same values straight back into the presenter.
        /// </summary>
        public ChangeDatabyteForm(object dataKeyObject)
        {
            InitializeComponent();
            _presenter = new ChangeDatabyteFormPresenter(this, new ChangeDatabyteFormModel());
            _presenter.DataKeyObject = dataKeyObject;
            var parameter = dataKeyObject as SingleParameter;
            int value;
            // Only a SingleParameter whose ParameterDEZ parses as an int sets up the byte editor;
            // any other node, or text that does not parse, leaves the editor at its own initial
            // value.
            if (parameter != null && int.TryParse(parameter.ParameterDEZ, out value))
                changeDatabyte.DatabyteValue = value;
            // The presenter only passes changes on, so the first state is read once here.
            EnabledDatabyteTextBoxes = parameter != null;
            // The presenter's answer can only add to this: SingleParameter and BaseService nodes
            // always get an editable message box.
            EnabledServiceNameTextBox = _presenter.EnabledServiceNameTextBox || dataKeyObject is SingleParameter || dataKeyObject is BaseService;
            EnabledDiagnosticServiceNameTextBox = true;
            ParameterName = _presenter.ParameterName;
            ServiceName = _presenter.ServiceName;
            DiagnosticServiceName = _presenter.DiagnosticServiceName;
            // The parameter name is editable only for SingleParameter nodes, though other nodes
            // still show the presenter's name.
            textBoxParameterName.Enabled = parameter != null;
            // OK starts enabled whatever the first byte is, and is checked again only once the
            // decimal box's text changes.
            ButtonStateOK = true;
            // OK only while the editor holds a byte: each edit ends in its decimal box
            changeDatabyte.Controls.Find("textBox_ParameterDEZ", true)[0].TextChanged += (s, e) => ButtonStateOK = DatabyteValue != 999;
            // Each keystroke in a name box goes straight to the presenter, so the presenter always
            // holds the text as typed.
            textBoxParameterName.TextChanged += (s, e) => _presenter.ParameterName = textBoxParameterName.Text;
            textBoxServiceName.TextChanged += (s, e) => _presenter.ServiceName = textBoxServiceName.Text;
            textBoxDiagnosticServiceName.TextChanged += (s, e) => _presenter.DiagnosticServiceName = textBoxDiagnosticServiceName.Text;
        }

        /// <summary>The byte shown by the editor; 999 when its text is no valid byte.</summary>
        public int DatabyteValue
        {
            get { return changeDatabyte.DatabyteValue; }
        }

        public bool ButtonStateOK
        {
            get { return buttonOK.Enabled; }
            set { buttonOK.Enabled = value; }
        }

        /// <summary>
        /// Write-only; the ChangeDatabyte control keeps the enabled state itself.
        /// </summary>
        public bool EnabledDatabyteTextBoxes
        {
            set { changeDatabyte.EnabledDatabyteTextBoxes = value; }
        }

        public bool EnabledDiagnosticServiceNameTextBox
        {
            get { return textBoxDiagnosticServiceName.Enabled; }
            set { textBoxDiagnosticServiceName.Enabled = value; }
        }

        public bool EnabledServiceNameTextBox
        {
            get { return textBoxServiceName.Enabled; }
            set { textBoxServiceName.Enabled = value; }
        }

        public string ParameterName
        {
            get { return textBoxParameterName.Text; }
            // The text is assigned only when it differs, so a value the presenter sends back
            // unchanged does not start another round of TextChanged.
            set { if (textBoxParameterName.Text != value) textBoxParameterName.Text = value; }
        }

        public string ServiceName
        {
            get { return textBoxServiceName.Text; }
            set { if (textBoxServiceName.Text != value) textBoxServiceName.Text = value; }
        }

        public string DiagnosticServiceName
        {
            get { return textBoxDiagnosticServiceName.Text; }
            set { if (textBoxDiagnosticServiceName.Text != value) textBoxDiagnosticServiceName.Text = value; }
        }

        /// <summary>
        /// Builds the layout in code with fixed pixel positions: the byte editor at the top left,
        /// the three labelled name boxes in rows 152, 180 and 208, and OK and Abbrechen bound to
        /// Enter and Escape through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            changeDatabyte = new ChangeDatabyte { Location = new Point(12, 12) };
            textBoxParameterName = new TextBoxX { Location = new Point(150, 152), Width = 200 };
            textBoxServiceName = new TextBoxX { Location = new Point(150, 180), Width = 200 };
            textBoxDiagnosticServiceName = new TextBoxX { Location = new Point(150, 208), Width = 200 };
            buttonOK = new ButtonX { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 244), Size = new Size(75, 23) };
            buttonCancel = new ButtonX { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(275, 244), Size = new Size(75, 23) };
            Controls.Add(changeDatabyte);
            Controls.Add(new LabelX { Text = "Parameter", Location = new Point(12, 152), Size = new Size(130, 20) });
            Controls.Add(textBoxParameterName);
            Controls.Add(new LabelX { Text = "Nachricht", Location = new Point(12, 180), Size = new Size(130, 20) });
            Controls.Add(textBoxServiceName);
            Controls.Add(new LabelX { Text = "Diagnose-Service", Location = new Point(12, 208), Size = new Size(130, 20) });
            Controls.Add(textBoxDiagnosticServiceName);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(362, 279);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Datenbyte ändern";
        }
    }
}
