/*
 * AlvirioMpb2Api.c: a stand-in for the printer driver AlvirioMpb2Api.dll, not the driver.
 * No printer or driver can be had here, so this plain C library takes the driver's entry
 * points, as StatusAPI's DllLoad declares them, and prints to a text file instead: the
 * printer name given to OpenMonPrinterW is that file (see stub_common.h). The build
 * compiles it into AlvirioMpb2Api.dll.so beside each program that uses StatusAPI.
 */
#include <time.h>
#include "stub_common.h"

#define SUCCESS 0
#define ERR_TYPE (-10)
#define ERR_NO_PRINTER (-30)
#define ERR_NO_TARGET (-40)
#define ERR_HANDLE (-60)
#define ERR_PARAM (-90)
#define ERR_NOT_SUPPORT (-100)
#define ERR_WITHOUT_CB (-130)
#define ERR_NOT_FOUND (-220)
#define ERR_UNLOCKED (-1010)

#define TYPE_PRINTER 2
#define ROLL_FEED_LINES 20
#define ROLL_HEAD_CHARGE 21
#define OPERATION_TIME 70
#define LIFETIME 128

static struct port port;
static int locked, powered_off;
static int32_t lines_fed, head_charges;
static time_t counted_since, opened_at;
/* The printer's lifetime totals, which ResetCounter does not clear. */
static int32_t total_lines_fed, total_head_charges, total_seconds_closed;
/* The device properties set so far, by id. */
static struct { int set; uint32_t size; uint8_t *data; } properties[256];

/* The open session with this id, after giving the callback a changed status; else NULL. */
static struct port *session(int id)
{
    if (id <= 0 || (uint32_t)id != port.id) return NULL;
    port_notify(&port);
    return &port;
}

#define SESSION(id) \
    if (session(id) == NULL) return ERR_HANDLE; \
    if (powered_off) return ERR_NO_TARGET

int OpenMonPrinterW(int type, const uint16_t *name)
{
    if (type != TYPE_PRINTER) return ERR_TYPE;
    int result = port_open(&port, name, ERR_NO_PRINTER);
    if (result != SUCCESS) return result;
    locked = powered_off = 0;
    lines_fed = head_charges = 0;
    counted_since = opened_at = time(NULL);
    return (int)port.id;
}

int CloseMonPrinter(int id)
{
    if (session(id) == NULL) return ERR_HANDLE;
    total_seconds_closed += (int32_t)(time(NULL) - opened_at);
    port_close(&port);
    return SUCCESS;
}

int LockPrinter(int id, uint32_t timeout)
{
    (void)timeout;
    SESSION(id);
    locked = 1;
    return SUCCESS;
}

int UnlockPrinter(int id)
{
    SESSION(id);
    if (!locked) return ERR_UNLOCKED;
    locked = 0;
    return SUCCESS;
}

int DirectIOEx(int id, uint32_t write_length, const uint8_t *cmd, uint32_t *read_length, uint8_t *data,
    uint32_t timeout, int read_flag, uint8_t option)
{
    (void)timeout;
    (void)option;
    SESSION(id);
    char *hex = hex_of(cmd, write_length);
    port_log(&port, "DIRECTIO %s", hex);
    free(hex);
    for (uint32_t i = 0; i < write_length; i++)
    {
        if (cmd[i] == 0x0A)
        {
            lines_fed++;
            total_lines_fed++;
        }
        else if (cmd[i] >= 0x20 && cmd[i] <= 0x7E)
        {
            head_charges++;
            total_head_charges++;
        }
    }
    /* The stand-in's wire is a loopback: what was sent is the reply. */
    give_reply(cmd, write_length, read_length, data, read_flag);
    return SUCCESS;
}

int Reset(int id)
{
    SESSION(id);
    port_log(&port, "RESET");
    return SUCCESS;
}

int GetStatus(int id, uint32_t *status)
{
    SESSION(id);
    *status = port_status(&port);
    return SUCCESS;
}

int SetStatusBackFunction(int id, status_callback callback)
{
    SESSION(id);
    port_set_callback(&port, callback);
    return SUCCESS;
}

