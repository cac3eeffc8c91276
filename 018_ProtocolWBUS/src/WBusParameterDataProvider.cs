namespace Protocol.WBUS
{
    #region Includes
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Business.Entities;
    #endregion

    /// <summary>
    /// Database for parameters of the WBUS implementation
    /// </summary>
    public class WBusParameterDataProvider : ParameterDataProvider
    {
        #region events
        /// <summary>
        /// Component test added
        /// </summary>
        public event EventHandler<ComponentTestEventArgs> ComponentTestAdded;

        /// <summary>
        /// All component test removed
        /// </summary>
        public event EventHandler<EventArgs> AllComponentTestRemoved;

        #endregion

        #region member variables
        private readonly List<SAMMABContainer> SAMMABConfigList = new List<SAMMABContainer>();
        private readonly List<ComponentConfiguration> componentConfigList = new List<ComponentConfiguration>();
        private readonly List<DeviceComponent> listOfComponentTest = new List<DeviceComponent>();       
        #endregion

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public WBusParameterDataProvider()
        {
            // a plain provider made by a job before may hold THIS; the W-BUS one takes over
            if (!(ParameterDataProvider.THIS is WBusParameterDataProvider))
            {
                ParameterDataProvider.THIS = this;
            }
        }

        /// <summary>
        /// Overwrite of the instance attribute of baseclass
        /// </summary>
        public new WBusParameterDataProvider Instance
        {
            get { return ParameterDataProvider.THIS as WBusParameterDataProvider; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Adds a user defined Unit to the the DeviceComponent.
        /// </summary>       
        public bool AddUnitToComponent(string name, string unitName)
        {
            bool result = false;
            // Search the node
            var retValue = this.listOfComponentTest.Find(compo => compo.ShortName == name);

            if (retValue != null)
            {
                Unit unit = new Unit(unitName);
                retValue.AddUnit(unit);
                result = true;
            }
            return result;
        }
         
        /// <summary>
        /// Add a complete DeviceComponent 
        /// </summary>        
        public void AddComponentTest(DeviceComponent component)
        {
            var retValue = this.listOfComponentTest.Find(compo => compo.ShortName == component.ShortName);

            if (retValue != null)
            {
                // prevent duplicate entries
                return;
            }

            this.listOfComponentTest.Add(component);
            this.OnComponentTestAdded(component);
            return;
        }

        /// <summary>
        /// Add ComponentTest 
        /// </summary> 
        public DeviceComponent AddComponentTest(string name)
        {
            DeviceComponent retValue = this.listOfComponentTest.Find(compo => compo.ShortName == name);
            if (retValue != null)
            {
                return retValue;
            }

            retValue = new DeviceComponent(name);
            this.AddComponentTest(retValue);
            return retValue;
        }
        
        /// <summary>
        /// Insert component test configuration to device data provider
        /// </summary>
        /// <param name="list"></param>
        public void InsertComponentTestConfiguration(List<ComponentConfiguration> list)
        {
            this.componentConfigList.Clear();
            this.componentConfigList.AddRange(DeepCopy<List<ComponentConfiguration>>.Clone(list));
        }

        /// <summary>
        /// Get ComponentTestConfiguration in the List <see cref="DeviceComponent"/>.
        /// </summary>
        /// <returns>IEnumerable <see cref="DeviceComponent"/>.</returns>
        public IEnumerable<object> GetComponentTestConfiguration()
        {
            return this.componentConfigList;
        }

        /// <summary>
        /// Gets the component tests.
        /// </summary>
        /// <returns></returns>
        public List<DeviceComponent> GetComponentTests()
        {
            return this.listOfComponentTest;
        }

        /// <summary>
        /// Remove all ComponentTest from the List <see cref="DeviceComponent"/>.
        /// </summary>        
        public void RemoveAllComponentTest()
        {
            this.listOfComponentTest.Clear();
            this.OnAllComponentTestRemoved();
        }
        #endregion     

        #region Event-Handling
        /// <summary>
        /// Raises the AllComponentTestRemoved event.
        /// </summary>
        private void OnAllComponentTestRemoved()
        {
            if (this.AllComponentTestRemoved != null)
            {
                this.AllComponentTestRemoved(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the ComponentTestAdded event.
        /// </summary>
        /// <param name="component"></param>
        private void OnComponentTestAdded(DeviceComponent component)
        {
            if (this.ComponentTestAdded != null)
            {
                this.ComponentTestAdded(this, new ComponentTestEventArgs(component));
            }
        }
        #endregion

        #region EOL data set, errors and identifiers
        private readonly Dictionary<IdentifierType, List<string>> activeIdentifiers = new Dictionary<IdentifierType, List<string>>();

        /// <summary>
        /// The EOL data set of the connected heater (size and checksum range as it reported them).
        /// </summary>
        public DataSetConfigurationEOL DatasetConfigurationEOL { get; private set; } = new DataSetConfigurationEOL(BlockmodeType.BTM);

        public ErrorEntry GetError(string errorCode)
        {
            return this.GetErrors().Find(e => e.ErrorCode == errorCode);
        }

        /// <summary>
        /// Short names of the identifiers the heater offers of that type, as it last reported them.
        /// </summary>
        public List<string> GetActiveIdentifier(IdentifierType identifierType)
        {
            List<string> names;
            return this.activeIdentifiers.TryGetValue(identifierType, out names) ? names : null;
        }

        public void SetActiveIdentifier(IdentifierType identifierType, List<string> names)
        {
            this.activeIdentifiers[identifierType] = names;
        }
        #endregion

        #region SAM_MAB
        /// <summary>
        /// Insert SAM and MAB configuration to device data provider
        /// </summary>
        /// <param name="list"></param>
        public void InsertSAMMABConfiguration(List<SAMMABContainer> list)
        {
            this.SAMMABConfigList.Clear();
            this.SAMMABConfigList.AddRange(DeepCopy<List<SAMMABContainer>>.Clone(list));
        }

        /// <summary>
        /// Get SAM and MAB configuration in the List <see cref="SAMMABContainer"/>.
        /// </summary>
        /// <returns>IEnumerable <see cref="SAMMABContainer"/>.</returns>
        public IEnumerable<object> GetSAMMABConfiguration()
        {
            return this.SAMMABConfigList;
        }
        #endregion SAM_MAB
    }
}
