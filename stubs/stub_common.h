/*
 * stub_common.h: the C that both stand-ins for the ALVIRIO printer drivers share
 * (AlvirioMpa4Api.c and AlvirioMpb2Api.c). It is part of no real driver.
 *
 * A stand-in printer is a text file, named by the port name given at open: every call
 * that sends something to the printer appends one readable line to it. The printer's
 * raw status word is read from "<port>.status" (decimal or 0x hex) when that file
 * exists; without it the word is 0x00400000 (online, battery full).
 */
#define _GNU_SOURCE
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define DEFAULT_STATUS 0x00400000u

typedef int (*status_callback)(uint32_t status);

/* One open session of a stand-in printer. */
struct port
{
    uint32_t id;                /* 0 while no session is open */
    char *path;                 /* the port file */
    FILE *held;                 /* lines held back instead of printed, when not NULL */
    status_callback callback;
    uint32_t last_status;       /* the word the callback was last given */
};

/* A UTF-16 string from the caller as a new UTF-8 string; NULL gives "". */
static char *utf8_of(const uint16_t *in)
{
    size_t len = 0;
    while (in != NULL && in[len] != 0) len++;
    char *out = malloc(3 * len + 1), *o = out;
    for (size_t i = 0; i < len; i++)
    {
        uint32_t c = in[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < len && in[i + 1] >= 0xDC00 && in[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (in[++i] - 0xDC00);
        if (c < 0x80)
            *o++ = (char)c;
        else if (c < 0x800)
        {
            *o++ = (char)(0xC0 | c >> 6);
            *o++ = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            *o++ = (char)(0xE0 | c >> 12);
            *o++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            *o++ = (char)(0xF0 | c >> 18);
            *o++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *o++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *o = 0;
    return out;
}

/* Bytes as a new string of hex pairs, e.g. "1B 40". */
static char *hex_of(const uint8_t *bytes, size_t n)
{
    char *out = malloc(3 * n + 1);
    out[0] = 0;
    for (size_t i = 0; i < n; i++)
        sprintf(out + 3 * i, "%02X ", bytes[i]);
    if (n > 0) out[3 * n - 1] = 0;
    return out;
}

/* Size of a regular file, or -1 when there is none. */
static long file_size(const char *path)
{
    struct stat st;
    if (stat(path, &st) != 0 || !S_ISREG(st.st_mode)) return -1;
    return (long)st.st_size;
}

/* Copies up to *length bytes of the reply to data; *length becomes the bytes given. */
static void give_reply(const void *reply, uint32_t reply_length, uint32_t *length, uint8_t *data, int read_flag)
{
    if (!read_flag || data == NULL)
    {
        *length = 0;
        return;
    }
    if (reply_length < *length) *length = reply_length;
    memcpy(data, reply, *length);
}

/* Opens a session on the port file: 0, or err_no_name, -1070 (unknown port), -20 (opened). */
static int port_open(struct port *p, const uint16_t *name, int err_no_name)
{
    static uint32_t next_id = 0;
    if (name == NULL || name[0] == 0) return err_no_name;
    char *path = utf8_of(name);
    FILE *f = fopen(path, "a");
    if (f == NULL)
    {
        free(path);
        return -1070;
    }
    fclose(f);
    if (p->id != 0)
    {
        free(path);
        return -20;
    }
    memset(p, 0, sizeof *p);
    p->id = ++next_id;
    p->path = path;
    return 0;
}

static void port_close(struct port *p)
{
    if (p->held != NULL) fclose(p->held);
    free(p->path);
    memset(p, 0, sizeof *p);
}

/* The raw status word of the printer. */
static uint32_t port_status(const struct port *p)
{
    char name[4096], text[64];
    uint32_t status = DEFAULT_STATUS;
    snprintf(name, sizeof name, "%s.status", p->path);
    FILE *f = fopen(name, "r");
    if (f == NULL) return status;
    if (fgets(text, sizeof text, f) != NULL) status = (uint32_t)strtoul(text, NULL, 0);
    fclose(f);
    return status;
}

/* Gives the callback the status word when it differs from the one it was last given. */
static void port_notify(struct port *p)
{
    uint32_t status = port_status(p);
    if (p->callback == NULL || status == p->last_status) return;
    p->last_status = status;
    p->callback(status);
}

/* Registers the callback (NULL removes it) and calls it at once with the status word. */
static void port_set_callback(struct port *p, status_callback callback)
{
    p->callback = callback;
    if (callback == NULL) return;
    p->last_status = port_status(p);
    callback(p->last_status);
}

/* Appends one line to the port file, or to the held lines while they are held. */
static void port_log(struct port *p, const char *format, ...)
{
    va_list args;
    FILE *f = p->held != NULL ? p->held : fopen(p->path, "a");
    if (f == NULL) return;
    va_start(args, format);
    vfprintf(f, format, args);
    va_end(args);
    fputc('\n', f);
    if (f != p->held) fclose(f);
}

/* The line for sending a data file: -220 (not found) when it is missing. */
static int port_send_file(struct port *p, const uint16_t *file_name)
{
    char *path = utf8_of(file_name);
    long size = file_size(path);
    if (size >= 0) port_log(p, "FILE %s %ld", path, size);
    free(path);
    return size >= 0 ? 0 : -220;
}
