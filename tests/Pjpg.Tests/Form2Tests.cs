/*
 * ViewerPictures is a fixture shared by the class that creates three folders: d1 with five PNGs
 * (a3 landscape) and a text file, d2 with only a text file, and d3 with a PNG and a JPEG. open()
 * shows a 400x300 Form2 over those folders, with a ConfigForm whose viewer_conf[1] a test can
 * adjust. screen() reduces the viewer state to the folder index and the names shown. The tests
 * cover listing, one- and two-page paging, the behaviour at folder ends, key commands and the
 * fitSize arithmetic.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pjpg;
using Xunit;

namespace Pjpg.Tests
{
	/// <summary>
	/// d1: a0..a4 (a3 landscape) and a text file, d2: no pictures, d3: b0, b1.
	/// </summary>
	public class ViewerPictures : IDisposable
	{
		public string root = Path.Combine(Path.GetTempPath(), "pjpg_f2_" + Guid.NewGuid().ToString("N"));
		public string d1, d2, d3;

		public ViewerPictures()
		{
			d1 = Path.Combine(root, "d1");
			d2 = Path.Combine(root, "d2");
			d3 = Path.Combine(root, "d3");
			foreach(string d in new string[] { d1, d2, d3 }) Directory.CreateDirectory(d);
			// Written out of order: the viewer must list them by name.
			foreach(int i in new int[] { 4, 2, 0, 3, 1 }) save(d1, "a" + i + ".png", i == 3 ? 60 : 30, i == 3 ? 20 : 40);
			File.WriteAllText(Path.Combine(d1, "notes.txt"), "x");
			File.WriteAllText(Path.Combine(d2, "notes.txt"), "x");
			save(d3, "b0.png", 30, 40);
			save(d3, "b1.jpg", 30, 40);
		}

		private static void save(string dir, string name, int w, int h)
		{
			using(Bitmap b = new Bitmap(w, h))
			{
				b.Save(Path.Combine(dir, name), name.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
			}
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}
	}

	[Collection("WinForms")]
	public class Form2Tests : IClassFixture<ViewerPictures>
	{
		private ViewerPictures p;

		public Form2Tests(ViewerPictures p)
		{
			this.p = p;
		}

		/// <summary>
		/// The set callback runs after the defaults, so a test can override fit_int_Size or any
		/// other field.
		/// </summary>
		private Form2 open(string first, int lCnt, Action<ConfigForm.ViewerConfig> set)
		{
			ConfigForm cf = new ConfigForm();
			cf.viewer_form_Width = 400;
			cf.viewer_form_Height = 300;
			ConfigForm.ViewerConfig vc = cf.viewer_conf[1];
			vc.fit_int_Size = 0;
			if(set != null) set(vc);
			Form2 f = new Form2(1);
			f.DirJ = new string[] { p.d1, p.d2, p.d3 };
			f.FirstFolder = first;
			f.lCnt = lCnt;
			f.config = cf;
			f.Show();
			Application.DoEvents();
			return f;
		}

		private static object call(Form2 f, string name, params object[] args)
		{
			// Static is included so static helpers such as keyMatch and fitSize can be invoked
			// with a null target.
			MethodInfo m = typeof(Form2).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			return m.Invoke(f, args);
		}

		private static T field<T>(Form2 f, string name)
		{
			return (T)typeof(Form2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		/// <summary>
		/// "folCnt:first shown[,second shown]", or "closed".
		/// </summary>
		private static string screen(Form2 f)
		{
			if(f.IsDisposed) return "closed";
			// lCnt points just past the pictures on screen. For example, starting at index 1 with
			// one page shows a1 with lCnt 2 and nCnt 1, giving s = 1.
			int s = f.lCnt - f.nCnt;
			string r = f.folCnt + ":" + f.alFile[s];
			if(f.nCnt == 2) r += "," + f.alFile[s + 1];
			return r;
		}

		private static string steps(Form2 f, params string[] moves)
		{
			string r = screen(f);
			foreach(string m in moves)
			{
				call(f, m);
				r += " " + screen(f);
			}
			return r;
		}

		[Fact]
		public void Start_lists_the_folder_by_name_and_finds_FirstFolder()
		{
			using(Form2 f = open(p.d1, 1, null))
			{
				Assert.Equal(new object[] { "a0.png", "a1.png", "a2.png", "a3.png", "a4.png" }, f.alFile.ToArray());
				Assert.Equal(new FileInfo(Path.Combine(p.d1, "a3.png")).Length, Convert.ToInt64(f.arcFileSize[3]));
				Assert.Equal("0:a1.png", screen(f));
				Assert.Equal(2, f.lCnt);
			}
			// A folder without pictures goes on to the next entry; a start index past the end starts at 0.
			using(Form2 f = open(p.d2, 7, vc => { vc.opt_bol_Title = false; vc.sld_bol_Auto = true; vc.sld_dec_Timer = 2m; }))
			{
				Assert.Equal("2:b0.png", screen(f));
				// With the title off, the window covers exactly the configured 400x300 from the
				// origin.
				Assert.Equal(new Rectangle(0, 0, 400, 300), f.Bounds);
				Timer t = field<Timer>(f, "timer1");
				Assert.True(t.Enabled);
				// A 2-second slideshow interval becomes 2000 ms.
				Assert.Equal(2000, t.Interval);
			}
			// A list handed in by the caller is kept in its order.
			ConfigForm cf = new ConfigForm();
			using(Form2 f = new Form2(0))
			{
				f.DirJ = new string[] { p.d3 };
				f.FirstFolder = p.d3;
				// Because the list is filled before Show, b1.jpg stays first.
				f.alFile.AddRange(new string[] { "b1.jpg", "b0.png" });
				f.arcFileSize.AddRange(new long[] { 0, 0 });
				f.config = cf;
				f.Show();
				Assert.Equal("0:b1.jpg", screen(f));
			}
		}

		[Fact]
		public void One_page_moves_by_screen_and_by_picture()
		{
			using(Form2 f = open(p.d1, 0, null))
			{
				// One page: a0, nextScreen a1, next1 a2, prevScreen a1, prev1 a0.
				Assert.Equal("0:a0.png 0:a1.png 0:a2.png 0:a1.png 0:a0.png", steps(f, "nextScreen", "next1", "prevScreen", "prev1"));
				Assert.Equal(1, f.nCnt);
				Assert.Equal(1, f.lCnt);
			}
		}

		[Fact]
		public void Two_pages_pair_forwards_and_backwards_and_landscape_stands_alone()
		{
			using(Form2 f = open(p.d1, 0, vc => vc.w2p_bol_2p = true))
			{
				// Two pages: nextScreen moves by two and next1 by one, so a0,a1 goes to a2,a3 and
				// then a3,a4. prevScreen gives a1,a2 and prev1 gives a0,a1.
				Assert.Equal("0:a0.png,a1.png 0:a2.png,a3.png 0:a3.png,a4.png 0:a1.png,a2.png 0:a0.png,a1.png",
					steps(f, "nextScreen", "next1", "prevScreen", "prev1"));
				Assert.Equal(2, f.nCnt);
				Assert.Equal(2, f.lCnt);
				// showTop(false) jumps to the last screen, a3,a4, leaving lCnt at 5.
				call(f, "showTop", false);
				Assert.Equal("0:a3.png,a4.png", screen(f));
				Assert.Equal(5, f.lCnt);
			}
			using(Form2 f = open(p.d1, 2, vc => { vc.w2p_bol_2p = true; vc.w2p_bol_yoko = true; }))
			{
				// With w2p_bol_yoko on, a2 cannot pair with the landscape a3, so a2, a3 and a4
				// each stand alone. Going back pairs a1,a2 and leaves a0 alone.
				Assert.Equal("0:a2.png 0:a3.png 0:a4.png 0:a3.png 0:a1.png,a2.png 0:a0.png",
					steps(f, "nextScreen", "nextScreen", "prevScreen", "prevScreen", "prevScreen"));
			}
		}

		[Theory]
		[InlineData(0, true)]
		[InlineData(1, false)]
		public void Two_pages_open_right_to_left_or_left_to_right(int hiraki, bool firstOnRight)
		{
			using(Form2 f = open(p.d1, 0, vc => { vc.w2p_bol_2p = true; vc.w2p_int_hiraki = hiraki; vc.sld_bol_Center = true; }))
			{
				PictureBox pb1 = field<PictureBox>(f, "pbView1");
				PictureBox pb2 = field<PictureBox>(f, "pbView2");
				Assert.True(pb2.Visible);
				Assert.Equal(firstOnRight, pb1.Left > pb2.Left);
				// The pages touch.
				Assert.Equal(Math.Min(pb1.Right, pb2.Right), Math.Max(pb1.Left, pb2.Left));
			}
		}

		[Theory]
		[InlineData(0, "2:b0.png", "0:a0.png")]
		[InlineData(1, "closed", "closed")]
		[InlineData(2, "0:a0.png", "0:a4.png")]
		public void At_the_last_and_first_picture_fol_int_Last_decides(int last, string afterLast, string beforeFirst)
		{
			using(Form2 f = open(p.d1, 4, vc => vc.fol_int_Last = last))
			{
				call(f, "nextScreen");
				Assert.Equal(afterLast, screen(f));
			}
			using(Form2 f = open(p.d1, 0, vc => vc.fol_int_Last = last))
			{
				call(f, "prev1");
				Assert.Equal(beforeFirst, screen(f));
			}
		}

		[Fact]
		public void Going_back_a_folder_shows_its_last_screen_and_the_state_names_it()
		{
			using(Form2 f = open(p.d3, 0, vc => vc.w2p_bol_2p = true))
			{
				Assert.Equal("2:b0.png,b1.jpg", screen(f));
				// Going back from d3 skips d2 and shows d1's last screen, a3,a4. lCnt 5 minus nCnt
				// 2 gives index 3, which is a3.
				call(f, "prevScreen");
				f.Close();
				Assert.Equal(0, f.folCnt);
				Assert.Equal(5, f.lCnt);
				Assert.Equal(2, f.nCnt);
				Assert.Equal("a3.png", f.alFile[f.lCnt - f.nCnt]);
				Assert.Equal(p.d1, f.DirJ[f.folCnt]);
			}
		}

		[Fact]
		public void Keys_match_their_text_and_do_their_command()
		{
			// The modifiers must match exactly: "Enter" does not match Shift+Enter, and empty text
			// matches no key.
			Assert.True((bool)call(null, "keyMatch", "Shift+Enter", Keys.Shift | Keys.Enter));
			Assert.True((bool)call(null, "keyMatch", "Shift+D1", Keys.Shift | Keys.D1));
			Assert.False((bool)call(null, "keyMatch", "Enter", Keys.Shift | Keys.Enter));
			Assert.False((bool)call(null, "keyMatch", "", Keys.A));

			using(Form2 f = open(p.d1, 0, vc => { vc.fit_int_Size = 4; vc.sld_dec_Timer = 1.5m; }))
			{
				ConfigForm.ViewerConfig vc = f.config.viewer_conf[1];
				// doKey returns true for a handled key; Right advances one screen.
				Assert.True((bool)call(f, "doKey", Keys.Right));
				Assert.Equal("0:a1.png", screen(f));
				// Twelve Down presses leave the magnification at 0.1.
				for(int i = 0; i < 12; i++) call(f, "doKey", Keys.Down);
				Assert.Equal(0.1m, vc.fit_dec_bai);
				// Three Shift+Down presses take the slideshow interval from 1.5 to 0.5 seconds.
				for(int i = 0; i < 3; i++) call(f, "doKey", Keys.Shift | Keys.Down);
				Assert.Equal(0.5m, vc.sld_dec_Timer);
				// Shift+2 selects fit mode 1.
				call(f, "doKey", Keys.Shift | Keys.D2);
				Assert.Equal(1, vc.fit_int_Size);
				// Turning two pages on redraws from a1, paired with a2.
				call(f, "doKey", Keys.Shift | Keys.P);
				Assert.True(vc.w2p_bol_2p);
				Assert.Equal("0:a1.png,a2.png", screen(f));

				// Shift+Enter runs the slideshow backwards.
				call(f, "doKey", Keys.Shift | Keys.Enter);
				// A backward tick goes from a1,a2 to a0.
				call(f, "timer1_Tick", null, EventArgs.Empty);
				Assert.Equal("0:a0.png", screen(f));
				call(f, "doKey", Keys.Shift | Keys.Enter);
				Assert.False(field<Timer>(f, "timer1").Enabled);

				// An unbound key returns false; Escape closes the viewer.
				Assert.False((bool)call(f, "doKey", Keys.F9));
				call(f, "doKey", Keys.Escape);
				Assert.True(f.IsDisposed);
			}
		}

		[Theory]
		[InlineData(0, false, 200, 100, 200, 100)]
		[InlineData(0, true, 200, 100, 400, 200)]
		[InlineData(0, false, 800, 400, 400, 200)]
		[InlineData(1, true, 200, 100, 800, 400)]
		[InlineData(1, false, 200, 800, 100, 400)]
		[InlineData(2, true, 100, 200, 400, 800)]
		[InlineData(3, true, 200, 100, 800, 400)]
		[InlineData(3, false, 800, 1600, 400, 800)]
		[InlineData(4, false, 200, 100, 300, 150)]
		public void Each_fit_mode_gives_its_size_in_a_400_square(int mode, bool smallFit, int w, int h, int ew, int eh)
		{
			// Arguments are fit mode, magnification 1.5, the smallFit flag, picture size and a
			// 400x400 area. Mode 0 only shrinks unless smallFit is set: 800x400 becomes 400x200.
			// Mode 1 fills the height (200x100 becomes 800x400), mode 2 the width (100x200 becomes
			// 400x800), and mode 3 the shorter side (800x1600 becomes 400x800). Mode 4 applies the
			// 1.5 magnification, so 200x100 becomes 300x150.
			Size s = (Size)call(null, "fitSize", mode, 1.5m, smallFit, new Size(w, h), new Size(400, 400));
			Assert.Equal(new Size(ew, eh), s);
		}
	}
}
