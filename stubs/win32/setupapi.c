/* setupapi.dll: no cabinet engine here; walking a cabinet fails. */
#include "win32.h"

EXPORT BOOL SetupIterateCabinetW(const WCHAR *cabinetFile, DWORD reserved, void *msgHandler, void *context) { return 0; }
