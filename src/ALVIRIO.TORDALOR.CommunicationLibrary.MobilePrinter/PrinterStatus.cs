/*
 * Holds printer status decoded from the driver's 32-bit status word, one field per bit or bit
 * group.
 */
using System;

namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    [Serializable]
    public struct PrinterStatus
    {
        public bool Err_Voltage;
        public bool Err_Hardware;
        public bool Err_HeadTemperature;
        public bool Err_OutOfPaper;
        public bool Err_MarkPaperJam;
        public bool Err_CoverOpen;
        public bool State_FeedSwitch;
        public bool State_PaperFeed;
        public bool State_ReturnWaiting;
        public bool State_FlashMemoryRewriting;
        /// <summary>
        /// Three bits give 0 to 7: 0x00100000 adds 1, 0x00200000 adds 2, 0x00400000 adds 4.
        /// </summary>
        public int State_Battery;
        public bool Err_Battery;
        /// <summary>
        /// Set only when the status word is zero; every other field is then false or 0.
        /// </summary>
        public bool Err_Offline;
    }
}
