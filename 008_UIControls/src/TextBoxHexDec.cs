/*
 * Lets the user enter an unsigned 32-bit number as hex or decimal text and keeps the parsed number
 * in _value. The custom button toggles ValueType, whose setter raises ValueTypeChanged so the
 * handler relabels the button and converts the current text to the other form. KeyPress filters
 * characters for the current form, and Enter parses the text into Value, which rewrites the text
 * and then raises ValueChanged. All UI changes run through UpdateUI.
 */
using System;
using System.Windows.Forms;
using PelteNix.Tools;
using DevComponents.DotNetBar.Controls;

namespace UIControls
{
	public class TextBoxHexDec : TextBoxX
	{
		#region Constructor

		public TextBoxHexDec()
		{
			// ValueType is first set before any handler is attached, so that assignment finds
			// ValueTypeChanged empty and leaves the button text untouched.
			MethodInvoker uiDelegate = delegate
			{
				ButtonCustom.Visible = ButtonCustom.Enabled = true;
				ValueType = Type.HEX;
				ButtonCustomClick += delegate
				{
					ValueType = ValueType == Type.DEC ? Type.HEX : Type.DEC;
				};

				KeyPress += OnKeyPress;
				KeyDown += TextBoxHexDec_KeyDown;
				ValueTypeChanged += OnValueTypeChanged;
			};

			UpdateUI(uiDelegate);
		}

		private void TextBoxHexDec_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData must equal Return with no modifier keys; empty text keeps the old Value and
			// raises nothing.
			if (e.KeyData == Keys.Return)
			{
				if (String.IsNullOrEmpty(Text))
					return;
				try
				{
					if (ValueType == Type.HEX)
						Value = Coder.HexStringToUInt(Text);
					else
						Value = Convert.ToUInt32(Text);
				}
				catch (OverflowException)
				{
					return;
				}
				OnValueChanged();
			}
		}

		private void OnValueTypeChanged(object sender, EventArgs eventArgs)
		{
			MethodInvoker uiDelegate = delegate
			{
				switch (ValueType)
				{
					case Type.HEX:
						ButtonCustom.Text = "H";
						if (String.IsNullOrEmpty(Text))
							return;
						Text = Coder.UIntToHexString(Convert.ToUInt32(Text));
						break;

					case Type.DEC:
						ButtonCustom.Text = "D";
						if (String.IsNullOrEmpty(Text))
							return;
						Text = Coder.HexStringToUInt(Text).ToString();
						break;
				}
			};
			UpdateUI(uiDelegate);
		}		

		private void OnKeyPress(object sender, KeyPressEventArgs keyPressEventArgs)
		{
			switch (ValueType)
			{
				case Type.HEX:
					// Character 8 (backspace) is let through so the user can delete digits.
					if (keyPressEventArgs.KeyChar == 8)
						return;
						keyPressEventArgs.Handled = !Uri.IsHexDigit(keyPressEventArgs.KeyChar);
					break;
				case Type.DEC:
					if (keyPressEventArgs.KeyChar == 8)
						return;
						int result;
						// Each key is parsed on its own, so only the single digits 0 to 9 pass,
						// and a minus sign is blocked.
						keyPressEventArgs.Handled = !int.TryParse(keyPressEventArgs.KeyChar.ToString(), out result);
					break;
				default:
					break;
			}
		}

		#endregion

		#region Event

		public event EventHandler ValueChanged;

		#endregion

		#region Public Property

		private Type _valueType;
		public enum Type
		{
			HEX,
			DEC
		}
		public uint Value
		{
			get { return _value; }
			// Setting Value rewrites Text in the current form but does not raise ValueChanged;
			// only Enter does that.
			set
			{
				_value = value;
				MethodInvoker uiDelegate = delegate
				{
					switch (ValueType)
					{
						case Type.DEC:
							Text = _value.ToString();
							break;
						case Type.HEX:
							Text = Coder.UIntToHexString(_value);
							break;
					}
				};
				UpdateUI(uiDelegate);
			}
		}

		public event EventHandler ValueTypeChanged;
		public Type ValueType
		{
			get { return _valueType; }
			set
			{
				_valueType = value;
				OnValueTypeChanged();
			}
		}

		#endregion
		#region Private Method

		private void OnValueTypeChanged()
		{
			if (ValueTypeChanged != null)
				ValueTypeChanged(this, new EventArgs());
		}

		private uint _value;

		private void OnValueChanged()
		{
			if (ValueChanged == null)
				return;
			ValueChanged(this, new EventArgs());
		}

		/// <summary>
		/// Runs the delegate through Invoke when called off the control's thread, otherwise calls
		/// it directly.
		/// </summary>
		private void UpdateUI(MethodInvoker uiDelegate)
		{
			if (InvokeRequired)
				Invoke(uiDelegate);
			else
				uiDelegate();
		}
		#endregion
	}
}
