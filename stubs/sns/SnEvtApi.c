/*
 * Stand-in for SnEvtApi.dll, the event interface of SNS, the host security product that the
 * service reports to when the registry value UseSns is 1: event sources, events, alerts (and
 * their Ex form), configuration and state change notices, and the licence query. For Mono on
 * Linux, where SNS does not exist: EventSnsWrapper.dll.config and SnsLicenseManager.dll.config
 * map SnEvtApi.dll to this library (Mono's dllmap; Windows ignores it).
 * It does a receiver's work: each call it gets is appended, as one readable line, to the file
 * that the environment variable SNS_EVENT_LOG names (SnEvtApi.log in the current directory when
 * unset), and it answers from what it keeps: only a handle that it gave out and has not taken
 * back is served, and a call succeeds when its record is written. The Win32 error of a failed
 * call is left in errno, where Mono reads it.
 * The licence query always refuses (unactivated): this stand-in is no licence server.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define ERROR_INVALID_HANDLE 6
#define SN_LICENSE_STATE_UNACTIVATED 4u

typedef struct source {
    struct source *next;
    unsigned id;
    uint16_t *component;
    uint16_t *name;
} source;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static source *sources;
static unsigned last_id;

static uint16_t *copy_text(const uint16_t *text)
{
    if (!text)
        return NULL;
    size_t length = 0;
    while (text[length])
        length++;
    uint16_t *copy = malloc((length + 1) * 2);
    memcpy(copy, text, (length + 1) * 2);
    return copy;
}

/* Writes a UTF-16 text as UTF-8 in quotes, with quotes, backslashes and control characters escaped. */
static void put_text(FILE *log, const uint16_t *text)
{
    if (!text) {
        fputs("null", log);
        return;
    }
    fputc('"', log);
    for (; *text; text++) {
        uint32_t c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        if (c == '"' || c == '\\')
            fprintf(log, "\\%c", (int)c);
        else if (c < 0x20)
            fprintf(log, "\\x%02x", (unsigned)c);
        else if (c < 0x80)
            fputc((int)c, log);
        else if (c < 0x800)
            fprintf(log, "%c%c", (int)(0xC0 | c >> 6), (int)(0x80 | (c & 0x3F)));
        else if (c < 0x10000)
            fprintf(log, "%c%c%c", (int)(0xE0 | c >> 12), (int)(0x80 | (c >> 6 & 0x3F)), (int)(0x80 | (c & 0x3F)));
        else
            fprintf(log, "%c%c%c%c", (int)(0xF0 | c >> 18), (int)(0x80 | (c >> 12 & 0x3F)),
                    (int)(0x80 | (c >> 6 & 0x3F)), (int)(0x80 | (c & 0x3F)));
    }
    fputc('"', log);
}

/* Writes a SID in its S-R-I-S-S... form. */
static void put_sid(FILE *log, const uint8_t *sid)
{
    if (!sid) {
        fputs(" sid=null", log);
        return;
    }
    uint64_t authority = 0;
    for (int i = 2; i < 8; i++)
        authority = authority << 8 | sid[i];
    fprintf(log, " sid=S-%u-%llu", sid[0], (unsigned long long)authority);
    for (int i = 0; i < sid[1]; i++) {
        uint32_t sub;
        memcpy(&sub, sid + 8 + 4 * i, 4);
        fprintf(log, "-%u", sub);
    }
}

/* Writes the count of the strings, then each one that is not NULL with its index. */
static void put_strings(FILE *log, uint16_t count, const uint16_t **strings, uint32_t data_size)
{
    fprintf(log, " strings=%u", count);
    for (uint16_t i = 0; strings && i < count; i++)
        if (strings[i]) {
            fprintf(log, " [%u]=", i);
            put_text(log, strings[i]);
        }
    fprintf(log, " data=%u", data_size);
}

/* Opens the log for one record, which starts with the time and the call; NULL when it cannot be opened. */
static FILE *begin(const char *call)
{
    const char *path = getenv("SNS_EVENT_LOG");
    FILE *log = fopen(path && *path ? path : "SnEvtApi.log", "a");
    if (!log)
        return NULL;
    time_t now = time(NULL);
    struct tm utc;
    char stamp[32];
    strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%SZ", gmtime_r(&now, &utc));
    fprintf(log, "%s %s", stamp, call);
    return log;
}

static int end(FILE *log)
{
    fputc('\n', log);
    if (fclose(log) != 0)
        return 0;
    errno = 0;
    return 1;
}

