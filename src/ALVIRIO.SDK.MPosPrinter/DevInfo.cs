/*
 * Holds the native library file name used by every DllImport in DllLoad.
 */
namespace ALVIRIO.SDK.MPosPrinter
{
    class DevInfo
    {
        public const string DllFileName = "AlvirioMpb2Api.dll";
    }
}
