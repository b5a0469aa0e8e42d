using System;
using System.Runtime.InteropServices;

namespace Pjpg
{
	public class Shell
	{
		/// <summary>
		/// ushort because fFlags in the Win32 structure is a 16-bit WORD.
		/// </summary>
		[Flags, Serializable]
		public enum FOFlags : ushort
		{
			FOF_MULTIDESTFILES = 0x0001,
			FOF_CONFIRMMOUSE = 0x0002,
			FOF_SILENT = 0x0004,  // don't create progress/report
			FOF_RENAMEONCOLLISION = 0x0008,
			FOF_NOCONFIRMATION = 0x0010, // Don't prompt the user.
			FOF_WANTMAPPINGHANDLE = 0x0020, // Fill in SHFILEOPSTRUCT.hNameMappings
			// Must be freed using SHFreeNameMappings
			FOF_ALLOWUNDO = 0x0040,
			FOF_FILESONLY = 0x0080,  // on *.*, do only files
			FOF_SIMPLEPROGRESS = 0x0100,  // means don't show names of files
			FOF_NOCONFIRMMKDIR = 0x0200, // don't confirm making any needed dirs
			FOF_NOERRORUI = 0x0400, // don't put up error UI
			FOF_NOCOPYSECURITYATTRIBS = 0x0800, // don't copy NT file Security Attributes
			FOF_NORECURSION = 0x1000, // don't recurse into directories.
			FOF_NO_CONNECTED_ELEMENTS = 0x2000, // don't operate on connected elements.
			FOF_WANTNUKEWARNING = 0x4000, // during delete operation, warn if nuking instead of recycling (partially overrides FOF_NOCONFIRMATION)
			FOF_NORECURSEREPARSE = 0x8000 // treat reparse points as objects, not containers
		}
		/// <summary>
		/// Field order and Unicode layout follow the Win32 SHFILEOPSTRUCT. The shell reads pFrom
		/// and pTo as lists ending in an empty string, so each value needs a trailing "\0".
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SHFILEOPSTRUCT
		{
			public IntPtr hwnd;
			public FOFunc wFunc;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pFrom;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pTo;
			public FOFlags fFlags;
			/// <summary>
			/// A bool marshals as a 4-byte Win32 BOOL by default, matching the native field.
			/// </summary>
			public bool fAnyOperationsAborted;
			public IntPtr hNameMappings;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpszProgressTitle;
		}
		public enum FOFunc : uint
		{
			FO_MOVE = 0x0001,
			FO_COPY = 0x0002,
			FO_DELETE = 0x0003,
			FO_RENAME = 0x0004
		}
		/// <summary>
		/// Returns 0 on success. fAnyOperationsAborted reports a user cancel.
		/// </summary>
		[DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
		public static extern int SHFileOperation( ref SHFILEOPSTRUCT lpFileOp );
	}
}
