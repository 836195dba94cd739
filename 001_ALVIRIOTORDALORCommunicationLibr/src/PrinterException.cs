using System;


#pragma warning disable 1591

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    public class PrinterException : Exception
    {
        /// <summary>
        /// Exception carrying an ErrorCode, set only by the constructor.
        /// </summary>
        private ErrorCode error;

        public ErrorCode getErrorCode()
        {
            return error;
        }

        public PrinterException(ErrorCode errorCode, string message) : base(message)
        {
            error = errorCode;
        }
    }
}
