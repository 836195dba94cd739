/*
 * Declares the P/Invoke entry points into the native printer library named by DevInfo.DllFileName.
 * Each returns an int that StatusAPI casts to ErrorCode, and OpenMonPrinterW's positive result is
 * a session id. The W entry points use CharSet.Unicode, so their strings are marshalled as UTF-16.
 * IntPtr buffers must be pinned by the caller for the whole call. Ref lengths carry a buffer
 * capacity in and a byte count back out. SetStatusBackFunction hands a managed delegate to native
 * code as a function pointer, so the caller must keep that delegate referenced.
 */
using System;
using System.Runtime.InteropServices;

namespace ALVIRIO.SDK.MPosPrinter
{
    class DllLoad
    {
        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int OpenMonPrinterW(int type, string printerName);
        [DllImport(DevInfo.DllFileName)]
        public static extern int CloseMonPrinter(int sessionId);
        [DllImport(DevInfo.DllFileName)]
        public static extern int LockPrinter(int sessionId, uint timeout);
        [DllImport(DevInfo.DllFileName)]
        public static extern int UnlockPrinter(int sessionId);
        /// <summary>
        /// readFlag is a bool with default marshalling, so it crosses as a 4-byte Win32 BOOL.
        /// readLength is both the capacity of data on entry and the count written on return.
        /// </summary>
        [DllImport(DevInfo.DllFileName)]
        public static extern int DirectIOEx(int sessionId, uint writeLength, IntPtr cmd, ref uint readLength, IntPtr data, uint timeout, bool readFlag, byte option);
        [DllImport(DevInfo.DllFileName)]
        public static extern int Reset(int sessionId);
        [DllImport(DevInfo.DllFileName)]
        public static extern int GetStatus(int sessionId, ref UInt32 status);
        [DllImport(DevInfo.DllFileName)]
        public static extern int SetStatusBackFunction(int sessionId, FncCbStatus callbackStatus);
        [DllImport(DevInfo.DllFileName)]
        public static extern int CancelStatusBack(int sessionId);
        [DllImport(DevInfo.DllFileName)]
        public static extern int PowerOff(int sessionId);
        [DllImport(DevInfo.DllFileName)]
        public static extern int GetCounter(int sessionId, ushort index, ref int data);
        [DllImport(DevInfo.DllFileName)]
        public static extern int ResetCounter(int sessionId, ushort index);
        [DllImport(DevInfo.DllFileName)]
        public static extern int GetType(int sessionId, ref byte typeId, ref byte font, ref byte exrom, ref byte special);
        [DllImport(DevInfo.DllFileName)]
        public static extern int GetPrnCapability(int sessionId, byte id, ref byte readLength, IntPtr data);
        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int SendDataFileW(int sessionId, string fileName);
        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int DirectSendReadW(int sessionId, string cmdName, string readType, ref uint readLength, IntPtr data, uint timeout, bool readFlag);
        [DllImport(DevInfo.DllFileName)]
        public static extern int GetProperty(int sessionId, IntPtr devmode, byte id, IntPtr data, ref uint size);
        [DllImport(DevInfo.DllFileName)]
        public static extern int SetProperty(int sessionId, IntPtr devmode, byte id, IntPtr data, ref uint size);
    }
}
