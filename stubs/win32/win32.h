/* Shared Windows types for the stand-in library (stubs/win32). */
#ifndef SE_WIN32_H
#define SE_WIN32_H
#include <stdint.h>
typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR; /* UTF-16, as the program marshals it */
typedef void *HANDLE;
#define EXPORT __attribute__((visibility("default")))
#include <stdlib.h>

/* A UTF-16 string (as the program marshals it) as a new UTF-8 string; free() it. */
static inline char *utf16_to_utf8(const WCHAR *s)
{
	size_t n = 0, i = 0;
	char *out;

	while (s && s[n])
		n++;
	out = malloc(n * 3 + 1);
	for (size_t k = 0; k < n; k++) {
		uint32_t c = s[k];
		if (c >= 0xD800 && c < 0xDC00 && k + 1 < n && s[k + 1] >= 0xDC00 && s[k + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++k] - 0xDC00);
		if (c < 0x80)
			out[i++] = c;
		else if (c < 0x800) {
			out[i++] = 0xC0 | (c >> 6);
			out[i++] = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			out[i++] = 0xE0 | (c >> 12);
			out[i++] = 0x80 | ((c >> 6) & 0x3F);
			out[i++] = 0x80 | (c & 0x3F);
		} else {
			out[i++] = 0xF0 | (c >> 18);
			out[i++] = 0x80 | ((c >> 12) & 0x3F);
			out[i++] = 0x80 | ((c >> 6) & 0x3F);
			out[i++] = 0x80 | (c & 0x3F);
		}
	}
	out[i] = 0;
	return out;
}

/* A UTF-8 string into a UTF-16 buffer of max units, NUL included. */
static inline void utf8_to_utf16(const char *s, WCHAR *out, int max)
{
	const unsigned char *p = (const unsigned char *)s;
	int i = 0;

	while (*p && i < max - 1) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more == 3 ? 0x07 : more == 2 ? 0x0F : more == 1 ? 0x1F : 0x7F;
		while (more-- > 0 && (*p & 0xC0) == 0x80)
			c = (c << 6) | (*p++ & 0x3F);
		if (c >= 0x10000) {
			if (i + 2 > max - 1)
				break;
			c -= 0x10000;
			out[i++] = 0xD800 | (c >> 10);
			out[i++] = 0xDC00 | (c & 0x3FF);
		} else
			out[i++] = c;
	}
	out[i] = 0;
}
#endif
