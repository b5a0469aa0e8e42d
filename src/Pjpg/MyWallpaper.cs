/*
 * Sets the desktop wallpaper by first writing the display style under HKCU "Control Panel\Desktop"
 * and then passing the picture path to SystemParametersInfo with SPI_SETDESKWALLPAPER.
 * RemoveWallpaper makes the same call with an empty path and leaves the style values as they were.
 * The style values are written before the call so they are in place when the new wallpaper is
 * applied.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Pjpg
{
	/// <summary>
	/// デスクトップの壁紙を設定・解除する
	/// </summary>
	public class MyWallpaper
	{
		private const int SPI_SETDESKWALLPAPER = 20;
		private const int SPIF_UPDATEINIFILE = 0x01;
		/// <summary>
		/// Combined with SPIF_UPDATEINIFILE as 0x03, so the change is saved to the user profile and
		/// announced to running programs.
		/// </summary>
		private const int SPIF_SENDWININICHANGE = 0x02;

		[DllImport("user32.dll", EntryPoint="SystemParametersInfo", CharSet = CharSet.Unicode)]
		private static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);

		/// <summary>
		/// style: 0 中央, 1 並べて表示, 2 拡大して表示
		/// </summary>
		public static void SetWallpaper(string path, int style)
		{
			// CreateSubKey opens the key for writing and creates it if it is absent.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop");
			// Any style other than 1 or 2, including negative values, falls to the centred case.
			switch(style)
			{
				case 1:		//--- 並べて表示 ---
					key.SetValue("WallpaperStyle", "0");
					key.SetValue("TileWallpaper", "1");
					break;
				case 2:		//--- 拡大して表示 ---
					key.SetValue("WallpaperStyle", "2");
					key.SetValue("TileWallpaper", "0");
					break;
				default:	//--- 中央に表示 ---
					key.SetValue("WallpaperStyle", "0");
					key.SetValue("TileWallpaper", "0");
					break;
			}
			key.Close();
			// The return value of SystemParametersInfo is not checked.
			SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, path, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
		}

		public static void RemoveWallpaper()
		{
			SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, "", SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
		}
	}
}
