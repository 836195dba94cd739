using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    /// <summary>
    /// Provides functionality for various printer commands (communication, status checking, control printing,
    /// registering certain printer functions, etc.).
    /// </summary>
    public class PrinterManager
    {
        /// <summary>
        /// Printer status callback handler that indicates status
        /// </summary>
        /// <param name="status">Printer status which has ocurred during callback execution.</param>
        public delegate void StatusCallbackHandler(PrinterStatus status);
        /// <summary>
        /// Object used to synchronise when PrinterManager methods are used from multiple threads;
        /// static like the session it guards, so every instance shares it
        /// </summary>
        private static object syncObject = new object();

        #region Events
        /// <summary>
        /// Printers fires event when printer driver receives status change from printer
        /// </summary>
        public event StatusCallbackHandler statusChanged
        {
            // The Synchronized attribute locks on this instance, so subscribing and unsubscribing
            // from several threads cannot lose a handler in the delegate combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The handlers are kept in statusCB, which CBFuncProc reads when the driver
                // reports a status change.
                statusCB += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                statusCB -= value;
            }
        }
        /// <summary>
        /// Local status callback handler
        /// </summary>
        private StatusCallbackHandler statusCB;
        #endregion

        /// <summary>
        /// Print handle for current PrinterManager instance
        /// </summary>
        private static uint sessionId;
        /// <summary>
        /// Returns true if connection with printer is open.
        /// </summary>
        public bool IsOpened
        {
            // This reads the static sessionId, so it reports true for every PrinterManager once
            // any instance has opened a connection.
            get
            {
                if (sessionId != 0) return true;
                else return false;
            }
        }
        /// <summary>
        /// Opens communication with printer on specified port name.
        /// </summary>
        /// <param name="prnName">Printer port name</param>
        public void Open(string prnName)
        {
            // Any code other than SUCCESS makes the finally block release the lock and throw.
            ErrorCode errCode = ErrorCode.SUCCESS;

            // The lock is entered outside the try and released in finally on both paths, so it is
            // released before the exception leaves.
            Monitor.Enter(syncObject);
            try
            {
                // A nonzero handle means a session already exists, so the driver is not asked to
                // open a second one.
                if (sessionId != 0)
                {
                    // ERR_OPENED leaves sessionId untouched, so the existing connection stays
                    // usable after the throw.
                    errCode = ErrorCode.ERR_OPENED;
                    return;
                }
                // The driver writes the new handle straight into the static sessionId through the
                // ref argument.
                errCode = (ErrorCode)DllLoad.MpOpenW(prnName, ref sessionId);
            }
            catch
            {
                // Any managed exception from the call, such as a missing native library, is
                // reported as ERR_ABORT and not rethrown.
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    // For any failure other than ERR_OPENED, the handle is cleared so IsOpened
                    // reports false.
                    if (errCode != ErrorCode.ERR_OPENED) sessionId = 0;
                    Monitor.Exit(syncObject);
                    throw new PrinterException(errCode, "Open error.");
                }
                Monitor.Exit(syncObject);
            }
        }
        /// <summary>
        /// Closes communication with printer.
        /// </summary>
        public void Close()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            // Close takes the same lock as Open, so the handle cannot be cleared while an Open is
            // running.
            Monitor.Enter(syncObject);
            try
            {
                errCode = (ErrorCode)DllLoad.MpClose(sessionId);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                // The handle is cleared only after the driver confirms the close. On failure it is
                // kept, so Close can be called again.
                if (errCode == ErrorCode.SUCCESS)
                {
                    sessionId = 0;
                    Monitor.Exit(syncObject);
                }
                else
                {
                    Monitor.Exit(syncObject);
                    throw new PrinterException(errCode, "Close error.");
                }
            }

        }
        /// <summary>
        /// Specifies timeout period for writing data to printer.
        /// </summary>
        /// <param name="timeout">The length in milliseconds of the period</param>
        public void SetWriteTimeout(uint timeout)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            // Unlike Open and Close, this and the other calls below take no lock and pass the
            // current static handle as it stands.
            try
            {
                errCode = (ErrorCode)DllLoad.MpSetWriteTimeout(sessionId, timeout);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetWriteTimeout error.");
                }
            }
        }
        /// <summary>
        /// Gets the current print wait value for writing to printer.
        /// </summary>
        /// <returns>
        /// The length in milliseconds of the print wait.
        /// </returns>
        public uint GetWriteTimeout()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            // The driver fills this in. It is only returned when the call succeeds.
            uint timeout = 0;

            try
            {
                errCode = (ErrorCode)DllLoad.MpGetWriteTimeout(sessionId, ref timeout);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "GetWriteTimeout error.");
                }
            }

            return timeout;
        }
        /// <summary>
        /// Specifies timeout period for reading data from printer.
        /// </summary>
        /// <param name="timeout">The length in milliseconds of the period</param>
        public void SetResponseTimeout(uint timeout)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetResponseTimeout(sessionId, timeout);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetResponseTimeout error.");
                }
            }
        }
        /// <summary>
        /// Gets the current print wait value for reading from printer.
        /// </summary>
        /// <returns>
        /// The length in milliseconds of the print wait.
        ///</returns>
        public uint GetResponseTimeout()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            uint timeout = 0;

            try
            {
                errCode = (ErrorCode)DllLoad.MpGetResponseTimeout(sessionId, ref timeout);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "GetResponseTimeout error.");
                }
            }

            return timeout;
        }
        /// <summary>
        /// Sends a ticket layout and other commands directly to the printer.
        /// </summary>
        /// <param name="cmd">Byte array containing command data to write</param>
        /// <param name="offset">To write data at start address</param>
        public void Write(byte[] cmd, uint offset)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            // The array is pinned so the GC cannot move it while the driver reads from its
            // address. A null cmd makes Alloc throw ArgumentNullException here, before the try,
            // and no PrinterException is raised.
            GCHandle handle = GCHandle.Alloc(cmd, GCHandleType.Pinned);

            try
            {
                // The whole array is sent. offset is passed to the driver unchanged.
                errCode = (ErrorCode)DllLoad.MpWrite(sessionId, handle.AddrOfPinnedObject(), (uint)cmd.Length, offset);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                // The pin is released before any exception is thrown, so a failed write does not
                // leave the array pinned.
                handle.Free();
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "Write error.");
                }
            }
        }
        /// <summary>
        /// Reads status from printer
        /// </summary>
        /// <returns>Byte array containing status response</returns>
        public byte[] Read()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            // The driver is given a fixed 4096-byte buffer and reports how many bytes it filled in
            // readSize.
            uint size = 4096;
            uint readSize = 0;
            byte[] respBuf = new byte[size];
            GCHandle handle = GCHandle.Alloc(respBuf, GCHandleType.Pinned);

            try
            {
                errCode = (ErrorCode)DllLoad.MpRead(sessionId, handle.AddrOfPinnedObject(), size, ref readSize);

            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                // This trims the buffer to the bytes actually read, even on failure. If readSize
                // stays 0, the result is an empty array.
                Array.Resize(ref respBuf, (int)readSize);
                handle.Free();
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "Read error.");
                }
            }
            // The caller receives its own copy, sized to exactly readSize bytes.
            return (byte[])respBuf.Clone();
        }
        /// <summary>
        /// Gets the size of the response returned from printer.
        /// </summary>
        /// <returns>The size of response in bytes</returns>
        public uint GetReadSize()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            uint readSize = 0;

            try
            {
                // A null buffer with zero capacity asks the driver only for the pending response
                // size.
                errCode = (ErrorCode)DllLoad.MpRead(sessionId, IntPtr.Zero, 0, ref readSize);

            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                // ERR_WORKAREA_NO_MEMORY is accepted here, so readSize is still returned to the
                // caller when the driver reports that code for the zero-size query.
                if (errCode != ErrorCode.SUCCESS &&
                    errCode != ErrorCode.ERR_WORKAREA_NO_MEMORY)
                {
                    throw new PrinterException(errCode, "GetReadSize error.");
                }
            }
            return readSize;
        }
        /// <summary>
        /// Sends a ticket layout and other commands directly to the printer.
        /// </summary>
        /// <param name="cmd">Byte array containing command data to write</param>
        /// <param name="respSize">Size of response array</param>
        /// <param name="respFlag">If true, wait for response from printer</param>
        /// <param name="incASBData">If true, indicates that ASB data (for during offline mode) should be included</param>
        /// <returns>
        /// Byte array containing response from printer. Will be an empty array if [respFlag = false] or [respFlag = true] and timeout occurs
        /// </returns>
        public byte[] WriteAndWaitResponse(byte[] cmd, uint respSize, bool respFlag, bool incASBData)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            uint rawRespSize = 0;
            // The caller decides the capacity. A respSize of 0 allocates an empty buffer and the
            // driver receives capacity 0.
            byte[] respBuf = new byte[respSize];
            // Both arrays stay pinned for the whole native call and are freed together in finally.
            GCHandle handle1 = GCHandle.Alloc(cmd, GCHandleType.Pinned);
            GCHandle handle2 = GCHandle.Alloc(respBuf, GCHandleType.Pinned);

            try
            {
                errCode = (ErrorCode)DllLoad.MpWriteAndWaitResponse(sessionId, handle1.AddrOfPinnedObject(), (uint)cmd.Length,
                    handle2.AddrOfPinnedObject(), respSize, ref rawRespSize, respFlag, incASBData);

            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                // The result is trimmed to rawRespSize. When no response was requested, or none
                // arrived, this value stays 0 and the result is an empty array.
                Array.Resize(ref respBuf, (int)rawRespSize);
                handle1.Free();
                handle2.Free();
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "WriteAndWaitResponse error.");
                }
            }
            return (byte[])respBuf.Clone();
        }
        /// <summary>
        /// Checks the printing state of the printer.
        /// </summary>
        public void Reset()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpReset(sessionId);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "Reset error.");
                }
            }
        }
        /// <summary>
        /// Retrieves current printer status.
        /// </summary>
        public PrinterStatus GetStatus()
        {
            uint status = 0;
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // get the latest state from an printer.
                errCode = (ErrorCode)DllLoad.MpGetStatus(sessionId, ref status);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "GetStatus error.");
                }
            }
            return GetStatusClass(status);
        }
        /// <summary>
        /// Starts callback function. Communication with printer (callback) starts.
        /// </summary>
        public void StartCallbackFunction()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            // The delegate is stored in a static field so it stays reachable, and is not
            // collected, while the driver holds a function pointer to it.
            callback = new FncCbStatus(CBFuncProc);
            if (callback == null)
            {
                errCode = ErrorCode.ERR_ABORT;
                throw new PrinterException(errCode, "StartCallbackFunction error.");
            }

            try
            {
                // The driver calls CBFuncProc through this pointer for every status change until
                // StopCallbackFunction clears it.
                errCode = (ErrorCode)DllLoad.MpSetCallbackFunction(sessionId, callback);

            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "StartCallbackFunction error.");
                }
            }
        }
        /// <summary>
        /// Stops callback function. Communication with printer (callback) stops.
        /// </summary>
        public void StopCallbackFunction()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // Passing null unregisters the callback with the driver.
                errCode = (ErrorCode)DllLoad.MpSetCallbackFunction(sessionId, null);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "StopCallbackFunction error.");
                }
            }

            // The delegate reference is dropped only after the driver has accepted the
            // unregistration. If that call fails, it is kept alive.
            if (errCode == ErrorCode.SUCCESS && callback != null)
            {
                callback = null;
            }
        }
        /// <summary>
        /// Registers the style sheet (file) in the nonvolatile memory of printer. Overwrites previous data at nonvolatile memory area of printer.
        /// </summary>
        /// <param name="filePath">Style sheet file name</param>
        /// <param name="regNum">Buffer number</param>
        public void RegisterStyleSheet(string filePath, byte regNum)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // The file path and buffer number go to the driver unchanged. Registration
                // overwrites whatever was stored under regNum.
                errCode = (ErrorCode)DllLoad.MpRegisterStyleSheetW(sessionId, filePath, regNum);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "RegisterStyleSheet error.");
                }
            }
        }
        /// <summary>
        /// Deletes the registered style sheet (file) in the nonvolatile memory of printer.
        /// </summary>
        /// <param name="regNum">Buffer number</param>
        public void DeleteStyleSheet(byte regNum)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpDeleteStyleSheet(sessionId, regNum);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "DeleteStyleSheet error.");
                }
            }
        }
        /// <summary>
        /// Registers logo (file) in nonvolatile memory of printer. Overwrites previous data at nonvolatile memory area of printer.
        /// </summary>
        /// <param name="filename">Logo file name</param>
        /// <param name="regNum">Buffer number</param>
        public void RegisterLogo(string filename, byte regNum)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpRegisterLogoW(sessionId, filename, regNum);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "RegisterLogo error.");
                }
            }
        }
        /// <summary>
        /// Registers logo (file) in nonvolatile memory of printer. Overwrites previous data at nonvolatile memory area of printer.
        /// </summary>
        /// <param name="filename">Logo file name</param>
        /// <param name="regNum">Buffer number</param>
        /// <param name="option">Option</param>
        public void RegisterLogoEx(string filename, byte regNum, byte option)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // option is passed through unchanged; its meaning is defined by the driver.
                errCode = (ErrorCode)DllLoad.MpRegisterLogoExW(sessionId, filename, regNum, option);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "RegisterLogoEx error.");
                }
            }
        }
        /// <summary>
        /// Deletes the registered logo (file) in the nonvolatile memory of printer.
        /// </summary>
        /// <param name="regNum">Buffer number</param>
        public void DeleteLogo(byte regNum)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpDeleteLogo(sessionId, regNum);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "DeleteLogo error.");
                }
            }
        }
        /// <summary>
        /// Retrieves printer information.
        /// </summary>
        /// <param name="prnInfo">Printer information required by printer to get</param>
        /// <param name="data">Contains printer information data.</param>
        /// <returns>Byte array containing printer information response data</returns>
        public byte[] GetPrinterInformation(PrinterInformation prnInfo, ref uint data)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            uint size = 4096;
            uint readSize = 0;
            byte[] respBuf = new byte[size];
            GCHandle handle = GCHandle.Alloc(respBuf, GCHandleType.Pinned);

            try
            {
                // data is a ref value the driver may update along with the byte response. The
                // response is capped at the 4096-byte buffer given here.
                errCode = (ErrorCode)DllLoad.MpGetPrinterInformation(sessionId, (uint)prnInfo, handle.AddrOfPinnedObject(),
                    size, ref data, ref readSize);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                // The response is trimmed to readSize bytes, as in Read.
                Array.Resize(ref respBuf, (int)readSize);
                handle.Free();
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "GetPrinterInformation error.");
                }
            }

            return (byte[])respBuf.Clone();
        }
        /// <summary>
        /// Starts and ends the transactions. (Takes printer to/from transaction mode)
        /// </summary>
        /// <param name="control">Control byte</param>
        public void ControlTransaction(TransactionFunction control)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // The enum is narrowed to a byte because the driver takes the control value as a
                // single byte.
                errCode = (ErrorCode)DllLoad.MpControlTransaction(sessionId, (byte)control);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "ControlTransaction error.");
                }
            }
        }
        /// <summary>
        /// Sets the printer mode to standard mode.
        /// </summary>
        public void SelectStandardMode()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSelectStandardMode(sessionId);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SelectStandardMode error.");
                }
            }
        }
        /// <summary>
        /// Sets the printer mode to page mode.
        /// </summary>
        /// <param name="startX">Printing area origin x-coordinate</param>
        /// <param name="startY">Printing area origin y-coordinate</param>
        /// <param name="width">Printing area width</param>
        /// <param name="height">Printing area height</param>
        /// <param name="direction">Direction</param>
        public void SelectPageMode(ushort startX, ushort startY, ushort width, ushort height, Direction direction)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // Coordinates and sizes go to the driver as given. Direction is narrowed to its
                // byte value.
                errCode = (ErrorCode)DllLoad.MpSelectPageMode(sessionId, startX, startY, width, height, (byte)direction);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SelectPageMode error.");
                }
            }
        }
        /// <summary>
        /// Prints the text which is in the printing area.
        /// </summary>
        public void PrintPageModeData()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpPrintPageModeData(sessionId);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "PrintPageModeData error.");
                }
            }
        }
        /// <summary>
        /// Sets the position of the page mode's start point in the vertical direction.
        /// </summary>
        /// <param name="verticalPosition">Vertical position</param>
        public void SetPageModeVerticalPosition(ushort verticalPosition)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetPageModeVerticalPosition(sessionId, verticalPosition);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetPageModeVerticalPosition error.");
                }
            }
        }
        /// <summary>
        /// Sets the size of the printing area under the standard mode.
        /// </summary>
        /// <param name="leftMargin">Left margin from beginning of line (dots)</param>
        /// <param name="printAreaWidth">Maximum printing area width (dots)</param>
        public void SetStandardModeArea(ushort leftMargin, ushort printAreaWidth)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetStandardModeArea(sessionId, leftMargin, printAreaWidth);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetStandardModeArea error.");
                }
            }
        }
        /// <summary>
        /// Sets the alignment of the character strings and logo in the standard mode.
        /// </summary>
        /// <param name="align">Alignment</param>
        public void SetStandardModeAlignment(Alignment align)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetStandardModeAlignment(sessionId, (byte)align);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetStandardModeAlignment error.");
                }
            }
        }
        /// <summary>
        /// Sets the absolute print position on the print line under the standard mode.
        /// </summary>
        /// <param name="horizontalPosition">Horizontal position from the left of the printing range</param>
        public void SetHorizontalPosition(ushort horizontalPosition)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetHorizontalPosition(sessionId, horizontalPosition);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetHorizontalPosition error.");
                }
            }
        }
        /// <summary>
        /// Sets the printing direction of the1D barcode under the standard mode.
        /// </summary>
        /// <param name="rotate">Printing direction</param>
        public void SetStandardModeBarcodeDirection(Rotate rotate)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetStandardModeBarcodeDirection(sessionId, (byte)rotate);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetStandardModeBarcodeDirection error.");
                }
            }
        }
        /// <summary>
        /// Sets the line spacing.
        /// </summary>
        /// <param name="lineSpacing">Line spacing (dots)</param>
        public void SetLineSpacing(byte lineSpacing)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetLineSpacing(sessionId, lineSpacing);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetLineSpacing error.");
                }
            }
        }
        /// <summary>
        /// Sets the space to place right of each character under the standard mode.
        /// </summary>
        /// <param name="space">Space (dots)</param>
        public void SetCharacterRightSpace(byte space)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSetCharacterRightSpace(sessionId, space);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetCharacterRightSpace error.");
                }
            }
        }
        /// <summary>
        /// Selects internal character set.
        /// </summary>
        /// <param name="charSet">Character set</param>
        public void SelectCharacterSet(CharacterSet charSet)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSelectCharacterSet(sessionId, (byte)charSet);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SelectCharacterSet error.");
                }
            }
        }
        /// <summary>
        /// Selects an international character set.
        /// </summary>
        /// <param name="intCharSet">International character set</param>
        public void SelectInternationalCharacterSet(InternationalCharacterSet intCharSet)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSelectInternationalCharacterSet(sessionId, (byte)intCharSet);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SelectInternationalCharacterSet error.");
                }
            }
        }
        /// <summary>
        /// Sets the character printing format.
        /// </summary>
        /// <param name="type">Character printing format type</param>
        /// <param name="verticalScale">Vertical scaling</param>
        /// <param name="horizontalScale">Horizontal scaling</param>
        /// <param name="underline">Underline</param>
        /// <param name="bold">Boldness</param>
        /// <param name="reverse">Reverse</param>
        /// <param name="rotate">Rotate</param>
        public void SetCharacterFormatting(CharacterType type, CharacterScale verticalScale, CharacterScale horizontalScale,
            Underline underline, Bold bold, Reverse reverse, Rotate rotate)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // Each formatting enum is sent as its byte value. A value of 0 in most of them
                // means keep the current setting.
                errCode = (ErrorCode)DllLoad.MpSetCharacterFormatting(sessionId, (byte)type, (byte)verticalScale,
                    (byte)horizontalScale, (byte)underline, (byte)bold, (byte)reverse, (byte)rotate);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SetCharacterFormatting error.");
                }
            }
        }
        /// <summary>
        /// Prints character string data.
        /// </summary>
        /// <param name="text">Text string</param>
        public void PrintText(string text)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // The managed string is handed to the driver's wide-character entry point.
                errCode = (ErrorCode)DllLoad.MpPrintTextW(sessionId, text);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "PrintText error.");
                }
            }
        }
        /// <summary>
        /// Prints logo image
        /// </summary>
        /// <param name="regNum">Buffer number</param>
        public void PrintLogo(byte regNum)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpPrintLogo(sessionId, regNum);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "PrintLogo error.");
                }
            }
        }
        /// <summary>
        /// Converts the specified image data (file) and prints as logo image.
        /// </summary>
        /// <param name="filePath">Image file name</param>
        public void SendDataFile(string filePath)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSendDataFileW(sessionId, filePath);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SendDataFile error.");
                }
            }
        }
        /// <summary>
        /// Converts the specified image data (file) and prints as logo image.
        /// </summary>
        /// <param name="filePath">Image file name</param>
        /// <param name="option">Option</param>
        public void SendDataFileEx(string filePath, byte option)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpSendDataFileExW(sessionId, filePath, option);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "SendDataFileEx error.");
                }
            }
        }
        /// <summary>
        /// Prints one-dimensional barcode.
        /// </summary>
        /// <param name="type">Barcode type</param>
        /// <param name="data">Print data</param>
        /// <param name="moduleWidth">Module width</param>
        /// <param name="moduleHeight">Module height</param>
        /// <param name="hri">HRI position</param>
        /// <param name="nwRatio">Narrow/wide ratio</param>
        public void PrintBarcode(TypeBarcode type, byte[] data, ModuleWidthBarcode moduleWidth, byte moduleHeight,
            HriPositionBarcode hri, NwRatioBarcode nwRatio)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            // The barcode data is pinned for the native call. A null data throws
            // ArgumentNullException before the try.
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);

            try
            {
                // The length sent is the full array length, so the whole array is encoded.
                errCode = (ErrorCode)DllLoad.MpPrintBarcode(sessionId, (byte)type, handle.AddrOfPinnedObject(),
                    (uint)data.Length, (byte)moduleWidth, moduleHeight, (byte)hri, (byte)nwRatio);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                handle.Free();
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "PrintBarcode error.");
                }
            }
        }
        /// <summary>
        /// Prints two-dimensional code.
        /// </summary>
        /// <param name="type">Code type</param>
        /// <param name="data">Print data</param>
        /// <param name="mode">Input mode</param>
        /// <param name="moduleSize">Module size</param>
        /// <param name="moduleHeight">Module height</param>
        /// <param name="column">Number of columns</param>
        /// <param name="row">Number of rows</param>
        /// <param name="errCorrect">Error correction level</param>
        public void Print2Dcode(Type2Dcode type, byte[] data, Mode2Dcode mode, ModuleSize2Dcode moduleSize, byte moduleHeight, byte column,
            byte row, ErrorCorrect2Dcode errCorrect)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;
            // As in PrintBarcode, the data is pinned and its full length is passed. A null array
            // throws before the try.
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);

            try
            {
                errCode = (ErrorCode)DllLoad.MpPrint2Dcode(sessionId, (byte)type, handle.AddrOfPinnedObject(),
                    (uint)data.Length, (byte)mode, (byte)moduleSize, moduleHeight, column, row, (byte)errCorrect);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                handle.Free();
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "Print2Dcode error.");
                }
            }
        }
        /// <summary>
        /// Prints a rectangle under the page mode.
        /// </summary>
        /// <param name="startX">Starting x-coordinate(dots)</param>
        /// <param name="startY">Starting y-coordinate(dots)</param>
        /// <param name="endX">Ending x-coordinate(dots)</param>
        /// <param name="endY">Ending y-coordinate(dots)</param>
        /// <param name="thickness">Line thickness(dots)</param>
        public void PrintPageModeRectangle(ushort startX, ushort startY, ushort endX, ushort endY, byte thickness)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpPrintPageModeRectangle(sessionId, startX, startY, endX, endY, thickness);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "PrintPageModeRectangle error.");
                }
            }
        }
        /// <summary>
        /// Feeds the specified lines.
        /// </summary>
        /// <param name="lines">Number of lines to feed the paper</param>
        public void FeedLine(byte lines)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpFeedLine(sessionId, lines);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "FeedLine error.");
                }
            }
        }
        /// <summary>
        /// Feeds the specified dot lines.
        /// </summary>
        /// <param name="dotLines">Number of dot lines to advance the paper</param>
        public void FeedDotLine(int dotLines)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                // dotLines is passed as a signed int, unlike FeedLine's byte count.
                errCode = (ErrorCode)DllLoad.MpFeedDotLine(sessionId, dotLines);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "FeedDotLine error.");
                }
            }
        }
        /// <summary>
        /// Moves the paper to the cut position.
        /// </summary>
        public void FeedCutPosition()
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpFeedCutPosition(sessionId);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "FeedCutPosition error.");
                }
            }
        }
        /// <summary>
        /// Moves the paper to the mark position.
        /// </summary>
        /// <param name="dotLines"></param>
        public void FeedMarkPosition(int dotLines)
        {
            ErrorCode errCode = ErrorCode.SUCCESS;

            try
            {
                errCode = (ErrorCode)DllLoad.MpFeedMarkPosition(sessionId, dotLines);
            }
            catch
            {
                errCode = ErrorCode.ERR_ABORT;
            }
            finally
            {
                if (errCode != ErrorCode.SUCCESS)
                {
                    throw new PrinterException(errCode, "FeedMarkPosition error.");
                }
            }
        }
        #region Callback handlers

        /// <summary>
        /// This is static, so one registered callback delegate is shared by all instances, matching
        /// the static session handle.
        /// </summary>
        private static FncCbStatus callback;
        
        /// <summary>
        /// The driver invokes this for each status change. It returns 0 as the FncCbStatus contract
        /// expects.
        /// </summary>
        private int CBFuncProc(UInt32 status)
        {
            // Copying to a local first means a handler removed on another thread cannot turn the
            // field null between the check and the call.
            StatusCallbackHandler handler = statusCB;
            if (handler != null)
            {
                handler(GetStatusClass(status));
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// This converts the driver's raw status bit field into a PrinterStatus.
        /// </summary>
        private PrinterStatus GetStatusClass(UInt32 nStatus)
        {
            PrinterStatus status = new PrinterStatus();

            // A raw status of 0 is treated as offline, with every other flag cleared and the
            // battery level set to 0.
            if (nStatus == 0)
            {
                status.Err_Voltage = false;
                status.Err_Hardware = false;
                status.Err_HeadTemperature = false;
                status.Err_OutOfPaper = false;
                status.Err_MarkPaperJam = false;
                status.Err_CoverOpen = false;
                status.State_FeedSwitch = false;
                status.State_PaperFeed = false;
                status.State_ReturnWaiting = false;
                status.State_FlashMemoryRewriting = false;
                status.State_Battery = 0;
                status.Err_Battery = false;
                status.Err_Offline = true;
            }
            else
            {
                // Each flag is one bit of the raw value. Bits 3, 5, 9 and 12 to 15 are not mapped.
                status.Err_Voltage = (nStatus & 0x00000001) != 0;
                status.Err_Hardware = (nStatus & 0x00000002) != 0;
                status.Err_HeadTemperature = (nStatus & 0x00000004) != 0;
                status.Err_OutOfPaper = (nStatus & 0x00000010) != 0;
                status.Err_MarkPaperJam = (nStatus & 0x00000040) != 0;
                status.Err_CoverOpen = (nStatus & 0x00000080) != 0;
                status.State_FeedSwitch = (nStatus & 0x00000100) != 0;
                status.State_PaperFeed = (nStatus & 0x00000400) != 0;
                status.State_ReturnWaiting = (nStatus & 0x00000800) != 0;
                status.State_FlashMemoryRewriting = (nStatus & 0x00010000) != 0;

                // Bits 20, 21 and 22 form a three-bit battery value weighted 1, 2 and 4. For
                // example, a raw value of 0x00600000 (bits 21 and 22 set) gives 2 + 4 = 6.
                if ((nStatus & 0x00100000) == 0)
                {
                    if ((nStatus & 0x00200000) == 0)
                    {
                        if ((nStatus & 0x00400000) == 0)
                        {
                            status.State_Battery = 0;
                        }
                        else
                        {
                            status.State_Battery = 4;
                        }
                    }
                    else
                    {
                        if ((nStatus & 0x00400000) == 0)
                        {
                            status.State_Battery = 2;
                        }
                        else
                        {
                            status.State_Battery = 6;
                        }
                    }
                }
                else
                {
                    if ((nStatus & 0x00200000) == 0)
                    {
                        if ((nStatus & 0x00400000) == 0)
                        {
                            status.State_Battery = 1;
                        }
                        else
                        {
                            status.State_Battery = 5;
                        }
                    }
                    else
                    {
                        if ((nStatus & 0x00400000) == 0)
                        {
                            status.State_Battery = 3;
                        }
                        else
                        {
                            status.State_Battery = 7;
                        }
                    }
                }

                status.Err_Battery = (nStatus & 0x00800000) != 0;
                // Any nonzero raw status counts as online, whatever its error bits are.
                status.Err_Offline = false;
            }

            return status;
        }
    }
}
