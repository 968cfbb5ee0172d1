/* Shared Windows types for the stand-in library (stubs/win32). */
#ifndef SE_WIN32_H
#define SE_WIN32_H
#include <stdint.h>
typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR; /* UTF-16, as the program marshals it */
typedef void *HANDLE;
#define EXPORT __attribute__((visibility("default")))
#endif
