/* user32 stand-in: window-manager calls answer the API's failure value. */
#include "win32.h"

EXPORT BOOL DestroyIcon(HANDLE icon) { return 0; }

/* Messages to native controls (list view header sort arrows): no window answers, 0. */
EXPORT void *SendMessage(HANDLE hWnd, int32_t nMsg, void *wParam, void *lParam) { return 0; }
EXPORT void *SendMessageW(HANDLE hWnd, int32_t nMsg, void *wParam, void *lParam) { return 0; }

/* No window is locked against drawing: failure. */
EXPORT BOOL LockWindowUpdate(HANDLE hWnd) { return 0; }

/* The system caret of the custom text box: no caret, failure. */
EXPORT BOOL CreateCaret(HANDLE hWnd, HANDLE hBitmap, int32_t nWidth, int32_t nHeight) { return 0; }
EXPORT BOOL ShowCaret(HANDLE hWnd) { return 0; }
EXPORT BOOL SetCaretPos(int32_t x, int32_t y) { return 0; }
EXPORT BOOL DestroyCaret(void) { return 0; }
