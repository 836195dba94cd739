using System;
using System.Collections;
using System.Runtime.InteropServices;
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
    /// <summary>
    /// Error correction size of 2D Code.
    /// </summary>
    public enum ErrorCorrect2Dcode : byte
    {
        /// <summary>
        /// None error correct
        /// </summary>
        ERR_CORRECTION_2DCODE_NONE = 0,
        /// <summary>
        /// QR Code : 7% (L)
        /// </summary>
        ERR_CORRECTION_2DCODE_QR_CODE_L = 0,
        /// <summary>
        /// PDF417 : error correction level 0
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_0 = 0,
        /// <summary>
        /// QR Code : 15% (M)
        /// </summary>
        ERR_CORRECTION_2DCODE_QR_CODE_M = 1,
        /// <summary>
        /// PDF417 : error correction level 1
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_1 = 1,
        /// <summary>
        /// QR Code : 25% (Q)
        /// </summary>
        ERR_CORRECTION_2DCODE_QR_CODE_Q = 2,
        /// <summary>
        /// PDF417 : error correction level 2
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_2 = 2,
        /// <summary>
        /// QR Code : 30% (H)
        /// </summary>
        ERR_CORRECTION_2DCODE_QR_CODE_H = 3,
        /// <summary>
        /// PDF417 : error correction level 3
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_3 = 3,
        /// <summary>
        /// PDF417 : error correction level 4
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_4 = 4,
        /// <summary>
        /// PDF417 : error correction level 5
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_5 = 5,
        /// <summary>
        /// PDF417 : error correction level 6
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_6 = 6,
        /// <summary>
        /// PDF417 : error correction level 7
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_7 = 7,
        /// <summary>
        /// PDF417 : error correction level 8
        /// </summary>
        ERR_CORRECTION_2DCODE_PDF417_8 = 8
    }
    /// <summary>
    /// Bar code's HRI positions
    /// </summary>
    public enum HriPositionBarcode : byte
    {
        /// <summary>
        /// HRI is not printed.
        /// </summary>
        HRI_BARCODE_NONE = 0,
        /// <summary>
        /// HRI is printed above the bar code, font A
        /// </summary>
        HRI_BARCODE_TOP_FONT_A = 1,
        /// <summary>
        /// HRI is printed below the bar code, font A
        /// </summary>
        HRI_BARCODE_BOTTOM_FONT_A = 2,
        /// <summary>
        /// HRI is printed above and below the bar code, font A
        /// </summary>
        HRI_BARCODE_FONT_A = 3,
        /// <summary>
        /// HRI is printed above the bar code, font B
        /// </summary>
        HRI_BARCODE_TOP_FONT_B = 4,
        /// <summary>
        /// HRI is printed below the bar code, font B
        /// </summary>
        HRI_BARCODE_BOTTOM_FONT_B = 5,
        /// <summary>
        /// HRI is printed above and below the bar code, font B
        /// </summary>
        HRI_BARCODE_FONT_B = 6
    }
    /// <summary>
    /// International character set(type)
    /// </summary>
    public enum InternationalCharacterSet : byte
    {
        /// <summary>
        /// USA
        /// </summary>
        INT_CHAR_SET_USA = 0,
        /// <summary>
        /// France
        /// </summary>
        INT_CHAR_SET_FRANCE = 1,
        /// <summary>
        /// Germany
        /// </summary>
        INT_CHAR_SET_GERMANY = 2,
        /// <summary>
        /// UK
        /// </summary>
        INT_CHAR_SET_UNITED_KINGDOM = 3,
        /// <summary>
        /// Denmark1
        /// </summary>
        INT_CHAR_SET_DENMARK_1 = 4,
        /// <summary>
        /// Sweden
        /// </summary>
        INT_CHAR_SET_SWEDEN = 5,
        /// <summary>
        /// Italy
        /// </summary>
        INT_CHAR_SET_ITALY = 6,
        /// <summary>
        /// Spain1
        /// </summary>
        INT_CHAR_SET_SPAIN_1 = 7,
        /// <summary>
        /// Japan
        /// </summary>
        INT_CHAR_SET_JAPAN = 8,
        /// <summary>
        /// Norway
        /// </summary>
        INT_CHAR_SET_NORWAY = 9,
        /// <summary>
        /// Denmark2
        /// </summary>
        INT_CHAR_SET_DENMARK_2 = 10,
        /// <summary>
        /// Spain2
        /// </summary>
        INT_CHAR_SET_SPAIN_2 = 11,
        /// <summary>
        /// Latin-America
        /// </summary>
        INT_CHAR_SET_LATIN_AMERICA = 12,
        /// <summary>
        /// Arabia
        /// </summary>
        INT_CHAR_SET_ARABIA = 17
    }
    /// <summary>
    /// 2D Code modes
    /// </summary>
    public enum Mode2Dcode : byte
    {
        /// <summary>
        /// none
        /// </summary>
        MODE_2DCODE_NONE = 0,
        /// <summary>
        /// PDF417:standard
        /// </summary>
        MODE_2DCODE_PDF417_STANDARD = 0,
        /// <summary>
        /// DataMatrix:auto
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_AUTO = 0,
        /// <summary>
        /// QR-Code:model1
        /// </summary>
        MODE_2DCODE_QR_CODE_MODEL1 = 1,
        /// <summary>
        /// PDF417:compact
        /// </summary>
        MODE_2DCODE_PDF417_COMPACT = 1,
        /// <summary>
        /// DataMatrix:10x10
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_10_10 = 1,
        /// <summary>
        /// QR-Code:model2
        /// </summary>
        MODE_2DCODE_QR_CODE_MODEL2 = 2,
        /// <summary>
        /// DataMatrix:12x12
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_12_12 = 2,
        /// <summary>
        /// MaxiCode:2
        /// </summary>
        MODE_2DCODE_MAXI_CODE_2 = 2,
        /// <summary>
        /// DataMatrix:14x14
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_14_14 = 3,
        /// <summary>
        /// MaxiCode:3
        /// </summary>
        MODE_2DCODE_MAXI_CODE_3 = 3,
        /// <summary>
        /// DataMatrix:16x16
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_16_16 = 4,
        /// <summary>
        /// MaxiCode:4
        /// </summary>
        MODE_2DCODE_MAXI_CODE_4 = 4,
        /// <summary>
        /// DataMatrix:18x18
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_18_18 = 5,
        /// <summary>
        /// MaxiCode:5
        /// </summary>
        MODE_2DCODE_MAXI_CODE_5 = 5,
        /// <summary>
        /// DataMatrix:20x20
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_20_20 = 6,
        /// <summary>
        /// DataMatrix:22x22
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_22_22 = 7,
        /// <summary>
        /// DataMatrix:24x24
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_24_24 = 8,
        /// <summary>
        /// DataMatrix:26x26
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_26_26 = 9,
        /// <summary>
        /// DataMatrix:32x32
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_32_32 = 10,
        /// <summary>
        /// DataMatrix:36x36
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_36_36 = 11,
        /// <summary>
        /// DataMatrix:40x40
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_40_40 = 12,
        /// <summary>
        /// DataMatrix:44x44
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_44_44 = 13,
        /// <summary>
        /// DataMatrix:48x48
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_48_48 = 14,
        /// <summary>
        /// DataMatrix:52x52
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_52_52 = 15,
        /// <summary>
        /// DataMatrix:64x64
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_64_64 = 16,
        /// <summary>
        /// DataMatrix:72x72
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_72_72 = 17,
        /// <summary>
        /// DataMatrix:80x80
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_80_80 = 18,
        /// <summary>
        /// DataMatrix:88x88
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_88_88 = 19,
        /// <summary>
        /// DataMatrix:96x96
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_96_96 = 20,
        /// <summary>
        /// DataMatrix:104x104
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_104_104 = 21,
        /// <summary>
        /// DataMatrix:120x120
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_120_120 = 22,
        /// <summary>
        /// DataMatrix:132x132
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_132_132 = 23,
        /// <summary>
        /// DataMatrix:144x144
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_144_144 = 24,
        /// <summary>
        /// DataMatrix:8-18
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_8_18 = 25,
        /// <summary>
        /// DataMatrix:8-32
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_8_32 = 26,
        /// <summary>
        /// DataMatrix:12-26
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_12_26 = 27,
        /// <summary>
        /// DataMatrix:12-36
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_12_36 = 28,
        /// <summary>
        /// DataMatrix:16-36
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_16_36 = 29,
        /// <summary>
        /// DataMatrix:16-48
        /// </summary>
        MODE_2DCODE_DATA_MATRIX_16_48 = 30
    }
    /// <summary>
    /// 2D Code's module size(material point size)
    /// </summary>
    public enum ModuleSize2Dcode : byte
    {
        /// <summary>
        /// none
        /// </summary>
        MODULE_SIZE_2DCODE_NONE = 0,
        /// <summary>
        /// default
        /// </summary>
        MODULE_SIZE_2DCODE_DEFAULT = 0,
        /// <summary>
        /// 2
        /// </summary>
        MODULE_SIZE_2DCODE_2 = 2,
        /// <summary>
        /// 3
        /// </summary>
        MODULE_SIZE_2DCODE_3 = 3,
        /// <summary>
        /// 4
        /// </summary>
        MODULE_SIZE_2DCODE_4 = 4,
        /// <summary>
        /// 5
        /// </summary>
        MODULE_SIZE_2DCODE_5 = 5,
        /// <summary>
        /// 6
        /// </summary>
        MODULE_SIZE_2DCODE_6 = 6,
        /// <summary>
        /// 7
        /// </summary>
        MODULE_SIZE_2DCODE_7 = 7,
        /// <summary>
        /// 8
        /// </summary>
        MODULE_SIZE_2DCODE_8 = 8,
        /// <summary>
        /// 9
        /// </summary>
        MODULE_SIZE_2DCODE_9 = 9,
        /// <summary>
        /// 10
        /// </summary>
        MODULE_SIZE_2DCODE_10 = 10,
        /// <summary>
        /// 11
        /// </summary>
        MODULE_SIZE_2DCODE_11 = 11,
        /// <summary>
        /// 12
        /// </summary>
        MODULE_SIZE_2DCODE_12 = 12,
        /// <summary>
        /// 13
        /// </summary>
        MODULE_SIZE_2DCODE_13 = 13,
        /// <summary>
        /// 14
        /// </summary>
        MODULE_SIZE_2DCODE_14 = 14,
        /// <summary>
        /// 15
        /// </summary>
        MODULE_SIZE_2DCODE_15 = 15,
        /// <summary>
        /// 16
        /// </summary>
        MODULE_SIZE_2DCODE_16 = 16
    }
    /// <summary>
    /// Barcode module size(narrow bar thick)
    /// </summary>
    public enum ModuleWidthBarcode : byte
    {
        /// <summary>
        /// module size step2[Dot]
        /// </summary>
        MODULE_WIDTH_BARCODE_2 = 2,
        /// <summary>
        /// module size step3[Dot]
        /// </summary>
        MODULE_WIDTH_BARCODE_3 = 3,
        /// <summary>
        /// module size step4[Dot]
        /// </summary>
        MODULE_WIDTH_BARCODE_4 = 4,
        /// <summary>
        /// module size step5[Dot]
        /// </summary>
        MODULE_WIDTH_BARCODE_5 = 5,
        /// <summary>
        /// module size step6[Dot]
        /// </summary>
        MODULE_WIDTH_BARCODE_6 = 6
    }
    /// <summary>
    /// Barcode ratio of narrow bar and width bar
    /// </summary>
    public enum NwRatioBarcode : byte
    {
        /// <summary>
        /// none
        /// </summary>
        NWRATIO_BARCODE_NONE = 0,
        /// <summary>
        /// Narrow:Width=1:2
        /// </summary>
        NWRATIO_BARCODE_1TO2 = 0,
        /// <summary>
        /// Narrow:Width=1:2.5
        /// </summary>
        NWRATIO_BARCODE_1TO2_5 = 1,
        /// <summary>
        /// Narrow:Width=1:3
        /// </summary>
        NWRATIO_BARCODE_1TO3 = 2
    }
    /// <summary>
    /// Item
    /// </summary>
    public enum PrinterInformation : uint
    {
        /// <summary>
        /// Reserved user flash memory size
        /// </summary>
        GET_NV_MEM_CAP = 0,
        /// <summary>
        /// Reserved user flash memory remaining capacity
        /// </summary>
        GET_NV_MEM_REM_CAP = 1,
        /// <summary>
        /// Reserved user flash memory keycode list
        /// </summary>
        GET_NV_MEM_KEYCODE_LIST = 2,
        /// <summary>
        /// User flash memory remaining capacity (available where defrag.)
        /// </summary>
        GET_REM_USER_MEM_CAP_DEFRAG = 3,
        /// <summary>
        /// User flash memory remaining capacity (regardless of defrag.)
        /// </summary>
        GET_REM_USER_MEM_CAP = 4,
        /// <summary>
        /// Function setting response(some kind of the function not supported)
        /// </summary>
        GET_FUNC_SET_RESP = 10,
        /// <summary>
        /// Full model name
        /// </summary>
        GET_PRN_ID_MODEL = 50,
        /// <summary>
        /// The model type
        /// </summary>
        GET_PRN_ID_TYPE = 51,
        /// <summary>
        /// Flash ROM version
        /// </summary>
        GET_PRN_ID_ROM_VER = 52,
        /// <summary>
        /// Main CPU firmware version
        /// </summary>
        GET_PRN_ID_FIRM_VER_MAIN = 53,
        /// <summary>
        /// Manufacturer name
        /// </summary>
        GET_PRN_ID_MFR = 54,
        /// <summary>
        /// Model name
        /// </summary>
        GET_PRN_ID_MODEL_NAME = 55,
        /// <summary>
        /// Boot CPU firmware version
        /// </summary>
        GET_PRN_ID_FIRM_VER_BOOT = 56,
        /// <summary>
        /// Boot CPU firmware checksum
        /// </summary>
        GET_PRN_ID_FIRM_CHECKSUM_BOOT = 57,
        /// <summary>
        /// Main CPU firmware checksum
        /// </summary>
        GET_PRN_ID_FIRM_CHECKSUM_MAIN = 58,
        /// <summary>
        /// Whole firmware checksum
        /// </summary>
        GET_PRN_ID_FIRM_CHECKSUM = 59,
        /// <summary>
        /// Number of feeding lines
        /// </summary>
        GET_MAINT_NUM_FEED_LINE = 100,
        /// <summary>
        /// Number of head use
        /// </summary>
        GET_MAINT_NUM_HEAD_ACTIVE = 101,
        /// <summary>
        /// Driving time
        /// </summary>
        GET_MAINT_DRIVE_TIME = 102,
        /// <summary>
        /// Total number of feeding lines
        /// </summary>
        GET_MAINT_NUM_FEED_LINE_INTEGRATION = 103,
        /// <summary>
        /// Total number of head use
        /// </summary>
        GET_MAINT_NUM_HEAD_ACTIVE_INTEGRATION = 104,
        /// <summary>
        /// Total driving time
        /// </summary>
        GET_MAINT_DRIVE_TIME_INTEGRATION = 105,
        /// <summary>
        /// 12x24 bitmap font data checksum
        /// </summary>
        GET_HFONT_24_CHECKSUM = 301,
        /// <summary>
        /// 12x24 bitmap font data version
        /// </summary>
        GET_HFONT_24_ID = 302,
        /// <summary>
        /// 12x24 bitmap international language
        /// </summary>
        GET_HFONT_24_INT_CHAR = 303,
        /// <summary>
        /// 8x16 bitmap font data checksum
        /// </summary>
        GET_HFONT_16_CHECKSUM = 304,
        /// <summary>
        /// 8x16 bitmap font data version
        /// </summary>
        GET_HFONT_16_ID = 305,
        /// <summary>
        /// 8x16 bitmap international language
        /// </summary>
        GET_HFONT_16_INT_CHAR = 306,
        /// <summary>
        /// Pharmacopoeia font language
        /// </summary>
        GET_FFONT_LANG = 351,
        /// <summary>
        /// Standard(JANY)/American(NA) specification bitmap font size
        /// </summary>
        GET_FFONT_STANDARD = 352,
        /// <summary>
        /// Company name, Product name
        /// </summary>
        GET_FFONT_COMPANY = 353,
        /// <summary>
        /// Font data checksum
        /// </summary>
        GET_FFONT_CHECKSUM = 354,
        /// <summary>
        /// Font data size
        /// </summary>
        GET_FFONT_DATA_SIZE = 355,
        /// <summary>
        /// Font data ROM ID
        /// </summary>
        GET_FFONT_ROM_ID = 356
    }
    /// <summary>
    /// Reverses printed characters.
    /// </summary>
    public enum Reverse : byte
    {
        /// <summary>
        /// current setting
        /// </summary>
        CHAR_REVERSE_CURRENT = 0,
        /// <summary>
        /// Normal(state before invert)
        /// </summary>
        CHAR_REVERSE_OFF = 1,
        /// <summary>
        /// Reverse(Left-right and vertical inversion)
        /// </summary>
        CHAR_REVERSE_ON = 2
    }
    /// <summary>
    /// Rotates printed characters.
    /// </summary>
    public enum Rotate : byte
    {
        /// <summary>
        /// current setting
        /// </summary>
        ROTATE_CURRENT = 0,
        /// <summary>
        /// Not rotate
        /// </summary>
        ROTATE_NONE = 1,
        /// <summary>
        /// Rotate toward right 90 degree
        /// </summary>
        ROTATE_90_TO_RIGHT = 2,
        /// <summary>
        /// Rotate 180 degree
        /// </summary>
        ROTATE_180 = 3,
        /// <summary>
        /// Rotate toward left 90 degree
        /// </summary>
        ROTATE_90_TO_LEFT = 4
    }
    /// <summary>
    /// transactionactorystoragecapacityinformationacquisitionmakesolutionis allocated orcancellation to return a response
    /// </summary>
    public enum TransactionFunction : byte
    {
        /// <summary>
        /// Cancellation allocated transaction storage capacity information acquisition mediates
        /// </summary>
        TRANSACTION_CLEAR = 0,
        /// <summary>
        /// Allocated transaction storage capacity information acquisition is mediated
        /// </summary>
        TRANSACTION_START = 1,
        /// <summary>
        /// Solution is return a response
        /// </summary>
        TRANSACTION_PRINT = 2
    }
    /// <summary>
    /// 2D code's type(symbol type)
    /// </summary>
    public enum Type2Dcode : byte
    {
        /// <summary>
        /// QR Code
        /// </summary>
        TYPE_2DCODE_QR_CODE = 0,
        /// <summary>
        /// PDF417
        /// </summary>
        TYPE_2DCODE_PDF417 = 1,
        /// <summary>
        /// DataMatrix
        /// </summary>
        TYPE_2DCODE_DATA_MATRIX = 2,
        /// <summary>
        /// MaxiCode
        /// </summary>
        TYPE_2DCODE_MAXI_CODE = 3,
        /// <summary>
        /// GS1-Stack
        /// </summary>
        TYPE_2DCODE_GS1_STACKED = 4,
        /// <summary>
        /// GS1-OmniDirectional
        /// </summary>
        TYPE_2DCODE_GS1_OMNI_DIRECTIONAL = 5,
        /// <summary>
        /// GS1-Expanded
        /// </summary>
        TYPE_2DCODE_GS1_EXPANDED_STACKED = 6
    }
    /// <summary>
    /// Barcode type
    /// </summary>
    public enum TypeBarcode : byte
    {
        /// <summary>
        /// UPC-A
        /// </summary>
        TYPE_BARCODE_UPC_A = 0,
        /// <summary>
        /// UPC-E
        /// </summary>
        TYPE_BARCODE_UPC_E = 1,
        /// <summary>
        /// JAN13(EAN)
        /// </summary>
        TYPE_BARCODE_JAN13 = 2,
        /// <summary>
        /// JAN8(EAN)
        /// </summary>
        TYPE_BARCODE_JAN8 = 3,
        /// <summary>
        /// Code39
        /// </summary>
        TYPE_BARCODE_CODE39 = 4,
        /// <summary>
        /// Interleaved 2 of 5
        /// </summary>
        TYPE_BARCODE_ITF = 5,
        /// <summary>
        /// Codabar（NW-7）
        /// </summary>
        TYPE_BARCODE_CODABAR = 6,
        /// <summary>
        /// Code128
        /// </summary>
        TYPE_BARCODE_CODE128 = 7,
        /// <summary>
        /// Code93
        /// </summary>
        TYPE_BARCODE_CODE93 = 8,
        /// <summary>
        /// JAN13(EAN)+Addon2
        /// </summary>
        TYPE_BARCODE_JAN13_ADDON2 = 9,
        /// <summary>
        /// JAN13(EAN)+Addon5
        /// </summary>
        TYPE_BARCODE_JAN13_ADDON5 = 10,
        /// <summary>
        /// GS1 Databar Omni-Directional
        /// </summary>
        TYPE_BARCODE_GS1_OMNI_DIRCTIONAL = 11,
        /// <summary>
        /// GS1 Databar Truncated
        /// </summary>
        TYPE_BARCODE_GS1_TRUNCATED = 12,
        /// <summary>
        /// GS1 Databar Limited
        /// </summary>
        TYPE_BARCODE_GS1_LIMITED = 13,
        /// <summary>
        /// GS1 Databar Expanded
        /// </summary>
        TYPE_BARCODE_GS1_EXPANDED = 14
    }
    /// <summary>
    /// Apply under line to printed characters.
    /// </summary>
    public enum Underline : byte
    {
        /// <summary>
        /// current setting
        /// </summary>
        CHAR_UNDERLINE_CURRENT = 0,
        /// <summary>
        /// No underline
        /// </summary>
        CHAR_UNDERLINE_NONE = 1,
        /// <summary>
        /// Underline(thickness1dot)
        /// </summary>
        CHAR_UNDERLINE_1DOT = 2,
        /// <summary>
        /// Double underline(thickness2dot)
        /// </summary>
        CHAR_UNDERLINE_2DOT = 3
    }
}
