/* Stand-in for the window calls that the module imports. There is no window system: a window
 * handle points at a small record the host owns, and the stand-in keeps in it only what the calls
 * imply, the result that EndDialog gave. A null window fails with ERROR_INVALID_WINDOW_HANDLE. */
#include "native.h"

typedef struct { int ended, result; } HWND__;
#define ERROR_INVALID_WINDOW_HANDLE 1400

static int window_valid(HWND__ *window) {
    if (window == NULL)
        SetLastError(ERROR_INVALID_WINDOW_HANDLE);
    return window != NULL;
}
int STDCALL EndDialog(HWND__ *window, int result) {
    if (!window_valid(window))
        return 0;
    window->ended = 1;
    window->result = result;
    return 1;
}
int STDCALL SetWindowPos(HWND__ *window, HWND__ *after, int x, int y, int cx, int cy, unsigned flags) {
    return window_valid(window);
}
int STDCALL SetWindowContextHelpId(HWND__ *window, unsigned helpId) { return window_valid(window); }

/* Steps one UTF-16 unit; the terminator is not passed. */
WCHAR *STDCALL CharNextW(WCHAR *text) { return *text ? text + 1 : text; }
