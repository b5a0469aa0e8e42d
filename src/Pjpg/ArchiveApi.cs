/*
 * Declares the native bindings for three archive libraries, UNLHA32, UNZIP32 and UNRAR32, whose
 * entry points have matching shapes. In each library, the handle returned by OpenArchive is what
 * FindFirst, FindNext, GetFileName, GetOriginalSize, GetWriteTime and CloseArchive take. FindFirst
 * and FindNext fill a shared INDIVIDUALINFO by reference. ExtractMem writes into a caller-supplied
 * byte array. LoadedPicture pairs a decoded bitmap with a size value, and replaceZipCmdLine
 * escapes command lines meant for the zip library.
 */
namespace Pjpg
{
	using System;
	using System.Text;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;
	using System.DirectoryServices;

	/// <summary>
	/// A plain carrier with two public fields and no logic; a default instance holds a null bitmap
	/// and zero size.
	/// </summary>
	public struct LoadedPicture
    {
        public System.Drawing.Bitmap bmp;
        public long fSize;
    }

	/// <summary>
	/// Only static members; replaceZipCmdLine is the one method with a managed body, and all the
	/// others are extern bindings.
	/// </summary>
	public class ArchiveApi
	{
		//unlha32.dllのメソッド
		[DllImport("UNLHA32", EntryPoint="Unlha")]
		public static extern int Unlha(IntPtr hWnd,string szCmdLine,StringBuilder szOutPut,int dwsize);
		/// <summary>
		/// The returned IntPtr is the archive handle that the later calls of the same library take
		/// as hArc.
		/// </summary>
		[DllImport("UNLHA32", EntryPoint="UnlhaOpenArchive")]
		public static extern IntPtr UnlhaOpenArchive(IntPtr hWnd,string szFileName,uint dwMode);
		/// <summary>
		/// The wildcard picks which entries are listed, and the entry's details are written into
		/// lpSubInfo.
		/// </summary>
		[DllImport("UNLHA32", EntryPoint="UnlhaFindFirst")]
		public static extern int UnlhaFindFirst(IntPtr hArc,string szWildName,ref INDIVIDUALINFO lpSubInfo);
		[DllImport("UNLHA32", EntryPoint="UnlhaFindNext")]
		public static extern int UnlhaFindNext(IntPtr hArc,ref INDIVIDUALINFO lpSubInfo);
		/// <summary>
		/// Pass the StringBuilder's capacity as nsize, so the native side writes no more than the
		/// managed buffer holds.
		/// </summary>
		[DllImport("UNLHA32", EntryPoint="UnlhaGetFileName")]
		public static extern int UnlhaGetFileName(IntPtr hArc,StringBuilder lpBuffer,int nsize);
		[DllImport("UNLHA32", EntryPoint="UnlhaCloseArchive")]
		public static extern int UnlhaCloseArchive(IntPtr hArc);
		/// <summary>
		/// The output goes into szBuffer up to dwSize bytes. lpTime and lpdwWriteSize are ref so
		/// the native call can write values back into them.
		/// </summary>
		[DllImport("UNLHA32", EntryPoint="UnlhaExtractMem")]
		public static extern int UnlhaExtractMem(IntPtr hWnd,string szCmdLine,byte[] szBuffer,int dwSize,ref int lpTime,IntPtr lpwAttr,ref int lpdwWriteSize);
		[DllImport("UNLHA32", EntryPoint="UnlhaGetOriginalSize")]
		public static extern int UnlhaGetOriginalSize(IntPtr hArc);
		[DllImport("UNLHA32", EntryPoint="UnlhaGetWriteTime")]
		public static extern int UnlhaGetWriteTime(IntPtr hArc);
		/// <summary>
		/// A bool parameter is marshalled as a four-byte Win32 BOOL by default.
		/// </summary>
		[DllImport("UNLHA32", EntryPoint="UnlhaSetCursorMode")]
		public static extern int UnlhaSetCursorMode(bool CursorMode);
		[DllImport("UNLHA32", EntryPoint="UnlhaGetVersion")]
		public static extern ushort  UnlhaGetVersion();
		[DllImport("UNLHA32", EntryPoint="UnlhaGetRunning")]
		public static extern bool UnlhaGetRunning();
		[DllImport("UNLHA32", EntryPoint="UnlhaCheckArchive")]
		public static extern bool UnlhaCheckArchive(string szFileName, int iMode);

