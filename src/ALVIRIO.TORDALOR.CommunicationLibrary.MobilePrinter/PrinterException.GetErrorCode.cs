/*
 * Gives the ErrorCode a PrinterException carries, the same value as its errCode field.
 */
using System;


#pragma warning disable 1591

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    public partial class PrinterException : Exception
    {
        public ErrorCode getErrorCode()
        {
            return errCode;
        }
    }
}
