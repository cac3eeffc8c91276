/*
 * Defines the dual COM interface that describes one comm parameter. It gives the parameter's name,
 * type, and when it takes effect. It also tells whether the parameter came from the database and
 * is connected, and gives its settable work and physical values with string forms.
 */
using System;
using System.Runtime.InteropServices;

namespace PelteNix.Tools
{
    [Guid("1AA63141-042B-47a2-9DD7-F1C0A6CE7CCC")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IComParamDataWrapperInfo
    {
        [DispId(101)] string ParamName { get; }
        [DispId(102)] ComParamDataWrapperBase.ParamType Type { get; }
        [DispId(105)] ComParamDataWrapperBase.TakeEffectType TakesEffect { get; }
        [DispId(103)] bool IsFromDB { get; }
        [DispId(104)] bool IsConnected { get; }
        [DispId(201)] // data name from proto/drv - O!
        object WorkValue { get; set; }
        [DispId(202)] string WorkValueString { get; }
        [DispId(203)]
        object PhysicalValue { get; set; }
        [DispId(204)] string PhysicalValueString { get; }
        [DispId(205)] string PhysicalValueStringWithUnit { get; }

        /// <summary>
        /// DispId 0 makes ToString the default member, so late-bound clients that print the object
        /// get this text.
        /// </summary>
        [DispId(0)] new string ToString();
        [DispId(1)] string toDetailString();
    }
}
