/*
 * Static helpers for an image viewer: size text formatting and parsing, a five-entry recent-path
 * list, a folder picker, file copy or move with name-collision handling, and image loading from a
 * folder or an archive. In loadPicture, a .zip path is extracted straight into a byte buffer. Any
 * other existing file is unpacked by unArcFile into a temp folder, and a folder path is joined
 * with the file name. Each route ends in toBitmap, so no image file stays open. In fileCopyMove,
 * flg picks copy (1), move (2) or copy under a new name (3), and sfnFlg picks what happens when
 * the target exists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Pjpg
{
	public class CommonMethod
	{
		public static string configFile = "pjpg.conf.xml";
		/// <summary>
		/// Regex alternatives for image extensions, each anchored to the end of the name with $ and
		/// with the dot escaped.
		/// </summary>
		public static string matchFileExt = "\\.jpg$|\\.ico$|\\.wmf$|\\.bmp$|\\.tif$|\\.tiff$|\\.png$|\\.jpeg$|\\.gif$";
		/// <summary>
		/// ファイルサイズを単位付きの表示に変換
		/// </summary>
		public static string filesSize_edit(long size)
		{
			if(size == 0) return "0 KB";
			double dSize;
			string sSize;
			string tani;
			// Thresholds are decimal but divisors are binary, so 1,000,000 bytes already shows as
			// MB: 1000000/1048576 gives "0.95 MB".
			if(size < 1000000){dSize = (double)size/1024; tani = " KB";}
			else if(size < 1000000000){dSize = (double)size/1048576; tani = " MB";}
			else {dSize = (double)size/1073741824; tani = " GB";}
			sSize = dSize.ToString("#0.00");
			// Truncates rather than rounds: 999,999 bytes gives 976.56, cut to "976.", and the
			// next line drops the dot to give "976 KB".
			if(sSize.Length > 4) sSize = sSize.Substring(0,4);
			if(sSize.Length == 4 && sSize.Substring(3,1) == ".") sSize = sSize.Substring(0,3);
			return sSize + tani;
		}

		/// <summary>
		/// Rounds up to whole KB with thousand separators: 1025 bytes gives 1 plus a remainder, so
		/// "2KB". lvItemComp parses this format back.
		/// </summary>
		public static string fileSize_edit1(long size)
		{
			long sz = size/1024;
			if(size%1024 > 0) sz++;
			return sz.ToString("#,##0") + "KB";
		}

		/// <summary>
		/// 単位付きのファイルサイズ表示を数値に変換
		/// </summary>
		public static long filesSize_rev(string fileSize)
		{
			// Stays 0 when no unit is found; IndexOf > 0 needs at least one character before the
			// unit. "2,048 KB" becomes 2048*1024 = 2097152.
			long fSize = 0;
			fileSize = fileSize.Replace(",", "");
			if(fileSize.IndexOf("KB") > 0)
			{
				fSize = Convert.ToInt64(fileSize.Replace("KB", "").Trim()) * 1024;
			}
			else if(fileSize.IndexOf("MB") > 0)
			{
				fSize = Convert.ToInt64(fileSize.Replace("MB", "").Trim()) * 1024 * 1024;
			}
			else if(fileSize.IndexOf("GB") > 0)
			{
				fSize = Convert.ToInt64(fileSize.Replace("GB", "").Trim()) * 1024 * 1024 * 1024;
			}
			return fSize;
		}
		public static void saveHistory(ArrayList al, string path)
		{
			// Moves an existing entry to the front instead of duplicating it, then keeps at most
			// five entries.
			int i = al.IndexOf(path);
			if(i >= 0) al.RemoveAt(i);
			al.Insert(0, path);
			if(al.Count > 5) al.RemoveAt(5);
		}

		/// <summary>
		/// Name/value pair for combo items; the property names must match the DisplayMember and
		/// ValueMember strings in setMouseCombo.
		/// </summary>
		public class DataList
		{
			private string lstName;
			private string lstValue;
			public DataList(string lstName,string lstValue)
			{
				this.lstName = lstName;
				this.lstValue = lstValue;
			}
			public string LstName
			{
				get{return lstName;}
			}
			public string LstValue
			{
				get{return lstValue;}
			}
		}
		/// <summary>
		/// フォルダの指定画面を表示
		/// </summary>
		public static string getFolderBrowserPath(string comment)
		{
			// Returns an empty string when the dialog is cancelled.
			string path = "";
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			dlg.Description = comment;

			if(dlg.ShowDialog() == DialogResult.OK) path = dlg.SelectedPath;
			return path;
		}

		public static void fileCopyMove(string srcDir, string dstDir, string fName, int flg, int sfnFlg)
		{
			// The directories are concatenated directly, so they must already end with a separator
			// (see chk_Sep). A missing source returns silently.
			string from = srcDir + fName;
			if(!File.Exists(from)) return;
			string to;
			FileInfo srcInfo;
			FileInfo dstInfo;

			if(flg == 3)
			{//コピー処理
				// Tries the copy-prefixed name first, then numbered variants from 2 upward until a
				// free name is found.
				to = dstDir + "コピー ～ " + fName;
				for(int n = 2; File.Exists(to); n++)
				{
					to = dstDir + "コピー (" + n.ToString() + ") ～ " + fName;
				}
				File.Copy(from, to, true);
				return;
			}
			//上書き確認用に
			to = dstDir + fName;
			//ファイルコピーと移動で同じファイルが存在する場合の処理
			if(sfnFlg != 1 && File.Exists(to))
			{
				// 0 asks the user, showing both sizes and dates, and No cancels; 2 renames; 1 or
				// any other value overwrites.
				if(sfnFlg == 0)
				{
					//「はい」か　OK(false=はい)
					srcInfo =  new FileInfo(from);
					dstInfo =  new FileInfo(to);
					if(MessageBox.Show("このフォルダにはすでに " + fName + " ファイルが存在します。\n\n現在のファイル\n\tサイズ:" + filesSize_edit(dstInfo.Length) + "  更新日時:" + dstInfo.LastWriteTime + "\n\nに次の新しいファイルを上書きしますか？\n\tサイズ:" + filesSize_edit(srcInfo.Length) + "  更新日時:" + srcInfo.LastWriteTime,"上書きの確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return ;
					}
				}
				else if(sfnFlg == 2)
				{//名前を変更して保存
					dstInfo =  new FileInfo(to);
					string ext = dstInfo.Extension;
					// "a.jpg" becomes "a (2).jpg", then "a (3).jpg", and so on.
					string filename = to.Substring(0, to.Length - ext.Length);
					for(int n = 2; true ;n++)
					{
						to = filename + " (" + n.ToString() + ")" + ext;
						if(!File.Exists(to)) break;
					}
				}
			}
			// Any flg other than 1 or 2 does nothing here.
			if(flg == 1)
			{//コピー処理
				File.Copy(from, to, true);
			}
			else if(flg == 2)
			{//ファイルの移動(＝削除)
				// A file moved into the folder it is in stays as it is. Otherwise File.Move throws if
				// the target exists, so any kept target is removed first.
				if(Path.GetFullPath(to) == Path.GetFullPath(from)) return;
				if(File.Exists(to)) File.Delete(to);
				File.Move(from, to);
			}
		}
		public static String unArcFile(string path, string file)
		{
			FileInfo info = new FileInfo(path);
			// Each archive gets its own temp folder, named by its folder's hash and its name. A file
			// already extracted there is returned without unpacking again.
			string dir = Path.GetTempPath() + "Pjpg" + Path.DirectorySeparatorChar + info.DirectoryName.GetHashCode().ToString("x8") + Path.DirectorySeparatorChar + info.Name;
			string afile = dir + Path.DirectorySeparatorChar + file;
			if(File.Exists(afile)) return afile;

			if(info.Exists)
			{
				try
				{
					System.Text.StringBuilder buff = new System.Text.StringBuilder(256);
					Directory.CreateDirectory(dir);
					switch(info.Extension.ToLower())
					{
						case ".lzh":
							// LZH extraction is refused (null) while the library reports it is
							// already running; any nonzero return is treated as failure.
							if(!ArchiveApi.UnlhaGetRunning())
							{
								string arcCmd = "x -c -f1 -n -r0 \"" + path + "\" \"" + dir + "\\\" \"" + file + @"""";
								ArchiveApi.UnlhaSetCursorMode(false);
								if(ArchiveApi.Unlha(IntPtr.Zero, arcCmd, buff, 256) != 0) return null;
							}
							else
							{
								return null;
							}
							break;
						case ".rar":
							string arcCmd1 = "-x -o -q \"" + path + "\" \"" + dir + "\\\" \"" + file + @"""";
							if(ArchiveApi.Unrar(IntPtr.Zero, arcCmd1, buff, 256) != 0) return null;
							break;
						// Other extensions, a missing archive or any exception give null, which
						// loadPicture treats as no image.
						default:
							return null;
					}
				}
				catch
				{
					return null;
				}
			}
			else
			{
				return null;
			}
			// Existence is not checked after extraction; loadPicture checks it.
			return afile;
		}

		/// <summary>
		/// パスの末尾に区切り文字を１つだけ付ける
		/// </summary>
		public static string chk_Sep(string path)
		{
			// "C:\a\\" and "C:\a" both become "C:\a\".
			return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// フォルダまたは圧縮ファイル内の画像を読み込む。sizeは一覧のサイズ（バイト）
		/// </summary>
		public static LoadedPicture loadPicture(string path, string file, int size)
		{
			// Returned unfilled whenever nothing can be loaded.
			LoadedPicture lp = new LoadedPicture();
			string fPath = chk_Sep(path) + file;
			FileInfo info = new FileInfo(path);
			if(info.Exists)
			{
				//--- 圧縮ファイルの場合 ---
				if(info.Extension.ToLower() == ".zip")
				{
					// The buffer is sized from the listed size; wSize receives the count actually
					// written, and 0 or less means nothing was extracted.
					byte[] buff = new byte[size];
					int time = 0;
					int wSize = 0;
					string cmdLine = ArchiveApi.replaceZipCmdLine("\"" + path + "\" \"" + file + "\"");
					ArchiveApi.UnZipExtractMem(IntPtr.Zero, cmdLine, buff, size, ref time, IntPtr.Zero, ref wSize);
					if(wSize <= 0) return lp;
					lp.fSize = wSize;
					lp.bmp = toBitmap(new MemoryStream(buff, 0, wSize));
					return lp;
				}
				fPath = unArcFile(path, file);
			}
			// Covers null from unArcFile and a missing folder file.
			if(fPath == null || !File.Exists(fPath)) return lp;

			//--- ファイルをロックしないようにメモリに読み込む ---
			byte[] data = File.ReadAllBytes(fPath);
			lp.fSize = data.Length;
			lp.bmp = toBitmap(new MemoryStream(data));
			return lp;
		}

		/// <summary>
		/// Image.FromStream needs its stream for the image's lifetime, so the pixels are copied
		/// into a new Bitmap before both are disposed.
		/// </summary>
		private static Bitmap toBitmap(MemoryStream ms)
		{
			using(ms)
			using(Image img = Image.FromStream(ms))
			{
				return new Bitmap(img);
			}
		}

		public static void setMouseCombo(System.Windows.Forms.ComboBox cb)
		{
			ArrayList lst = new ArrayList();
			// Values "0" to "3" are the codes held in ConfigForm's viewer_mos_* fields.
			lst.Add(new DataList("","0"));
			lst.Add(new DataList("次の画像を表示","1"));
			lst.Add(new DataList("前の画像を表示","2"));
			lst.Add(new DataList("コンテキストメニューの表示","3"));

			cb.DataSource=lst;
			cb.DisplayMember="LstName";
			cb.ValueMember="LstValue";
		}
	}
}