		/// <summary>
		/// Field order and sizes form the native layout under default sequential layout, so the
		/// private fields stay even though managed code cannot read them. Only dwOriginalSize,
		/// wDate and wTime are public.
		/// </summary>
		public struct INDIVIDUALINFO
		{
			public UInt32 dwOriginalSize;
			UInt32 dwCompressedSize;
			UInt32 dwCRC;
			UInt32 uFlag;
			UInt32 uOSType;
			UInt16 wRatio;
			public UInt16 wDate;
			public UInt16 wTime;
			/// <summary>
			/// With the default ANSI charset this is an inline buffer of FNAME_MAX32 + 1 = 513
			/// bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=FNAME_MAX32 + 1)]
			string szFileName;
			/// <summary>
			/// 513 + 3 = 516 bytes, a multiple of four, before the two 8-byte strings that follow.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=3)]
			string dummy;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]
			String szAttribute;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]
			string szMode;
		}

		// Constants
		public const int FNAME_MAX32 = 512;

		//unzip32.dllのメソッド
		[DllImport("UNZIP32", EntryPoint="UnZipOpenArchive")]
		public static extern IntPtr UnZipOpenArchive(IntPtr hWnd,string szFileName,uint dwMode);
		/// <summary>
		/// Same signatures as the UNLHA32 group, reusing the same INDIVIDUALINFO layout.
		/// </summary>
		[DllImport("UNZIP32", EntryPoint="UnZipFindFirst")]
		public static extern int UnZipFindFirst(IntPtr hArc,string szWildName,ref INDIVIDUALINFO lpSubInfo);
		[DllImport("UNZIP32", EntryPoint="UnZipFindNext")]
		public static extern int UnZipFindNext(IntPtr hArc,ref INDIVIDUALINFO lpSubInfo);
		[DllImport("UNZIP32", EntryPoint="UnZipGetFileName")]
		public static extern int UnZipGetFileName(IntPtr hArc,StringBuilder lpBuffer,int nsize);
		[DllImport("UNZIP32", EntryPoint="UnZipCloseArchive")]
		public static extern int UnZipCloseArchive(IntPtr hArc);
		/// <summary>
		/// Zip command lines for this call can first go through replaceZipCmdLine.
		/// </summary>
		[DllImport("UNZIP32", EntryPoint="UnZipExtractMem")]
		public static extern int UnZipExtractMem(IntPtr hWnd,string szCmdLine,byte[] szBuffer,int dwSize,ref int lpTime,IntPtr lpwAttr,ref int lpdwWriteSize);
		[DllImport("UNZIP32", EntryPoint="UnZipGetOriginalSize")]
		public static extern int UnZipGetOriginalSize(IntPtr hArc);
		[DllImport("UNZIP32", EntryPoint="UnZipGetWriteTime")]
		public static extern int UnZipGetWriteTime(IntPtr hArc);
		[DllImport("UNZIP32", EntryPoint="UnZipSetCursorMode")]
		public static extern int UnZipSetCursorMode(bool CursorMode);
		[DllImport("UNZIP32", EntryPoint = "UnZipGetVersion")]
		public static extern ushort UnZipGetVersion();
		[DllImport("UNZIP32", EntryPoint="UnZipGetRunning")]
		public static extern bool UnZipGetRunning();
		[DllImport("UNZIP32", EntryPoint="UnZipCheckArchive")]
		public static extern bool UnZipCheckArchive(string szFileName, int iMode);

		/// <summary>
		/// 8.3ファイル名に制約のあるzip32.dllのUnzip,UnzipMemメソッド用にコマンドラインの文字列を置き換える。
		/// </summary>
		public static string replaceZipCmdLine(string cmdLine){
			// A null input returns null rather than throwing.
			if( cmdLine == null ){
				return null;
			}
			// Slashes are converted before escaping. Otherwise the backslashes added as escapes
			// below would themselves be turned into slashes. For example, "a\[b].jpg" becomes
			// "a/[b].jpg" and then "a/\[b\].jpg".
			cmdLine = cmdLine.Replace("\\","/");
			cmdLine = cmdLine.Replace("[","\\[");
			cmdLine = cmdLine.Replace("]","\\]");
			// '!' is escaped the same way as the brackets.
			cmdLine = cmdLine.Replace("!","\\!");

			return cmdLine;
		}

		//unrar32.dllのメソッド
		[DllImport("UNRAR32", EntryPoint="Unrar")]
		public static extern int Unrar(IntPtr hWnd,string szCmdLine,StringBuilder szOutPut,int dwsize);
		/// <summary>
		/// Unlike the int-returning GetWriteTime, the date and time come back as separate 16-bit
		/// values.
		/// </summary>
		[DllImport("UNRAR32", EntryPoint="UnrarGetDate")]
		public static extern ushort UnrarGetDate(IntPtr hWnd);
		[DllImport("UNRAR32", EntryPoint="UnrarGetTime")]
		public static extern ushort UnrarGetTime(IntPtr hWnd);
		/// <summary>
		/// The RAR group repeats the open, find, read and close pattern of the other two libraries.
		/// </summary>
		[DllImport("UNRAR32", EntryPoint="UnrarOpenArchive")]
		public static extern IntPtr UnrarOpenArchive(IntPtr hWnd,string szFileName,uint dwMode);
		[DllImport("UNRAR32", EntryPoint="UnrarFindFirst")]
		public static extern int UnrarFindFirst(IntPtr hArc,string szWildName,ref INDIVIDUALINFO lpSubInfo);
		[DllImport("UNRAR32", EntryPoint="UnrarFindNext")]
		public static extern int UnrarFindNext(IntPtr hArc,ref INDIVIDUALINFO lpSubInfo);
		[DllImport("UNRAR32", EntryPoint="UnrarGetFileName")]
		public static extern int UnrarGetFileName(IntPtr hArc,StringBuilder lpBuffer,int nsize);
		[DllImport("UNRAR32", EntryPoint="UnrarCloseArchive")]
		public static extern int UnrarCloseArchive(IntPtr hArc);
		[DllImport("UNRAR32", EntryPoint="UnrarExtractMem")]
		public static extern int UnrarExtractMem(IntPtr hWnd,string szCmdLine,byte[] szBuffer,int dwSize,ref int lpTime,IntPtr lpwAttr,ref int lpdwWriteSize);
		[DllImport("UNRAR32", EntryPoint="UnrarGetOriginalSize")]
		public static extern int UnrarGetOriginalSize(IntPtr hArc);
		[DllImport("UNRAR32", EntryPoint="UnrarGetWriteTime")]
		public static extern int UnrarGetWriteTime(IntPtr hArc);
		[DllImport("UNRAR32", EntryPoint="UnrarSetCursorMode")]
		public static extern int UnrarSetCursorMode(bool CursorMode);
		[DllImport("UNRAR32", EntryPoint = "UnrarGetVersion")]
		public static extern ushort UnrarGetVersion();
		[DllImport("UNRAR32", EntryPoint="UnrarGetRunning")]
		public static extern bool UnrarGetRunning();
		/// <summary>
		/// This returns bool, as UnlhaCheckArchive and UnZipCheckArchive do.
		/// </summary>
		[DllImport("UNRAR32", EntryPoint="UnrarCheckArchive")]
		public static extern bool UnrarCheckArchive(string szFileName, int iMode);
	}
}
