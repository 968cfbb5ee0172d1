/* user32 stand-in: window-manager calls answer the API's failure value. */
#include "win32.h"

EXPORT BOOL DestroyIcon(HANDLE icon) { return 0; }

/* Messages to native controls (list view header sort arrows): no window answers, 0. */
EXPORT void *SendMessage(HANDLE hWnd, int32_t nMsg, void *wParam, void *lParam) { return 0; }
EXPORT void *SendMessageW(HANDLE hWnd, int32_t nMsg, void *wParam, void *lParam) { return 0; }

/* No window is locked against drawing: failure. */
EXPORT BOOL LockWindowUpdate(HANDLE hWnd) { return 0; }
