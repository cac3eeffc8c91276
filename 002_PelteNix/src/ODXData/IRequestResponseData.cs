/*
 * Defines the dual COM interface over decoded request or response values. It gives a count and, by
 * fully qualified name, each value as coded or physical, either as an object or as a string with
 * optional extra info or unit.
 */
using System;
using System.Runtime.InteropServices;

namespace PelteNix.ODXData
{
    //COM
    [Guid("28CC3A83-1FB8-4FCF-BDA1-B6907D3A3D97")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRequestResponseData
    {
        [DispId(101)] int Count { get; }
        [DispId(1)] object getCodedValue(string fullQualifiedName);
        [DispId(2)] object getPhysicalValue(string fullQualifiedName);
        [DispId(3)] string getCodedValueString(string fullQualifiedName, bool addExtraInfos);
        [DispId(4)] string getPhysicalValueString(string fullQualifiedName, bool withUnit);
    }
}
