/*
 * Builds a temporary folder holding two PNGs and a text file, one PNG inside a subfolder. It packs
 * them as .zip or .lzh with the external zip and lha commands, or as a stored RAR assembled in
 * memory. It then checks that Form2.arcFileListSize lists only the pictures, with their byte
 * sizes. It also checks that CommonMethod.loadPicture decodes entries by name and returns no
 * bitmap for an entry that is absent. The finally block removes both the test folder and the
 * extraction folder named after the archive.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Pjpg;
using Xunit;

namespace Pjpg.Tests
{
	//--- 圧縮ファイル（.zip .lzh .rar）の一覧と画像の読み込み ---
	// 要 LD_LIBRARY_PATH=<repo>/stubs/build（stubs/build.sh の UNLHA32/UNZIP32/UNRAR32）
	public class ArchiveTests
	{
		/// <summary>
		/// Index i of this array pairs with data[i] throughout. The third name combines a subfolder
		/// with square brackets.
		/// </summary>
		private static readonly string[] entry = { "a.png", "note.txt", "sub/b[1].png" };

		[Theory]
		[InlineData(".zip")]
		[InlineData(".lzh")]
		[InlineData(".rar")]
		public void archive_pictures_listed_and_loaded(string ext)
		{
			string dir = Path.Combine(Path.GetTempPath(), "arct" + Guid.NewGuid().ToString("N"));
			// The archive takes the unique folder's name, so the cleanup can rebuild the path of
			// the Pjpg temp extraction folder from it.
			string arc = Path.Combine(dir, Path.GetFileName(dir) + ext);
			byte[][] data = new byte[3][];
			try
			{
				Directory.CreateDirectory(Path.Combine(dir, "sub"));
				data[0] = png(3, 2);
				data[1] = Encoding.ASCII.GetBytes("text");
				data[2] = png(5, 4);
				for(int i = 0; i < 3; i++) File.WriteAllBytes(Path.Combine(dir, entry[i]), data[i]);
				// RAR is not produced by an external command; rar() writes the bytes directly.
				if(ext == ".rar") File.WriteAllBytes(arc, rar(data));
				else run(dir, ext == ".zip" ? "zip" : "lha", (ext == ".zip" ? "-q " : "a ") + Path.GetFileName(arc) + " a.png note.txt sub/b[1].png");

				//--- 一覧：画像のみ、サイズはバイト ---
				Form2 f2 = new Form2(3);
				f2.arcFileListSize(arc);
				// note.txt is left out, and the pictures keep archive order with '/' separators.
				Assert.Equal(new object[] { "a.png", "sub/b[1].png" }, f2.alFile.ToArray());
				// Sizes come back boxed as long, so the expected values are cast to match.
				Assert.Equal(new object[] { (long)data[0].Length, (long)data[2].Length }, f2.arcFileSize.ToArray());

				//--- 読み込み（zip はメモリへ、lzh/rar は一時フォルダへ展開） ---
				LoadedPicture lp = CommonMethod.loadPicture(arc, "sub/b[1].png", data[2].Length);
				Assert.Equal(new Size(5, 4), lp.bmp.Size);
				Assert.Equal(data[2].Length, lp.fSize);
				Assert.Equal(new Size(3, 2), CommonMethod.loadPicture(arc, "a.png", data[0].Length).bmp.Size);

				//--- 無いエントリは bmp なし ---
				Assert.Null(CommonMethod.loadPicture(arc, "none.png", 10).bmp);
			}
			finally
			{
				Directory.Delete(dir, true);
				// The lzh and rar reads may extract to %TEMP%\Pjpg\<archive file name>, so that
				// folder is removed when it exists.
				string tmp = Path.Combine(Path.GetTempPath(), "Pjpg", Path.GetFileName(arc));
				if(Directory.Exists(tmp)) Directory.Delete(tmp, true);
			}
		}

		/// <summary>
		/// Encodes a blank bitmap of the given size as PNG bytes.
		/// </summary>
		private static byte[] png(int w, int h)
		{
			using(Bitmap b = new Bitmap(w, h))
			using(MemoryStream m = new MemoryStream())
			{
				b.Save(m, ImageFormat.Png);
				return m.ToArray();
			}
		}

		private static void run(string dir, string cmd, string args)
		{
			ProcessStartInfo si = new ProcessStartInfo(cmd, args);
			si.WorkingDirectory = dir;
			si.UseShellExecute = false;
			si.RedirectStandardOutput = true;
			using(Process p = Process.Start(si))
			{
				// Standard output is drained before WaitForExit so a full pipe cannot stall the
				// child process. Any exit code other than 0 fails the test.
				p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
			}
		}

		//--- 無圧縮（store）の RAR 1.5-4.x 形式を組み立てる。名前の区切りは '\' ---
		private static byte[] rar(byte[][] data)
		{
			// Layout: the 7-byte marker, an archive header (type 0x73) with six zero bytes, then a
			// file header (type 0x74) followed by the raw data for each entry, and finally an end
			// block (type 0x7B).
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			w.Write(new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07, 0x00 });
			block(w, 0x73, 0, new byte[6]);
			for(int i = 0; i < 3; i++)
			{
				// Names are stored with '\', yet the listing asserts expect '/'.
				byte[] name = Encoding.ASCII.GetBytes(entry[i].Replace('/', '\\'));
				MemoryStream hm = new MemoryStream();
				BinaryWriter h = new BinaryWriter(hm);
				// Stored data is not compressed, so the packed and unpacked sizes are equal.
				h.Write(data[i].Length);		//PACK_SIZE
				h.Write(data[i].Length);		//UNP_SIZE
				h.Write((byte)0);				//HOST_OS MS-DOS
				h.Write(crc(data[i]));
				// MS-DOS date/time: year minus 1980 in bits 25-31, month in 21-24, day in 16-20,
				// hour in 11-15, minute in 5-10, and seconds/2 in 0-4.
				h.Write((40 << 25) | (1 << 21) | (2 << 16) | (3 << 11) | (4 << 5));	//2020/01/02 03:04
				h.Write((byte)20);				//UNP_VER
				h.Write((byte)0x30);			//METHOD store
				h.Write((ushort)name.Length);
				h.Write(0x20);					//ATTR archive
				h.Write(name);
				// Flag 0x8000 marks a header that is followed by a data area, whose length is the
				// PACK_SIZE written above.
				block(w, 0x74, 0x8000, hm.ToArray());
				w.Write(data[i]);
			}
			block(w, 0x7B, 0x4000, new byte[0]);
			return m.ToArray();
		}

		/// <summary>
		/// The size field counts the 7 fixed bytes (CRC 2, type 1, flags 2, size 2) plus rest, so
		/// the archive header's 6 bytes give 13. The header CRC is the low 16 bits of the CRC-32
		/// over every byte after the CRC field.
		/// </summary>
		private static void block(BinaryWriter w, byte type, ushort flags, byte[] rest)
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter h = new BinaryWriter(m);
			h.Write(type);
			h.Write(flags);
			h.Write((ushort)(rest.Length + 7));
			h.Write(rest);
			w.Write((ushort)crc(m.ToArray()));
			w.Write(m.ToArray());
		}

		/// <summary>
		/// Reflected CRC-32 with polynomial 0xEDB88320: the register starts as all ones and the
		/// result is inverted.
		/// </summary>
		private static uint crc(byte[] b)
		{
			uint c = 0xFFFFFFFF;
			foreach(byte x in b)
			{
				c ^= x;
				// -(int)(c & 1) is 0 or all ones, so the polynomial is XORed in only when the low
				// bit was set, without a branch.
				for(int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320 & (uint)-(int)(c & 1));
			}
			return ~c;
		}
	}
}
