using System;
using System.Text;
using ALVIRIO.SDK.MPosPrinter;

namespace MPosPrinterExample
{
    /// <summary>
    /// Sends the given text lines to the printer at the given port through a monitor session, then shows its
    /// status, fed lines counter and model name.
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: MPosPrinterExample <port> <text> [<text> ...]");
                return 2;
            }

            StatusAPI api = new StatusAPI();
            if (api.OpenMonPrinter(OpenType.TYPE_PRINTER, args[0]) != ErrorCode.SUCCESS) return Fail(api, "OpenMonPrinter");
            api.StatusCallback += status => Console.WriteLine("Status changed: {0}", status);
            if (api.SetStatusBack() != ErrorCode.SUCCESS) return Fail(api, "SetStatusBack");
            Console.WriteLine("Status: {0}", api.Status);

            if (api.LockPrinter(1000) != ErrorCode.SUCCESS) return Fail(api, "LockPrinter");
            for (int i = 1; i < args.Length; i++)
            {
                string reply;
                if (api.DirectIOEx(Encoding.ASCII.GetBytes(args[i] + "\n"), out reply, 1000, 0) != ErrorCode.SUCCESS) return Fail(api, "DirectIOEx");
                Console.WriteLine("Reply: {0}", reply.TrimEnd('\n'));
            }
            if (api.UnlockPrinter() != ErrorCode.SUCCESS) return Fail(api, "UnlockPrinter");

            int lines;
            string model;
            if (api.GetCounter(CounterIndex.ROLL_FEED_LINES, false, out lines) != ErrorCode.SUCCESS) return Fail(api, "GetCounter");
            Console.WriteLine("Roll feed lines: {0}", lines);
            if (api.GetPrnCapability((byte)PrinterId.MODEL_NAME, out model) != ErrorCode.SUCCESS) return Fail(api, "GetPrnCapability");
            Console.WriteLine("Model name: {0}", model);

            if (api.CancelStatusBack() != ErrorCode.SUCCESS) return Fail(api, "CancelStatusBack");
            if (api.CloseMonPrinter() != ErrorCode.SUCCESS) return Fail(api, "CloseMonPrinter");
            return 0;
        }

        /// <summary>
        /// Writes the failed step and the last error to the console, and gives the exit code for it.
        /// </summary>
        private static int Fail(StatusAPI api, string step)
        {
            Console.Error.WriteLine("{0} error: {1}", step, api.LastError);
            return 1;
        }
    }
}
