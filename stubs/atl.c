/* Stand-in for the ATL library calls that the module imports: the module's term functions, the
 * window-procedure thunk's memory and the interface-pointer assignment. */
#include "native.h"

/* _ATL_MODULE70: cbSize, m_nLockCnt, then the list of term functions at +8. */
typedef struct TermFunc { void(STDCALL *func)(unsigned); unsigned data; struct TermFunc *next; } TermFunc;
void STDCALL AtlCallTermFunc(char *module) {
    TermFunc **head = (TermFunc **)(module + 8);
    while (*head) {
        TermFunc *entry = *head;
        *head = entry->next;
        entry->func(entry->data);
        __libc_free(entry);
    }
}

void FreeThunk(void *thunk) { __libc_free(thunk); }

/* Holds lp in *pp: AddRef the new pointer, Release the old one (vtable slots 1 and 2). */
void *STDCALL AtlComPtrAssign(void **pp, void *lp) {
    if (pp == NULL)
        return NULL;
    if (lp)
        ((unsigned(STDCALL *)(void *))(*(void ***)lp)[1])(lp);
    if (*pp)
        ((unsigned(STDCALL *)(void *))(*(void ***)*pp)[2])(*pp);
    *pp = lp;
    return lp;
}
