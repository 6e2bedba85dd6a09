/* Shared declarations of the stand-in for the module's native half (libModule1Native.so). */
#ifndef NATIVE_H
#define NATIVE_H
#include <stddef.h>
#define STDCALL __attribute__((stdcall))
#define THISCALL __attribute__((thiscall))
typedef unsigned short WCHAR;
void STDCALL SetLastError(unsigned error);
void *__libc_malloc(size_t size);
void *__libc_calloc(size_t count, size_t size);
void *__libc_realloc(void *block, size_t size);
void __libc_free(void *block);
#endif
