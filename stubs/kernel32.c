/* Stand-in for the Windows kernel calls that the module imports: the thread's last error,
 * interlocked counts, critical sections and lstrlenA. */
#include <pthread.h>
#include <string.h>
#include "native.h"

static __thread unsigned lastError;
unsigned STDCALL GetLastError(void) { return lastError; }
void STDCALL SetLastError(unsigned error) { lastError = error; }

int STDCALL InterlockedIncrement(int *value) { return __sync_add_and_fetch(value, 1); }
int STDCALL InterlockedDecrement(int *value) { return __sync_sub_and_fetch(value, 1); }

/* A critical section is 24 bytes, room for a recursive mutex on i386. */
_Static_assert(sizeof(pthread_mutex_t) <= 24, "a critical section holds a mutex");
void STDCALL InitializeCriticalSection(pthread_mutex_t *section) {
    pthread_mutexattr_t attributes;
    pthread_mutexattr_init(&attributes);
    pthread_mutexattr_settype(&attributes, PTHREAD_MUTEX_RECURSIVE);
    pthread_mutex_init(section, &attributes);
    pthread_mutexattr_destroy(&attributes);
}
void STDCALL DeleteCriticalSection(pthread_mutex_t *section) { pthread_mutex_destroy(section); }

int STDCALL lstrlenA(const char *text) { return text ? (int)strlen(text) : 0; }
