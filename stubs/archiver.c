/*
 * archiver.c: stand-in for the Windows archiver DLLs UNLHA32, UNZIP32 and UNRAR32
 * (src/Pjpg/ArchiveApi.cs), which these machines lack. Built by build.sh three times, as
 * libUNLHA32.so (-DARC_UNLHA: Unlha*), libUNZIP32.so (-DARC_UNZIP: UnZip*) and libUNRAR32.so
 * (-DARC_UNRAR: Unrar*), each exporting only the calls Form1, Form2 and CommonMethod make.
 * The reading and extracting is done by libarchive, which reads LZH, ZIP and RAR.
 * Strings arrive as UTF-8 (Mono's ANSI marshalling); paths may hold '\', taken as '/'.
 */
#include <archive.h>
#include <archive_entry.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

#if defined(ARC_UNLHA)
#define P(n) Unlha##n
#elif defined(ARC_UNZIP)
#define P(n) UnZip##n
#else
#define P(n) Unrar##n
#endif

/* ArchiveApi.INDIVIDUALINFO as marshalled: 560 bytes */
typedef struct {
	uint32_t dwOriginalSize, dwCompressedSize, dwCRC, uFlag, uOSType;
	uint16_t wRatio, wDate, wTime;
	char szFileName[513], dummy[3], szAttribute[8], szMode[8];
} INDIVIDUALINFO;

typedef struct {
	struct archive *a;
	struct archive_entry *e;	/* current entry, NULL before FindFirst or after the last */
} ARC;

static const char *entry_name(struct archive_entry *e)
{
	const char *s = archive_entry_pathname_utf8(e);
	return s ? s : archive_entry_pathname(e);
}

static void slashes(char *s)
{
	for(; *s; s++) if(*s == '\\') *s = '/';
}

static struct archive *open_arc(const char *file)
{
	char *path = strdup(file);
	struct archive *a = archive_read_new();
	slashes(path);
	archive_read_support_format_all(a);
	archive_read_support_filter_all(a);
	if(archive_read_open_filename(a, path, 10240) != ARCHIVE_OK)
	{
		archive_read_free(a);
		a = NULL;
	}
	free(path);
	return a;
}

/* next file entry (folders skipped) or NULL */
static struct archive_entry *next_file(struct archive *a)
{
	struct archive_entry *e;
	int r;
	while((r = archive_read_next_header(a, &e)) == ARCHIVE_OK || r == ARCHIVE_WARN)
		if(archive_entry_filetype(e) != AE_IFDIR) return e;
	return NULL;
}

EXPORT void *P(OpenArchive)(void *hWnd, const char *szFileName, uint32_t dwMode)
{
	struct archive *a = open_arc(szFileName);
	ARC *h;
	if(!a) return NULL;
	h = calloc(1, sizeof(ARC));
	h->a = a;
	return h;
}

/* the callers pass "*.*": every entry */
EXPORT int P(FindNext)(ARC *h, INDIVIDUALINFO *info)
{
	struct tm tm;
	time_t t;
	if(!h || !(h->e = next_file(h->a))) return -1;
	memset(info, 0, sizeof(*info));
	info->dwOriginalSize = (uint32_t)archive_entry_size(h->e);
	t = archive_entry_mtime(h->e);
	localtime_r(&t, &tm);
	info->wDate = (uint16_t)(((tm.tm_year - 80) << 9) | ((tm.tm_mon + 1) << 5) | tm.tm_mday);
	info->wTime = (uint16_t)((tm.tm_hour << 11) | (tm.tm_min << 5) | (tm.tm_sec / 2));
	strncpy(info->szFileName, entry_name(h->e), sizeof(info->szFileName) - 1);
	return 0;
}

EXPORT int P(FindFirst)(ARC *h, const char *szWildName, INDIVIDUALINFO *info)
{
	return P(FindNext)(h, info);
}

EXPORT int P(GetFileName)(ARC *h, char *buf, int size)
{
	if(!h || !h->e || size <= 0) return -1;
	strncpy(buf, entry_name(h->e), size - 1);
	buf[size - 1] = '\0';
	return 0;
}

EXPORT int P(GetOriginalSize)(ARC *h)
{
	return (h && h->e) ? (int)archive_entry_size(h->e) : -1;
}

EXPORT int P(GetWriteTime)(ARC *h)
{
	return (h && h->e) ? (int)archive_entry_mtime(h->e) : -1;
}

EXPORT int P(CloseArchive)(ARC *h)
{
	if(!h) return -1;
	archive_read_free(h->a);
	free(h);
	return 0;
}

/* libarchive's version, e.g. 3.6.2 gives 3006 */
EXPORT uint16_t P(GetVersion)(void)
{
	return (uint16_t)(archive_version_number() / 1000);
}

/*
 * Splits a command line into words (spaces apart, "..." kept together) into the copy buf.
 * esc: '\' takes the next character as it is (UnZip's escaped [ ] !); else '\' becomes '/'.
 * Words starting with '-' (switches) are left out. Returns the number of words.
 */
