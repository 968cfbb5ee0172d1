/* user32 stand-in: window-manager calls answer the API's failure value. */
#include "win32.h"

EXPORT BOOL DestroyIcon(HANDLE icon) { return 0; }
