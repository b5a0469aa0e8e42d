/*
 * user32.c: stand-in for Windows' user32.dll, which these machines lack. Built by build.sh as
 * libuser32.so. Only the two calls Pjpg makes, as plain stand-ins that report success:
 * SendMessage (Form1.set_IconSpace, LVM_SETICONSPACING: Mono's ListView has no native window to
 * message) and SystemParametersInfo (MyWallpaper, SPI_SETDESKWALLPAPER: no desktop to change).
 */
#include <stdint.h>

__attribute__((visibility("default")))
int SendMessage(void *hWnd, uint32_t wMsg, int32_t wParam, void *lParam)
{
	return 0;
}

/* lpvParam is UTF-16 (CharSet.Unicode) */
__attribute__((visibility("default")))
int SystemParametersInfo(int uAction, int uParam, const uint16_t *lpvParam, int fuWinIni)
{
	return 1;
}
