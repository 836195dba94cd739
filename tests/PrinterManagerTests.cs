/*
 * Tests PrinterManager against a driver that writes each command it receives as one text line in a
 * per-test port file and reads the printer's status word from a file beside it. The constructor
 * opens the printer for every test. Dispose closes it only while it is still open, because several
 * tests close it themselves, and then removes the folder. Failing calls are checked through Fails,
 * which gives the thrown PrinterException's code. Most tests compare port.Lines in full, so the
 * order of calls inside a test is part of what is asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter;
using Xunit;

namespace PrinterLibraries.Tests
{
    /// <summary>
    /// PrinterManager over the stand-in driver AlvirioMpa4Api: each test opens the printer on a port file of its own.
    /// </summary>
    public class PrinterManagerTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the port folder exists by the
        /// time Open is called.
        /// </summary>
        private readonly TempPort port = new TempPort();
        private readonly PrinterManager printer = new PrinterManager();

        public PrinterManagerTests()
        {
            // xUnit builds a new instance for each test, so every test starts with a fresh open
            // session on its own port.
            printer.Open(port.Port);
        }

        public void Dispose()
        {
            // The IsOpened check keeps Dispose from calling Close on a session that the test has
            // already ended.
            if (printer.IsOpened) printer.Close();
            port.Dispose();
        }

        /// <summary>
        /// Assert.Throws needs exactly PrinterException and fails the test otherwise, so callers
        /// compare only the returned code.
        /// </summary>
        private static ErrorCode Fails(Action call)
        {
            return Assert.Throws<PrinterException>(call).errCode;
        }

        [Fact]
        public void OpenKeepsOneSessionAndCloseEndsIt()
        {
            Assert.True(printer.IsOpened);
            // A second PrinterManager on the same port gets ERR_OPENED while the first session
            // stays open, so the session is shared across instances.
            Assert.Equal(ErrorCode.ERR_OPENED, Fails(() => new PrinterManager().Open(port.Port)));
            Assert.True(printer.IsOpened);

            printer.Close();
            Assert.False(printer.IsOpened);
            // Opening a path inside a folder that does not exist gives ERR_UNKNOWN_PORT and leaves
            // no session behind.
            Assert.Equal(ErrorCode.ERR_UNKNOWN_PORT, Fails(() => printer.Open(Path.Combine(port.Folder, "no", "port.txt"))));
            Assert.False(printer.IsOpened);
        }

        [Fact]
        public void CallWithoutSessionThrowsPortNotOpened()
        {
            printer.Close();

            // Once the session is closed, a print call throws ERR_PORT_NOT_OPENED, and
            // getErrorCode agrees with errCode.
            PrinterException e = Assert.Throws<PrinterException>(() => printer.PrintText("x"));
            Assert.Equal(ErrorCode.ERR_PORT_NOT_OPENED, e.errCode);
            Assert.Equal(ErrorCode.ERR_PORT_NOT_OPENED, e.getErrorCode());
            Assert.Equal("PrintText error.", e.Message);
        }

        [Fact]
        public void TimeoutsAreKept()
        {
            printer.SetWriteTimeout(1500);
            printer.SetResponseTimeout(2500);

            Assert.Equal(1500u, printer.GetWriteTimeout());
            Assert.Equal(2500u, printer.GetResponseTimeout());
        }

        [Fact]
        public void WrittenBytesComeBackThroughRead()
        {
            // The second argument skips that many leading bytes. With 1, only 0x40 0x41 are sent,
            // which gives "WRITE 40 41" and two bytes waiting to be read.
            printer.Write(new byte[] { 0x1B, 0x40, 0x41 }, 1);

            Assert.Equal(2u, printer.GetReadSize());
            Assert.Equal(new byte[] { 0x40, 0x41 }, printer.Read());
            // Read drains what it returns, so the size drops back to 0.
            Assert.Equal(0u, printer.GetReadSize());

            printer.Write(new byte[] { 0x10 }, 0);
            // Reset drops the unread byte that the 0x10 write left, so Read comes back empty, and
            // Reset is logged as RESET.
            printer.Reset();
            Assert.Empty(printer.Read());
            Assert.Equal(new[] { "WRITE 40 41", "WRITE 10", "RESET" }, port.Lines);
        }

        [Fact]
        public void WriteAndWaitResponseGivesReplyTrimmedToWhatCameBack()
        {
            // The status word 0x90 comes back as the four bytes after the command, least
            // significant first: 90 00 00 00.
            port.SetStatus("0x00000090");
            byte[] cmd = { 0x10, 0x04 };

            // The reply is trimmed to its 6 real bytes rather than the 16 asked for. With the last
            // flag false only the command echo remains, and with the third flag false the reply is
            // empty.
            Assert.Equal(new byte[] { 0x10, 0x04, 0x90, 0, 0, 0 }, printer.WriteAndWaitResponse(cmd, 16, true, true));
            Assert.Equal(new byte[] { 0x10, 0x04 }, printer.WriteAndWaitResponse(cmd, 16, true, false));
            Assert.Empty(printer.WriteAndWaitResponse(cmd, 16, false, true));
            // All three calls reach the port, even the one with an empty reply.
            Assert.Equal(3, port.Lines.Length);
        }

        [Theory]
        [InlineData(0x00000001u, "Err_Voltage")]
        [InlineData(0x00000002u, "Err_Hardware")]
        [InlineData(0x00000004u, "Err_HeadTemperature")]
        [InlineData(0x00000010u, "Err_OutOfPaper")]
        [InlineData(0x00000040u, "Err_MarkPaperJam")]
        [InlineData(0x00000080u, "Err_CoverOpen")]
        [InlineData(0x00000100u, "State_FeedSwitch")]
        [InlineData(0x00000400u, "State_PaperFeed")]
        [InlineData(0x00000800u, "State_ReturnWaiting")]
        [InlineData(0x00010000u, "State_FlashMemoryRewriting")]
        [InlineData(0x00800000u, "Err_Battery")]
        public void GetStatusReadsEachFlagFromItsOwnBit(uint bit, string flag)
        {
            // bit.ToString() writes a decimal number, so the status file is read in decimal as
            // well as in the "0x" hex used elsewhere.
            port.SetStatus(bit.ToString());
            PrinterStatus status = printer.GetStatus();

            foreach (var field in typeof(PrinterStatus).GetFields())
            {
                // a == b == c groups as (a == b) == c, so every bool field must be true exactly
                // when its name is the flag under test. For 0x10, only Err_OutOfPaper holds, and
                // Err_Offline does not.
                if (field.FieldType == typeof(bool)) Assert.True(field.Name == flag == (bool)field.GetValue(status), field.Name);
            }
            // None of these single bits lies in the battery bits.
            Assert.Equal(0, status.State_Battery);
        }

        [Theory]
        [InlineData(0x00100000u, 1)]
        [InlineData(0x00200000u, 2)]
        [InlineData(0x00300000u, 3)]
        [InlineData(0x00400000u, 4)]
        [InlineData(0x00500000u, 5)]
        [InlineData(0x00600000u, 6)]
        [InlineData(0x00700000u, 7)]
        public void GetStatusBuildsBatteryFromThreeBits(uint word, int battery)
        {
            // Battery is the three bits from bit 20 up, for example 0x00500000 >> 20 = 5.
            port.SetStatus(word.ToString());

            Assert.Equal(battery, printer.GetStatus().State_Battery);
        }

        [Fact]
        public void StatusZeroMeansOffline()
        {
            // A status word of 0 is reported as Err_Offline with battery 0.
            port.SetStatus("0");

            PrinterStatus status = printer.GetStatus();
            Assert.True(status.Err_Offline);
            Assert.Equal(0, status.State_Battery);
        }

        [Fact]
        public void StatusChangedFiresFromStartUntilStop()
        {
            List<PrinterStatus> seen = new List<PrinterStatus>();
            printer.statusChanged += seen.Add;

            printer.StartCallbackFunction();
            // StartCallbackFunction reports the current status once at once. With no status file
            // set, it shows battery 4.
            Assert.Equal(4, Assert.Single(seen).State_Battery);

            port.SetStatus("0x00000010");
            // GetWriteTimeout serves only as some library call. The changed status is delivered
            // during the next call, not by a timer.
            printer.GetWriteTimeout();
            Assert.Equal(2, seen.Count);
            Assert.True(seen[1].Err_OutOfPaper);

            printer.StopCallbackFunction();
            port.SetStatus("0x00000080");
            // After StopCallbackFunction, status changes no longer reach the handler.
            printer.GetWriteTimeout();
            Assert.Equal(2, seen.Count);
        }

        [Fact]
        public void StyleSheetsAreRegisteredAndDeleted()
        {
            string sheet = port.NewFile("style.xml", "<style/>");

            printer.RegisterStyleSheet(sheet, 5);
            printer.DeleteStyleSheet(5);

            // Deleting frees slot 5, so a second delete fails. Calls that fail are not written to
            // the port.
            Assert.Equal(ErrorCode.ERR_NOT_FOUND, Fails(() => printer.DeleteStyleSheet(5)));
            Assert.Equal(ErrorCode.ERR_NOT_FOUND, Fails(() => printer.RegisterStyleSheet(sheet + ".missing", 5)));
            Assert.Equal(new[] { "STYLESHEET 5 " + sheet, "DELETESTYLESHEET 5" }, port.Lines);
        }

        [Fact]
        public void LogosAreRegisteredPrintedListedAndDeleted()
        {
            string logo = port.NewFile("logo.bmp", "BM");
            uint data = 0;

            printer.RegisterLogo(logo, 7);
            printer.RegisterLogoEx(logo, 8, 1);
            printer.PrintLogo(7);
            // The keycode list comes back as one byte per registered logo, here slots 7 and 8.
            // data is passed only because the signature needs it.
            byte[] slots = printer.GetPrinterInformation(PrinterInformation.GET_NV_MEM_KEYCODE_LIST, ref data);
            printer.DeleteLogo(7);
            printer.DeleteLogo(8);

            Assert.Equal(new byte[] { 7, 8 }, slots);
            Assert.Contains("LOGO 7 " + logo, port.Lines);
            // After DeleteLogo, slot 7 can no longer be printed.
            Assert.Equal(ErrorCode.ERR_NOT_FOUND, Fails(() => printer.PrintLogo(7)));
        }

        [Fact]
        public void GetPrinterInformationAnswersFedLinesAndModelName()
        {
            uint data = 0;
            printer.FeedLine(3);

            // Fed lines are answered through data with an empty array, and FeedLine(3) gives 3.
            // The model name comes back as ASCII bytes, and GET_FFONT_ROM_ID is not supported.
            Assert.Empty(printer.GetPrinterInformation(PrinterInformation.GET_MAINT_NUM_FEED_LINE, ref data));
            Assert.Equal(3u, data);
            Assert.Equal("AlvirioMpa4Api stand-in",
                Encoding.ASCII.GetString(printer.GetPrinterInformation(PrinterInformation.GET_PRN_ID_MODEL_NAME, ref data)));
            Assert.Equal(ErrorCode.ERR_NOT_SUPPORT, Fails(() => printer.GetPrinterInformation(PrinterInformation.GET_FFONT_ROM_ID, ref data)));
        }

        [Fact]
        public void TransactionHoldsLinesUntilPrintOrClear()
        {
            // PRINT before START fails with ERR_TRANSACTION_NOT_STARTED.
            Assert.Equal(ErrorCode.ERR_TRANSACTION_NOT_STARTED, Fails(() => printer.ControlTransaction(TransactionFunction.TRANSACTION_PRINT)));

            printer.ControlTransaction(TransactionFunction.TRANSACTION_START);
            printer.PrintText("kept");
            // Inside a transaction nothing reaches the port until PRINT, and CLEAR throws the held
            // lines away.
            Assert.Empty(port.Lines);
            printer.ControlTransaction(TransactionFunction.TRANSACTION_PRINT);

            printer.ControlTransaction(TransactionFunction.TRANSACTION_START);
            printer.PrintText("dropped");
            printer.ControlTransaction(TransactionFunction.TRANSACTION_CLEAR);

            Assert.Equal(new[] { "TEXT kept" }, port.Lines);
        }

        [Fact]
        public void PageModeCommandsReachThePrinter()
        {
            // Enum arguments reach the port as their numbers, so DIRECTION_BOTTOM_TO_TOP is logged
            // as 1.
            printer.SelectPageMode(0, 0, 384, 200, Direction.DIRECTION_BOTTOM_TO_TOP);
            printer.SetPageModeVerticalPosition(10);
            printer.PrintPageModeRectangle(1, 2, 300, 150, 2);
            printer.PrintPageModeData();
            printer.SelectStandardMode();

            Assert.Equal(new[] { "PAGEMODE 0 0 384 200 1", "PAGEVPOS 10", "RECTANGLE 1 2 300 150 2", "PAGEPRINT", "STANDARDMODE" }, port.Lines);
        }

        [Fact]
        public void StandardModeLayoutAndCharacterFormattingReachThePrinter()
        {
            printer.SetStandardModeArea(8, 360);
            printer.SetStandardModeAlignment(Alignment.ALIGN_RIGHT);
            printer.SetHorizontalPosition(20);
            printer.SetStandardModeBarcodeDirection(Rotate.ROTATE_180);
            printer.SetLineSpacing(30);
            printer.SetCharacterRightSpace(2);
            printer.SelectCharacterSet(CharacterSet.CODEPAGE_1252);
            printer.SelectInternationalCharacterSet(InternationalCharacterSet.INT_CHAR_SET_GERMANY);
            printer.SetCharacterFormatting(CharacterType.CHAR_TYPE_FONT_B, CharacterScale.CHAR_SCALE_x2, CharacterScale.CHAR_SCALE_x3,
                Underline.CHAR_UNDERLINE_1DOT, Bold.CHAR_BOLD_ON, Reverse.CHAR_REVERSE_ON, Rotate.ROTATE_90_TO_LEFT);

            // Each enum is logged as its number, for example ALIGN_RIGHT 2, ROTATE_180 3 and
            // CODEPAGE_1252 16. FORMAT lists its seven values in argument order.
            Assert.Equal(new[] { "AREA 8 360", "ALIGN 2", "HPOS 20", "BARCODEDIRECTION 3", "LINESPACING 30", "RIGHTSPACE 2",
                "CHARSET 16", "INTCHARSET 2", "FORMAT 2 2 3 2 2 2 4" }, port.Lines);
        }

        [Fact]
        public void PrintTextSendsUnicodeText()
        {
            // Non-ASCII characters such as ü and € reach the port unchanged.
            printer.PrintText("Grüße €5");

            Assert.Equal(new[] { "TEXT Grüße €5" }, port.Lines);
        }

        [Fact]
        public void SendDataFileSendsAnExistingFile()
        {
            string file = port.NewFile("data.bin", "12345");

            printer.SendDataFile(file);
            printer.SendDataFileEx(file, 1);

            Assert.Equal(ErrorCode.ERR_NOT_FOUND, Fails(() => printer.SendDataFile(file + ".missing")));
            // Both overloads log the path and the file's byte length, 5 for "12345". The missing
            // file logs nothing.
            Assert.Equal(new[] { "FILE " + file + " 5", "FILE " + file + " 5" }, port.Lines);
        }

        [Fact]
        public void BarcodeAnd2DcodeCarryTheirData()
        {
            printer.PrintBarcode(TypeBarcode.TYPE_BARCODE_JAN13, Encoding.ASCII.GetBytes("4901234567894"), ModuleWidthBarcode.MODULE_WIDTH_BARCODE_3,
                80, HriPositionBarcode.HRI_BARCODE_BOTTOM_FONT_A, NwRatioBarcode.NWRATIO_BARCODE_NONE);
            printer.Print2Dcode(Type2Dcode.TYPE_2DCODE_QR_CODE, Encoding.ASCII.GetBytes("https://a.b"), Mode2Dcode.MODE_2DCODE_QR_CODE_MODEL2,
                ModuleSize2Dcode.MODULE_SIZE_2DCODE_4, 0, 0, 0, ErrorCorrect2Dcode.ERR_CORRECTION_2DCODE_QR_CODE_H);

            // Empty barcode data fails with ERR_PARAM before anything is written.
            Assert.Equal(ErrorCode.ERR_PARAM, Fails(() => printer.PrintBarcode(TypeBarcode.TYPE_BARCODE_CODE128, new byte[0],
                ModuleWidthBarcode.MODULE_WIDTH_BARCODE_2, 40, HriPositionBarcode.HRI_BARCODE_NONE, NwRatioBarcode.NWRATIO_BARCODE_NONE)));
            // JAN13 is logged as 2 and QR error correction H as 3, with the data in between as
            // text.
            Assert.Equal(new[] { "BARCODE 2 4901234567894 3 80 2 0", "2DCODE 0 https://a.b 2 4 0 0 0 3" }, port.Lines);
        }

        [Fact]
        public void FeedsAndCutReachThePrinter()
        {
            printer.FeedLine(2);
            printer.FeedDotLine(24);
            printer.FeedMarkPosition(5);
            printer.FeedCutPosition();

            // Each feed and the cut reach the port as one line each, in call order.
            Assert.Equal(new[] { "FEED 2", "FEEDDOT 24", "MARK 5", "CUT" }, port.Lines);
        }
    }
}
