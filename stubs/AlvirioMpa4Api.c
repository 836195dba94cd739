/*
 * AlvirioMpa4Api.c: a stand-in for the printer driver AlvirioMpa4Api.dll, not the driver.
 * No printer or driver can be had here, so this plain C library takes the driver's entry
 * points, as PrinterManager's DllLoad declares them, and prints to a text file instead:
 * the port name given to MpOpenW is that file (see stub_common.h). The build compiles it
 * into AlvirioMpa4Api.dll.so beside each program that uses PrinterManager.
 */
#include "stub_common.h"

#define SUCCESS 0
#define ERR_PARAM (-90)
#define ERR_NOT_SUPPORT (-100)
#define ERR_NOT_FOUND (-220)
#define ERR_WORKAREA_NO_MEMORY (-260)
#define ERR_PORT_NOT_OPENED (-1120)
#define ERR_TRANSACTION_NOT_STARTED (-1180)

#define GET_NV_MEM_KEYCODE_LIST 2
#define GET_PRN_ID_MFR 54
#define GET_PRN_ID_MODEL_NAME 55
#define GET_MAINT_NUM_FEED_LINE 100

#define TRANSACTION_CLEAR 0
#define TRANSACTION_START 1
#define TRANSACTION_PRINT 2

static struct port port;
static uint32_t write_timeout, response_timeout, lines_fed;
static uint8_t *reply;          /* the pending reply that MpRead gives back */
static uint32_t reply_length;
static char *held_lines;        /* the buffer behind port.held */
static size_t held_size;
/* The printer's nonvolatile memory: the file registered in each slot, kept across sessions. */
static char *style_sheets[256], *logos[256];

/* The open session with this id, after giving the callback a changed status; else NULL. */
static struct port *session(uint32_t id)
{
    if (id == 0 || id != port.id) return NULL;
    port_notify(&port);
    return &port;
}

#define SESSION(id) if (session(id) == NULL) return ERR_PORT_NOT_OPENED

static void drop_reply(void)
{
    free(reply);
    reply = NULL;
    reply_length = 0;
}

static void drop_held_lines(void)
{
    if (port.held != NULL) fclose(port.held);
    port.held = NULL;
    free(held_lines);
    held_lines = NULL;
}

static int register_slot(char **table, uint32_t id, const uint16_t *file_name, uint8_t number, const char *line)
{
    SESSION(id);
    char *path = utf8_of(file_name);
    if (file_size(path) < 0)
    {
        free(path);
        return ERR_NOT_FOUND;
    }
    free(table[number]);
    table[number] = path;
    port_log(&port, "%s %u %s", line, number, path);
    return SUCCESS;
}

static int delete_slot(char **table, uint32_t id, uint8_t number, const char *line)
{
    SESSION(id);
    if (table[number] == NULL) return ERR_NOT_FOUND;
    free(table[number]);
    table[number] = NULL;
    port_log(&port, "%s %u", line, number);
    return SUCCESS;
}

int MpOpenW(const uint16_t *name, uint32_t *session_id)
{
    int result = port_open(&port, name, ERR_PARAM);
    if (result != SUCCESS) return result;
    write_timeout = response_timeout = lines_fed = 0;
    *session_id = port.id;
    return SUCCESS;
}

int MpClose(uint32_t id)
{
    SESSION(id);
    drop_reply();
    drop_held_lines();
    port_close(&port);
    return SUCCESS;
}

int MpSetWriteTimeout(uint32_t id, uint32_t timeout)
{
    SESSION(id);
    write_timeout = timeout;
    return SUCCESS;
}

int MpGetWriteTimeout(uint32_t id, uint32_t *timeout)
{
    SESSION(id);
    *timeout = write_timeout;
    return SUCCESS;
}

int MpSetResponseTimeout(uint32_t id, uint32_t timeout)
{
    SESSION(id);
    response_timeout = timeout;
    return SUCCESS;
}

int MpGetResponseTimeout(uint32_t id, uint32_t *timeout)
{
    SESSION(id);
    *timeout = response_timeout;
    return SUCCESS;
}

int MpWrite(uint32_t id, const uint8_t *cmd, uint32_t cb_cmd, uint32_t offset)
{
    SESSION(id);
    uint32_t length = offset < cb_cmd ? cb_cmd - offset : 0;
    char *hex = hex_of(cmd + (length > 0 ? offset : 0), length);
    port_log(&port, "WRITE %s", hex);
    free(hex);
    /* The stand-in's wire is a loopback: what was written is the reply. */
    drop_reply();
    reply = malloc(length + 1);
    memcpy(reply, cmd + (length > 0 ? offset : 0), length);
    reply_length = length;
    return SUCCESS;
}

int MpRead(uint32_t id, uint8_t *data, uint32_t cb_data, uint32_t *needed)
{
    SESSION(id);
    *needed = reply_length;
    if (cb_data < reply_length) return ERR_WORKAREA_NO_MEMORY;
    if (reply_length > 0) memcpy(data, reply, reply_length);
    drop_reply();
    return SUCCESS;
}

