/*
 * Wraps a DevComponents linear gauge whose first scale carries two pointers: pointer 0 is the
 * value bar and pointer 1 is the target marker. Named gauge texts show the parameter name, unit
 * and current value. Setting Value can widen the scale through SetNewMaxValue when the reading
 * passes the current scale maximum, and it falls back to MaxValue once the reading drops below the
 * constructor's maximum. Pressing the mouse on the gauge starts a link drag of ParentNode from its
 * tree.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Business.MultiLanguage;
using DevComponents.AdvTree;

namespace UIControls
{
    public partial class ParameterBar : UserControl
    {
        /// <summary>
        /// Holds the constructor's maximum, which Value uses as the threshold for restoring the
        /// widened scale.
        /// </summary>
        private double _oldmaxValue;
        private double _oldminValue;
        private Font _textFont;

        public Node ParentNode { get; set; }

        private double _desiredValue;
       
        private double _minValue;
        private double _maxValue;
        private double _value;
        private string _parameterName;
        private string _unit;
        private string _desiredPrefix;
        /// <summary>
        /// Writes both gradient colours so the bar is drawn in one flat colour; the getter reads
        /// only Color1.
        /// </summary>
        public Color BarColor
        {
            get
            {
                return gaugeControl4.LinearScales[0].Pointers[0].FillColor.Color1;
            }
            set
            {
                gaugeControl4.LinearScales[0].Pointers[0].FillColor.Color1 =
                    gaugeControl4.LinearScales[0].Pointers[0].FillColor.Color2 = value;
            }
        }

        public string ParameterName
        {
            get { return _parameterName; }
            set
            {
                _parameterName = value;
                // The as-cast yields null when no item has this name, and the text is then left
                // unchanged.
                var textControl = gaugeControl4.GaugeItems["TextName"] as DevComponents.Instrumentation.GaugeText;
                if (textControl != null) textControl.Text = value;
            }
        }
        public void SetParameterNameColor(Color color)
        {
           (gaugeControl4.GaugeItems["TextName"] as DevComponents.Instrumentation.GaugeText).ForeColor= color;
        }

        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                var textControl = gaugeControl4.GaugeItems["TextUnit"] as DevComponents.Instrumentation.GaugeText;
                if (textControl != null) textControl.Text = value;
            }
        }

        /// <summary>
        /// The getter returns the last non-null value stored, or 0 if none has been set yet.
        /// </summary>
        public double? Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != null)
                {
                    _value = (double) value;
                    // Compares against the scale's current maximum, not MaxValue, so a scale that
                    // has already been widened only grows again when that wider limit is passed.
                    if (_value > gaugeControl4.LinearScales[0].MaxValue)
                    {
                        // With MaxValue 100 and a value of 120, the scale becomes 130 with labels
                        // every 13.
                        SetNewMaxValue(_value + MaxValue/10);
                        
                    }
                    else if (_value < _oldmaxValue && _value <= MaxValue)
                    {
                        // Restores the scale once the value drops below the constructor's maximum
                        // and does not exceed MaxValue.
                        // With the scale at 130, a value of 110 leaves it unchanged, while 50
                        // resets it to 100.
                        SetNewMaxValue(MaxValue);

                    }
                    gaugeControl4.LinearScales[0].Pointers[0].ValueEx = (double) value;

                    var textControl = gaugeControl4.GaugeItems["TextValue"] as DevComponents.Instrumentation.GaugeText;
                    if (textControl != null) textControl.Text = value.ToString();
                }
                else
                {
                    // Moves the bar to -MaxValue, for example -100, which is below the default
                    // minimum of 0, and shows the translated not-available text.
                    gaugeControl4.LinearScales[0].Pointers[0].ValueEx = -MaxValue;
                    (gaugeControl4.GaugeItems["TextValue"] as DevComponents.Instrumentation.GaugeText).Text =
                        Business.MultiLanguage.Translate
                                    .GetRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation
                                                               .IDS_VALUE_NA, true);

                }
            }
        }

        public string DesiredPrefix
        {
            get
            {
                return _desiredPrefix;
            }
            set
            {
                _desiredPrefix = value;
            }
        }
        public double DesiredValue
        {
            get
            {
                return _desiredValue;
            }
            set
            {
               
                _desiredValue = value;
                // Pointer 1 is the gold marker, and this setter leaves it hidden.
                gaugeControl4.LinearScales[0].Pointers[1].Visible = false;
                gaugeControl4.LinearScales[0].Pointers[1].Value = value;
                // The tooltip is built from DesiredPrefix and Unit as they are at this moment, so
                // set those before DesiredValue.
                gaugeControl4.LinearScales[0].Pointers[1].Tooltip = string.Format("{0} {1} {2}", DesiredPrefix, value.ToString(), Unit);

            }
            
        }

        private void SetNewMaxValue(double newMaxvalue)
        {
            // The maximum is rounded to one decimal. Labels and major ticks are spaced at a tenth
            // of it: 123.4 gives 12.34, or 12 when Unit is "[U/min]".
            gaugeControl4.LinearScales[0].MaxValue = Math.Round(newMaxvalue, 1);
            int decimalPlace = Unit == "[U/min]" ? 0 : 2;
            gaugeControl4.LinearScales[0].Labels.Interval = Math.Round(newMaxvalue/10, decimalPlace);
            gaugeControl4.LinearScales[0].MajorTickMarks.Interval = Math.Round(newMaxvalue/10, decimalPlace);
        }

        public double MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
                gaugeControl4.LinearScales[0].MinValue = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
                SetNewMaxValue(_maxValue);
            }
        }

        public double ScaleValue { get; set; }

        public ParameterBar()
            : this(0, 100)
        { }

        /// <summary>
        /// Create a parameter bar
        /// </summary>
        /// <param name="min">The bar's minimum value</param>
        /// <param name="max">The bar's maximum value</param>
        public ParameterBar(double min, double max)
        {
            InitializeComponent();
            // Set before MaxValue runs, so Value compares readings against this constructor
            // maximum. MinValue is applied first, and the designer's maximum of 200 is replaced.
            _oldmaxValue = max;
            _oldminValue = min;

            MinValue = min;
            MaxValue = max;

            //Turn off the desired value
            gaugeControl4.LinearScales[0].Pointers[1].Visible = false;

        }

        private void gaugeControl4_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void gaugeControl4_MouseDown(object sender, MouseEventArgs e)
        {
            if (ParentNode != null)
            {
                ParentNode.TreeControl.SelectedNode = ParentNode;
                ParentNode.TreeControl.Select();
                // Offers the tree node as drag data with a Link effect. The tree is selected and
                // focused first so the drag starts from the current selection.
                ParentNode.TreeControl.DoDragDrop(ParentNode, DragDropEffects.Link);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Width/750 is integer division. A 891×50 control gets 50/6.25 − 1 = 7 points. Items 0
            // and 1 are TextValue and TextName, in the designer's order.
            var font = new Font(Font.Name, Height/6.25f - Width/750, FontStyle.Bold);
            (gaugeControl4.GaugeItems[0] as DevComponents.Instrumentation.GaugeText).Font = font;
            (gaugeControl4.GaugeItems[1] as DevComponents.Instrumentation.GaugeText).Font = font;
            var oldFont = _textFont;
            _textFont = font;
            if (oldFont != null) oldFont.Dispose();

            base.OnResize(e);
        }
    }
}
