/* Stand-in for the C runtime and C++ runtime functions that the module's native half imports
 * (msvcrt/msvcm): heap, operator new/delete, the checked copies, pointer encoding, ceil, the
 * exit-time cleanup and the invalid-parameter handler. Built with gcc -m32 into libModule1Native.so. */
#include <errno.h>
#include <malloc.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include "native.h"

void *malloc(size_t size) { return __libc_malloc(size); }
void *calloc(size_t count, size_t size) { return __libc_calloc(count, size); }
void Free(void *block) { __libc_free(block); }
void *new(size_t size) { return __libc_malloc(size ? size : 1); }
void delete(void *block) { __libc_free(block); }

/* Grows or shrinks a block to count * size bytes; the bytes past the old end are zeroed. */
void *_recalloc(void *block, size_t count, size_t size) {
    if (size != 0 && count > SIZE_MAX / size) {
        errno = ENOMEM;
        return NULL;
    }
    size_t old = block ? malloc_usable_size(block) : 0, total = count * size;
    void *grown = __libc_realloc(block, total);
    if (grown && total > old)
        memset((char *)grown + old, 0, total - old);
    return grown;
}

/* The checked copies return errno values: 0, EINVAL (22) for a null pointer, ERANGE (34) for a
 * destination shorter than the count. The memcpy_s form (CopyMemorySafe) clears the destination
 * on failure. */
int memmove_s(void *dest, size_t destSize, const void *src, size_t count) {
    if (count == 0)
        return 0;
    if (dest == NULL)
        return errno = EINVAL;
    if (src == NULL)
        return errno = EINVAL;
    if (destSize < count)
        return errno = ERANGE;
    memmove(dest, src, count);
    return 0;
}
int CopyMemorySafe(void *dest, size_t destSize, const void *src, size_t count) {
    int result = memmove_s(dest, destSize, src, count);
    if (result != 0 && dest != NULL)
        memset(dest, 0, destSize);
    return result;
}

/* Pointers are stored XORed with a cookie that is picked once per process. */
static uintptr_t cookie;
static uintptr_t pointer_cookie(void) {
    if (cookie == 0)
        cookie = ((uintptr_t)time(NULL) ^ (uintptr_t)getpid() ^ (uintptr_t)&cookie) | 1;
    return cookie;
}
void *_encode_pointer(void *ptr) { return (void *)((uintptr_t)ptr ^ pointer_cookie()); }
void *_decode_pointer(void *ptr) { return (void *)((uintptr_t)ptr ^ pointer_cookie()); }

double ceil(double x) {
    if (!(x > -4503599627370496.0 && x < 4503599627370496.0))
        return x; /* NaN, infinities and values that are whole already */
    double whole = (double)(long long)x;
    return whole < x ? whole + 1.0 : whole;
}

/* The exit-time cleanup that leaves the process running: the native half registers no exit
 * functions of its own, so what is left is to flush the streams. */
void _cexit(void) { fflush(NULL); }

/* The C runtime's default: report and end the process at once. */
void _invalid_parameter_noinfo(void) {
    fputs("Invalid parameter passed to C runtime function.\n", stderr);
    _exit(0xC0000417 & 0xFF);
}

/* std::string (28 bytes): the buffer union at +4, the size at +20, the capacity at +24; strings
 * of 16 bytes or more live on the heap. */
const char *THISCALL GetStringChars(const char *str) {
    return *(const unsigned *)(str + 24) >= 16 ? *(const char *const *)(str + 4) : str + 4;
}