int MpWriteAndWaitResponse(uint32_t id, const uint8_t *cmd, uint32_t cb_cmd, uint8_t *data, uint32_t cb_data,
    uint32_t *needed, int read_flag, int inc_asb_data)
{
    SESSION(id);
    char *hex = hex_of(cmd, cb_cmd);
    port_log(&port, "WRITE %s", hex);
    free(hex);
    /* The reply is what was sent, then the 4 status bytes when they are asked for. */
    uint32_t status = port_status(&port);
    uint8_t *answer = malloc(cb_cmd + 4);
    memcpy(answer, cmd, cb_cmd);
    memcpy(answer + cb_cmd, &status, 4);
    *needed = cb_data;
    give_reply(answer, cb_cmd + (inc_asb_data ? 4 : 0), needed, data, read_flag);
    free(answer);
    return SUCCESS;
}

int MpReset(uint32_t id)
{
    SESSION(id);
    drop_reply();
    drop_held_lines();
    port_log(&port, "RESET");
    return SUCCESS;
}

int MpGetStatus(uint32_t id, uint32_t *status)
{
    SESSION(id);
    *status = port_status(&port);
    return SUCCESS;
}

int MpSetCallbackFunction(uint32_t id, status_callback callback)
{
    SESSION(id);
    port_set_callback(&port, callback);
    return SUCCESS;
}

int MpRegisterStyleSheetW(uint32_t id, const uint16_t *file_name, uint8_t number)
{
    return register_slot(style_sheets, id, file_name, number, "STYLESHEET");
}

int MpDeleteStyleSheet(uint32_t id, uint8_t number)
{
    return delete_slot(style_sheets, id, number, "DELETESTYLESHEET");
}

int MpRegisterLogoW(uint32_t id, const uint16_t *file_name, uint8_t number)
{
    return register_slot(logos, id, file_name, number, "REGISTERLOGO");
}

int MpRegisterLogoExW(uint32_t id, const uint16_t *file_name, uint8_t number, uint8_t option)
{
    (void)option;
    return register_slot(logos, id, file_name, number, "REGISTERLOGO");
}

int MpDeleteLogo(uint32_t id, uint8_t number)
{
    return delete_slot(logos, id, number, "DELETELOGO");
}

int MpPrintLogo(uint32_t id, uint8_t number)
{
    SESSION(id);
    if (logos[number] == NULL) return ERR_NOT_FOUND;
    port_log(&port, "LOGO %u %s", number, logos[number]);
    return SUCCESS;
}

int MpGetPrinterInformation(uint32_t id, uint32_t item, uint8_t *data, uint32_t cb_data, uint32_t *dw_data,
    uint32_t *needed)
{
    SESSION(id);
    uint8_t answer[256];
    uint32_t length = 0;
    switch (item)
    {
    case GET_MAINT_NUM_FEED_LINE:
        *dw_data = lines_fed;
        break;
    case GET_NV_MEM_KEYCODE_LIST:
        for (int number = 0; number < 256; number++)
            if (logos[number] != NULL) answer[length++] = (uint8_t)number;
        break;
    case GET_PRN_ID_MFR:
    case GET_PRN_ID_MODEL_NAME:
        length = (uint32_t)strlen("AlvirioMpa4Api stand-in");
        memcpy(answer, "AlvirioMpa4Api stand-in", length);
        break;
    default:
        return ERR_NOT_SUPPORT;
    }
    *needed = length;
    if (cb_data < length) return ERR_WORKAREA_NO_MEMORY;
    if (length > 0) memcpy(data, answer, length);
    return SUCCESS;
}

int MpControlTransaction(uint32_t id, uint8_t control)
{
    SESSION(id);
    switch (control)
    {
    case TRANSACTION_START:
        drop_held_lines();
        port.held = open_memstream(&held_lines, &held_size);
        return SUCCESS;
    case TRANSACTION_PRINT:
    {
        if (port.held == NULL) return ERR_TRANSACTION_NOT_STARTED;
        fflush(port.held);
        FILE *f = fopen(port.path, "a");
        if (f != NULL)
        {
            fwrite(held_lines, 1, held_size, f);
            fclose(f);
        }
        drop_held_lines();
        return SUCCESS;
    }
    case TRANSACTION_CLEAR:
        drop_held_lines();
        return SUCCESS;
    default:
        return ERR_PARAM;
    }
}

int MpSelectStandardMode(uint32_t id)
{
    SESSION(id);
    port_log(&port, "STANDARDMODE");
    return SUCCESS;
}

int MpSelectPageMode(uint32_t id, uint16_t start_x, uint16_t start_y, uint16_t width, uint16_t height, uint8_t direction)
{
    SESSION(id);
    port_log(&port, "PAGEMODE %u %u %u %u %u", start_x, start_y, width, height, direction);
    return SUCCESS;
}

