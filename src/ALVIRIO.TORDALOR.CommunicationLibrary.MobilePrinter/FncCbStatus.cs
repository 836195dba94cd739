using System;
using System.Runtime.InteropServices;

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    /// <summary>
    /// Represents status callback delegate used by SDK
    /// </summary>
    /// <param name="status">Contains printer status data</param>
    /// <returns>
    /// Value 0
    /// </returns>
    [return: MarshalAs(UnmanagedType.I4)]
    [UnmanagedFunctionPointerAttribute(CallingConvention.StdCall, CharSet = CharSet.Auto)]
    delegate int FncCbStatus(UInt32 status);
}
