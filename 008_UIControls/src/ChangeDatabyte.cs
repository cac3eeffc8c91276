/*
 * A user control that edits one data byte in four views: decimal, hex and ASCII text boxes plus a
 * BinDisplay for the bits. Each box's TextChanged handler, and the BinDisplay's ValueChanged, pass
 * the new text to the matching property of a ChangeDatabytePresenter, which receives this control
 * as its IChangeDatabyteView. The TextDatabyte setters write text back into the boxes. While they
 * do, they raise _ignoreEvents so that those writes are not sent on to the presenter again.
 */
namespace UIControls
{
	using System;
	using System.Windows.Forms;
	using Business.Entities;
	using DevComponents.DotNetBar.Controls;

	public partial class ChangeDatabyte : UserControl, IChangeDatabyteView
	{
		/// <summary>
		/// Built in both constructors after InitializeComponent. The handlers check it for null,
		/// because events raised before it is assigned must not reach it.
		/// </summary>
		readonly ChangeDatabytePresenter _presenter;
		/// <summary>
		/// True only inside the DEZ, HEX and ASCII setters, where the Text assignment would
		/// otherwise fire TextChanged back into the presenter.
		/// </summary>
		bool _ignoreEvents;

		public ChangeDatabyte(int value)
		{
			InitializeComponent();

			//init binchange
			binDisplay1.ValueChanged += BINDisplay1ValueChanged;

			IChangeDatabyteModel model = new ChangeDatabyteModel();
			_presenter = new ChangeDatabytePresenter(this, model);
			// Runs after the presenter exists; a value of 65 enters as the text "65".
			_presenter.DatabyteDEZ = value.ToString();
		}

		public ChangeDatabyte()
		{
			InitializeComponent();

			//init binchange
			binDisplay1.ValueChanged += BINDisplay1ValueChanged;

			IChangeDatabyteModel model = new ChangeDatabyteModel();
			_presenter = new ChangeDatabytePresenter(this, model);
		}

		private void ChangeDatabyteLoad(object sender, EventArgs e)
		{
		}

		private void BINDisplay1ValueChanged(object sender, EventArgs e)
		{
			if (_presenter != null && _ignoreEvents == false) {
				_presenter.DatabyteBIN = binDisplay1.DatabyteBIN;
			}
		}

		private void TextBoxX1TextChanged(object sender, EventArgs e)
		{
			// The presenter receives the raw box text, even partial or non-numeric input.
			if (_presenter != null && _ignoreEvents == false) {
				_presenter.DatabyteDEZ = textBox_ParameterDEZ.Text;
			}
		}

		private void TextBoxX2TextChanged(object sender, EventArgs e)
		{
			if (_presenter != null && _ignoreEvents == false) {
				_presenter.DatabyteHEX = textBox_ParameterHEX.Text;
			}
		}

		private void TextBoxX3TextChanged(object sender, EventArgs e)
		{
			if (_presenter != null && _ignoreEvents == false) {
				_presenter.DatabyteASCII = textBox_ParameterASCII.Text;
			}
		}

		#region IChangeDatabyteView Members

		public int DatabyteValue
		{
			// 999, as the model keeps it, while the decimal text is no valid byte.
			get { int value; return int.TryParse(_presenter.DatabyteDEZ, out value) ? value : 999; }
			set { _presenter.DatabyteDEZ = value.ToString(); }
		}

		public bool EnabledDatabyteTextBoxes
		{
			get { return _presenter.EnabledDatabyteTextBoxes; }
			// The chained assignment enables or disables all four inputs as one.
			set { binDisplay1.Enabled = textBox_ParameterDEZ.Enabled = textBox_ParameterHEX.Enabled =
				textBox_ParameterASCII.Enabled = value; }
		}

		public string TextDatabyteDEZ
		{
			get { return _presenter.DatabyteDEZ; }

			set
			{
				_ignoreEvents = true;
				// Setting Text moves the caret, so its position is saved first and restored
				// afterwards; the user can keep typing mid-text while the other views update.
				string textBoxSelectionStart = textBox_ParameterDEZ.SelectionStart.ToString();
				textBox_ParameterDEZ.Text = value;
				textBox_ParameterDEZ.SelectionStart = Convert.ToInt32(textBoxSelectionStart);
				_ignoreEvents = false;
			}
		}

		public string TextDatabyteHEX
		{
			get { return _presenter.DatabyteHEX; }

			set
			{
				_ignoreEvents = true;
				string textBoxSelectionStart = textBox_ParameterHEX.SelectionStart.ToString();
				textBox_ParameterHEX.Text = value;
				textBox_ParameterHEX.SelectionStart = Convert.ToInt32(textBoxSelectionStart);
				_ignoreEvents = false;
			}
		}

		public string TextDatabyteBIN
		{
			get { return _presenter.DatabyteBIN; }

			// Writes straight into the BinDisplay without raising _ignoreEvents.
			set { binDisplay1.DatabyteBIN = value; }
		}

		public string TextDatabyteASCII
		{
			get { return _presenter.DatabyteASCII; }

			set
			{
				_ignoreEvents = true;
				string textBoxSelectionStart = textBox_ParameterASCII.SelectionStart.ToString();
				textBox_ParameterASCII.Text = value;
				textBox_ParameterASCII.SelectionStart = Convert.ToInt32(textBoxSelectionStart);
				_ignoreEvents = false;
			}
		}
		#endregion
	}
}