int MpPrintPageModeData(uint32_t id)
{
    SESSION(id);
    port_log(&port, "PAGEPRINT");
    return SUCCESS;
}

int MpSetPageModeVerticalPosition(uint32_t id, uint16_t position)
{
    SESSION(id);
    port_log(&port, "PAGEVPOS %u", position);
    return SUCCESS;
}

int MpPrintPageModeRectangle(uint32_t id, uint16_t start_x, uint16_t start_y, uint16_t end_x, uint16_t end_y, uint8_t thickness)
{
    SESSION(id);
    port_log(&port, "RECTANGLE %u %u %u %u %u", start_x, start_y, end_x, end_y, thickness);
    return SUCCESS;
}

int MpSetStandardModeArea(uint32_t id, uint16_t left_margin, uint16_t width)
{
    SESSION(id);
    port_log(&port, "AREA %u %u", left_margin, width);
    return SUCCESS;
}

int MpSetStandardModeAlignment(uint32_t id, uint8_t alignment)
{
    SESSION(id);
    port_log(&port, "ALIGN %u", alignment);
    return SUCCESS;
}

int MpSetHorizontalPosition(uint32_t id, uint16_t position)
{
    SESSION(id);
    port_log(&port, "HPOS %u", position);
    return SUCCESS;
}

int MpSetStandardModeBarcodeDirection(uint32_t id, uint8_t rotate)
{
    SESSION(id);
    port_log(&port, "BARCODEDIRECTION %u", rotate);
    return SUCCESS;
}

int MpSetLineSpacing(uint32_t id, uint8_t spacing)
{
    SESSION(id);
    port_log(&port, "LINESPACING %u", spacing);
    return SUCCESS;
}

int MpSetCharacterRightSpace(uint32_t id, uint8_t space)
{
    SESSION(id);
    port_log(&port, "RIGHTSPACE %u", space);
    return SUCCESS;
}

int MpSelectCharacterSet(uint32_t id, uint8_t code_page)
{
    SESSION(id);
    port_log(&port, "CHARSET %u", code_page);
    return SUCCESS;
}

int MpSelectInternationalCharacterSet(uint32_t id, uint8_t char_set)
{
    SESSION(id);
    port_log(&port, "INTCHARSET %u", char_set);
    return SUCCESS;
}

int MpSetCharacterFormatting(uint32_t id, uint8_t font, uint8_t vertical_scale, uint8_t horizontal_scale,
    uint8_t underline, uint8_t bold, uint8_t reverse, uint8_t rotate)
{
    SESSION(id);
    port_log(&port, "FORMAT %u %u %u %u %u %u %u", font, vertical_scale, horizontal_scale, underline, bold, reverse, rotate);
    return SUCCESS;
}

int MpPrintTextW(uint32_t id, const uint16_t *text)
{
    SESSION(id);
    char *line = utf8_of(text);
    port_log(&port, "TEXT %s", line);
    free(line);
    return SUCCESS;
}

int MpSendDataFileW(uint32_t id, const uint16_t *file_name)
{
    SESSION(id);
    return port_send_file(&port, file_name);
}

int MpSendDataFileExW(uint32_t id, const uint16_t *file_name, uint8_t option)
{
    (void)option;
    SESSION(id);
    return port_send_file(&port, file_name);
}

int MpPrintBarcode(uint32_t id, uint8_t type, const uint8_t *data, uint32_t cb_data, uint8_t module_width,
    uint8_t module_height, uint8_t hri, uint8_t nw_ratio)
{
    SESSION(id);
    if (data == NULL || cb_data == 0) return ERR_PARAM;
    port_log(&port, "BARCODE %u %.*s %u %u %u %u", type, (int)cb_data, data, module_width, module_height, hri, nw_ratio);
    return SUCCESS;
}

int MpPrint2Dcode(uint32_t id, uint8_t type, const uint8_t *data, uint32_t cb_data, uint8_t mode, uint8_t module_size,
    uint8_t module_height, uint8_t column, uint8_t row, uint8_t error_correct)
{
    SESSION(id);
    if (data == NULL || cb_data == 0) return ERR_PARAM;
    port_log(&port, "2DCODE %u %.*s %u %u %u %u %u %u", type, (int)cb_data, data, mode, module_size, module_height,
        column, row, error_correct);
    return SUCCESS;
}

int MpFeedLine(uint32_t id, uint8_t lines)
{
    SESSION(id);
    lines_fed += lines;
    port_log(&port, "FEED %u", lines);
    return SUCCESS;
}

int MpFeedDotLine(uint32_t id, int32_t dot_lines)
{
    SESSION(id);
    port_log(&port, "FEEDDOT %d", dot_lines);
    return SUCCESS;
}

int MpFeedCutPosition(uint32_t id)
{
    SESSION(id);
    port_log(&port, "CUT");
    return SUCCESS;
}

int MpFeedMarkPosition(uint32_t id, int32_t dot_lines)
{
    SESSION(id);
    port_log(&port, "MARK %d", dot_lines);
    return SUCCESS;
}
