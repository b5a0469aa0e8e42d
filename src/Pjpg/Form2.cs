/*
 * Shows the images of a list of folders or archives (DirJ) one screen at a time, with one or two
 * images per screen. The caller sets DirJ, FirstFolder, config and, if it likes, alFile,
 * arcFileSize and lCnt before the form loads. Form2_Load then reads the viewer settings and calls
 * startView. listEntry builds the current entry's file and size lists. showScreen loads bitmaps
 * into bmpView, updates lCnt and nCnt, and calls layoutView to size and place the two
 * PictureBoxes. Keys, mouse buttons, menu items, toolbar buttons and the timer all call the same
 * navigation and mode methods, and updateButtons keeps the toolbar in step with the timer and
 * settings.
 */
namespace Pjpg
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// スライドショービューア
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// 巡回するフォルダ（または圧縮ファイル）の一覧
		/// </summary>
		public string[] DirJ;
		/// <summary>
		/// 最初に表示するフォルダ。表示開始時に folCnt をこの位置にする
		/// </summary>
		public string FirstFolder;
		/// <summary>
		/// 表示中のフォルダの DirJ での位置
		/// </summary>
		public int folCnt;
		/// <summary>
		/// 表示中のフォルダのファイル名（表示順）
		/// </summary>
		public ArrayList alFile = new ArrayList();
		/// <summary>
		/// alFile と同じ順のファイルサイズ（バイト）
		/// </summary>
		public ArrayList arcFileSize = new ArrayList();
		/// <summary>
		/// 次に表示する画像の位置。表示中の先頭画像は alFile[lCnt - nCnt]
		/// </summary>
		public int lCnt;
		/// <summary>
		/// 画面に表示中の画像の枚数（1 または 2）
		/// </summary>
		public int nCnt;
		/// <summary>
		/// Must be assigned before the form loads: Form2_Load reads viewer_conf from it, and the
		/// key, mouse and delete-confirm handlers read their settings from it.
		/// </summary>
		public ConfigForm config;

		private int no;								//ビューア設定の番号
		private ConfigForm.ViewerConfig vc;			//使用中のビューア設定
		private bool rSlide = false;				//逆方向のスライドショー
		/// <summary>
		/// The form owns these bitmaps: clearScreen disposes both before any new screen is loaded
		/// and when the form is disposed.
		/// </summary>
		private Bitmap[] bmpView = new Bitmap[2];	//表示中の画像（[0]が alFile[lCnt - nCnt]）

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tbbPrev;
		private System.Windows.Forms.ToolBarButton tbbNext;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbbSlide;
		private System.Windows.Forms.ToolBarButton tbb2p;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbbFit;
		private System.Windows.Forms.ToolBarButton tbbHeight;
		private System.Windows.Forms.ToolBarButton tbbWidth;
		private System.Windows.Forms.ToolBarButton tbbMax;
		private System.Windows.Forms.ToolBarButton tbbKotei;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbbRotR;
		private System.Windows.Forms.ToolBarButton tbbRotL;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbClose;
		private System.Windows.Forms.Panel pnlView;
		private System.Windows.Forms.PictureBox pbView1;
		private System.Windows.Forms.PictureBox pbView2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ContextMenu ctmView;
		private System.Windows.Forms.MenuItem ctmNext;
		private System.Windows.Forms.MenuItem ctmPrev;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem ctmSlide;
		private System.Windows.Forms.MenuItem ctm2p;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem ctmFit;
		private System.Windows.Forms.MenuItem ctmHeight;
		private System.Windows.Forms.MenuItem ctmWidth;
		private System.Windows.Forms.MenuItem ctmMax;
		private System.Windows.Forms.MenuItem ctmKotei;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem ctmRotR;
		private System.Windows.Forms.MenuItem ctmRotL;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem ctmClose;

		/// <summary>
		/// Only stores the settings index; the settings themselves are read in Form2_Load, once
		/// config has been set.
		/// </summary>
		public Form2(int no)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//--- 使用するビューア設定の番号 ---
			this.no = no;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Frees the bitmaps still on screen, after detaching them from the PictureBoxes.
				clearScreen();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbbPrev = new System.Windows.Forms.ToolBarButton();
			this.tbbNext = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbSlide = new System.Windows.Forms.ToolBarButton();
			this.tbb2p = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbFit = new System.Windows.Forms.ToolBarButton();
			this.tbbHeight = new System.Windows.Forms.ToolBarButton();
			this.tbbWidth = new System.Windows.Forms.ToolBarButton();
			this.tbbMax = new System.Windows.Forms.ToolBarButton();
			this.tbbKotei = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbRotR = new System.Windows.Forms.ToolBarButton();
			this.tbbRotL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbClose = new System.Windows.Forms.ToolBarButton();
			this.pnlView = new System.Windows.Forms.Panel();
			this.pbView1 = new System.Windows.Forms.PictureBox();
			this.pbView2 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ctmView = new System.Windows.Forms.ContextMenu();
			this.ctmNext = new System.Windows.Forms.MenuItem();
			this.ctmPrev = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.ctmSlide = new System.Windows.Forms.MenuItem();
			this.ctm2p = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.ctmFit = new System.Windows.Forms.MenuItem();
			this.ctmHeight = new System.Windows.Forms.MenuItem();
			this.ctmWidth = new System.Windows.Forms.MenuItem();
			this.ctmMax = new System.Windows.Forms.MenuItem();
			this.ctmKotei = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.ctmRotR = new System.Windows.Forms.MenuItem();
			this.ctmRotL = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.ctmClose = new System.Windows.Forms.MenuItem();
			this.pnlView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbView2)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbPrev,
																						this.tbbNext,
																						this.toolBarButton1,
																						this.tbbSlide,
																						this.tbb2p,
																						this.toolBarButton2,
																						this.tbbFit,
																						this.tbbHeight,
																						this.tbbWidth,
																						this.tbbMax,
																						this.tbbKotei,
																						this.toolBarButton3,
																						this.tbbRotR,
																						this.tbbRotL,
																						this.toolBarButton4,
																						this.tbbClose});
			this.toolBar1.Divider = false;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Font = new System.Drawing.Font("MS UI Gothic", 9.087379F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 26);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.Wrappable = false;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbbPrev
			// 
			this.tbbPrev.Text = "前へ";
			this.tbbPrev.ToolTipText = "前の画像";
			// 
			// tbbNext
			// 
			this.tbbNext.Text = "次へ";
			this.tbbNext.ToolTipText = "次の画像";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSlide
			// 
			this.tbbSlide.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbSlide.Text = "スライド";
			this.tbbSlide.ToolTipText = "スライドショーの開始／停止";
			// 
			// tbb2p
			// 
			this.tbb2p.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbb2p.Text = "見開き";
			this.tbb2p.ToolTipText = "２ページ表示";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbFit
			// 
			this.tbbFit.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbFit.Text = "全体";
			this.tbbFit.ToolTipText = "画像全体を表示";
			// 
			// tbbHeight
			// 
			this.tbbHeight.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbHeight.Text = "縦";
			this.tbbHeight.ToolTipText = "縦に合わせる";
			// 
			// tbbWidth
			// 
			this.tbbWidth.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbWidth.Text = "横";
			this.tbbWidth.ToolTipText = "横に合わせる";
			// 
			// tbbMax
			// 
			this.tbbMax.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbMax.Text = "最大";
			this.tbbMax.ToolTipText = "ウィンドウいっぱいに表示";
			// 
			// tbbKotei
			// 
			this.tbbKotei.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbKotei.Text = "固定";
			this.tbbKotei.ToolTipText = "固定倍率で表示";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbRotR
			// 
			this.tbbRotR.Text = "右回転";
			this.tbbRotR.ToolTipText = "右に90度回転";
			// 
			// tbbRotL
			// 
			this.tbbRotL.Text = "左回転";
			this.tbbRotL.ToolTipText = "左に90度回転";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbClose
			// 
			this.tbbClose.Text = "閉じる";
			this.tbbClose.ToolTipText = "ビューアを閉じる";
			// 
			// pnlView
			// 
			this.pnlView.AutoScroll = true;
			this.pnlView.BackColor = System.Drawing.Color.Black;
			this.pnlView.Controls.Add(this.pbView1);
			this.pnlView.Controls.Add(this.pbView2);
			this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlView.Location = new System.Drawing.Point(0, 26);
			this.pnlView.Name = "pnlView";
			this.pnlView.Size = new System.Drawing.Size(792, 540);
			this.pnlView.TabIndex = 1;
			this.pnlView.Resize += new System.EventHandler(this.pnlView_Resize);
			this.pnlView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.View_MouseUp);
			// 
			// pbView1
			// 
			this.pbView1.Location = new System.Drawing.Point(0, 0);
			this.pbView1.Name = "pbView1";
			this.pbView1.Size = new System.Drawing.Size(100, 100);
			this.pbView1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbView1.TabIndex = 0;
			this.pbView1.TabStop = false;
			this.pbView1.Visible = false;
			this.pbView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.View_MouseUp);
			// 
			// pbView2
			// 
			this.pbView2.Location = new System.Drawing.Point(100, 0);
			this.pbView2.Name = "pbView2";
			this.pbView2.Size = new System.Drawing.Size(100, 100);
			this.pbView2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbView2.TabIndex = 1;
			this.pbView2.TabStop = false;
			this.pbView2.Visible = false;
			this.pbView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.View_MouseUp);
			// 
			// timer1
			// 
			this.timer1.Interval = 1500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ctmView
			// 
			this.ctmView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ctmNext,
																					this.ctmPrev,
																					this.menuItem1,
																					this.ctmSlide,
																					this.ctm2p,
																					this.menuItem2,
																					this.ctmFit,
																					this.ctmHeight,
																					this.ctmWidth,
																					this.ctmMax,
																					this.ctmKotei,
																					this.menuItem3,
																					this.ctmRotR,
																					this.ctmRotL,
																					this.menuItem4,
																					this.ctmClose});
			this.ctmView.Popup += new System.EventHandler(this.ctmView_Popup);
			// 
			// ctmNext
			// 
			this.ctmNext.Index = 0;
			this.ctmNext.Text = "次の画像(&N)";
			this.ctmNext.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctmPrev
			// 
			this.ctmPrev.Index = 1;
			this.ctmPrev.Text = "前の画像(&B)";
			this.ctmPrev.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// ctmSlide
			// 
			this.ctmSlide.Index = 3;
			this.ctmSlide.Text = "スライドショー(&S)";
			this.ctmSlide.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctm2p
			// 
			this.ctm2p.Index = 4;
			this.ctm2p.Text = "２ページ表示(&P)";
			this.ctm2p.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 5;
			this.menuItem2.Text = "-";
			// 
			// ctmFit
			// 
			this.ctmFit.Index = 6;
			this.ctmFit.RadioCheck = true;
			this.ctmFit.Text = "画像全体を表示(&F)";
			this.ctmFit.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctmHeight
			// 
			this.ctmHeight.Index = 7;
			this.ctmHeight.RadioCheck = true;
			this.ctmHeight.Text = "縦に合わせる(&H)";
			this.ctmHeight.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctmWidth
			// 
			this.ctmWidth.Index = 8;
			this.ctmWidth.RadioCheck = true;
			this.ctmWidth.Text = "横に合わせる(&W)";
			this.ctmWidth.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctmMax
			// 
			this.ctmMax.Index = 9;
			this.ctmMax.RadioCheck = true;
			this.ctmMax.Text = "ウィンドウいっぱいに表示(&M)";
			this.ctmMax.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctmKotei
			// 
			this.ctmKotei.Index = 10;
			this.ctmKotei.RadioCheck = true;
			this.ctmKotei.Text = "固定倍率で表示(&K)";
			this.ctmKotei.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 11;
			this.menuItem3.Text = "-";
			// 
			// ctmRotR
			// 
			this.ctmRotR.Index = 12;
			this.ctmRotR.Text = "右に回転(&R)";
			this.ctmRotR.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// ctmRotL
			// 
			this.ctmRotL.Index = 13;
			this.ctmRotL.Text = "左に回転(&L)";
			this.ctmRotL.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 14;
			this.menuItem4.Text = "-";
			// 
			// ctmClose
			// 
			this.ctmClose.Index = 15;
			this.ctmClose.Text = "閉じる(&X)";
			this.ctmClose.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// Form2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.pnlView);
			this.Controls.Add(this.toolBar1);
			this.Name = "Form2";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Pjpg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form2_Closing);
			this.Load += new System.EventHandler(this.Form2_Load);
			this.pnlView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbView2)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The order of steps matters: the settings must be in vc before startView and
		/// updateButtons, which both read it. The slideshow is started only after the first screen
		/// is shown.
		/// </summary>
		private void Form2_Load(object sender, System.EventArgs e)
		{
			//--- ビューア設定の読み込み ---
			vc = config.viewer_conf[no];
			// The border is set first: changing it keeps the client size and would change the bounds.
			if(!vc.opt_bol_Title)
			{
				FormBorderStyle = FormBorderStyle.None;
			}
			Top = config.viewer_form_Top;
			Left = config.viewer_form_Left;
			Width = config.viewer_form_Width;
			Height = config.viewer_form_Height;
			toolBar1.Visible = vc.opt_bol_Tool;

			//--- 最初の画面の表示 ---
			startView();
			if(vc.sld_bol_Auto)
			{
				toggleSlide(false);
			}
			updateButtons();
		}

		/// <summary>
		/// Stopping the timer here means no tick can move to another screen while the form closes.
		/// </summary>
		private void Form2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//--- スライドショーの停止 ---
			timer1.Stop();
		}

		#region ファイル一覧
		/// <summary>
		/// 圧縮ファイル内の画像ファイルの名前とサイズを alFile と arcFileSize に入れる
		/// </summary>
		public void arcFileListSize(string archive)
		{
			// listEntry only appends, so both lists are emptied first to keep names and sizes at
			// the same positions.
			alFile.Clear();
			arcFileSize.Clear();
			listEntry(archive, alFile, arcFileSize);
		}

		/// <summary>
		/// フォルダ（名前順）または圧縮ファイル内の画像ファイルの一覧を作る
		/// </summary>
		private static void listEntry(string entry, ArrayList files, ArrayList sizes)
		{
			// Any exception while reading an entry, from the archive library or the file system,
			// leaves both lists empty, which callers treat as "no images".
			try
			{
				// An existing file is taken to be an archive. A path that is neither a file nor a
				// folder adds nothing.
				if(File.Exists(entry))
				{
					//--- 圧縮ファイルの場合 ---
					listArchive(entry, files, sizes);
				}
				else if(Directory.Exists(entry))
				{
					//--- フォルダの場合 ---
					FileInfo[] infos = new DirectoryInfo(entry).GetFiles();
					ArrayList names = new ArrayList();
					// Sizes are keyed by name so they can follow the names after sorting; names
					// within one folder are unique, so no entry is overwritten.
					Hashtable lens = new Hashtable();
					foreach(FileInfo info in infos)
					{
						//--- 拡張子が画像ファイル以外は除く ---
						if(info.Exists && Regex.IsMatch(info.Extension.ToLower(), CommonMethod.matchFileExt))
						{
							names.Add(info.Name);
							lens[info.Name] = info.Length;
						}
					}
					// Sorted as Main sorts its list, so the start index it computes names the same file.
					names.Sort();
					foreach(string name in names)
					{
						files.Add(name);
						sizes.Add(lens[name]);
					}
				}
			}
			catch
			{
				//--- 読めないフォルダや圧縮ファイルは画像なしとする ---
				files.Clear();
				sizes.Clear();
			}
		}

		/// <summary>
		/// The archive library is chosen by the file extension; any other extension adds nothing.
		/// Each loop reads the current entry's name into a 256-character buffer and passes it to
		/// addArcEntry with its uncompressed size. The archive is closed only when FindFirst found
		/// an entry.
		/// </summary>
		private static void listArchive(string archive, ArrayList files, ArrayList sizes)
		{
			IntPtr hArc;
			ArchiveApi.INDIVIDUALINFO fData = new ArchiveApi.INDIVIDUALINFO();
			StringBuilder fnSB;
			switch(new FileInfo(archive).Extension.ToLower())
			{
				case ".lzh":
					hArc = ArchiveApi.UnlhaOpenArchive(IntPtr.Zero, archive, 0);
					if(ArchiveApi.UnlhaFindFirst(hArc, "*.*", ref fData) == 0)
					{
						do
						{
							fnSB = new StringBuilder(256);
							ArchiveApi.UnlhaGetFileName(hArc, fnSB, 256);
							addArcEntry(fnSB.ToString(), fData.dwOriginalSize, files, sizes);
						}while(ArchiveApi.UnlhaFindNext(hArc, ref fData) == 0);
						ArchiveApi.UnlhaCloseArchive(hArc);
					}
					break;
				case ".zip":
					hArc = ArchiveApi.UnZipOpenArchive(IntPtr.Zero, archive, 0);
					if(ArchiveApi.UnZipFindFirst(hArc, "*.*", ref fData) == 0)
					{
						do
						{
							fnSB = new StringBuilder(256);
							ArchiveApi.UnZipGetFileName(hArc, fnSB, 256);
							addArcEntry(fnSB.ToString(), fData.dwOriginalSize, files, sizes);
						}while(ArchiveApi.UnZipFindNext(hArc, ref fData) != -1);
						ArchiveApi.UnZipCloseArchive(hArc);
					}
					break;
				case ".rar":
					hArc = ArchiveApi.UnrarOpenArchive(IntPtr.Zero, archive, 0);
					if(ArchiveApi.UnrarFindFirst(hArc, "*.*", ref fData) == 0)
					{
						do
						{
							fnSB = new StringBuilder(256);
							ArchiveApi.UnrarGetFileName(hArc, fnSB, 256);
							addArcEntry(fnSB.ToString(), fData.dwOriginalSize, files, sizes);
						}while(ArchiveApi.UnrarFindNext(hArc, ref fData) == 0);
						ArchiveApi.UnrarCloseArchive(hArc);
					}
					break;
			}
		}

		private static void addArcEntry(string name, uint size, ArrayList files, ArrayList sizes)
		{
			//--- 拡張子が画像ファイル以外は除く ---
			if(Regex.IsMatch(name.ToLower(), CommonMethod.matchFileExt))
			{
				files.Add(name);
				// The size is stored as long, the same type that FileInfo.Length gives for
				// folders, so loadBmp can convert both kinds of entry the same way.
				sizes.Add((long)size);
			}
		}

		/// <summary>
		/// DirJ の次（dir=1）または前（dir=-1）の画像のあるエントリに移る。なければ false
		/// </summary>
		private bool moveFolder(int dir)
		{
			// Entries with no images are skipped. For example, with folCnt 2 and dir 1, entries 3,
			// 4 and so on are tried in turn. folCnt, alFile and arcFileSize change only when an
			// entry has images, so on false the current entry stays as it was.
			for(int i = folCnt + dir; (i >= 0) && (i < DirJ.Length); i += dir)
			{
				ArrayList files = new ArrayList();
				ArrayList sizes = new ArrayList();
				listEntry(DirJ[i], files, sizes);
				if(files.Count > 0)
				{
					folCnt = i;
					alFile = files;
					arcFileSize = sizes;
					return true;
				}
			}
			return false;
		}
		#endregion

		#region 画面の表示
		/// <summary>
		/// 表示開始。folCnt を FirstFolder の位置にし、一覧がなければ作って lCnt から表示する
		/// </summary>
		private void startView()
		{
			// If FirstFolder is not in DirJ, the first entry is used.
			folCnt = Array.IndexOf(DirJ, FirstFolder);
			if(folCnt < 0)
			{
				folCnt = 0;
			}
			// A list the caller filled beforehand (for example with arcFileListSize) is kept; it
			// is built here only when it is empty.
			if(alFile.Count == 0)
			{
				arcFileSize.Clear();
				listEntry(DirJ[folCnt], alFile, arcFileSize);
			}
			if((lCnt < 0) || (lCnt >= alFile.Count))
			{
				lCnt = 0;
			}
			//--- 画像がなければ次の画像のあるエントリから ---
			if((alFile.Count == 0) && !moveFolder(1))
			{
				// nCnt 0 marks "nothing shown". Every navigation method returns at once in this
				// state.
				nCnt = 0;
				Text = "Pjpg";
				return;
			}
			showScreen(lCnt, false);
		}

		/// <summary>
		/// 1画面を表示する。back=false は idx から後ろへ、back=true は idx で終わる画面
		/// （2ページ表示なら idx-1 と idx）。lCnt と nCnt をその画面に合わせる
		/// </summary>
		private void showScreen(int idx, bool back)
		{
			clearScreen();
			Bitmap b1 = loadBmp(idx);
			Bitmap b2 = null;
			// Forward, the second page is the next image; backward, it is the previous one.
			// Example with 10 images and two pages: idx 4 forward shows 4 and 5 and sets lCnt 6;
			// idx 4 backward shows 3 and 4 and sets lCnt 5. In both cases lCnt - nCnt is the first
			// image shown.
			int idx2 = back ? idx - 1 : idx + 1;
			//--- ２ページ表示（横長の画像は１枚で表示する設定あり） ---
			if(vc.w2p_bol_2p && (idx2 >= 0) && (idx2 < alFile.Count) && !(vc.w2p_bol_yoko && isYoko(b1)))
			{
				b2 = loadBmp(idx2);
				// A landscape second image is dropped, so the screen shows idx alone.
				if(vc.w2p_bol_yoko && isYoko(b2))
				{
					b2.Dispose();
					b2 = null;
				}
			}
			// With one image, lCnt is idx + 1 in both directions, so lCnt - nCnt is idx.
			if(b2 == null)
			{
				bmpView[0] = b1;
				nCnt = 1;
				lCnt = idx + 1;
			}
			else if(back)
			{
				bmpView[0] = b2;
				bmpView[1] = b1;
				nCnt = 2;
				lCnt = idx + 1;
			}
			else
			{
				bmpView[0] = b1;
				bmpView[1] = b2;
				nCnt = 2;
				lCnt = idx + 2;
			}

			//--- タイトル ---
			int s = lCnt - nCnt;
			string title = alFile[s].ToString();
			if(nCnt == 2)
			{
				title = title + " , " + alFile[s + 1].ToString();
			}
			// The position counts from 1; at the example above the title ends "(5/10) - Pjpg".
			Text = title + "  (" + (s + 1).ToString() + "/" + alFile.Count.ToString() + ") - Pjpg";
			layoutView();
		}

		private Bitmap loadBmp(int idx)
		{
			try
			{
				// The previous pictures are released before the next large one is read.
				GC.Collect();
				// Sizes are stored as long; Convert.ToInt32 turns them into the int that
				// loadPicture takes.
				LoadedPicture lp = CommonMethod.loadPicture(DirJ[folCnt], alFile[idx].ToString(), Convert.ToInt32(arcFileSize[idx]));
				return lp.bmp;
			}
			catch(System.Exception ex)
			{
				// A load failure stops the slideshow, so the error box is not raised again on
				// every tick. The null result leaves bmpView[0] empty, and layoutView then hides
				// both views.
				timer1.Stop();
				MessageBox.Show("画像を表示できませんでした。\n\n理由：\n「" + ex.Message + "」", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// A null bitmap counts as not landscape, so a failed load never forces single-page
		/// display.
		/// </summary>
		private static bool isYoko(Bitmap bmp)
		{
			return (bmp != null) && (bmp.Width > bmp.Height);
		}

		private void clearScreen()
		{
			// The images are detached before the bitmaps are disposed, so the PictureBoxes never
			// hold a disposed image.
			pbView1.Image = null;
			pbView2.Image = null;
			for(int i=0; i<2; i++)
			{
				if(bmpView[i] != null)
				{
					bmpView[i].Dispose();
					bmpView[i] = null;
				}
			}
		}

		/// <summary>
		/// 表示モードでの画像の大きさ。mode 0 全体、1 縦、2 横、3 いっぱい（縦横比は保つ）、
		/// 4 固定倍率 bai。smallFit が false なら 0-3 で小さい画像は拡大しない
		/// </summary>
		private static Size fitSize(int mode, decimal bai, bool smallFit, Size pic, Size area)
		{
			// Scale factors are worked out in decimal. Example: a 1600x1200 image in an 800x500
			// area gives sw 0.5 and sh about 0.4167. Mode 0 uses the smaller one (667x500), and
			// mode 3 uses the larger one (800x600).
			decimal sw = (decimal)area.Width / pic.Width;
			decimal sh = (decimal)area.Height / pic.Height;
			decimal sc;
			switch(mode)
			{
				case 0:
					sc = Math.Min(sw, sh);
					break;
				case 1:
					sc = sh;
					break;
				case 2:
					sc = sw;
					break;
				case 3:
					sc = Math.Max(sw, sh);
					break;
				default:
					sc = bai;
					// The fixed ratio is applied as set, even above 1, whatever smallFit says.
					smallFit = true;
					break;
			}
			// Example: a 400x300 image in an 800x600 area gives 2 in mode 0. With smallFit false
			// it stays at 400x300.
			if(!smallFit && (sc > 1))
			{
				sc = 1;
			}
			return new Size((int)Math.Round(pic.Width * sc), (int)Math.Round(pic.Height * sc));
		}

		/// <summary>
		/// 表示中の画像を表示モードに合わせて並べる（２ページ表示は１枚に半分の幅）
		/// </summary>
		private void layoutView()
		{
			// The scroll position is reset first, so the bounds set below are measured from the
			// panel's origin.
			pnlView.AutoScrollPosition = new Point(0, 0);
			if(bmpView[0] == null)
			{
				pbView1.Visible = false;
				pbView2.Visible = false;
				return;
			}
			Size area = pnlView.Size;
			Size s1 = new Size(0, 0);
			Size s2 = new Size(0, 0);
			// The first pass fits the images to the whole panel. If they overflow, the width or
			// height of the scroll bar that will appear is taken off, and the second pass fits
			// them again to the smaller area and stops. Example: two 600x900 images in a 792x540
			// panel in height mode each become 360x540. Together they are 720 wide, so nothing
			// overflows and the loop ends after the first pass.
			for(int i=0; i<2; i++)
			{
				//--- スクロールバーが出る場合はその分を除いてもう一度 ---
				int n = (bmpView[1] == null) ? 1 : 2;
				Size half = new Size(area.Width / n, area.Height);
				s1 = fitSize(vc.fit_int_Size, vc.fit_dec_bai, vc.sld_bol_SmallFit, bmpView[0].Size, half);
				s2 = (n == 1) ? new Size(0, 0) : fitSize(vc.fit_int_Size, vc.fit_dec_bai, vc.sld_bol_SmallFit, bmpView[1].Size, half);
				if(i == 1)
				{
					break;
				}
				bool h = (s1.Width + s2.Width > area.Width);
				bool v = (Math.Max(s1.Height, s2.Height) > area.Height);
				if(h)
				{
					area.Height -= SystemInformation.HorizontalScrollBarHeight;
				}
				if(v)
				{
					area.Width -= SystemInformation.VerticalScrollBarWidth;
				}
				if(!h && !v)
				{
					break;
				}
			}

			//--- 位置（センタリング、２ページは開き方向で並べる） ---
			int w = s1.Width + s2.Width;
			// Horizontal centring applies only when the images are narrower than the area;
			// otherwise they start at 0 and the panel scrolls.
			int x = (vc.sld_bol_Center && (w < area.Width)) ? (area.Width - w) / 2 : 0;
			int x1 = x;
			int x2 = x + s1.Width;
			// When w2p_int_hiraki is 0, the first image (the lower index) goes on the right and
			// the second on the left. Otherwise the first image is on the left.
			if((bmpView[1] != null) && (vc.w2p_int_hiraki == 0))
			{
				//--- 右開き：１枚目が右 ---
				x1 = x + s2.Width;
				x2 = x;
			}
			pbView1.Bounds = new Rectangle(x1, topOf(s1.Height, area.Height), s1.Width, s1.Height);
			pbView1.Image = bmpView[0];
			pbView1.Visible = true;
			if(bmpView[1] != null)
			{
				pbView2.Bounds = new Rectangle(x2, topOf(s2.Height, area.Height), s2.Width, s2.Height);
				pbView2.Image = bmpView[1];
				pbView2.Visible = true;
			}
			else
			{
				pbView2.Visible = false;
			}
			pbView1.Invalidate();
			pbView2.Invalidate();
		}

		private int topOf(int h, int areaH)
		{
			// The same rule as the horizontal centring: centred vertically only when shorter than
			// the area.
			return (vc.sld_bol_Center && (h < areaH)) ? (areaH - h) / 2 : 0;
		}

		private void pnlView_Resize(object sender, System.EventArgs e)
		{
			// Resize can fire before Form2_Load has set vc; layout waits until the settings are
			// there.
			if(vc != null)
			{
				layoutView();
			}
		}
		#endregion

		#region 画面の移動
		/// <summary>
		/// 次の画面（２ページ表示なら２枚先）
		/// </summary>
		private void nextScreen()
		{
			if(nCnt == 0)
			{
				return;
			}
			// lCnt already points just past the current screen, so it is the start of the next
			// one.
			if(lCnt < alFile.Count)
			{
				showScreen(lCnt, false);
			}
			else
			{
				folderEnd(true);
			}
		}

		/// <summary>
		/// 前の画面（２ページ表示なら前の２枚）
		/// </summary>
		private void prevScreen()
		{
			if(nCnt == 0)
			{
				return;
			}
			// s is the first image shown; the screen before it is built backward so that it ends
			// at s - 1.
			int s = lCnt - nCnt;
			if(s > 0)
			{
				showScreen(s - 1, true);
			}
			else
			{
				folderEnd(false);
			}
		}

		/// <summary>
		/// １枚先から表示
		/// </summary>
		private void next1()
		{
			if(nCnt == 0)
			{
				return;
			}
			// Moves the start by one image. With two pages, showing 4 and 5 becomes showing 5 and
			// 6.
			int s = lCnt - nCnt + 1;
			if(s < alFile.Count)
			{
				showScreen(s, false);
			}
			else
			{
				folderEnd(true);
			}
		}

		/// <summary>
		/// １枚前から表示
		/// </summary>
		private void prev1()
		{
			if(nCnt == 0)
			{
				return;
			}
			// Moves the start back by one image and builds the screen forward from there.
			int s = lCnt - nCnt - 1;
			if(s >= 0)
			{
				showScreen(s, false);
			}
			else
			{
				folderEnd(false);
			}
		}

		/// <summary>
		/// 最後（forward）または先頭（戻る場合）の画像を越えたときの処理（fol_int_Last）
		/// 0 次（前）の画像のあるエントリへ、1 ビューアを閉じる、2 フォルダ内で折り返す
		/// </summary>
		private void folderEnd(bool forward)
		{
			switch(vc.fol_int_Last)
			{
				case 0:
					// After moving to another entry, going forward starts at its first screen and
					// going back starts at its last screen.
					if(moveFolder(forward ? 1 : -1))
					{
						showTop(forward);
					}
					else
					{
						//--- これ以上ない場合はスライドショーを止める ---
						timer1.Stop();
						// The timer is stopped so no further ticks try to go past the end, and the
						// toolbar's slideshow button is released.
						updateButtons();
					}
					break;
				case 1:
					Close();
					break;
				default:
					// Any value other than 0 and 1 wraps around inside the current entry.
					showTop(forward);
					break;
			}
		}

		/// <summary>
		/// 先頭（true）または最後（false）の画面を表示
		/// </summary>
		private void showTop(bool top)
		{
			if(top)
			{
				showScreen(0, false);
			}
			else
			{
				// The last screen is built backward so that it ends at the last image. With two
				// pages and 10 images it shows 8 and 9.
				showScreen(alFile.Count - 1, true);
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//--- スライドショー ---
			if(rSlide)
			{
				prevScreen();
			}
			else
			{
				nextScreen();
			}
		}

		/// <summary>
		/// スライドショーの開始・停止（rev=true は逆方向）。逆方向で動作中なら方向を切り替える
		/// </summary>
		private void toggleSlide(bool rev)
		{
			// Asking for the direction that is already running stops the slideshow. Asking for the
			// other direction, or starting it while stopped, (re)starts it in the asked direction.
			// For example, reverse while running forward switches to reverse without stopping.
			if(timer1.Enabled && (rSlide == rev))
			{
				timer1.Stop();
			}
			else
			{
				rSlide = rev;
				// The setting is in seconds; 1.5 becomes 1500 ms.
				timer1.Interval = (int)(vc.sld_dec_Timer * 1000);
				timer1.Start();
			}
			updateButtons();
		}

		private void toggle2p()
		{
			vc.w2p_bol_2p = !vc.w2p_bol_2p;
			if(nCnt > 0)
			{
				// The screen is rebuilt from the first image currently shown, so the place in the
				// list is kept when switching between one and two pages.
				showScreen(lCnt - nCnt, false);
			}
			updateButtons();
		}

		private void setFit(int mode)
		{
			vc.fit_int_Size = mode;
			layoutView();
			updateButtons();
		}

		private void rotate(RotateFlipType type)
		{
			//--- 表示中の画像を回転（ファイルは変えない） ---
			foreach(Bitmap bmp in bmpView)
			{
				if(bmp != null)
				{
					// Only the bitmaps in memory are rotated; the next showScreen loads the images
					// from file again in their stored orientation.
					bmp.RotateFlip(type);
				}
			}
			layoutView();
		}

		private void deleteFile()
		{
			//--- 表示中のファイルを削除（圧縮ファイル内のファイルは除く） ---
			if((nCnt == 0) || File.Exists(DirJ[folCnt]))
			{
				return;
			}
			// A confirmation is asked only when option_DeleteConfirm is set; choosing Cancel
			// leaves everything unchanged.
			if(config.option_DeleteConfirm && (MessageBox.Show("選択ファイルを削除します", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
			{
				return;
			}
			// Only the first image shown is deleted, even when two pages are displayed.
			int s = lCnt - nCnt;
			Shell.SHFILEOPSTRUCT sfo = new Shell.SHFILEOPSTRUCT();
			sfo.hwnd = Handle;
			sfo.wFunc = Shell.FOFunc.FO_DELETE;
			// SHFileOperation takes a list of paths ended by two null characters, so the single
			// path is followed by two '\0'.
			sfo.pFrom = CommonMethod.chk_Sep(DirJ[folCnt]) + alFile[s].ToString() + '\0' + '\0';
			sfo.pTo = null;
			sfo.fFlags = Shell.FOFlags.FOF_ALLOWUNDO;	//FOF_ALLOWUNDO=ごみ箱送り
			sfo.fAnyOperationsAborted = false;
			sfo.hNameMappings = IntPtr.Zero;
			sfo.lpszProgressTitle = "Pjpg";
			// A nonzero result, including when the user cancels the shell dialog, returns before
			// the lists change, so they still match the files on disk.
			if(Shell.SHFileOperation(ref sfo) != 0)
			{
				return;
			}
			alFile.RemoveAt(s);
			arcFileSize.RemoveAt(s);
			if(alFile.Count == 0)
			{
				//--- 画像がなくなった場合は閉じる ---
				clearScreen();
				lCnt = 0;
				nCnt = 0;
				Close();
			}
			else if(s < alFile.Count)
			{
				// The image after the deleted one has moved into position s, so the screen
				// restarts there. If the last image was deleted, the last screen of the list is
				// shown instead.
				showScreen(s, false);
			}
			else
			{
				showTop(false);
			}
		}
		#endregion

		#region キー・マウス・メニュー
		/// <summary>
		/// 設定のキー文字列（"Shift+Enter" など）と押されたキーが同じか
		/// </summary>
		private static bool keyMatch(string key, Keys keyData)
		{
			// The setting is parsed into a Keys value and compared with the pressed key. If it
			// cannot be parsed, the setting is compared as text with the name of the pressed key.
			KeysConverter kc = new KeysConverter();
			try
			{
				// Compared as Keys values: Mono writes Enter as "Return", and both parse to the same key.
				return (Keys)kc.ConvertFromInvariantString(key) == keyData;
			}
			catch
			{
				return key == kc.ConvertToInvariantString(keyData);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			try
			{
				// A handled key returns true so the key is not passed on to the controls.
				if(doKey(keyData))
				{
					return true;
				}
			}
			catch(System.Exception ex)
			{
				// Any exception from a key action stops the slideshow and resets the toolbar, then
				// shows a warning. The key still counts as handled.
				timer1.Stop();
				updateButtons();
				MessageBox.Show(ex.Message, "Pjpg", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// 設定されたキーの処理。該当するキーがなければ false
		/// </summary>
		private bool doKey(Keys keyData)
		{
			// The settings are checked in this order and the first match wins, so if two settings
			// share a key, only the earlier action runs.
			if(keyMatch(config.viewer_key_slide, keyData))
			{
				toggleSlide(false);
			}
			else if(keyMatch(config.viewer_key_rslide, keyData))
			{
				toggleSlide(true);
			}
			else if(keyMatch(config.viewer_key_fhome, keyData))
			{
				if(nCnt > 0) showTop(true);
			}
			else if(keyMatch(config.viewer_key_fend, keyData))
			{
				if(nCnt > 0) showTop(false);
			}
			else if(keyMatch(config.viewer_key_next, keyData))
			{
				nextScreen();
			}
			else if(keyMatch(config.viewer_key_next1, keyData))
			{
				next1();
			}
			else if(keyMatch(config.viewer_key_prev, keyData))
			{
				prevScreen();
			}
			else if(keyMatch(config.viewer_key_prev1, keyData))
			{
				prev1();
			}
			else if(keyMatch(config.viewer_key_2p, keyData))
			{
				toggle2p();
			}
			else if(keyMatch(config.viewer_key_close, keyData))
			{
				Close();
			}
			else if(keyMatch(config.viewer_key_rotr, keyData))
			{
				rotate(RotateFlipType.Rotate90FlipNone);
			}
			else if(keyMatch(config.viewer_key_rotl, keyData))
			{
				rotate(RotateFlipType.Rotate270FlipNone);
			}
			else if(keyMatch(config.viewer_key_delete, keyData))
			{
				deleteFile();
			}
			else if(keyMatch(config.viewer_key_tup, keyData))
			{
				setTimer(vc.sld_dec_Timer + 0.5m);
			}
			else if(keyMatch(config.viewer_key_tdown, keyData))
			{
				setTimer(vc.sld_dec_Timer - 0.5m);
			}
			else if(keyMatch(config.viewer_key_bup, keyData))
			{
				setBai(vc.fit_dec_bai + 0.1m);
			}
			else if(keyMatch(config.viewer_key_bdown, keyData))
			{
				setBai(vc.fit_dec_bai - 0.1m);
			}
			else if(keyMatch(config.viewer_key_center, keyData))
			{
				vc.sld_bol_Center = !vc.sld_bol_Center;
				layoutView();
			}
			else if(keyMatch(config.viewer_key_small, keyData))
			{
				vc.sld_bol_SmallFit = !vc.sld_bol_SmallFit;
				layoutView();
			}
			else if(keyMatch(config.viewer_key_wfit, keyData))
			{
				setFit(0);
			}
			else if(keyMatch(config.viewer_key_wheight, keyData))
			{
				setFit(1);
			}
			else if(keyMatch(config.viewer_key_wwidth, keyData))
			{
				setFit(2);
			}
			else if(keyMatch(config.viewer_key_wmax, keyData))
			{
				setFit(3);
			}
			else if(keyMatch(config.viewer_key_wkotei, keyData))
			{
				setFit(4);
			}
			else
			{
				return false;
			}
			return true;
		}

		private void setTimer(decimal sec)
		{
			//--- スライドショーの時間（0.5秒未満にはしない） ---
			vc.sld_dec_Timer = Math.Max(sec, 0.5m);
			timer1.Interval = (int)(vc.sld_dec_Timer * 1000);
		}

		private void setBai(decimal bai)
		{
			//--- 固定倍率の変更（固定倍率表示の時のみ、0.1未満にはしない） ---
			if(vc.fit_int_Size == 4)
			{
				// Steps are 0.1; a fixed ratio of 0.1 cannot go lower. In any other mode the key
				// does nothing.
				vc.fit_dec_bai = Math.Max(bai, 0.1m);
				layoutView();
			}
		}

		private void View_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//--- マウスボタンの処理（CommonMethod.setMouseCombo のコード） ---
			string code = "0";
			switch(e.Button)
			{
				case MouseButtons.Left:
					code = config.viewer_mos_Left;
					break;
				case MouseButtons.Right:
					code = config.viewer_mos_Right;
					break;
				case MouseButtons.Middle:
					code = config.viewer_mos_Middle;
					break;
				case MouseButtons.XButton1:
					code = config.viewer_mos_Side1;
					break;
				case MouseButtons.XButton2:
					code = config.viewer_mos_Side2;
					break;
			}
			switch(code)
			{
				case "1":
					nextScreen();
					break;
				case "2":
					prevScreen();
					break;
				case "3":
					// The menu opens at the click point, in the coordinates of the control that
					// received the click.
					ctmView.Show((Control)sender, new Point(e.X, e.Y));
					break;
			}
		}

		private void ctmView_Popup(object sender, System.EventArgs e)
		{
			// The check marks are set just before the menu opens, so they show the state at that
			// moment.
			ctmSlide.Checked = timer1.Enabled;
			ctm2p.Checked = vc.w2p_bol_2p;
			ctmFit.Checked = (vc.fit_int_Size == 0);
			ctmHeight.Checked = (vc.fit_int_Size == 1);
			ctmWidth.Checked = (vc.fit_int_Size == 2);
			ctmMax.Checked = (vc.fit_int_Size == 3);
			ctmKotei.Checked = (vc.fit_int_Size == 4);
		}

		private void MenuItem_Click(object sender, System.EventArgs e)
		{
			if(sender == ctmNext)
			{
				nextScreen();
			}
			else if(sender == ctmPrev)
			{
				prevScreen();
			}
			else if(sender == ctmSlide)
			{
				toggleSlide(false);
			}
			else if(sender == ctm2p)
			{
				toggle2p();
			}
			else if(sender == ctmFit)
			{
				setFit(0);
			}
			else if(sender == ctmHeight)
			{
				setFit(1);
			}
			else if(sender == ctmWidth)
			{
				setFit(2);
			}
			else if(sender == ctmMax)
			{
				setFit(3);
			}
			else if(sender == ctmKotei)
			{
				setFit(4);
			}
			else if(sender == ctmRotR)
			{
				rotate(RotateFlipType.Rotate90FlipNone);
			}
			else if(sender == ctmRotL)
			{
				rotate(RotateFlipType.Rotate270FlipNone);
			}
			else if(sender == ctmClose)
			{
				Close();
			}
		}

		/// <summary>
		/// The toggle-style buttons flip their own pressed state on click, so updateButtons at the
		/// end puts them back in line with the real timer and settings. After Close the method
		/// returns without touching the buttons.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button == tbbPrev)
			{
				prevScreen();
			}
			else if(e.Button == tbbNext)
			{
				nextScreen();
			}
			else if(e.Button == tbbSlide)
			{
				toggleSlide(false);
			}
			else if(e.Button == tbb2p)
			{
				toggle2p();
			}
			else if(e.Button == tbbFit)
			{
				setFit(0);
			}
			else if(e.Button == tbbHeight)
			{
				setFit(1);
			}
			else if(e.Button == tbbWidth)
			{
				setFit(2);
			}
			else if(e.Button == tbbMax)
			{
				setFit(3);
			}
			else if(e.Button == tbbKotei)
			{
				setFit(4);
			}
			else if(e.Button == tbbRotR)
			{
				rotate(RotateFlipType.Rotate90FlipNone);
			}
			else if(e.Button == tbbRotL)
			{
				rotate(RotateFlipType.Rotate270FlipNone);
			}
			else if(e.Button == tbbClose)
			{
				Close();
				return;
			}
			updateButtons();
		}

		/// <summary>
		/// ツールバーのボタンの押下状態を設定に合わせる
		/// </summary>
		private void updateButtons()
		{
			// Exactly one of the five fit buttons is pressed when fit_int_Size is 0 to 4.
			tbbSlide.Pushed = timer1.Enabled;
			tbb2p.Pushed = vc.w2p_bol_2p;
			tbbFit.Pushed = (vc.fit_int_Size == 0);
			tbbHeight.Pushed = (vc.fit_int_Size == 1);
			tbbWidth.Pushed = (vc.fit_int_Size == 2);
			tbbMax.Pushed = (vc.fit_int_Size == 3);
			tbbKotei.Pushed = (vc.fit_int_Size == 4);
		}
		#endregion
	}
}
