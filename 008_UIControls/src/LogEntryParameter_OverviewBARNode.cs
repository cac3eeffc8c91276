/*
 * Hosts a ParameterBar control inside a tree node to show one parameter as a bar together with its
 * desired value. The constructor finds the parameter's bar display mode, or creates one, and
 * builds the bar from that mode's default range. It then sets the bar's name colour and value
 * according to the parameter's ODX validity. Refresh reads the hosted bar back and writes rounded
 * actual and desired values, while LogEntryParameterParameterChanged later updates the bar found
 * by parameter name.
 */
namespace UIControls
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Threading;

    using static PelteNix.ODXData.ODXConstraints;

    using Business.Entities;

    #endregion

    public class LogEntryParameter_OverviewBARNode : LogEntryParameterNode
    {
        public DisplayBarChart View { get; private set; }

        /// <summary>
        /// Filled only in the constructor, with at most one bar, which the change handler finds by
        /// name.
        /// </summary>
        private List<ParameterBar> parameterBarList = new List<ParameterBar>();

        public LogEntryParameter_OverviewBARNode(LogEntryParameter logEntryParameter)
            : base(logEntryParameter)
        {
            View = LogEntryParameterObject.GetDisplayMode(EDisplayMode.Bar) as DisplayBarChart;

            // When the parameter has no bar mode yet, a default mode with a range of 0 to 20 is
            // stored on the parameter and read back, so later readers of that parameter share it.
            if (View == null)
            {
                LogEntryParameterObject.SetDisplayMode(
                    EDisplayMode.Bar,
                    new DisplayBarChart
                    {
                        Exists = true,
                        DefaultMinValue = 0,
                        DefaultMaxValue = 20
                    });

                View = LogEntryParameterObject.GetDisplayMode(EDisplayMode.Bar) as DisplayBarChart;
            }

            double result;
            var paraBar = new ParameterBar(View.DefaultMinValue, View.DefaultMaxValue) { ParentNode = this, ParameterName = logEntryParameter.Name, Unit = logEntryParameter.UnitOfMeasurement };

            // A gray name and a null value mark a NOT_AVAILABLE parameter; the desired value is
            // set to 0 further down.
            if (LogEntryParameterObject.OdxValidity == Validity.NOT_AVAILABLE)
            {
                paraBar.SetParameterNameColor(Color.Gray);
                paraBar.Value = null;
                HostedControl = paraBar;
            }
            else if (LogEntryParameterObject.OdxValidity == Validity.VALID)
            {
                // The parse result is not used here. The bar must be hosted before Refresh, which
                // fetches it through HostedControl and parses the value again.
                if (Double.TryParse(LogEntryParameterObject.Value, NumberStyles.Any, Thread.CurrentThread.CurrentUICulture, out result))
                {
                    HostedControl = paraBar;
                    Refresh();
                }
                else
                {
                    // A valid value that does not parse as a number in the UI culture shows a red
                    // name and zero.
                    paraBar.SetParameterNameColor(Color.Red);
                    paraBar.Value = 0;
                    HostedControl = paraBar;
                }
            }
            else
            {
                // Any other validity hosts the bar with its defaults and writes no value.
                HostedControl = paraBar;
            }

            // An empty desired string gives 0. A value that parses with the current culture (this
            // default overload, not the UI culture used above) sets the prefix and value; an
            // unparseable one leaves both as they were.
            if (logEntryParameter.DesiredParameterObject != null && LogEntryParameterObject.OdxValidity != Validity.NOT_AVAILABLE)
            {
                if (String.IsNullOrEmpty(logEntryParameter.DesiredParameterObject.Value)) paraBar.DesiredValue = 0;                

                double resultDesired;
                if (Double.TryParse(logEntryParameter.DesiredParameterObject.Value, out resultDesired))
                {
                    paraBar.DesiredPrefix = logEntryParameter.DesiredParameterObject.Name;
                    paraBar.DesiredValue = resultDesired;                    
                }
            }
            else if(LogEntryParameterObject.OdxValidity == Validity.NOT_AVAILABLE)
            {
                paraBar.DesiredValue = 0;
            }

            if (!parameterBarList.Contains(paraBar)) parameterBarList.Add(paraBar);
        }

        /// <summary>
        /// Finds the bar whose ParameterName equals the sender's Name, and First throws if none
        /// matches. The value written comes from LogEntryParameterObject, not from the sender.
        /// </summary>
        public override void LogEntryParameterParameterChanged(object sender, EventArgs e)
        {
            if (parameterBarList.Count == 0) return;
            
            double result;
            ParameterBar paraBar = parameterBarList.Where(x => x.ParameterName == ((LogEntryParameter)sender).Name)
                .ToList()
                .First();

            if (LogEntryParameterObject.OdxValidity == Validity.NOT_AVAILABLE)
            {
                paraBar.SetParameterNameColor(Color.Gray);
                paraBar.Value = null;
            }
            else if (LogEntryParameterObject.OdxValidity == Validity.VALID)
            {
                if (Double.TryParse(LogEntryParameterObject.Value, NumberStyles.Any, Thread.CurrentThread.CurrentUICulture, out result))
                {
                    // Black restores the colour after an earlier red or gray state; unlike in
                    // Refresh, values set here are not rounded.
                    paraBar.SetParameterNameColor(Color.Black);
                    paraBar.Value = result;
                }
                else
                {
                    paraBar.SetParameterNameColor(Color.Red);
                    paraBar.Value = 0;
                }
            }
        }
        
        /// <summary>
        /// Does nothing unless the bar is hosted and the value parses in the UI culture.
        /// </summary>
        public override void Refresh()
        {
            ParameterBar paraBar = HostedControl as ParameterBar;
            double result;

            if (paraBar != null && LogEntryParameterObject != null && Double.TryParse(LogEntryParameterObject.Value, NumberStyles.Any, Thread.CurrentThread.CurrentUICulture, out result))
            {
                // Rounding depends on the unit text. "[Ω]" keeps three decimals (12.34567 becomes
                // 12.346), "[U/min]" keeps none (1234.6 becomes 1235), and any other unit keeps
                // two (12.35).
                if (paraBar.Unit == "[Ω]") paraBar.Value = Math.Round(result, 3);
                else if (paraBar.Unit == "[U/min]") paraBar.Value = Math.Round(result, 0);
                else paraBar.Value = Math.Round(result, 2);

                // Desired values parse with the UI culture here and always keep two decimals.
                if (LogEntryParameterObject.DesiredParameterObject != null && Double.TryParse(LogEntryParameterObject.DesiredParameterObject.Value, NumberStyles.Any, Thread.CurrentThread.CurrentUICulture, out result))
                {
                    paraBar.DesiredPrefix = LogEntryParameterObject.DesiredParameterObject.Name;
                    paraBar.DesiredValue = Math.Round(result, 2);
                }

                // Raises the change notification on the current parameter object, with that object
                // as sender, so its subscribers see the refreshed state.
                if (LogEntryParameterObject.CurrentParameterObject != null)
                {
                    LogEntryParameterObject.CurrentParameterObject.OnParameterChanged(LogEntryParameterObject.CurrentParameterObject, new EventArgs());
                }
            }
        }
    }
}