/* Starts the record of a call on a handle; NULL when the handle is not served. Called under the lock. */
static FILE *begin_on(const char *call, source *handle)
{
    source *s = sources;
    while (s && s != handle)
        s = s->next;
    if (!s) {
        errno = ERROR_INVALID_HANDLE;
        return NULL;
    }
    FILE *log = begin(call);
    if (log) {
        fprintf(log, " handle=%u source=", s->id);
        put_text(log, s->component);
        fputc('/', log);
        put_text(log, s->name);
    }
    return log;
}

static source *register_source(const uint16_t *component, const uint16_t *name)
{
    source *s = calloc(1, sizeof(source));
    s->component = copy_text(component);
    s->name = copy_text(name);
    pthread_mutex_lock(&lock);
    s->id = ++last_id;
    s->next = sources;
    sources = s;
    FILE *log = begin_on("RegisterEventSource", s);
    if (!log || !end(log)) {
        sources = s->next;
        free(s->component);
        free(s->name);
        free(s);
        s = NULL;
    }
    pthread_mutex_unlock(&lock);
    return s;
}

void *SnRegisterEventSource(const uint16_t *name)
{
    return register_source(NULL, name);
}

void *SnRegisterEventSourceEx(const uint16_t *name, const uint16_t *source_name)
{
    return register_source(name, source_name);
}

int SnDeregisterEventSource(source *handle)
{
    pthread_mutex_lock(&lock);
    FILE *log = begin_on("DeregisterEventSource", handle);
    int done = log && end(log);
    if (done) {
        for (source **link = &sources; *link; link = &(*link)->next)
            if (*link == handle) {
                *link = handle->next;
                break;
            }
        free(handle->component);
        free(handle->name);
        free(handle);
    }
    pthread_mutex_unlock(&lock);
    return done;
}

int SnWriteEvent(source *handle, uint16_t type, uint16_t category, uint32_t event_id, const uint8_t *sid,
                 uint16_t count, uint32_t data_size, const uint16_t **strings, const void *data)
{
    (void)data;
    pthread_mutex_lock(&lock);
    FILE *log = begin_on("WriteEvent", handle);
    if (log) {
        fprintf(log, " type=%u category=%u id=0x%08X", type, category, event_id);
        put_sid(log, sid);
        put_strings(log, count, strings, data_size);
    }
    int done = log && end(log);
    pthread_mutex_unlock(&lock);
    return done;
}

static int alert(const char *call, source *handle, uint32_t session_id, const uint8_t *sid, uint16_t type,
                 uint16_t category, uint32_t event_id, uint16_t count, uint32_t data_size, const uint16_t **strings)
{
    pthread_mutex_lock(&lock);
    FILE *log = begin_on(call, handle);
    if (log) {
        fprintf(log, " session=0x%08X type=%u category=%u id=0x%08X", session_id, type, category, event_id);
        put_sid(log, sid);
        put_strings(log, count, strings, data_size);
    }
    int done = log && end(log);
    pthread_mutex_unlock(&lock);
    return done;
}

/* The plain form carries no type, so its record shows type 0. */
int SnRaiseAlert(source *handle, uint32_t session_id, const uint8_t *sid, uint16_t category, uint32_t event_id,
                 uint16_t count, uint32_t data_size, const uint16_t **strings, const void *data)
{
    (void)data;
    return alert("RaiseAlert", handle, session_id, sid, 0, category, event_id, count, data_size, strings);
}

int SnRaiseAlertEx(source *handle, uint32_t session_id, const uint8_t *sid, uint16_t type, uint16_t category,
                   uint32_t event_id, uint16_t count, uint32_t data_size, const uint16_t **strings, const void *data)
{
    (void)data;
    return alert("RaiseAlertEx", handle, session_id, sid, type, category, event_id, count, data_size, strings);
}

static int notify(const char *call, source *handle, const uint16_t *extended)
{
    pthread_mutex_lock(&lock);
    FILE *log = begin_on(call, handle);
    if (log) {
        fputc(' ', log);
        put_text(log, extended);
    }
    int done = log && end(log);
    pthread_mutex_unlock(&lock);
    return done;
}

int SnNotifyConfigChanged(source *handle, const uint16_t *extended)
{
    return notify("NotifyConfigChanged", handle, extended);
}

int SnNotifyStateChanged(source *handle, const uint16_t *extended)
{
    return notify("NotifyStateChanged", handle, extended);
}

uint32_t SnQueryLicenseState(void)
{
    pthread_mutex_lock(&lock);
    FILE *log = begin("QueryLicenseState");
    if (log) {
        fprintf(log, " answer=%u (unactivated: refused)", SN_LICENSE_STATE_UNACTIVATED);
        end(log);
    }
    pthread_mutex_unlock(&lock);
    return SN_LICENSE_STATE_UNACTIVATED;
}
