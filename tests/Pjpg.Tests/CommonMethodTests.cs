/*
 * Unit checks of the size text helpers, the history list, the lvItemComp list comparer, and two
 * file operations run in unique temporary folders.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Pjpg;
using Xunit;

namespace Pjpg.Tests
{
	public class CommonMethodTests
	{
		[Fact]
		public void Size_texts_for_the_list_status_bar_and_back()
		{
			Assert.Equal("0KB", CommonMethod.fileSize_edit1(0));
			Assert.Equal("1KB", CommonMethod.fileSize_edit1(1024));
			// 1025 bytes is just over 1 KB and is shown as 2KB, so this format rounds up to whole
			// kilobytes.
			Assert.Equal("2KB", CommonMethod.fileSize_edit1(1025));
			Assert.Equal("1,234KB", CommonMethod.fileSize_edit1(1234 * 1024));

			Assert.Equal("0 KB", CommonMethod.filesSize_edit(0));
			// 999999 bytes is 976.6 KB and is expected as "976 KB". 10000 bytes is 9.766 KB and is
			// expected as "9.77 KB". 1500000 bytes is 1.431 MB and is expected as "1.43 MB".
			Assert.Equal("976 KB", CommonMethod.filesSize_edit(999999));
			Assert.Equal("1.43 MB", CommonMethod.filesSize_edit(1500000));
			Assert.Equal("9.77 KB", CommonMethod.filesSize_edit(10000));

			Assert.Equal(1234L * 1024, CommonMethod.filesSize_rev("1,234KB"));
			Assert.Equal(3L * 1024 * 1024, CommonMethod.filesSize_rev("3 MB"));
			// Text without a KB or MB unit parses to 0.
			Assert.Equal(0L, CommonMethod.filesSize_rev("12"));
		}

		[Fact]
		public void History_keeps_five_newest_first_without_duplicates()
		{
			ArrayList al = new ArrayList();
			// After a to f the list is f e d c b, because a falls off past five entries. Adding c
			// again moves it to the front, giving c f e d b.
			foreach(string s in new[] { "a", "b", "c", "d", "e", "f", "c" })
			{
				CommonMethod.saveHistory(al, s);
			}
			Assert.Equal(new ArrayList { "c", "f", "e", "d", "b" }, al);
		}

		[Fact]
		public void List_order_by_name_size_and_date()
		{
			// The columns are name, size and date. The size column holds text with a thousands
			// separator.
			ListViewItem a = new ListViewItem(new[] { "a.jpg", "1,200KB", "2024/01/02 10:00" });
			ListViewItem b = new ListViewItem(new[] { "b.jpg", "30KB", "2023/05/01 09:00" });
			lvItemComp comp = new lvItemComp();
			Assert.True(comp.Compare(a, b) < 0);
			// Switching to column 1 compares sizes as numbers, so 1,200KB sorts after 30KB. A text
			// comparison would put "1" before "3".
			comp.Column = 1;
			Assert.True(comp.Compare(a, b) > 0);
			// Setting the same column again reverses the direction.
			comp.Column = 1;
			Assert.True(comp.Compare(a, b) < 0);
			// The direction stays reversed when switching columns, so the later date of a sorts it
			// first.
			comp.Column = 2;
			Assert.True(comp.Compare(a, b) < 0);
			// SortOrder.None makes every pair compare equal.
			Assert.Equal(0, new lvItemComp(0, SortOrder.None).Compare(a, b));
		}

		[Fact]
		public void fileCopyMove_into_the_folder_it_is_in_keeps_the_file()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pjpg-move-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			try
			{
				File.WriteAllText(dir + "a.jpg", "x");
				// The source and destination folders are the same.
				CommonMethod.fileCopyMove(dir, dir, "a.jpg", 2, 1);
				Assert.Equal("x", File.ReadAllText(dir + "a.jpg"));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void loadPicture_reads_a_folder_picture_without_locking_it()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pjpg-load-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string file = Path.Combine(dir, "p.png");
				using(Bitmap b = new Bitmap(30, 20))
				{
					b.Save(file, ImageFormat.Png);
				}
				// The folder is passed with a trailing separator here and without one further
				// down; both forms are accepted.
				LoadedPicture lp = CommonMethod.loadPicture(dir + Path.DirectorySeparatorChar, "p.png", 1024);
				Assert.Equal(new Size(30, 20), lp.bmp.Size);
				// fSize is the real file length, not the 1024 passed in.
				Assert.Equal(new FileInfo(file).Length, lp.fSize);
				// The delete only succeeds if loadPicture released the file.
				File.Delete(file);

				Assert.Null(CommonMethod.loadPicture(dir, "gone.png", 1024).bmp);
				File.WriteAllText(Path.Combine(dir, "bad.jpg"), "not a picture");
				Assert.ThrowsAny<Exception>(() => CommonMethod.loadPicture(dir, "bad.jpg", 1024));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
