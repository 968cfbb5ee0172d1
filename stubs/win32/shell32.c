/* shell32 stand-in: the shell's icons and UI are Windows-only; answer the API's failure value. */
#include "win32.h"

EXPORT uintptr_t SHGetFileInfoW(const WCHAR *path, DWORD attributes, void *info, uint32_t size, uint32_t flags) { return 0; }
EXPORT uintptr_t SHGetFileInfo(const char *path, DWORD attributes, void *info, uint32_t size, uint32_t flags) { return 0; }

typedef struct {
	HANDLE hwnd;
	uint32_t wFunc;
	const WCHAR *pFrom, *pTo;
	uint16_t fFlags;
	BOOL fAnyOperationsAborted;
	HANDLE hNameMappings;
	const WCHAR *lpszProgressTitle;
} SHFILEOPSTRUCTW;

/* No recycle bin or shell file operations here: nothing is done and the operation reports aborted. */
EXPORT int SHFileOperationW(SHFILEOPSTRUCTW *operation)
{
	operation->fAnyOperationsAborted = 1;
	return 0x78; /* DE_ACCESSDENIEDSRC */
}
