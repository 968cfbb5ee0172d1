/* mpr stand-in: there is no Windows network here; an enumeration opens and has no more items. */
#include "win32.h"

#define NO_ERROR 0
#define ERROR_NO_MORE_ITEMS 259

static int no_network;

EXPORT DWORD WNetOpenEnumW(DWORD scope, DWORD type, DWORD usage, void *resource, HANDLE *handle)
{
	*handle = &no_network;
	return NO_ERROR;
}

EXPORT DWORD WNetEnumResourceW(HANDLE handle, DWORD *count, void *buffer, DWORD *size)
{
	*count = 0;
	return ERROR_NO_MORE_ITEMS;
}

EXPORT DWORD WNetCloseEnum(HANDLE handle) { return NO_ERROR; }
