using System;

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    /// <summary>
    /// The exception that is thrown for errors caused by printer.
    /// </summary>
    public partial class PrinterException : Exception
    {
        /// <summary>
        /// Printer Manager error code
        /// </summary>
        public readonly ErrorCode errCode;

        /// <summary>
        /// Initializes a new instance of the PrinterException class with a specified error message and inner exception.
        /// </summary>
        /// <param name="errCode">Printer Manager error code</param>
        /// <param name="message">The message that describes the error</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public PrinterException(ErrorCode errCode, string message, Exception inner) : base(message, inner)
        {
            // This keeps the driver or wrapper code beside the inner exception so callers can
            // branch on errCode.
            this.errCode = errCode;
        }
        /// <summary>
        /// Initializes a new instance of the PrinterException class with a specified error code and message that describes the error.
        /// </summary>
        /// <param name="errCode">Printer Manager error code</param>
        /// <param name="message">The message that describes the error</param>
        public PrinterException(ErrorCode errCode, string message) : base(message)
        {
            // Every wrapper method in PrinterManager uses this overload. The message names the
            // failing operation, and errCode carries the cause.
            this.errCode = errCode;
        }
        /// <summary>
        /// Initializes a new instance of the PrinterException class
        /// using the ErrorCode and a default message
        /// </summary>
        /// <param name="errCode">Printer Manager error code</param>
        public PrinterException(ErrorCode errCode) : base(Enum.GetName(typeof(ErrorCode), errCode))
        {
            // The message is the enum member name. For a code that is not defined in ErrorCode,
            // Enum.GetName returns null and the base default message is used.
            this.errCode = errCode; 
        }
    }
}
