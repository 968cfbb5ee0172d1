/* kernel32 stand-in: file search, modules and time conversions done with POSIX. */
#define _GNU_SOURCE
#include "win32.h"
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fnmatch.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#define TICKS_PER_SECOND 10000000ULL
#define SECONDS_1601_TO_1970 11644473600ULL

typedef struct { DWORD dwLowDateTime, dwHighDateTime; } FILETIME;
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct {
	DWORD dwFileAttributes;
	FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
	DWORD nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
	WCHAR cFileName[260];
	WCHAR cAlternateFileName[14];
} WIN32_FIND_DATAW;

typedef struct { DIR *dir; char *folder; char *pattern; } FIND;

static FILETIME to_filetime(uint64_t ticks)
{
	FILETIME ft = { (DWORD)ticks, (DWORD)(ticks >> 32) };
	return ft;
}

static FILETIME timespec_to_filetime(struct timespec ts)
{
	return to_filetime(((uint64_t)ts.tv_sec + SECONDS_1601_TO_1970) * TICKS_PER_SECOND + ts.tv_nsec / 100);
}

/* Fills the entry from stat(); the times are those of the file, the creation time is its change time. */
static void fill(FIND *find, const char *name, WIN32_FIND_DATAW *data)
{
	char *path = malloc(strlen(find->folder) + strlen(name) + 2);
	struct stat st;

	sprintf(path, "%s/%s", find->folder, name);
	memset(data, 0, sizeof(*data));
	if (stat(path, &st) == 0 || lstat(path, &st) == 0) {
		data->dwFileAttributes = S_ISDIR(st.st_mode) ? 0x10 : 0x80;
		if (name[0] == '.' && strcmp(name, ".") && strcmp(name, ".."))
			data->dwFileAttributes = (data->dwFileAttributes & 0x10) | 0x02;
		if (!(st.st_mode & S_IWUSR))
			data->dwFileAttributes = (data->dwFileAttributes & ~0x80) | 0x01;
		data->ftCreationTime = timespec_to_filetime(st.st_ctim);
		data->ftLastAccessTime = timespec_to_filetime(st.st_atim);
		data->ftLastWriteTime = timespec_to_filetime(st.st_mtim);
		if (!S_ISDIR(st.st_mode)) {
			data->nFileSizeHigh = (DWORD)((uint64_t)st.st_size >> 32);
			data->nFileSizeLow = (DWORD)st.st_size;
		}
	}
	utf8_to_utf16(name, data->cFileName, 260);
	free(path);
}

static int next(FIND *find, WIN32_FIND_DATAW *data)
{
	struct dirent *entry;

	while ((entry = readdir(find->dir)) != NULL) {
		if (fnmatch(find->pattern, entry->d_name, FNM_CASEFOLD) == 0) {
			fill(find, entry->d_name, data);
			return 1;
		}
	}
	return 0;
}

/* "folder/pattern" (either separator); "*.*" matches every name, as on Windows. */
EXPORT HANDLE FindFirstFileW(const WCHAR *name, WIN32_FIND_DATAW *data)
{
	char *path = utf16_to_utf8(name), *slash = strrchr(path, '/'), *back = strrchr(path, '\\');
	FIND *find = calloc(1, sizeof(FIND));

	if (back > slash)
		slash = back;
	if (slash) {
		*slash = 0;
		find->folder = strdup(slash == path ? "/" : path);
		find->pattern = strdup(strcmp(slash + 1, "*.*") ? slash + 1 : "*");
	} else {
		find->folder = strdup(".");
		find->pattern = strdup(strcmp(path, "*.*") ? path : "*");
	}
	free(path);
	find->dir = opendir(find->folder);
	if (find->dir && next(find, data))
		return find;
	errno = find->dir ? 2 /* ERROR_FILE_NOT_FOUND */ : 3 /* ERROR_PATH_NOT_FOUND */;
	if (find->dir)
		closedir(find->dir);
	free(find->folder);
	free(find->pattern);
	free(find);
	return (HANDLE)(intptr_t)-1;
}

EXPORT BOOL FindNextFileW(HANDLE handle, WIN32_FIND_DATAW *data)
{
	if (next((FIND *)handle, data))
		return 1;
	errno = 18; /* ERROR_NO_MORE_FILES */
	return 0;
}

EXPORT BOOL FindClose(HANDLE handle)
{
	FIND *find = handle;

	closedir(find->dir);
	free(find->folder);
	free(find->pattern);
	free(find);
	return 1;
}

EXPORT HANDLE LoadLibraryW(const WCHAR *name)
{
	char *path = utf16_to_utf8(name);
	HANDLE module = dlopen(path, RTLD_NOW | RTLD_LOCAL);

	free(path);
	return module;
}

EXPORT void *GetProcAddress(HANDLE module, const char *name) { return module ? dlsym(module, name) : NULL; }

EXPORT BOOL FreeLibrary(HANDLE module) { return module && dlclose(module) == 0; }

