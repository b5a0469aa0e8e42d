/*
 * shell32.c: stand-in for Windows' Shell32.dll (src/Pjpg/Shell.cs), which these machines lack.
 * Built by build.sh as libShell32.so. Only SHFileOperation with FO_DELETE is called: each path
 * of pFrom is removed for real, a folder with its contents (there is no recycle bin here, so
 * FOF_ALLOWUNDO deletes too). Returns 0, or 1 when a path could not be removed.
 */
#define _XOPEN_SOURCE 700
#include <ftw.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define FO_DELETE 3

/* Shell.SHFILEOPSTRUCT as marshalled (CharSet.Unicode: strings are UTF-16) */
typedef struct {
	void *hwnd;
	uint32_t wFunc;
	const uint16_t *pFrom;	/* paths each ended by 0, the list ended by an empty one */
	const uint16_t *pTo;
	uint16_t fFlags;
	int32_t fAnyOperationsAborted;	/* BOOL */
	void *hNameMappings;
	const uint16_t *lpszProgressTitle;
} SHFILEOPSTRUCTW;

/* UTF-16 string s (0-ended) as UTF-8 in out; returns the units read including the 0 */
static size_t utf8(const uint16_t *s, char *out)
{
	const uint16_t *p = s;
	for(; *p; p++)
	{
		uint32_t c = *p;
		if(c >= 0xD800 && c < 0xDC00 && p[1] >= 0xDC00 && p[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++p - 0xDC00);
		if(c < 0x80) *out++ = (char)c;
		else if(c < 0x800) { *out++ = 0xC0 | (c >> 6); *out++ = 0x80 | (c & 0x3F); }
		else if(c < 0x10000) { *out++ = 0xE0 | (c >> 12); *out++ = 0x80 | ((c >> 6) & 0x3F); *out++ = 0x80 | (c & 0x3F); }
		else { *out++ = 0xF0 | (c >> 18); *out++ = 0x80 | ((c >> 12) & 0x3F); *out++ = 0x80 | ((c >> 6) & 0x3F); *out++ = 0x80 | (c & 0x3F); }
	}
	*out = '\0';
	return p - s + 1;
}

static int remove_one(const char *path, const struct stat *st, int flag, struct FTW *ftw)
{
	return remove(path);
}

__attribute__((visibility("default")))
int SHFileOperation(SHFILEOPSTRUCTW *op)
{
	const uint16_t *p = op->pFrom;
	int ret = 0;
	op->fAnyOperationsAborted = 0;
	if(op->wFunc != FO_DELETE || !p) return 1;
	while(*p)
	{
		size_t n = 0;
		char *path;
		while(p[n]) n++;
		path = malloc(n * 3 + 1);
		p += utf8(p, path);
		if(nftw(path, remove_one, 16, FTW_DEPTH | FTW_PHYS) != 0) ret = 1;
		free(path);
	}
	return ret;
}
