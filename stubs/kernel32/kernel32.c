/*
 * Stand-in for the event functions of the Windows kernel32.dll (CreateEventW, OpenEventW,
 * SetEvent, WaitForSingleObject, CloseHandle) that SwsCommon calls, for Mono on Linux, where
 * that DLL does not exist. SwsCommon.dll.config maps kernel32.dll to this library (Mono's
 * dllmap; Windows ignores it). Events are kept in this process, named ones in a list by name.
 * The Win32 error of a failed call is left in errno, where Mono reads it.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define WAIT_OBJECT_0 0u
#define WAIT_TIMEOUT 0x102u
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_ALREADY_EXISTS 183

typedef struct event {
    struct event *next;
    uint16_t *name;
    int references;
    int manual_reset;
    int signaled;
    pthread_cond_t changed;
} event;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static event *named_events;

static size_t name_length(const uint16_t *name)
{
    size_t length = 0;
    while (name[length])
        length++;
    return length;
}

static event *find_named(const uint16_t *name)
{
    size_t length = name_length(name);
    for (event *e = named_events; e; e = e->next)
        if (name_length(e->name) == length && memcmp(e->name, name, length * 2) == 0)
            return e;
    return NULL;
}

void *CreateEventW(void *attributes, int manual_reset, int initial_state, const uint16_t *name)
{
    (void)attributes;
    pthread_mutex_lock(&lock);
    event *e = name ? find_named(name) : NULL;
    if (e) {
        e->references++;
        errno = ERROR_ALREADY_EXISTS;
    } else {
        e = calloc(1, sizeof(event));
        e->references = 1;
        e->manual_reset = manual_reset;
        e->signaled = initial_state;
        pthread_cond_init(&e->changed, NULL);
        if (name) {
            size_t size = (name_length(name) + 1) * 2;
            e->name = malloc(size);
            memcpy(e->name, name, size);
            e->next = named_events;
            named_events = e;
        }
        errno = 0;
    }
    pthread_mutex_unlock(&lock);
    return e;
}

void *OpenEventW(uint32_t access, int inherit, const uint16_t *name)
{
    (void)access;
    (void)inherit;
    pthread_mutex_lock(&lock);
    event *e = name ? find_named(name) : NULL;
    if (e)
        e->references++;
    else
        errno = ERROR_FILE_NOT_FOUND;
    pthread_mutex_unlock(&lock);
    return e;
}

int SetEvent(event *e)
{
    if (!e) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    pthread_mutex_lock(&lock);
    e->signaled = 1;
    pthread_cond_broadcast(&e->changed);
    pthread_mutex_unlock(&lock);
    return 1;
}

uint32_t WaitForSingleObject(event *e, uint32_t milliseconds)
{
    if (!e) {
        errno = ERROR_INVALID_HANDLE;
        return WAIT_FAILED;
    }
    struct timespec deadline;
    clock_gettime(CLOCK_REALTIME, &deadline);
    deadline.tv_sec += milliseconds / 1000;
    deadline.tv_nsec += (long)(milliseconds % 1000) * 1000000;
    if (deadline.tv_nsec >= 1000000000) {
        deadline.tv_sec++;
        deadline.tv_nsec -= 1000000000;
    }

    uint32_t result = WAIT_OBJECT_0;
    pthread_mutex_lock(&lock);
    while (!e->signaled) {
        if (milliseconds == INFINITE)
            pthread_cond_wait(&e->changed, &lock);
        else if (pthread_cond_timedwait(&e->changed, &lock, &deadline) == ETIMEDOUT) {
            result = e->signaled ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
            break;
        }
    }
    if (result == WAIT_OBJECT_0 && !e->manual_reset)
        e->signaled = 0;
    pthread_mutex_unlock(&lock);
    return result;
}

int CloseHandle(event *e)
{
    if (!e) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    pthread_mutex_lock(&lock);
    if (--e->references == 0) {
        for (event **link = &named_events; *link; link = &(*link)->next)
            if (*link == e) {
                *link = e->next;
                break;
            }
        pthread_cond_destroy(&e->changed);
        free(e->name);
        free(e);
    }
    pthread_mutex_unlock(&lock);
    return 1;
}
