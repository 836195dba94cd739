/*
 * Prints each command-line line after the port, then a Code128 barcode and a QR code built from
 * the first of those lines, feeds, cuts and reports the printer status. Every PrinterManager call
 * signals failure by throwing PrinterException, so the single catch turns any failed step into
 * exit code 1, while a usage error gives 2. Status changes arrive through the statusChanged
 * handler between StartCallbackFunction and StopCallbackFunction, and WriteStatus prints any
 * PrinterStatus by reflecting over its fields.
 */
using System;
using System.Reflection;
using System.Text;
using ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter;

namespace MobilePrinterExample
{
    /// <summary>
    /// Prints the given lines, then a Code128 barcode and a QR code of the first line, on the printer at the given port.
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            // args[0] is the port, and args[1] is needed because it also feeds the barcode and QR
            // code, so fewer than two arguments stop here before any printer call.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: MobilePrinterExample <port> <line> [<line> ...]");
                return 2;
            }

            PrinterManager printer = new PrinterManager();
            try
            {
                printer.Open(args[0]);
                // The handler is attached before StartCallbackFunction, which the tests show
                // reports the current status at once, so that first report is not lost.
                printer.statusChanged += status => WriteStatus("Status changed", status);
                printer.StartCallbackFunction();

                printer.SetStandardModeAlignment(Alignment.ALIGN_CENTER);
                printer.SetCharacterFormatting(CharacterType.CHAR_TYPE_FONT_A, CharacterScale.CHAR_SCALE_x1, CharacterScale.CHAR_SCALE_x1,
                    Underline.CHAR_UNDERLINE_NONE, Bold.CHAR_BOLD_ON, Reverse.CHAR_REVERSE_OFF, Rotate.ROTATE_NONE);
                for (int i = 1; i < args.Length; i++)
                {
                    printer.PrintText(args[i]);
                }
                // Encoding.ASCII turns any non-ASCII character into '?', so the Code128 data can
                // differ from the printed text line.
                printer.PrintBarcode(TypeBarcode.TYPE_BARCODE_CODE128, Encoding.ASCII.GetBytes(args[1]), ModuleWidthBarcode.MODULE_WIDTH_BARCODE_3,
                    80, HriPositionBarcode.HRI_BARCODE_BOTTOM_FONT_A, NwRatioBarcode.NWRATIO_BARCODE_NONE);
                // The QR code takes UTF-8 bytes, so unlike the barcode it keeps non-ASCII
                // characters of the first line.
                printer.Print2Dcode(Type2Dcode.TYPE_2DCODE_QR_CODE, Encoding.UTF8.GetBytes(args[1]), Mode2Dcode.MODE_2DCODE_QR_CODE_MODEL2,
                    ModuleSize2Dcode.MODULE_SIZE_2DCODE_4, 0, 0, 0, ErrorCorrect2Dcode.ERR_CORRECTION_2DCODE_QR_CODE_M);
                printer.FeedLine(3);
                printer.FeedCutPosition();

                // The status is read after the feed and cut, and the callback is stopped before
                // Close.
                WriteStatus("Status", printer.GetStatus());
                printer.StopCallbackFunction();
                printer.Close();
                return 0;
            }
            catch (PrinterException e)
            {
                // Message names the failing method as "<Method> error.", and errCode gives the
                // library's reason.
                Console.Error.WriteLine("{0}: {1}", e.Message, e.errCode);
                return 1;
            }
        }

        /// <summary>
        /// Writes every field of a decoded printer status to the console.
        /// </summary>
        private static void WriteStatus(string title, PrinterStatus status)
        {
            StringBuilder line = new StringBuilder(title + ":");
            // GetFields() returns the public fields, so output looks like " Err_OutOfPaper=True
            // ... State_Battery=4".
            foreach (FieldInfo field in typeof(PrinterStatus).GetFields())
            {
                line.AppendFormat(" {0}={1}", field.Name, field.GetValue(status));
            }
            Console.WriteLine(line);
        }
    }
}
