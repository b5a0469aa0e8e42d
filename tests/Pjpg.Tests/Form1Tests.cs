/*
 * MainWindow creates a uniquely named folder of three pictures, a text file and sub/deep, by
 * default under My Documents. It deletes the saved settings file, so Form1 starts from its
 * defaults, and then shows a new Form1. Get, Set and Call reach Form1's private fields and
 * handlers by reflection, and Go moves to a folder by sending bookmark_Click a menu item with
 * bookmark-style text. Each test drives menu items and handlers through these helpers and checks
 * the tree, the list, the status bar, the files on disk and the ConfigForm state. Parallel runs
 * are disabled because the tests share the settings file, the registry and the forms.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pjpg;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pjpg.Tests
{
	/// <summary>
	/// Form1 shown for real, with a folder of pictures under My Documents, driven through its own
	/// handlers by reflection.
	/// </summary>
	public sealed class MainWindow : IDisposable
	{
		public static readonly char Sep = Path.DirectorySeparatorChar;
		public readonly string Dir;
		public Form1 F;

		public MainWindow() : this(Environment.GetFolderPath(Environment.SpecialFolder.Personal))
		{
		}

		/// <summary>root outside the home folder is reached only through My Computer.</summary>
		public MainWindow(string root)
		{
			// Makes sure the desktop folder exists before any Form1 is shown.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			// Removing the settings file keeps each test from inheriting the previous one's
			// settings.
			File.Delete(Path.Combine(Application.StartupPath, CommonMethod.configFile));
			Dir = Path.Combine(root, "pjpg-test-" + Guid.NewGuid().ToString("N"));
			// The pictures are written out of name order; the list is expected sorted by name.
			Picture(Path.Combine(Dir, "b.jpg"), 800, 600, ImageFormat.Jpeg);
			Picture(Path.Combine(Dir, "a.bmp"), 100, 100, ImageFormat.Bmp);
			Picture(Path.Combine(Dir, "c.png"), 40, 40, ImageFormat.Png);
			File.WriteAllText(Path.Combine(Dir, "note.txt"), "x");
			Directory.CreateDirectory(Path.Combine(Dir, "sub", "deep"));
			Open();
		}

		public static void Picture(string path, int w, int h, ImageFormat format)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using(Bitmap b = new Bitmap(w, h))
			{
				b.Save(path, format);
			}
		}

		/// <summary>
		/// Each call makes a fresh Form1, so a test can close one window and open another. DoEvents
		/// lets the load and show handlers finish before the asserts.
		/// </summary>
		public void Open()
		{
			F = new Form1();
			F.Show();
			Application.DoEvents();
		}

		/// <summary>
		/// Only non-public instance fields are found; a wrong name makes GetField return null and
		/// the call fail.
		/// </summary>
		public T Get<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(F);
		}

		public void Set(string name, object value)
		{
			typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(F, value);
		}

		/// <summary>
		/// Unwraps TargetInvocationException so an exception thrown inside a handler surfaces as
		/// its own type.
		/// </summary>
		public object Call(string name, params object[] args)
		{
			try
			{
				return typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(F, args);
			}
			catch(TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// Every menu item goes through the single MenuItem_Click handler, with the item as sender.
		/// </summary>
		public void Menu(string item)
		{
			Call("MenuItem_Click", Get<MenuItem>(item), EventArgs.Empty);
		}

		public TreeView Tree { get { return Get<TreeView>("treeView1"); } }
		public ListView List { get { return Get<ListView>("listView1"); } }

		/// <summary>Moves the tree and list to a folder and file as a bookmark does.</summary>
		public void Go(string folder, string file)
		{
			// Bookmark text is "file : folder"; an empty file name selects the folder alone.
			MenuItem mi = new MenuItem(file + " : " + folder);
			Call("bookmark_Click", mi, EventArgs.Empty);
		}

		public string[] Names()
		{
			ArrayList names = new ArrayList();
			foreach(ListViewItem li in List.Items)
			{
				names.Add(li.Text);
			}
			return (string[])names.ToArray(typeof(string));
		}

		public TreeNode Node(string path)
		{
			Go(path, "");
			return Tree.SelectedNode;
		}

		public void Dispose()
		{
			F.Dispose();
			Directory.Delete(Dir, true);
		}
	}

	public class Form1Tests
	{
		static readonly char Sep = MainWindow.Sep;

		[Fact]
		public void Start_browse_and_preview()
		{
			using(MainWindow w = new MainWindow())
			{
				// The tree root is the desktop, whose first two children are My Documents and My
				// Computer. My Computer has at least one drive below it.
				Assert.Equal("デスクトップ", w.Tree.Nodes[0].Text);
				Assert.Equal("マイ ドキュメント", w.Tree.Nodes[0].Nodes[0].Text);
				Assert.Equal("マイ コンピュータ", w.Tree.Nodes[0].Nodes[1].Text);
				Assert.True(w.Tree.Nodes[0].Nodes[1].Nodes.Count > 0);

				w.Go(w.Dir, "b.jpg");
				// Tree node Tags hold full folder paths.
				Assert.Equal(w.Dir, w.Tree.SelectedNode.Tag);
				// note.txt is not a picture and is left out of the list.
				Assert.Equal(new[] { "a.bmp", "b.jpg", "c.png" }, w.Names());
				Assert.Equal("b.jpg", w.List.SelectedItems[0].Text);
				Assert.Matches(@"^\d+KB$", w.List.Items[0].SubItems[1].Text);
				Assert.Equal("3 file", w.Get<StatusBarPanel>("sbp4").Text.Substring(0, 6));
				Assert.NotNull(w.Get<PictureBox>("pbPV").Image);
				// The preview shows the selected b.jpg, so sbp2 reports its 800 x 600 size.
				Assert.Equal("800 x 600", w.Get<StatusBarPanel>("sbp2").Text);
				Assert.EndsWith(" KB", w.Get<StatusBarPanel>("sbp3").Text);
			}
		}

		[Fact]
		public void Exit_writes_settings_and_start_restores_them()
		{
			// The root is the temp folder, so restoring the selection must reach a path outside
			// the home folder.
			using(MainWindow w = new MainWindow(Path.GetTempPath()))
			{
				w.Go(w.Dir, "c.png");
				// Switches the main form to the preview style and turns the toolbar off. Closing
				// the form writes both settings, with the current folder and file, to the settings
				// file.
				w.Menu("mniT_MainFormPrev");
				w.Menu("mniV_Tool");
				w.F.Close();
				string conf = Path.Combine(Application.StartupPath, CommonMethod.configFile);
				Assert.True(File.Exists(conf));

				// The reopened window reads the settings file back.
				w.Open();
				ConfigForm cf = w.F.cf;
				Assert.Equal(1, cf.main_form_Style);
				Assert.False(cf.option_ToolBar);
				Assert.Equal(w.Dir, w.Tree.SelectedNode.Tag);
				Assert.Equal("c.png", w.List.SelectedItems[0].Text);
				File.Delete(conf);
			}
		}

		[Fact]
		public void Refresh_with_nothing_selected_keeps_the_preview()
		{
			using(MainWindow w = new MainWindow())
			{
				w.Go(w.Dir, "b.jpg");
				w.List.SelectedItems.Clear();
				// Refreshing with no selection keeps the same folder. Clicking the third item
				// (c.png) then updates sbp2 to its size.
				w.Menu("mniV_Koshin");
				Assert.Equal(w.Dir, w.Tree.SelectedNode.Tag);
				w.List.SelectedItems.Clear();
				w.List.Items[2].Selected = true;
				w.Call("listView1_Click", w.List, EventArgs.Empty);
				Assert.Equal("40 x 40", w.Get<StatusBarPanel>("sbp2").Text);
			}
		}

		[Fact]
		public void Columns_sort_and_reverse_on_a_second_click()
		{
			using(MainWindow w = new MainWindow())
			{
				w.Go(w.Dir, "");
				// The first click on the size column sorts ascending (c, b, a) and the second
				// click reverses it. The name column then keeps the descending direction, giving
				// c, b, a.
				w.Call("listView1_ColumnClick", w.List, new ColumnClickEventArgs(1));
				Assert.Equal(new[] { "c.png", "b.jpg", "a.bmp" }, w.Names());
				w.Call("listView1_ColumnClick", w.List, new ColumnClickEventArgs(1));
				Assert.Equal(new[] { "a.bmp", "b.jpg", "c.png" }, w.Names());
				w.Call("listView1_ColumnClick", w.List, new ColumnClickEventArgs(0));
				Assert.Equal(new[] { "c.png", "b.jpg", "a.bmp" }, w.Names());
			}
		}

		/// <summary>
		/// Polls up to 200 times at 50 ms (about 10 seconds) until the image list holds one
		/// thumbnail per item and the last item has its index. A further 200 ms with DoEvents lets
		/// any late update land, and then item i must show image i.
		/// </summary>
		static void Thumbnails(MainWindow w)
		{
			int n = w.List.Items.Count;
			for(int i = 0; i < 200 && (w.Get<ImageList>("ilTmb").Images.Count < n || w.List.Items[n - 1].ImageIndex != n - 1); i++)
			{
				Thread.Sleep(50);
				Application.DoEvents();
			}
			Thread.Sleep(200);
			Application.DoEvents();
			Assert.Equal(n, w.Get<ImageList>("ilTmb").Images.Count);
			for(int i = 0; i < n; i++)
			{
				Assert.Equal(i, w.List.Items[i].ImageIndex);
			}
		}

		[Fact]
		public void Styles_thumbnails_and_toggles()
		{
			using(MainWindow w = new MainWindow())
			{
				string many = w.Dir + Sep + "many";
				// A hundred pictures keep thumbnail drawing busy while the size and folder are
				// changed below.
				for(int i = 0; i < 100; i++)
				{
					MainWindow.Picture(many + Sep + i + ".jpg", 400, 300, ImageFormat.Jpeg);
				}
				w.Go(w.Dir, "");
				w.Menu("mniT_MainFormSmb");
				Assert.Equal(View.LargeIcon, w.List.View);
				Thumbnails(w);

				//--- 描画中にサイズや別のフォルダを選ぶ ---
				w.Go(many, "");
				Assert.Equal(many, w.Tree.SelectedNode.Tag);
				w.Menu("mniT_TmbSizeS");
				Thumbnails(w);
				w.Go(many, "");
				w.Go(w.Dir, "");
				Thumbnails(w);
				w.Menu("mniT_TmbSizeL");
				// The large thumbnail size is 250 x 250.
				Assert.Equal(new Size(250, 250), w.Get<ImageList>("ilTmb").ImageSize);
				Thumbnails(w);

				w.Menu("mniT_MainFormPrev");
				Assert.Equal(View.Details, w.List.View);
				// The preview style moves the list into pnlLeft, and the standard style puts it
				// back on the form.
				Assert.Same(w.Get<Panel>("pnlLeft"), w.List.Parent);
				w.Menu("mniT_MainFormStd");
				Assert.Same(w.F, w.List.Parent);
				// Hiding the preview lets the list fill the window.
				w.Menu("mniV_Preview");
				Assert.Equal(DockStyle.Fill, w.List.Dock);
				w.Menu("mniV_Status");
				Assert.False(w.Get<StatusBar>("statusBar1").Visible);
			}
		}

		[Fact]
		public void New_folder_rename_select_all_and_up()
		{
			using(MainWindow w = new MainWindow())
			{
				w.Go(w.Dir, "a.bmp");
				w.Menu("mniF_Folder");
				// A second new folder in the same place gets the " (2)" suffix.
				w.Menu("mniF_Folder");
				Assert.True(Directory.Exists(w.Dir + Sep + "新しいフォルダ"));
				Assert.True(Directory.Exists(w.Dir + Sep + "新しいフォルダ (2)"));

				w.List.Items[0].Selected = true;
				// Item 0 is a.bmp, so it is renamed to z.png.
				w.Call("listView1_AfterLabelEdit", w.List, new LabelEditEventArgs(0, "z.png"));
				Assert.True(File.Exists(w.Dir + Sep + "z.png"));

				// Nodes[0] is expected to be sub, since deep is checked under the new name.
				TreeNode sub = w.Tree.SelectedNode.Nodes[0];
				w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(sub, "sub2"));
				Assert.True(Directory.Exists(w.Dir + Sep + "sub2" + Sep + "deep"));
				// Renaming a folder also updates its node's Tag path.
				Assert.Equal(w.Dir + Sep + "sub2", sub.Tag);

				w.Menu("mniE_All");
				// Folders are not listed, so selecting all gives the three pictures.
				Assert.Equal(3, w.List.SelectedItems.Count);
				w.Menu("mniV_DirUp");
				Assert.Equal(Path.GetDirectoryName(w.Dir), w.Tree.SelectedNode.Tag);
			}
		}

		[Fact]
		public void Files_copy_cut_and_paste_with_same_name_handling()
		{
			using(MainWindow w = new MainWindow())
			{
				string sub = w.Dir + Sep + "sub";
				w.Go(w.Dir, "b.jpg");
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Copy"), EventArgs.Empty);
				w.Go(sub, "");
				// Copy, then paste into sub, puts b.jpg there.
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Paste"), EventArgs.Empty);
				Assert.Equal(new[] { "b.jpg" }, w.Names());

				//--- 同名: 連番 ---
				w.F.cf.option_SameFileName = 2;
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Paste"), EventArgs.Empty);
				Assert.True(File.Exists(sub + Sep + "b (2).jpg"));

				//--- 同じフォルダへの貼り付けはコピー名 ---
				w.Go(w.Dir, "a.bmp");
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Copy"), EventArgs.Empty);
				// Pasting into the folder the file came from gives a copy name instead of a
				// number.
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Paste"), EventArgs.Empty);
				Assert.True(File.Exists(w.Dir + Sep + "コピー ～ a.bmp"));

				//--- 切り取り＋上書き ---
				MainWindow.Picture(sub + Sep + "a.bmp", 10, 10, ImageFormat.Bmp);
				long size = new FileInfo(w.Dir + Sep + "a.bmp").Length;
				w.F.cf.option_SameFileName = 1;
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Cut"), EventArgs.Empty);
				w.Go(sub, "");
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Paste"), EventArgs.Empty);
				Assert.False(File.Exists(w.Dir + Sep + "a.bmp"));
				Assert.Equal(size, new FileInfo(sub + Sep + "a.bmp").Length);
			}
		}

		[Fact]
		public void Copy_and_move_to_a_folder_keep_the_history()
		{
			using(MainWindow w = new MainWindow())
			{
				string sub = w.Dir + Sep + "sub";
				string deep = sub + Sep + "deep";
				w.Go(w.Dir, "b.jpg");
				// The sender's Text is the destination folder.
				w.Call("fileCopyMenu_Click", new MenuItem(sub), EventArgs.Empty);
				Assert.True(File.Exists(sub + Sep + "b.jpg"));
				Assert.True(File.Exists(w.Dir + Sep + "b.jpg"));

				w.F.cf.option_SameFileName = 2;
				w.Call("fileCopyMenu_Click", new MenuItem(sub), EventArgs.Empty);
				Assert.True(File.Exists(sub + Sep + "b (2).jpg"));

				w.Call("fileMoveMenu_Click", new MenuItem(deep), EventArgs.Empty);
				Assert.True(File.Exists(deep + Sep + "b.jpg"));
				Assert.False(File.Exists(w.Dir + Sep + "b.jpg"));
				Assert.Equal(new[] { "a.bmp", "c.png" }, w.Names());
				// Each history list holds sub or deep once, although sub was the target of two
				// copies.
				Assert.Equal(new ArrayList { sub }, w.F.cf.copy_History);
				Assert.Equal(new ArrayList { deep }, w.F.cf.move_History);

				//--- ツールバーの移動ボタンの履歴 ---
				w.Go(w.Dir, "c.png");
				// The popup fills ctmF_M01 from the move history, whose only entry is deep.
				w.Call("ctmFileMove_Popup", w.Get<ContextMenu>("ctmFileMove"), EventArgs.Empty);
				w.Get<MenuItem>("ctmF_M01").PerformClick();
				Assert.True(File.Exists(deep + Sep + "c.png"));
				Assert.Equal(new[] { "a.bmp" }, w.Names());

				//--- 表示中のフォルダへの上書き移動 ---
				w.F.cf.option_SameFileName = 1;
				w.Go(w.Dir, "a.bmp");
				// Moving into the folder on screen with overwrite on keeps a.bmp, and it appears
				// once in the list.
				w.Call("fileMoveMenu_Click", new MenuItem(w.Dir), EventArgs.Empty);
				Assert.True(File.Exists(w.Dir + Sep + "a.bmp"));
				Assert.Equal(new[] { "a.bmp" }, w.Names());

				//--- 履歴メニュー ---
				w.Call("mniE_CopyF_Popup", w.Get<MenuItem>("mniE_CopyF"), EventArgs.Empty);
				Assert.Equal(sub, w.Get<MenuItem>("mniE_FC01").Text);
				// With one history entry, the second menu slot is hidden.
				Assert.False(w.Get<MenuItem>("mniE_FC02").Visible);
			}
		}

		[Fact]
		public void Folders_copy_and_move_by_context_menu_and_drop()
		{
			using(MainWindow w = new MainWindow())
			{
				Directory.CreateDirectory(w.Dir + Sep + "other");
				// The children sort by name, so other comes before sub.
				TreeNode top = w.Node(w.Dir);
				top.Expand();
				TreeNode other = top.Nodes[0];
				TreeNode sub = top.Nodes[1];
				Assert.Equal("other", other.Text);

				// The tree context menu handlers act on tv_ContextNode, which is set here as a
				// right-click would.
				w.Set("tv_ContextNode", sub);
				w.Call("ctmTV_Click", w.Get<MenuItem>("mit_Copy"), EventArgs.Empty);
				w.Set("tv_ContextNode", other);
				w.Call("ctmTV_Click", w.Get<MenuItem>("mit_Paste"), EventArgs.Empty);
				// Copying leaves the source folder in place.
				Assert.True(Directory.Exists(w.Dir + Sep + "other" + Sep + "sub" + Sep + "deep"));
				Assert.True(Directory.Exists(w.Dir + Sep + "sub"));

				//--- ドラッグ＆ドロップ（移動）: Mono stops at a drop onto a folder that was never opened ---
				other.Nodes[0].Expand();
				w.Set("tv_DropNode", sub);
				w.Set("tv_DragNode", other.Nodes[0]);
				// The dragged data is the Dir/sub node, and the expected result is Dir/sub moved
				// inside other/sub. The last DragEventArgs argument asks for a move.
				DataObject data = new DataObject(sub);
				w.Call("treeView1_DragDrop", w.Tree, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
				Assert.True(Directory.Exists(w.Dir + Sep + "other" + Sep + "sub" + Sep + "sub" + Sep + "deep"));
				Assert.False(Directory.Exists(w.Dir + Sep + "sub"));
			}
		}

		[Fact]
		public void Delete_files_and_a_folder_through_the_shell()
		{
			using(MainWindow w = new MainWindow())
			{
				w.F.cf.option_DeleteConfirm = false;
				w.Go(w.Dir, "a.bmp");
				// a.bmp stays selected and c.png is added, so both are deleted.
				w.List.Items[2].Selected = true;
				w.Call("ctmLV_Click", w.Get<MenuItem>("mil_Del"), EventArgs.Empty);
				Assert.Equal(new[] { "b.jpg" }, w.Names());
				// The pattern "*.*g" catches jpg and png files; only b.jpg is left.
				Assert.Equal(new[] { w.Dir + Sep + "b.jpg" }, Directory.GetFiles(w.Dir, "*.*g"));
				Assert.False(File.Exists(w.Dir + Sep + "a.bmp"));

				TreeNode top = w.Tree.SelectedNode;
				top.Expand();
				w.Set("tv_ContextNode", top.Nodes[0]);
				w.Call("ctmTV_Click", w.Get<MenuItem>("mit_Del"), EventArgs.Empty);
				Assert.False(Directory.Exists(w.Dir + Sep + "sub"));
				// Deleting the folder also removes its node.
				Assert.Empty(top.Nodes);
			}
		}

		[Fact]
		public void Wallpaper_styles_are_written_to_the_registry()
		{
			using(MainWindow w = new MainWindow())
			{
				w.Go(w.Dir, "a.bmp");
				// Each entry is a menu item with its expected WallpaperStyle and TileWallpaper
				// values: centred 0/0, tiled 0/1, stretched 2/0.
				foreach(string[] c in new[] { new[] { "mniV_WallCenter", "0", "0" }, new[] { "mniV_WallOrder", "0", "1" }, new[] { "mniV_WallMax", "2", "0" } })
				{
					w.Menu(c[0]);
					using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop"))
					{
						Assert.Equal(c[1], key.GetValue("WallpaperStyle"));
						Assert.Equal(c[2], key.GetValue("TileWallpaper"));
					}
				}
				// Clears the wallpaper again after the checks.
				w.Menu("mniV_WallClear");
			}
		}

		[Fact]
		public void Bookmarks_are_saved_newest_first_and_jump_back()
		{
			using(MainWindow w = new MainWindow())
			{
				// Saving a.bmp a second time moves it to the front instead of adding a duplicate,
				// so the list is c, a, b.
				foreach(string f in new[] { "a.bmp", "b.jpg", "a.bmp", "c.png" })
				{
					w.Go(w.Dir, f);
					w.Menu("mniB_Save");
				}
				Assert.Equal(new ArrayList { "c.png : " + w.Dir, "a.bmp : " + w.Dir, "b.jpg : " + w.Dir }, w.F.cf.bookmark);

				// Moving up first makes the jump back observable.
				w.Menu("mniV_DirUp");
				w.Call("mniB_Popup", w.Get<MenuItem>("mniB"), EventArgs.Empty);
				MenuItem second = w.Get<MenuItem>("mniB_B02");
				Assert.Equal("a.bmp : " + w.Dir, second.Text);
				w.Call("bookmark_Click", second, EventArgs.Empty);
				Assert.Equal(w.Dir, w.Tree.SelectedNode.Tag);
				Assert.Equal("a.bmp", w.List.SelectedItems[0].Text);
			}
		}
	}
}