/* The MS-DOS date and time are taken as they are, without a time zone. */
EXPORT BOOL DosDateTimeToFileTime(uint16_t date, uint16_t time, FILETIME *ft)
{
	struct tm tm = { 0 };

	tm.tm_year = ((date >> 9) & 0x7f) + 80;
	tm.tm_mon = ((date >> 5) & 0x0f) - 1;
	tm.tm_mday = date & 0x1f;
	tm.tm_hour = time >> 11;
	tm.tm_min = (time >> 5) & 0x3f;
	tm.tm_sec = (time & 0x1f) * 2;
	if (tm.tm_mon < 0 || tm.tm_mon > 11 || tm.tm_mday < 1 || tm.tm_hour > 23 || tm.tm_min > 59 || tm.tm_sec > 59)
		return 0;
	*ft = to_filetime(((uint64_t)timegm(&tm) + SECONDS_1601_TO_1970) * TICKS_PER_SECOND);
	return 1;
}

static void to_systemtime(time_t seconds, unsigned milliseconds, SYSTEMTIME *st)
{
	struct tm tm;

	gmtime_r(&seconds, &tm);
	st->wYear = tm.tm_year + 1900;
	st->wMonth = tm.tm_mon + 1;
	st->wDayOfWeek = tm.tm_wday;
	st->wDay = tm.tm_mday;
	st->wHour = tm.tm_hour;
	st->wMinute = tm.tm_min;
	st->wSecond = tm.tm_sec;
	st->wMilliseconds = milliseconds;
}

EXPORT BOOL FileTimeToSystemTime(const FILETIME *ft, SYSTEMTIME *st)
{
	uint64_t ticks = ((uint64_t)ft->dwHighDateTime << 32) | ft->dwLowDateTime;

	if (ticks >> 63)
		return 0;
	to_systemtime((time_t)(ticks / TICKS_PER_SECOND) - (time_t)SECONDS_1601_TO_1970, (ticks % TICKS_PER_SECOND) / 10000, st);
	return 1;
}

EXPORT void GetSystemTime(SYSTEMTIME *st)
{
	struct timespec ts;

	clock_gettime(CLOCK_REALTIME, &ts);
	to_systemtime(ts.tv_sec, ts.tv_nsec / 1000000, st);
}

/* CopyFileExW: copies the file's bytes, mode and times with POSIX, reporting the start and each chunk to
   the progress routine; honours COPY_FILE_FAIL_IF_EXISTS, *cancel and PROGRESS_CANCEL / PROGRESS_STOP. */
#include <fcntl.h>
#include <unistd.h>

typedef DWORD (*PROGRESS_ROUTINE)(int64_t total, int64_t done, int64_t stream_size, int64_t stream_done,
	DWORD stream, DWORD reason, HANDLE source, HANDLE target, void *data);

/* Calls the routine unless it asked for quiet; 0 when it asks to cancel or stop. */
static int report(PROGRESS_ROUTINE *progress, int64_t total, int64_t done, DWORD reason, void *data)
{
	DWORD answer;

	if (*progress == NULL)
		return 1;
	answer = (*progress)(total, done, total, done, 1, reason, NULL, NULL, data);
	if (answer == 3) /* PROGRESS_QUIET */
		*progress = NULL;
	return answer != 1 && answer != 2; /* PROGRESS_CANCEL, PROGRESS_STOP */
}

EXPORT BOOL CopyFileExW(const WCHAR *existing, const WCHAR *target, PROGRESS_ROUTINE progress, void *data,
	BOOL *cancel, DWORD flags)
{
	char *from = utf16_to_utf8(existing), *to = utf16_to_utf8(target);
	int in = open(from, O_RDONLY), out = -1, ok = 0;
	struct stat st;
	int64_t done = 0;
	char buffer[65536];
	ssize_t n;

	if (in >= 0 && fstat(in, &st) == 0 && !S_ISDIR(st.st_mode))
		out = open(to, O_WRONLY | O_CREAT | O_TRUNC | ((flags & 1) ? O_EXCL : 0), st.st_mode & 07777);
	if (out >= 0) {
		ok = report(&progress, st.st_size, 0, 1, data); /* CALLBACK_STREAM_SWITCH */
		while (ok && !(cancel && *cancel) && (n = read(in, buffer, sizeof(buffer))) != 0) {
			if (n < 0 || write(out, buffer, n) != n)
				break;
			done += n;
			ok = report(&progress, st.st_size, done, 0, data); /* CALLBACK_CHUNK_FINISHED */
		}
		ok = ok && done == st.st_size && !(cancel && *cancel);
		if (ok) {
			struct timespec times[2] = { st.st_atim, st.st_mtim };
			futimens(out, times);
		}
		close(out);
		if (!ok)
			unlink(to);
	}
	if (in >= 0)
		close(in);
	free(from);
	free(to);
	return ok;
}