static int split(const char *cmd, int esc, char *buf, char **word, int max)
{
	int n = 0, quoted = 0, in = 0;
	for(; *cmd; cmd++)
	{
		char c = *cmd;
		if(c == '"') { quoted = !quoted; if(!in) { word[n] = buf; in = 1; } continue; }
		if(c == ' ' && !quoted)
		{
			if(in) { *buf++ = '\0'; in = 0; if(word[n][0] != '-' && n < max - 1) n++; }
			continue;
		}
		if(!in) { word[n] = buf; in = 1; }
		if(c == '\\') { if(esc && cmd[1]) c = *++cmd; else if(!esc) c = '/'; }
		*buf++ = c;
	}
	if(in) { *buf = '\0'; if(word[n][0] != '-') n++; }
	return n;
}

#if defined(ARC_UNLHA) || defined(ARC_UNRAR)
/*
 * Command lines from CommonMethod.unArcFile:
 *   Unlha: x -c -f1 -n -r0 "ARC" "DIR\" "FILE"    Unrar: -x -o -q "ARC" "DIR\" "FILE"
 * Extracts the entries FILE... into DIR keeping their paths, so DIR/FILE exists afterwards.
 * Returns 0, or 1 with libarchive's message in szOutPut.
 */
static int extract(const char *cmd, int skip, char *out, int size)
{
	char *buf = malloc(strlen(cmd) + 1), *word[64], *arc, *dir, path[4096];
	int n = split(cmd, 0, buf, word, 64) - skip, left, i, ret = 1;
	struct archive *a;
	struct archive_entry *e;
	char **files = word + skip + 2;
	if(size > 0) out[0] = '\0';
	if(n < 3 || !(a = open_arc(word[skip]))) { free(buf); return 1; }
	arc = word[skip];
	dir = word[skip + 1];
	left = n - 2;
	while(left > 0 && (e = next_file(a)))
	{
		for(i = 0; i < n - 2; i++)
		{
			if(files[i] && strcmp(files[i], entry_name(e)) == 0)
			{
				snprintf(path, sizeof(path), "%s%s%s", dir, dir[strlen(dir) - 1] == '/' ? "" : "/", files[i]);
				archive_entry_set_pathname(e, path);
				if(archive_read_extract(a, e, ARCHIVE_EXTRACT_TIME) < ARCHIVE_WARN) goto done;
				files[i] = NULL;
				left--;
				break;
			}
		}
	}
	ret = left > 0;
done:
	if(ret && size > 0)
		snprintf(out, size, "%s: %s", arc, archive_error_string(a) ? archive_error_string(a) : "not found");
	archive_read_free(a);
	free(buf);
	return ret;
}
#endif

#if defined(ARC_UNLHA)
static int running = 0;

EXPORT int Unlha(void *hWnd, const char *szCmdLine, char *szOutPut, int dwSize)
{
	int ret;
	running = 1;
	ret = extract(szCmdLine, 1, szOutPut, dwSize);	/* first word: the command "x" */
	running = 0;
	return ret;
}

EXPORT int UnlhaGetRunning(void)
{
	return running;
}

/* there is no cursor here to change */
EXPORT int UnlhaSetCursorMode(int CursorMode)
{
	return 1;
}
#endif

#if defined(ARC_UNRAR)
EXPORT int Unrar(void *hWnd, const char *szCmdLine, char *szOutPut, int dwSize)
{
	return extract(szCmdLine, 0, szOutPut, dwSize);
}
#endif

#if defined(ARC_UNZIP)
/*
 * Command line from CommonMethod.loadPicture through ArchiveApi.replaceZipCmdLine: "ARC" "FILE"
 * with '/' for '\' and '[', ']', '!' escaped by '\'. Reads entry FILE into szBuffer (at most
 * dwSize bytes); *lpdwWriteSize gets the bytes written, *lpTime its write time (Unix seconds).
 * Returns 0, or 1 when the archive or the entry could not be read.
 */
EXPORT int UnZipExtractMem(void *hWnd, const char *szCmdLine, unsigned char *szBuffer, int dwSize,
	int *lpTime, uint16_t *lpwAttr, int *lpdwWriteSize)
{
	char *buf = malloc(strlen(szCmdLine) + 1), *word[2];
	struct archive *a = NULL;
	struct archive_entry *e;
	int ret = 1;
	la_ssize_t r = 0;
	*lpdwWriteSize = 0;
	if(split(szCmdLine, 1, buf, word, 2) == 2 && (a = open_arc(word[0])))
	{
		while((e = next_file(a)))
		{
			if(strcmp(word[1], entry_name(e)) != 0) continue;
			*lpTime = (int)archive_entry_mtime(e);
			while(*lpdwWriteSize < dwSize &&
				(r = archive_read_data(a, szBuffer + *lpdwWriteSize, dwSize - *lpdwWriteSize)) > 0)
				*lpdwWriteSize += (int)r;
			ret = r < 0;
			break;
		}
	}
	if(a) archive_read_free(a);
	free(buf);
	return ret;
}
#endif
