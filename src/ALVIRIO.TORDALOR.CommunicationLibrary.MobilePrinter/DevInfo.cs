/*
 * Names the native library file that every DllLoad import binds to.
 */
namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    internal class DevInfo
    {
        public const string DllFileName = "AlvirioMpa4Api.dll";
    }
}
