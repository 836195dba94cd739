namespace ALVIRIO.TORDALOR.CommunicationLibrary.MobilePrinter
{
    /// <summary>
    /// Specifies alignment of text and logo on print line
    /// </summary>
    public enum Alignment : byte
    {
        /// <summary>
        /// Left alignment
        /// </summary>
        ALIGN_LEFT = 0x00,
        /// <summary>
        /// Center alignment
        /// </summary>
        ALIGN_CENTER = 0x01,
        /// <summary>
        /// Right alignment
        /// </summary>
        ALIGN_RIGHT = 0x02
    }
    /// <summary>
    /// Specifies boldness of text
    /// </summary>
    public enum Bold : byte
    {
        /// <summary>
        /// Current value
        /// </summary>
        CHAR_BOLD_CURRENT = 0x00,
        /// <summary>
        /// No emphasis
        /// (no ESC E or FS G)
        /// </summary>
        CHAR_BOLD_OFF = 0x01,
        /// <summary>
        /// Emphasize bold
        /// (ESC E value 1 or FS G value 1)
        /// </summary>
        CHAR_BOLD_ON = 0x02
    }
    /// <summary>
    /// Specifies character scalar
    /// </summary>
    public enum CharacterScale : byte
    {
        /// <summary>
        /// Current value
        /// </summary>
        CHAR_SCALE_CURRENT = 0x00,
        /// <summary>
        /// 1-time magnification
        /// </summary>
        CHAR_SCALE_x1 = 0x01,
        /// <summary>
        /// 2-time magnification
        /// </summary>
        CHAR_SCALE_x2 = 0x02,
        /// <summary>
        /// 3-time magnification   
        /// </summary>
        CHAR_SCALE_x3 = 0x03,
        /// <summary>
        /// 4-time magnification
        /// </summary>
        CHAR_SCALE_x4 = 0x04,
        /// <summary>
        /// 5-time magnification
        /// </summary>
        CHAR_SCALE_x5 = 0x05,
        /// <summary>
        /// 6-time magnification
        /// </summary>
        CHAR_SCALE_x6 = 0x06,
        /// <summary>
        /// 7-time magnification
        /// </summary>
        CHAR_SCALE_x7 = 0x07,
        /// <summary>
        /// 8-time magnification
        /// </summary>
        CHAR_SCALE_x8 = 0x08
    }
    /// <summary>
    /// Specifies code page to use in default character set
    /// </summary>
    public enum CharacterSet : byte
    {
        /// <summary>
        /// US. Europe standard set (initial value)
        /// </summary>
        CODEPAGE_437 = 0x00,
        /// <summary>
        /// Katakana
        /// </summary>
        CODEPAGE_KATAKANA = 0x01,
        /// <summary>
        /// Multilingual
        /// </summary>
        CODEPAGE_850 = 0x02,
        /// <summary>
        /// Portugal
        /// </summary>
        CODEPAGE_860 = 0x03,
        /// <summary>
        /// Canada-France
        /// </summary>
        CODEPAGE_863 = 0x04,
        /// <summary>
        /// Nordic
        /// </summary>
        CODEPAGE_865 = 0x05,
        /// <summary>
        /// Turkey
        /// </summary>
        CODEPAGE_857 = 0x0D,
        /// <summary>
        /// Greek
        /// </summary>
        CODEPAGE_737 = 0x0E,
        /// <summary>
        /// WPC 1252 (Latin1)
        /// </summary>
        CODEPAGE_1252 = 0x10,
        /// <summary>
        /// Cyrillic Alphabet #7 (CP866)
        /// </summary>
        CODEPAGE_866 = 0x11,
        /// <summary>
        /// Latin2 (ISO 8859-2)
        /// </summary>
        CODEPAGE_852 = 0x12,
        /// <summary>
        /// WPC 858
        /// </summary>
        CODEPAGE_858 = 0x13,
        /// <summary>
        /// Cyrillic Alphabet #5 
        /// </summary>
        CODEPAGE_855 = 0x22,
        /// <summary>
        /// Arabic in Code Table 864
        /// </summary>
        CODEPAGE_864 = 0x25,
        /// <summary>
        /// WPC 1250 (Eastern Europe)
        /// </summary>
        CODEPAGE_1250 = 0x2D,
        /// <summary>
        /// WPC 1251 (Cyrillic Alphabet #1)
        /// </summary>
        CODEPAGE_1251 = 0x2E,
        /// <summary>
        /// WPC 1253 (Greek)
        /// </summary>
        CODEPAGE_1253 = 0x2F,
        /// <summary>
        /// WPC 1254 (Turkish)
        /// </summary>
        CODEPAGE_1254 = 0x30,
        /// <summary>
        /// User Page (initial value: ANSI)
        /// </summary>
        CODEPAGE_USERPAGE = 0xFF
    }
    /// <summary>
    /// Specifies character type
    /// </summary>
    public enum CharacterType : byte
    {
        /// <summary>
        /// Current value
        /// </summary>
        CHAR_TYPE_FONT_CURRENT = 0x00,
        /// <summary>
        /// Font A (12*24)
        /// </summary>
        CHAR_TYPE_FONT_A = 0x01,
        /// <summary>
        /// Font B (9*17)
        /// </summary>
        CHAR_TYPE_FONT_B = 0x02
    }
    /// <summary>
    /// Specifies printing progress direction
    /// </summary>
    public enum Direction : byte
    {
        /// <summary>
        /// Left to right
        /// </summary>
        DIRECTION_LEFT_TO_RIGHT = 0x00,
        /// <summary>
        /// Bottom to top direction
        /// </summary>
        DIRECTION_BOTTOM_TO_TOP = 0x01,
        /// <summary>
        /// Right to left direction
        /// </summary>
        DIRECTION_RIGHT_TO_LEFT = 0x02,
        /// <summary>
        /// Top to bottom direction
        /// </summary>
        DIRECTION_TOP_TO_BOTTOM = 0x03,
    }
    /// <summary>
    /// Available error codes.
    /// </summary>
    public enum ErrorCode : int
    {
        // -1300 - -1250 : Reserved
        /// <summary>
        /// Driver function has not been called
        /// </summary>
        ERR_FUNCTION_NOT_CALLED  = -1200,
        /// <summary>
        /// Specified image convert failed
        /// </summary>
        ERR_IMAGE_DATA_CONVERT_FAILED = -1190,
        /// <summary>
        /// Driver function has not been called (transaction)
        /// </summary>
        ERR_TRANSACTION_NOT_STARTED = -1180,
        /// <summary>
        /// Num of registered style sheet is over
        /// </summary>
        ERR_OVER_STYLE_NUM = -1170,
        /// <summary>
        /// the file's type of the specified file is invalid
        /// </summary>
        ERR_FILE_INVALID = -1160,
        /// <summary>
        /// the specified file has been used
        /// </summary>
        ERR_FILE_USED = -1150,
        /// <summary>
        /// failed to encode logo data 
        /// </summary>
        ERR_ENCODE_FAILED = -1140,
        /// <summary>
        /// Data buffer size is larger than the size that the printer can accept.
        /// </summary>
        ERR_DATA_SIZE_TOOBIG = -1130,
        /// <summary>
        /// Communication port is not opened
        /// </summary>
        ERR_PORT_NOT_OPENED = -1120,
        // -1110 - -1100 : Reserved
        /// <summary>
        /// Bad environment
        /// </summary>
        ERR_BAD_ENVIRONMENT = -1090,
        /// <summary>
        /// Printer driver status is invalid
        /// </summary>
        ERR_INVALID_PRN_STATE = -1080,
        // -1100 - -1050 : Driver error
        /// <summary>
        /// Unknown port
        /// </summary>
        ERR_UNKNOWN_PORT = -1070,
        /// <summary>
        /// Printer has jobs queued
        /// </summary>
        ERR_PRN_HAS_JOBS_QUEUED = -1060,
        /// <summary>
        /// Printer operation was cancelled.
        /// </summary>
        ERR_CANCELLED = -1050,
        /// <summary>
        /// Windows write error
        /// </summary>
        ERR_WRITE_FAULT = -1040,
        /// <summary>
        /// Windows raed error
        /// </summary>
        ERR_READ_FAULT = -1030,
        /// <summary>
        /// Invalid data
        /// </summary>
        ERR_INVALID_DATA = -1020,

        // -430 - -270 : Driver error
        /// <summary>
        /// Operation was aborted because an exception has been thrown; driver error
        /// </summary>
        ERR_ABORT = -430,
        /// <summary>
        /// Printer driver not loaded
        /// </summary>
        ERR_SPL_NOT_EXIST = -350,
        /// <summary>
        /// Exceed the maximum number of successful attempts for a password other than 0xFF to access the printer
        /// </summary>
        ERR_EXEC_FUNC = -310,
        /// <summary>
        /// Failed to create work buffer
        /// </summary>
        ERR_WORKAREA_FAILED = -280,
        /// <summary>
        /// Cannot allocate sufficient memory to complete the call
        /// </summary>
        ERR_WORKAREA_NO_MEMORY = -260,

        /// <summary>
        /// File not found
        /// </summary>
        ERR_NOT_FOUND = -220,
        // -210 - -190 : Table information
        /// <summary>
        /// File exists
        /// </summary>
        ERR_EXIST = -210,
        /// <summary>
        /// Maximum number of entries on the table
        /// </summary>
        ERR_ENTRY_OVER = -190,
        /// <summary>
        /// Flash memory is full
        /// </summary>
        ERR_DISK_FULL = -170,
        // -160 - -130 : Reserved
        /// <summary>
        /// Cannot recognise printer characteristics; communications with printer are failing
        /// </summary>
        ERR_NOT_ALVIRIO = -120,
        /// <summary>
        /// Printer offline
        /// </summary>
        ERR_OFFLINE = -110,
        /// <summary>
        /// Unsupported command
        /// </summary>
        ERR_NOT_SUPPORT = -100,
        /// <summary>
        /// Parameter error
        /// </summary>
        ERR_PARAM = -90,
        /// <summary>
        /// Access denied
        /// </summary>
        ERR_ACCESS = -80,
        /// <summary>
        /// Time out
        /// </summary>
        ERR_TIMEOUT = -70,
        /// <summary>
        /// Invalid handle
        /// </summary>
        ERR_HANDLE = -60,
        // -50 - -40 : Reserved
        /// <summary>
        /// No printer
        /// </summary>
        ERR_NO_PRN = -30,
        /// <summary>
        /// Already opened
        /// </summary>
        ERR_OPENED = -20,
        /// <summary>
        /// Printer type is not This Driver's target printer.
        /// </summary>
        ERR_TYPE = -10,
        /// <summary>
        /// Operation completed successfully.
        /// </summary>
        SUCCESS = 0
    }

}