int CancelStatusBack(int id)
{
    SESSION(id);
    if (port.callback == NULL) return ERR_WITHOUT_CB;
    port_set_callback(&port, NULL);
    return SUCCESS;
}

int PowerOff(int id)
{
    SESSION(id);
    port_log(&port, "POWEROFF");
    powered_off = 1;
    return SUCCESS;
}

int GetCounter(int id, uint16_t index, int32_t *data)
{
    SESSION(id);
    time_t now = time(NULL);
    switch (index)
    {
    case ROLL_FEED_LINES: *data = lines_fed; break;
    case ROLL_HEAD_CHARGE: *data = head_charges; break;
    case OPERATION_TIME: *data = (int32_t)(now - counted_since); break;
    case LIFETIME + ROLL_FEED_LINES: *data = total_lines_fed; break;
    case LIFETIME + ROLL_HEAD_CHARGE: *data = total_head_charges; break;
    case LIFETIME + OPERATION_TIME: *data = total_seconds_closed + (int32_t)(now - opened_at); break;
    default: return ERR_NOT_SUPPORT;
    }
    return SUCCESS;
}

int ResetCounter(int id, uint16_t index)
{
    SESSION(id);
    switch (index)
    {
    case ROLL_FEED_LINES: lines_fed = 0; break;
    case ROLL_HEAD_CHARGE: head_charges = 0; break;
    case OPERATION_TIME: counted_since = time(NULL); break;
    default: return ERR_NOT_SUPPORT;
    }
    return SUCCESS;
}

int GetType(int id, uint8_t *type_id, uint8_t *font, uint8_t *exrom, uint8_t *special)
{
    SESSION(id);
    *type_id = 0xB2;
    *font = 1;
    *exrom = 0;
    *special = 0;
    return SUCCESS;
}

int GetPrnCapability(int id, uint8_t key, uint8_t *length, uint8_t *data)
{
    SESSION(id);
    const char *text;
    switch (key)
    {
    case 1: text = "MPB2-STAND-IN"; break;
    case 2: text = "B2"; break;
    case 3: text = "ROM0"; break;
    case 65: case 97: text = "1.00"; break;
    case 66: text = "ALVIRIO"; break;
    case 67: text = "AlvirioMpb2Api stand-in"; break;
    case 98: case 99: case 100: text = "0000"; break;
    default: return ERR_NOT_SUPPORT;
    }
    uint32_t given = *length;
    give_reply(text, (uint32_t)strlen(text), &given, data, 1);
    *length = (uint8_t)given;
    return SUCCESS;
}

int SendDataFileW(int id, const uint16_t *file_name)
{
    SESSION(id);
    return port_send_file(&port, file_name);
}

int DirectSendReadW(int id, const uint16_t *command_name, const uint16_t *read_type, uint32_t *read_length,
    uint8_t *data, uint32_t timeout, int read_flag)
{
    (void)timeout;
    SESSION(id);
    if (command_name == NULL || command_name[0] == 0) return ERR_PARAM;
    char *name = utf8_of(command_name), *type = utf8_of(read_type);
    port_log(&port, "SENDREAD %s %s", name, type);
    give_reply(name, (uint32_t)strlen(name), read_length, data, read_flag);
    free(name);
    free(type);
    return SUCCESS;
}

int GetProperty(int id, void *devmode, uint8_t property, uint8_t *data, uint32_t *size)
{
    (void)devmode;
    SESSION(id);
    if (!properties[property].set) return ERR_NOT_FOUND;
    if (data == NULL)
        *size = properties[property].size;
    else
        give_reply(properties[property].data, properties[property].size, size, data, 1);
    return SUCCESS;
}

int SetProperty(int id, void *devmode, uint8_t property, const uint8_t *data, uint32_t *size)
{
    (void)devmode;
    SESSION(id);
    uint32_t length = data != NULL ? *size : 0;
    free(properties[property].data);
    properties[property].data = malloc(length + 1);
    if (length > 0) memcpy(properties[property].data, data, length);
    properties[property].size = length;
    properties[property].set = 1;
    return SUCCESS;
}
