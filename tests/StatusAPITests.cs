/*
 * Tests StatusAPI, which reports failures as ErrorCode return values that it also keeps in
 * LastError, against a driver that logs each command to a per-test port file and reads the status
 * word from a file beside it. The constructor opens a monitor session and asserts that it
 * succeeded. Dispose closes it only while IsValid holds. Tests cover the single-session rule,
 * locking, raw I/O, status decoding and callbacks, counters, capability queries and properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ALVIRIO.SDK.MPosPrinter;
using Xunit;

namespace PrinterLibraries.Tests
{
    /// <summary>
    /// StatusAPI over the stand-in driver AlvirioMpb2Api: each test opens a monitor session on a port file of its own.
    /// </summary>
    public class StatusAPITests : IDisposable
    {
        private readonly TempPort port = new TempPort();
        private readonly StatusAPI api = new StatusAPI();

        public StatusAPITests()
        {
            // Asserting here fails the test before its body runs if the session cannot be opened.
            Assert.Equal(ErrorCode.SUCCESS, api.OpenMonPrinter(OpenType.TYPE_PRINTER, port.Port));
        }

        public void Dispose()
        {
            if (api.IsValid) api.CloseMonPrinter();
            port.Dispose();
        }

        [Fact]
        public void OpenKeepsOneSessionAndCloseEndsIt()
        {
            Assert.True(api.IsValid);
            StatusAPI second = new StatusAPI();
            // A second instance gets ERR_OPENED both as its return value and in LastError, since
            // only one session may exist.
            Assert.Equal(ErrorCode.ERR_OPENED, second.OpenMonPrinter(OpenType.TYPE_PRINTER, port.Port));
            Assert.Equal(ErrorCode.ERR_OPENED, second.LastError);

            Assert.Equal(ErrorCode.SUCCESS, api.CloseMonPrinter());
            Assert.False(api.IsValid);
            // Closing twice gives ERR_HANDLE.
            Assert.Equal(ErrorCode.ERR_HANDLE, api.CloseMonPrinter());
            // OpenType 1 is refused with ERR_TYPE even though the port is free by then.
            Assert.Equal(ErrorCode.ERR_TYPE, second.OpenMonPrinter((OpenType)1, port.Port));
            Assert.Equal(ErrorCode.ERR_TYPE, second.LastError);
            Assert.False(second.IsValid);
        }

        [Fact]
        public void UnlockNeedsALock()
        {
            Assert.Equal(ErrorCode.SUCCESS, api.LockPrinter(1000));
            Assert.Equal(ErrorCode.SUCCESS, api.UnlockPrinter());

            // Unlocking without a held lock gives ERR_UNLOCKED.
            Assert.Equal(ErrorCode.ERR_UNLOCKED, api.UnlockPrinter());
            Assert.Equal(ErrorCode.ERR_UNLOCKED, api.LastError);
        }

        [Fact]
        public void DirectIOExSendsAndReadsBack()
        {
            byte[] data = new byte[3];
            // The reply echoes what was sent, and the 3-byte buffer limits it to "Hel".
            Assert.Equal(ErrorCode.SUCCESS, api.DirectIOEx(Encoding.ASCII.GetBytes("Hello\n"), ref data, 1000, true, 0));
            Assert.Equal(Encoding.ASCII.GetBytes("Hel"), data);

            string text;
            // The string overload shows control byte 0x02 as '_'.
            Assert.Equal(ErrorCode.SUCCESS, api.DirectIOEx(new byte[] { 0x41, 0x02, 0x42 }, out text, 1000, 0));
            Assert.Equal("A_B", text);

            Assert.Equal(ErrorCode.SUCCESS, api.DirectIOEx(new byte[] { 0x1B, 0x40 }, 1000));
            // Each DirectIOEx overload logs the bytes it sent as hex.
            Assert.Equal(new[] { "DIRECTIO 48 65 6C 6C 6F 0A", "DIRECTIO 41 02 42", "DIRECTIO 1B 40" }, port.Lines);
        }

        [Fact]
        public void StatusDecodesTheWordAndResetReachesThePrinter()
        {
            port.SetStatus("0x00500011");

            // 0x10 alone decodes to RECEIPT_END, as the callback test shows. Here the low bits
            // also give VP_ERR, and the 0x00500000 part gives both battery flags.
            Assert.Equal(ASB.VP_ERR | ASB.RECEIPT_END | ASB.BATTERY_LOW | ASB.BATTERY_FULL, api.Status);
            Assert.Equal(ErrorCode.SUCCESS, api.ResetPrinter());
            // Reading Status writes nothing to the port, and only ResetPrinter is logged.
            Assert.Equal(new[] { "RESET" }, port.Lines);
        }

        [Fact]
        public void StatusCallbackGetsStatusUntilCancelled()
        {
            List<ASB> seen = new List<ASB>();
            api.StatusCallback += seen.Add;

            Assert.Equal(ErrorCode.SUCCESS, api.SetStatusBack());
            // SetStatusBack reports the current status once at once. With no status file set, that
            // status is BATTERY_FULL.
            Assert.Equal(new[] { ASB.BATTERY_FULL }, seen);
            port.SetStatus("0x00000010");
            // Reading Status after a change is what delivers the callback.
            Assert.Equal(ASB.RECEIPT_END, api.Status);
            Assert.Equal(new[] { ASB.BATTERY_FULL, ASB.RECEIPT_END }, seen);

            // A change that comes while no handler is subscribed reaches no one.
            api.StatusCallback -= seen.Add;
            port.SetStatus("0x00000100");
            Assert.Equal(ASB.PAPER_FEED, api.Status);
            Assert.Equal(2, seen.Count);

            Assert.Equal(ErrorCode.SUCCESS, api.CancelStatusBack());
            // Once cancelled, a second cancel gives ERR_WITHOUT_CB.
            Assert.Equal(ErrorCode.ERR_WITHOUT_CB, api.CancelStatusBack());
        }

        [Fact]
        public void SetStatusBackWithoutHandlerDoesNotReachTheDriver()
        {
            // With no handler subscribed, SetStatusBack fails with ERR_PARAM, so no callback is
            // registered and cancelling finds none.
            Assert.Equal(ErrorCode.ERR_PARAM, api.SetStatusBack());
            Assert.Equal(ErrorCode.ERR_PARAM, api.LastError);

            Assert.Equal(ErrorCode.ERR_WITHOUT_CB, api.CancelStatusBack());
        }

        [Fact]
        public void PowerOffLeavesOnlyClose()
        {
            Assert.Equal(ErrorCode.SUCCESS, api.PowerOff());

            // After PowerOff, calls give ERR_NO_TARGET, yet Close still succeeds.
            Assert.Equal(ErrorCode.ERR_NO_TARGET, api.LockPrinter(1000));
            Assert.Equal(ErrorCode.SUCCESS, api.CloseMonPrinter());
            Assert.Equal(new[] { "POWEROFF" }, port.Lines);
        }

        [Fact]
        public void CountersCountWhatWasSentAndKeepTheirTotal()
        {
            int before, lines, total, charges;
            // The total is read first so that the final check compares against it rather than
            // against 0.
            api.GetCounter(CounterIndex.ROLL_FEED_LINES, true, out before);
            // Only the two "\n" count as fed lines, and "ab" adds none.
            api.DirectIOEx(Encoding.ASCII.GetBytes("ab\n\n"), 1000);

            Assert.Equal(ErrorCode.SUCCESS, api.GetCounter(CounterIndex.ROLL_FEED_LINES, false, out lines));
            Assert.Equal(2, lines);
            Assert.Equal(ErrorCode.SUCCESS, api.ResetCounter(CounterIndex.ROLL_FEED_LINES));
            api.GetCounter(CounterIndex.ROLL_FEED_LINES, false, out lines);
            Assert.Equal(0, lines);
            api.GetCounter(CounterIndex.ROLL_FEED_LINES, true, out total);
            // ResetCounter clears the current count, but the total still grows by 2.
            Assert.Equal(before + 2, total);

            // The byte overloads reach other counters. Head charges also count 2 here, and index 1
            // is not supported.
            Assert.Equal(ErrorCode.SUCCESS, api.GetCounter((byte)CounterIndex.ROLL_HEAD_CHARGE, out charges));
            Assert.Equal(2, charges);
            Assert.Equal(ErrorCode.SUCCESS, api.ResetCounter((byte)CounterIndex.ROLL_HEAD_CHARGE));
            api.GetCounter((byte)CounterIndex.ROLL_HEAD_CHARGE, out charges);
            Assert.Equal(0, charges);
            Assert.Equal(ErrorCode.ERR_NOT_SUPPORT, api.GetCounter((byte)1, out charges));
        }

        [Fact]
        public void TypeAndCapabilityDescribeThePrinter()
        {
            byte typeId, font, exrom, special;
            Assert.Equal(ErrorCode.SUCCESS, api.GetType(out typeId, out font, out exrom, out special));
            // The type id is 0xB2.
            Assert.Equal(0xB2, typeId);

            byte[] bytes;
            string text;
            Assert.Equal(ErrorCode.SUCCESS, api.GetPrnCapability((byte)PrinterId.MODEL_NAME, out bytes));
            Assert.Equal(ErrorCode.SUCCESS, api.GetPrnCapability((byte)PrinterId.MODEL_NAME, out text));
            Assert.Equal("AlvirioMpb2Api stand-in", text);
            // The byte and string overloads give the same model name, as ASCII.
            Assert.Equal(Encoding.ASCII.GetBytes(text), bytes);
            // Capability id 4 is not supported.
            Assert.Equal(ErrorCode.ERR_NOT_SUPPORT, api.GetPrnCapability(4, out text));
        }

        [Fact]
        public void SendDataFileNeedsAnExistingFile()
        {
            string file = port.NewFile("data.bin", "1234");

            Assert.Equal(ErrorCode.SUCCESS, api.SendDataFile(file));
            Assert.Equal(ErrorCode.ERR_NOT_FOUND, api.SendDataFile(file + ".missing"));
            Assert.Equal(ErrorCode.ERR_NOT_FOUND, api.LastError);
            // Only the existing file is logged, with its byte length, 4 for "1234".
            Assert.Equal(new[] { "FILE " + file + " 4" }, port.Lines);
        }

        [Fact]
        public void DirectSendReadSendsTheNamedCommand()
        {
            byte[] data = new byte[4];
            Assert.Equal(ErrorCode.SUCCESS, api.DirectSendRead("STATUS", "00000111", ref data, 1000, true));
            // The reply echoes the command name, and the 4-byte buffer cuts it to "STAT".
            Assert.Equal(Encoding.ASCII.GetBytes("STAT"), data);

            string text;
            Assert.Equal(ErrorCode.SUCCESS, api.DirectSendRead("A\u0002B", "0", out text, 1000));
            Assert.Equal("A_B", text);

            // An empty command is refused with ERR_PARAM and never logged.
            Assert.Equal(ErrorCode.ERR_PARAM, api.DirectSendRead("", "0", 1000));
            Assert.Equal(new[] { "SENDREAD STATUS 00000111", "SENDREAD A\u0002B 0" }, port.Lines);
        }

        [Fact]
        public void PropertiesAreKeptById()
        {
            // Properties are stored per id, and the IntPtr.Zero handle is accepted.
            Assert.Equal(ErrorCode.SUCCESS, api.SetProperty(IntPtr.Zero, 9, new byte[] { 1, 2, 3 }, 3));

            uint size = 0;
            // An empty buffer reports the size needed, 3, through size.
            Assert.Equal(ErrorCode.SUCCESS, api.GetProperty(IntPtr.Zero, 9, new byte[0], ref size));
            Assert.Equal(3u, size);
            byte[] data = new byte[8];
            size = (uint)data.Length;
            // With room for 8 bytes, only 3 are written, and size is set to 3.
            Assert.Equal(ErrorCode.SUCCESS, api.GetProperty(IntPtr.Zero, 9, data, ref size));
            Assert.Equal(3u, size);
            Assert.Equal(new byte[] { 1, 2, 3 }, data[..3]);
            // An id never set gives ERR_NOT_FOUND.
            Assert.Equal(ErrorCode.ERR_NOT_FOUND, api.GetProperty(IntPtr.Zero, 10, data, ref size));
        }
    }
}
