/*
 * Steps through a guided commissioning sequence whose routine codes come from the default value of
 * the INITIAL_OPERATION_SEQUENCE database item. Each code is turned into a name and description by
 * matching it against the default values of the ibn parameter items. CommissioningInit must run
 * first: it reads the current status from the property host, builds Sequence and places the index.
 * StepNext and StepPrevious then move the private SequenceIndex and resolve the new routine
 * through PerformStep. The three collections are kept by reference as passed to the constructor.
 */
namespace Business.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Commissioning
    {
        public const string InitialOperationParameterName = "INITIAL_OPERATION";
        public const string InitialOperationSequenceParameterName = "INITIAL_OPERATION_SEQUENCE";

        public byte[] Sequence { get; set; }

        /// <summary>
        /// Zero-based position in Sequence; as a byte it holds 0 to 255.
        /// </summary>
        private byte SequenceIndex { get; set; }

        public byte CurrentRoutine { get; set; }

        public string CurrentRoutineName { get; set; }

        public string CurrentRoutineDescription { get; set; }

        /// <summary>
        /// One-based for display, so index 0 reports step 1.
        /// </summary>
        public int CurrentCommssioningStep
        {
            get
            {
                return ((int)this.SequenceIndex + 1);
            }
        }

        public int CommssioningSteps { get; set; }

        public byte CommissioningStatus { get; set; }

        public string CommissioningStatusDesciption { get; set; }

        public bool RoutineStarted { get; set; }

        public bool RoutineStop { get; set; }

        private IDictionary<string, VirtualPropertiesObject> PropertyToPropertyHost { get; set; }

        private ICollection<ParameterItem> Database { get; set; }

        private ICollection<ParameterItem> IbnParameters { get; set; }
        
        public List<int> RoutineParameter { get; set; }

        public Commissioning(IDictionary<string, VirtualPropertiesObject> propertyToPropertyHost, ICollection<ParameterItem> database, ICollection<ParameterItem> ibnParameters)
        {
            this.PropertyToPropertyHost = propertyToPropertyHost;
            this.Database = database;
            this.IbnParameters = ibnParameters;
            this.RoutineStarted = false;
            this.RoutineStop = false;
        }

        public bool CommissioningInit()
        {
            // Both the INITIAL_OPERATION property and the sequence database item must exist;
            // otherwise the method returns false and sets nothing.
            if (this.PropertyToPropertyHost.ContainsKey(InitialOperationParameterName))
            {
                if (this.Database.Where(a => a.Name.Equals(InitialOperationSequenceParameterName)).Any())
                {
                    this.UpdateCommissioningStatus(Convert.ToByte(this.PropertyToPropertyHost[InitialOperationParameterName].GetPropertyValue(InitialOperationParameterName)));
                    
                    List<byte> tempSequenceBytes =
                        StringExtensions.ConvertHexToBytes(
                            this.Database.Where(a => a.Name.Equals(InitialOperationSequenceParameterName)).First()
                                .DefaultValue).ToList();

                    // Zero bytes are removed wherever they appear, so a decoded 01 00 03 00 gives
                    // the sequence 1, 3 and two steps.
                    this.Sequence = tempSequenceBytes.Where(a => a != 0).ToArray();
                    
                    // The status is read first because it picks the start: status 1 starts at the
                    // last step and any other value at the first. A three-step sequence with
                    // status 1 gets index 2 and reports step 3.
                    this.SequenceIndex = (byte)(this.CommissioningStatus == 1 ? this.Sequence.Length - 1 : 0);

                    this.CommssioningSteps = this.Sequence.Length;
                    
                    // An empty sequence returns false and leaves CurrentRoutine and the names as
                    // they were.
                    if (this.CommssioningSteps > 0)
                    {
                        this.CurrentRoutine = this.Sequence[this.SequenceIndex];

                        // Here only the "0x" form with two uppercase hex digits matches, so
                        // routine 10 needs the default value "0x0A"; PerformStep also accepts the
                        // decimal text.
                        var parameterItem = this.IbnParameters.FirstOrDefault(a => 
                            a.DefaultValue.Equals(string.Format("0x{0:X2}", this.CurrentRoutine)));
                        if (parameterItem != null)
                        {
                            this.CurrentRoutineName = parameterItem.Name;
                            this.CurrentRoutineDescription = parameterItem.Description;
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
            }
            return false;
        }

        public bool StepNext()
        {
            if (this.SequenceIndex < this.CommssioningSteps - 1)
            {
                // The index moves before the lookup; if no item matches, CurrentRoutine changes
                // but the name and description keep the previous routine's values.
                this.SequenceIndex++;
                return this.PerformStep();
            }
            return false;
        }

        public bool StepPrevious()
        {
            if (this.SequenceIndex > 0)
            {
                this.SequenceIndex--;
                return this.PerformStep();
            }
            return false;
        }

        private bool PerformStep()
        {
            this.CurrentRoutine = this.Sequence[this.SequenceIndex];

            // Matches either the hex text, such as "0x0A", or the decimal text, such as "10", for
            // the same code.
            var currentParameterItemList = this.IbnParameters.Where(a => 
                a.DefaultValue.Equals(String.Format("0x{0:X2}", this.CurrentRoutine)) || a.DefaultValue.Equals(this.CurrentRoutine.ToString())).ToList();

            if (currentParameterItemList.Any())
            {
                var parameterItem = currentParameterItemList.First();

                this.CurrentRoutineName = parameterItem.Name;
                this.CurrentRoutineDescription = parameterItem.Description;
                return true;
            }
            return false;
        }

        public string GetCurrentCommissioningStepString()
        {
            // Index 1 in a four-step sequence gives "2 / 4".
            return string.Format("{0} / {1}", this.SequenceIndex + 1, this.CommssioningSteps);
        }

        public void UpdateCommissioningStatus(byte value)
        {
            this.CommissioningStatus = value;
            // The status byte indexes the Encodings of the INITIAL_OPERATION item; First throws
            // InvalidOperationException if that item is absent.
            this.CommissioningStatusDesciption = this.Database.Where(a => a.Name.Equals(InitialOperationParameterName)).First().Encodings[this.CommissioningStatus].Description;
        }
    }
}
