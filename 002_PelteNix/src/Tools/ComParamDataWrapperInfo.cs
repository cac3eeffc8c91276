/*
 * Exposes a wrapper to COM and other callers through a narrow interface: every property forwards
 * to the wrapper on each access, so values are always current. The WorkValue and PhysicalValue
 * setters write through to the wrapper, with its conversions, read-only check, events and link
 * updates.
 */
using System;
using System.Runtime.InteropServices;
using PelteNix.ODXData;

namespace PelteNix.Tools
{
    /// <summary>
    /// Wie ComParamDataWrapper, allerdings ohne Setter und Delegates.
    /// -> Kapselt Informationen über den c.paraDataWrapper, bietet aber keine Möglichkeit
    ///    diesen zu manipulieren
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("3E0AFE68-76C3-4343-A413-2D5C082E4439"),
    ComVisible(true)]
    public class ComParamDataWrapperInfo : IComParamDataWrapperInfo, IComparable<ComParamDataWrapperInfo>
    {
        private readonly ComParamDataWrapperBase wrapper;

        /// <summary>
        /// Internal, so instances come from the wrapper's constructors, which each create one for
        /// their wrapper.
        /// </summary>
        internal ComParamDataWrapperInfo(ComParamDataWrapperBase wrapper)
        {
            this.wrapper = wrapper;
        }

        public string ParamName { get { return wrapper.ParamName; } }

        public ComParamDataWrapperBase.ParamType Type { get { return wrapper.Type; } }

        public ComParamDataWrapperBase.TakeEffectType TakesEffect { get { return wrapper.TakesEffect; } }

        public ODXComParam ComParam { get { return wrapper.ComParam; } }

        public bool IsFromDB { get { return wrapper.IsFromDB; } }

        public bool IsConnected { get { return wrapper.IsConnected; } }

        /// <summary>
        /// Writing here behaves like writing the wrapper's WorkValue and throws while the wrapper
        /// is read-only.
        /// </summary>
        public object WorkValue { get { return wrapper.WorkValue; } set { wrapper.WorkValue = value; } }

        public string WorkValueString { get { return wrapper.WorkValueString; } }

        public object PhysicalValue { get { return wrapper.PhysicalValue; } set { wrapper.PhysicalValue = value; } }

        public string PhysicalValueString { get { return wrapper.PhysicalValueString; } }

        public string PhysicalValueStringWithUnit { get { return wrapper.PhysicalValueStringWithUnit; } }

        public override string ToString()
        {
            return this.wrapper.ToString();
        }

        public string toDetailString()
        {
            return this.wrapper.toDetailString();
        }

        /// <summary>
        /// Orders by parameter name with culture-aware string.CompareTo, so sorted lists of infos
        /// are alphabetical.
        /// </summary>
        public int CompareTo(ComParamDataWrapperInfo other)
        {
            return ParamName.CompareTo(other.ParamName);
        }
    }
}
