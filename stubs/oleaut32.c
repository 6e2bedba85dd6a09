/* Stand-in for the OLE automation calls that the module imports: BSTRs and VariantClear.
 * A BSTR points past a 4-byte byte count and ends with a 2-byte terminator. */
#include <string.h>
#include "native.h"

WCHAR *STDCALL SysAllocStringLen(const WCHAR *text, unsigned length) {
    if (length > (0xFFFFFFFFu - 6) / 2)
        return NULL;
    unsigned *block = __libc_malloc(4 + length * 2 + 2);
    if (block == NULL)
        return NULL;
    *block = length * 2;
    WCHAR *bstr = (WCHAR *)(block + 1);
    if (text)
        memcpy(bstr, text, length * 2);
    bstr[length] = 0;
    return bstr;
}
WCHAR *STDCALL SysAllocString(const WCHAR *text) {
    if (text == NULL)
        return NULL;
    unsigned length = 0;
    while (text[length])
        length++;
    return SysAllocStringLen(text, length);
}
void STDCALL SysFreeString(WCHAR *bstr) {
    if (bstr)
        __libc_free((unsigned *)bstr - 1);
}

/* Frees what the variant owns (a BSTR, or a reference to an interface) and leaves it VT_EMPTY. */
enum { VT_EMPTY = 0, VT_BSTR = 8, VT_DISPATCH = 9, VT_UNKNOWN = 13 };
typedef struct { unsigned short vt, reserved[3]; void *value; unsigned pad; } VARIANT;
int STDCALL VariantClear(VARIANT *variant) {
    if (variant->vt == VT_BSTR)
        SysFreeString(variant->value);
    else if ((variant->vt == VT_UNKNOWN || variant->vt == VT_DISPATCH) && variant->value) {
        void **vtable = *(void ***)variant->value;
        ((unsigned(STDCALL *)(void *))vtable[2])(variant->value);
    }
    variant->vt = VT_EMPTY;
    return 0;
}
