/*
 * Declares P/Invoke entry points into the native printer library named by DevInfo.DllFileName.
 * MpOpenW writes a session id back through its ref argument, and every other import takes that id
 * as its first parameter until MpClose is called with it. The methods only marshal arguments and
 * hand back the native int result unchanged, leaving its checking to callers. The library is
 * resolved by file name on the first call, so a missing file surfaces as DllNotFoundException
 * then, not when the class loads.
 */
using System;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    /// <summary>
    /// Internal, so only code in this assembly can reach these raw entry points.
    /// </summary>
    internal class DllLoad
    {
        #region Import

        /// <summary>
        /// CharSet.Unicode marshals pszName as a null-terminated UTF-16 string, matching the
        /// W-suffixed wide entry point; pdwSessionId is passed by reference so the native side can
        /// write the id.
        /// </summary>
        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpOpenW(string pszName, ref uint pdwSessionId);

        /// <summary>
        /// The managed side keeps no record of open sessions, so pairing open and close is left to
        /// callers.
        /// </summary>
        [DllImport(DevInfo.DllFileName)]
        public static extern int MpClose(uint dwSessionId);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetWriteTimeout(uint dwSessionId, uint dwTimeout);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpGetWriteTimeout(uint dwSessionId, ref uint pdwTimeout);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetResponseTimeout(uint dwSessionId, uint dwTimeout);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpGetResponseTimeout(uint dwSessionId, ref uint pdwTimeout);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpWrite(uint dwSessionId, IntPtr pCmd, uint cbCmd, uint dwOffset);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpRead(uint dwSessionId, IntPtr pData, uint cbData, ref uint pcbNeeded);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpWriteAndWaitResponse(uint dwSessionId, IntPtr pCmd, uint cbCmd, IntPtr pData, uint cbData, ref uint pcbNeeded, bool bReadFlag, bool bIncASBData);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpReset(uint dwSessionId);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpGetStatus(uint dwSessionId, ref uint pdwStatus);

        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpSetCallbackFunction(uint dwSessionId, FncCbStatus lpfnCallBackStatus);


        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpRegisterStyleSheetW(uint dwSessionId, string pszFileName, byte byRegNum);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpDeleteStyleSheet(uint dwSessionId, byte byRegNum);

        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpRegisterLogoW(uint dwSessionId, string pszFileName, byte byRegNum);

        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpRegisterLogoExW(uint dwSessionId, string pszFileName, byte byRegNum, byte byOption);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpDeleteLogo(uint dwSessionId, byte byRegNum);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpGetPrinterInformation(uint dwSessionId, uint dwPrnInfo, IntPtr pData, uint cbData, ref uint pdwData, ref uint pcbNeeded);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpControlTransaction(uint dwSessionId, byte byControl);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSelectStandardMode(uint dwSessionId);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSelectPageMode(uint dwSessionId, ushort wStartX, ushort wStartY, ushort wWidth, ushort wHeight, byte byDirection);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpPrintPageModeData(uint dwSessionId);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetPageModeVerticalPosition(uint dwSessionId, ushort wVerticalPosition);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetStandardModeArea(uint dwSessionId, ushort wLeftMargin, ushort wPrintAreaWidth);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetStandardModeAlignment(uint dwSessionId, byte byAlignment);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetHorizontalPosition(uint dwSessionId, ushort wHorizontalPosition);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetStandardModeBarcodeDirection(uint dwSessionId, byte byRotate);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetLineSpacing(uint dwSessionId, byte byLineSpacing);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetCharacterRightSpace(uint dwSessionId, byte bySpace);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSelectCharacterSet(uint dwSessionId, byte byCodePage);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSelectInternationalCharacterSet(uint dwSessionId, byte byCharSet);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpSetCharacterFormatting(uint dwSessionId, byte byFont, byte byVerticalScale, byte byHorizontalScale, byte byUnderline, byte byBold, byte byReverse, byte byRotate);

        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpPrintTextW(uint dwSessionId, string pszCmd);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpPrintLogo(uint dwSessionId, byte byRegNum);

        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpSendDataFileW(uint dwSessionId, string pszFileName);

        [DllImport(DevInfo.DllFileName, CharSet = CharSet.Unicode)]
        public static extern int MpSendDataFileExW(uint dwSessionId, string pszFileName, byte byOption);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpPrintBarcode(uint dwSessionId, byte byType, IntPtr pData, uint cbData, byte byModuleWidth, byte byModuleHeight, byte byHRI, byte byNWRatio);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpPrint2Dcode(uint dwSessionId, byte byType, IntPtr pData, uint cbData, byte byMode, byte byModuleSize, byte byModuleHeight, byte byColumn, byte byRow, byte byErrorCorrect);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpPrintPageModeRectangle(uint dwSessionId, ushort wStartX, ushort wStartY, ushort wEndX, ushort wEndY, byte byThickness);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpFeedLine(uint dwSessionId, byte byLines);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpFeedDotLine(uint dwSessionId, Int32 nLines);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpFeedCutPosition(uint dwSessionId);

        [DllImport(DevInfo.DllFileName)]
        public static extern int MpFeedMarkPosition(uint dwSessionId, Int32 nLines);
        #endregion
    }
}
