/* rapi.dll: no Windows CE device is connected; connecting and listing fail. */
#include "win32.h"

#define E_FAIL ((int32_t)0x80004005)

EXPORT int32_t CeRapiInitEx(void *rapiInit) { return E_FAIL; }
EXPORT int32_t CeRapiUninit(void) { return E_FAIL; }
EXPORT HANDLE CeFindFirstFile(const WCHAR *fileName, void *findData) { return (HANDLE)-1; }
EXPORT BOOL CeFindNextFile(HANDLE find, void *findData) { return 0; }
EXPORT BOOL CeFindClose(HANDLE find) { return 0; }
