/*
 * Runs an image-browsing main window with a folder tree on the left, a list of the image files in
 * the selected folder or archive, and a preview or thumbnail pane, plus copy, move, delete,
 * rename, wallpaper and bookmark commands. Selecting a tree node drives the flow: AfterSelect
 * fills the list, refresh_ListView totals the sizes, myPictureLoad shows the first image, and in
 * thumbnail style a worker thread draws the thumbnails. The settings object cf is read at load,
 * changed by the menus and written back on close. The ccp struct holds cut or copy state until a
 * paste. Node Tag strings hold full paths, an empty Tag marks My Computer, and an unexpanded node
 * carries a placeholder child that BeforeExpand replaces with real subfolders. Main either shows
 * this window or, given a path argument, opens the slideshow viewer directly.
 */
namespace Pjpg
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Management;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using System.Threading;

	/// <summary>
	/// Form1 の概要の説明です。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Viewer settings slot used when the viewer opens from a double-click, the Open items or
        /// the command line. slideStart shows the viewer modeless only for this slot; menu, toolbar
        /// and slide commands pass the chosen slot 0 to 2 from cf.viewer_conf_no.
        /// </summary>
        private const int default_vcno = 3;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader ファイル名;
		private System.Windows.Forms.ColumnHeader サイズ;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlPV;
		private System.Windows.Forms.PictureBox pbPV;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ColumnHeader 更新日時;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem mniVwrConf;
		private System.Windows.Forms.ToolBarButton tbbFol;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbbKoushin;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbbKabe;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbbCopy;
		private System.Windows.Forms.ToolBarButton tbbMove;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbDel;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbbStart;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbEnd;
		private System.Windows.Forms.MenuItem mniF_End;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.MenuItem mniF;
		private System.Windows.Forms.MenuItem mniF_Open;
		private System.Windows.Forms.MenuItem mniF_Folder;
		private System.Windows.Forms.MenuItem mniF_NameEdit;
		private System.Windows.Forms.MenuItem mniE;
		private System.Windows.Forms.MenuItem mniE_Cut;
		private System.Windows.Forms.MenuItem mniE_Copy;
		private System.Windows.Forms.MenuItem mniE_Paste;
		private System.Windows.Forms.MenuItem mniE_CopyF;
		private System.Windows.Forms.MenuItem mniE_All;
		private System.Windows.Forms.MenuItem mniV;
		private System.Windows.Forms.MenuItem mniV_Koshin;
		private System.Windows.Forms.MenuItem mniV_Start;
		private System.Windows.Forms.MenuItem mniV_Wall;
		private System.Windows.Forms.MenuItem mniV_WallCenter;
		private System.Windows.Forms.MenuItem mniV_WallOrder;
		private System.Windows.Forms.MenuItem mniV_WallMax;
		private System.Windows.Forms.MenuItem mniT;
		private System.Windows.Forms.MenuItem mniT_Viewer;
		private System.Windows.Forms.MenuItem mniT_MainForm;
		private System.Windows.Forms.MenuItem mniT_MainFormStd;
		private System.Windows.Forms.MenuItem mniT_MainFormPrev;
		private System.Windows.Forms.MenuItem mniH;
		private System.Windows.Forms.MenuItem mniH_Index;
		private System.Windows.Forms.MenuItem mniH_Version;
		private System.Windows.Forms.MenuItem mniF_OpenAP;
		private System.Windows.Forms.MenuItem menuItem34;
		private System.Windows.Forms.MenuItem mniE_Delete;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mniV_WallClear;
		private System.Windows.Forms.MenuItem mniB;
		private System.Windows.Forms.StatusBarPanel sbp1;
		private System.Windows.Forms.StatusBarPanel sbp2;
		private System.Windows.Forms.StatusBarPanel sbp3;
		private System.Windows.Forms.MenuItem mniT_Viewer1;
		private System.Windows.Forms.MenuItem mniT_Viewer2;
		private System.Windows.Forms.MenuItem mniT_Viewer3;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mniV_Tool;
		private System.Windows.Forms.MenuItem mniV_Status;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mniT_Delete;
		private System.Windows.Forms.MenuItem mniT_Same;
		private System.Windows.Forms.MenuItem mniT_Same_K;
		private System.Windows.Forms.MenuItem mniT_Same_U;
		private System.Windows.Forms.MenuItem mniT_Same_R;
		private System.Windows.Forms.MenuItem mniB_Save;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.StatusBarPanel sbp4;
		private System.Windows.Forms.ImageList ilTmb;
		private System.Windows.Forms.MenuItem mniT_TmbSize;
		private System.Windows.Forms.MenuItem mniT_TmbSizeS;
		private System.Windows.Forms.MenuItem mniT_TmbSizeM;
		private System.Windows.Forms.MenuItem mniT_TmbSizeL;
		private System.Windows.Forms.MenuItem mniV_Preview;
		private System.Windows.Forms.MenuItem mniB_B01;
		private System.Windows.Forms.MenuItem mniB_B02;
		private System.Windows.Forms.MenuItem mniB_B03;
		private System.Windows.Forms.MenuItem mniB_B04;
		private System.Windows.Forms.MenuItem mniB_B05;
		private System.Windows.Forms.MenuItem mniB_B06;
		private System.Windows.Forms.MenuItem mniB_B07;
		private System.Windows.Forms.MenuItem mniB_B08;
		private System.Windows.Forms.MenuItem mniB_B09;
		private System.Windows.Forms.MenuItem mniB_B10;
		private System.Windows.Forms.ContextMenu ctmSlide;
		private System.Windows.Forms.MenuItem ctmSlide1;
		private System.Windows.Forms.MenuItem ctmSlide2;
		private System.Windows.Forms.MenuItem ctmSlide3;
		private System.Windows.Forms.ContextMenu ctmKabe;
		private System.Windows.Forms.MenuItem ctmWallCenter;
		private System.Windows.Forms.MenuItem ctmWallOrder;
		private System.Windows.Forms.MenuItem ctmWallMax;
		private System.Windows.Forms.ContextMenu ctmFileMove;
		private System.Windows.Forms.ContextMenu ctmFileCopy;
		private System.Windows.Forms.MenuItem ctmF_M03;
		private System.Windows.Forms.MenuItem ctmF_M05;
		private System.Windows.Forms.MenuItem ctmF_M01;
		private System.Windows.Forms.MenuItem ctmF_M02;
		private System.Windows.Forms.MenuItem ctmF_M04;
		private System.Windows.Forms.MenuItem ctmF_C04;
		private System.Windows.Forms.MenuItem ctmF_C03;
		private System.Windows.Forms.MenuItem ctmF_C02;
		private System.Windows.Forms.MenuItem ctmF_C01;
		private System.Windows.Forms.MenuItem ctmF_C05;
		private System.Windows.Forms.MenuItem mniE_FC01;
		private System.Windows.Forms.MenuItem mniE_FC02;
		private System.Windows.Forms.MenuItem mniE_FC03;
		private System.Windows.Forms.MenuItem mniE_FC04;
		private System.Windows.Forms.MenuItem mniE_FC05;
		private System.Windows.Forms.MenuItem mniE_MoveF;
		private System.Windows.Forms.MenuItem mniE_FM01;
		private System.Windows.Forms.MenuItem mniE_FM02;
		private System.Windows.Forms.MenuItem mniE_FM03;
		private System.Windows.Forms.MenuItem mniE_FM04;
		private System.Windows.Forms.MenuItem mniE_FM05;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mniE_FC99;
		private System.Windows.Forms.MenuItem mniE_FM99;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mniT_MainFormSmb;
		private System.Windows.Forms.MenuItem mniT_Arc;
		private System.Windows.Forms.ToolBarButton tbbDirUp;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mniV_DirUp;
		private System.Windows.Forms.ContextMenu ctmTV;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem mit_Col;
		private System.Windows.Forms.MenuItem mit_Exp;
		private System.Windows.Forms.MenuItem mit_Explr;
		private System.Windows.Forms.MenuItem mit_Open;
		private System.Windows.Forms.MenuItem mit_Slide;
		private System.Windows.Forms.MenuItem mit_Cut;
		private System.Windows.Forms.MenuItem mit_Copy;
		private System.Windows.Forms.MenuItem mit_Paste;
		private System.Windows.Forms.MenuItem mit_Del;
		private System.Windows.Forms.MenuItem mit_Name;
		private System.Windows.Forms.ContextMenu ctmLV;
		private System.Windows.Forms.MenuItem mil_OpenAP;
		private System.Windows.Forms.MenuItem mil_Open;
		private System.Windows.Forms.MenuItem mil_Slide;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem mil_Cut;
		private System.Windows.Forms.MenuItem mil_Copy;
		private System.Windows.Forms.MenuItem mil_Paste;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem mil_Del;
		private System.Windows.Forms.MenuItem mil_Name;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Win32 SendMessage import; set_IconSpace uses it to send LVM_SETICONSPACING to the list
		/// view handle, with the packed spacing as lParam.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SendMessage")]
		public static extern int SendMessage(IntPtr hWnd,UInt32 wMsg,Int32 wParam,IntPtr lParam);

		/// <summary>
		/// Node under the last right-click. treeView1_MouseDown sets it and every ctmTV command
		/// acts on it; treeView1_ItemDrag compares against it and clears it.
		/// </summary>
		private TreeNode tv_ContextNode = new TreeNode();	//Treeviewドラッグドロップ
		/// <summary>
		/// Source of the current drag: the shown folder's node for a list drag, or the dragged node
		/// for a tree drag. treeView1_DragDrop uses it as the source and ignores the drop when it
		/// is null.
		/// </summary>
		private TreeNode tv_DropNode = new TreeNode();		//Treeviewドラッグドロップ
		/// <summary>
		/// Node highlighted under the cursor during a drag, which becomes the drop target.
		/// DragEnter starts it at the selected node, DragOver moves the highlight, and DragLeave
		/// and DragDrop restore its colors.
		/// </summary>
		private TreeNode tv_DragNode = new TreeNode();		//Treeviewドラッグドロップ
		/// <summary>
		/// Sorter attached to listView1 in Form1_Load. ColumnClick sets its column, and AfterSelect
		/// detaches it while filling so the items are sorted once, when it is reattached.
		/// </summary>
		private lvItemComp lvic = new lvItemComp();			//ListVewの項目並べ替え用

		/// <summary>
		/// Indexes into imageList1 for tree node icons; each value must match the position of its
		/// image in imageList1's resource stream. treeView1_ItemDrag also uses the icon index to
		/// decide which nodes can be dragged.
		/// </summary>
		private enum ImgList
		{
			Desktop = 0,		//デスクトップ
			Drive = 1,			//ドライブ
			Folder = 2,			//フォルダ
			OpenFolder = 3,		//開いたフォルダ
			MyComputer = 4,		//マイコンピュータ
			MyDocument = 5,		//マイドキュメント
			FD = 6,				//フロッピー
			CD = 7,				//CD-ROM
			ND = 8,				//ネットワークドライブ
			RD = 9,				//リムーバルドライブ
			LHA = 10,			//LHAファイル
			ZIP = 11,			//ZIPファイル
			RAR = 12			//RARファイル
		};

		/// <summary>
		/// Settings shared by the whole form: filled from the XML file in Form1_Load, changed by
		/// menu commands, handed to the viewer and settings forms, and written back in
		/// Form1_Closed.
		/// </summary>
		public ConfigForm cf = new ConfigForm();		//設定情報

		/// <summary>
		/// Gate for myPictureLoad. search_BookmarkFile clears it so that node selections made
		/// during a search load no previews, and the code around each search sets it again before
		/// showing the preview.
		/// </summary>
		private bool prevFlg = false;		//ファイル存在チェック＆プレビュー表示可
		/// <summary>
		/// Number of the current thumbnail run. Each paint_Thumbnail run increments it on the UI
		/// thread, and a run whose own number no longer matches stops drawing and drops its pending
		/// images.
		/// </summary>
		private int tmbNo = 0;				//サムネイル描画の番号（新しい描画で前のスレッドは止まる）

		/// <summary>
		/// Tick count taken when the drag highlight moves to a new node. After more than 10,000,000
		/// ticks (one second) over the same node, DragOver expands that node.
		/// </summary>
		private long folExpandTimer;		//ドラッグ中のフォルダ自動展開用
		/// <summary>
		/// Set in Form1_Load by calling each archive library's version function; a call that throws
		/// marks that library as absent. addArchiveFolder adds archive nodes only for types whose
		/// flag is true.
		/// </summary>
		private bool arcDllLha;				//LHA用DLLの有無
		private bool arcDllZip;				//ZIP用DLLの有無
		private bool arcDllRar;				//RAR用DLLの有無

		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listView1 = new System.Windows.Forms.ListView();
			this.ファイル名 = new System.Windows.Forms.ColumnHeader();
			this.サイズ = new System.Windows.Forms.ColumnHeader();
			this.更新日時 = new System.Windows.Forms.ColumnHeader();
			this.ctmLV = new System.Windows.Forms.ContextMenu();
			this.mil_Slide = new System.Windows.Forms.MenuItem();
			this.mil_Open = new System.Windows.Forms.MenuItem();
			this.mil_OpenAP = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.mil_Cut = new System.Windows.Forms.MenuItem();
			this.mil_Copy = new System.Windows.Forms.MenuItem();
			this.mil_Paste = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.mil_Del = new System.Windows.Forms.MenuItem();
			this.mil_Name = new System.Windows.Forms.MenuItem();
			this.ilTmb = new System.Windows.Forms.ImageList(this.components);
			this.pnlPV = new System.Windows.Forms.Panel();
			this.pbPV = new System.Windows.Forms.PictureBox();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mniF = new System.Windows.Forms.MenuItem();
			this.mniF_Open = new System.Windows.Forms.MenuItem();
			this.mniF_OpenAP = new System.Windows.Forms.MenuItem();
			this.menuItem34 = new System.Windows.Forms.MenuItem();
			this.mniF_Folder = new System.Windows.Forms.MenuItem();
			this.mniF_NameEdit = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mniF_End = new System.Windows.Forms.MenuItem();
			this.mniE = new System.Windows.Forms.MenuItem();
			this.mniE_Cut = new System.Windows.Forms.MenuItem();
			this.mniE_Copy = new System.Windows.Forms.MenuItem();
			this.mniE_Paste = new System.Windows.Forms.MenuItem();
			this.mniE_Delete = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.mniE_CopyF = new System.Windows.Forms.MenuItem();
			this.mniE_FC99 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mniE_FC01 = new System.Windows.Forms.MenuItem();
			this.mniE_FC02 = new System.Windows.Forms.MenuItem();
			this.mniE_FC03 = new System.Windows.Forms.MenuItem();
			this.mniE_FC04 = new System.Windows.Forms.MenuItem();
			this.mniE_FC05 = new System.Windows.Forms.MenuItem();
			this.mniE_MoveF = new System.Windows.Forms.MenuItem();
			this.mniE_FM99 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mniE_FM01 = new System.Windows.Forms.MenuItem();
			this.mniE_FM02 = new System.Windows.Forms.MenuItem();
			this.mniE_FM03 = new System.Windows.Forms.MenuItem();
			this.mniE_FM04 = new System.Windows.Forms.MenuItem();
			this.mniE_FM05 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.mniE_All = new System.Windows.Forms.MenuItem();
			this.mniV = new System.Windows.Forms.MenuItem();
			this.mniV_Start = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mniV_DirUp = new System.Windows.Forms.MenuItem();
			this.mniV_Koshin = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.mniV_Wall = new System.Windows.Forms.MenuItem();
			this.mniV_WallCenter = new System.Windows.Forms.MenuItem();
			this.mniV_WallOrder = new System.Windows.Forms.MenuItem();
			this.mniV_WallMax = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mniV_WallClear = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mniV_Tool = new System.Windows.Forms.MenuItem();
			this.mniV_Status = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mniV_Preview = new System.Windows.Forms.MenuItem();
			this.mniT_MainForm = new System.Windows.Forms.MenuItem();
			this.mniT_MainFormStd = new System.Windows.Forms.MenuItem();
			this.mniT_MainFormPrev = new System.Windows.Forms.MenuItem();
			this.mniT_MainFormSmb = new System.Windows.Forms.MenuItem();
			this.mniB = new System.Windows.Forms.MenuItem();
			this.mniB_Save = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mniB_B01 = new System.Windows.Forms.MenuItem();
			this.mniB_B02 = new System.Windows.Forms.MenuItem();
			this.mniB_B03 = new System.Windows.Forms.MenuItem();
			this.mniB_B04 = new System.Windows.Forms.MenuItem();
			this.mniB_B05 = new System.Windows.Forms.MenuItem();
			this.mniB_B06 = new System.Windows.Forms.MenuItem();
			this.mniB_B07 = new System.Windows.Forms.MenuItem();
			this.mniB_B08 = new System.Windows.Forms.MenuItem();
			this.mniB_B09 = new System.Windows.Forms.MenuItem();
			this.mniB_B10 = new System.Windows.Forms.MenuItem();
			this.mniT = new System.Windows.Forms.MenuItem();
			this.mniT_Viewer = new System.Windows.Forms.MenuItem();
			this.mniT_Viewer1 = new System.Windows.Forms.MenuItem();
			this.mniT_Viewer2 = new System.Windows.Forms.MenuItem();
			this.mniT_Viewer3 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mniVwrConf = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mniT_Arc = new System.Windows.Forms.MenuItem();
			this.mniT_Delete = new System.Windows.Forms.MenuItem();
			this.mniT_Same = new System.Windows.Forms.MenuItem();
			this.mniT_Same_K = new System.Windows.Forms.MenuItem();
			this.mniT_Same_U = new System.Windows.Forms.MenuItem();
			this.mniT_Same_R = new System.Windows.Forms.MenuItem();
			this.mniT_TmbSize = new System.Windows.Forms.MenuItem();
			this.mniT_TmbSizeS = new System.Windows.Forms.MenuItem();
			this.mniT_TmbSizeM = new System.Windows.Forms.MenuItem();
			this.mniT_TmbSizeL = new System.Windows.Forms.MenuItem();
			this.mniH = new System.Windows.Forms.MenuItem();
			this.mniH_Index = new System.Windows.Forms.MenuItem();
			this.mniH_Version = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbbFol = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbDirUp = new System.Windows.Forms.ToolBarButton();
			this.tbbKoushin = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbKabe = new System.Windows.Forms.ToolBarButton();
			this.ctmKabe = new System.Windows.Forms.ContextMenu();
			this.ctmWallCenter = new System.Windows.Forms.MenuItem();
			this.ctmWallOrder = new System.Windows.Forms.MenuItem();
			this.ctmWallMax = new System.Windows.Forms.MenuItem();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbCopy = new System.Windows.Forms.ToolBarButton();
			this.ctmFileCopy = new System.Windows.Forms.ContextMenu();
			this.ctmF_C01 = new System.Windows.Forms.MenuItem();
			this.ctmF_C02 = new System.Windows.Forms.MenuItem();
			this.ctmF_C03 = new System.Windows.Forms.MenuItem();
			this.ctmF_C04 = new System.Windows.Forms.MenuItem();
			this.ctmF_C05 = new System.Windows.Forms.MenuItem();
			this.tbbMove = new System.Windows.Forms.ToolBarButton();
			this.ctmFileMove = new System.Windows.Forms.ContextMenu();
			this.ctmF_M01 = new System.Windows.Forms.MenuItem();
			this.ctmF_M02 = new System.Windows.Forms.MenuItem();
			this.ctmF_M03 = new System.Windows.Forms.MenuItem();
			this.ctmF_M04 = new System.Windows.Forms.MenuItem();
			this.ctmF_M05 = new System.Windows.Forms.MenuItem();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbStart = new System.Windows.Forms.ToolBarButton();
			this.ctmSlide = new System.Windows.Forms.ContextMenu();
			this.ctmSlide1 = new System.Windows.Forms.MenuItem();
			this.ctmSlide2 = new System.Windows.Forms.MenuItem();
			this.ctmSlide3 = new System.Windows.Forms.MenuItem();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbEnd = new System.Windows.Forms.ToolBarButton();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.sbp1 = new System.Windows.Forms.StatusBarPanel();
			this.sbp4 = new System.Windows.Forms.StatusBarPanel();
			this.sbp2 = new System.Windows.Forms.StatusBarPanel();
			this.sbp3 = new System.Windows.Forms.StatusBarPanel();
			this.ctmTV = new System.Windows.Forms.ContextMenu();
			this.mit_Col = new System.Windows.Forms.MenuItem();
			this.mit_Exp = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mit_Explr = new System.Windows.Forms.MenuItem();
			this.mit_Open = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mit_Slide = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.mit_Cut = new System.Windows.Forms.MenuItem();
			this.mit_Copy = new System.Windows.Forms.MenuItem();
			this.mit_Paste = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.mit_Del = new System.Windows.Forms.MenuItem();
			this.mit_Name = new System.Windows.Forms.MenuItem();
			this.pnlPV.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbp1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbp4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbp2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbp3)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.ファイル名,
																						this.サイズ,
																						this.更新日時});
			this.listView1.ContextMenu = this.ctmLV;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.786407F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.listView1.HideSelection = false;
			this.listView1.LabelEdit = true;
			this.listView1.LargeImageList = this.ilTmb;
			this.listView1.Location = new System.Drawing.Point(323, 26);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(389, 252);
			this.listView1.TabIndex = 1;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.Click += new System.EventHandler(this.listView1_Click);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyUp);
			this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
			this.listView1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.listView1_QueryContinueDrag);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
			this.listView1.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_BeforeLabelEdit);
			// 
			// ファイル名
			// 
			this.ファイル名.Text = "ファイル名";
			this.ファイル名.Width = 178;
			// 
			// サイズ
			// 
			this.サイズ.Text = "サイズ";
			this.サイズ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.サイズ.Width = 80;
			// 
			// 更新日時
			// 
			this.更新日時.Text = "更新日時";
			this.更新日時.Width = 102;
			// 
			// ctmLV
			// 
			this.ctmLV.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mil_Slide,
																				  this.mil_Open,
																				  this.mil_OpenAP,
																				  this.menuItem21,
																				  this.mil_Cut,
																				  this.mil_Copy,
																				  this.mil_Paste,
																				  this.menuItem28,
																				  this.mil_Del,
																				  this.mil_Name});
			this.ctmLV.Popup += new System.EventHandler(this.ctmLV_Popup);
			// 
			// mil_Slide
			// 
			this.mil_Slide.Index = 0;
			this.mil_Slide.Text = "スライド開始(&S)";
			this.mil_Slide.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// mil_Open
			// 
			this.mil_Open.Index = 1;
			this.mil_Open.Text = "開く(&O)";
			this.mil_Open.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// mil_OpenAP
			// 
			this.mil_OpenAP.Index = 2;
			this.mil_OpenAP.Text = "関連付けアプリで開く(&H)";
			this.mil_OpenAP.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 3;
			this.menuItem21.Text = "-";
			// 
			// mil_Cut
			// 
			this.mil_Cut.Index = 4;
			this.mil_Cut.Text = "切り取り(&T)";
			this.mil_Cut.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// mil_Copy
			// 
			this.mil_Copy.Index = 5;
			this.mil_Copy.Text = "コピー(&C)";
			this.mil_Copy.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// mil_Paste
			// 
			this.mil_Paste.Index = 6;
			this.mil_Paste.Text = "貼り付け(&V)";
			this.mil_Paste.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 7;
			this.menuItem28.Text = "-";
			// 
			// mil_Del
			// 
			this.mil_Del.Index = 8;
			this.mil_Del.Text = "削除(&D)";
			this.mil_Del.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// mil_Name
			// 
			this.mil_Name.Index = 9;
			this.mil_Name.Text = "名前の変更(&M)";
			this.mil_Name.Click += new System.EventHandler(this.ctmLV_Click);
			// 
			// ilTmb
			// 
			this.ilTmb.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.ilTmb.ImageSize = new System.Drawing.Size(120, 120);
			this.ilTmb.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlPV
			// 
			this.pnlPV.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlPV.Controls.Add(this.pbPV);
			this.pnlPV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPV.Location = new System.Drawing.Point(323, 281);
			this.pnlPV.Name = "pnlPV";
			this.pnlPV.Size = new System.Drawing.Size(389, 279);
			this.pnlPV.TabIndex = 4;
			this.pnlPV.SizeChanged += new System.EventHandler(this.pnlPV_SizeChanged);
			// 
			// pbPV
			// 
			this.pbPV.Location = new System.Drawing.Point(112, 76);
			this.pbPV.Name = "pbPV";
			this.pbPV.Size = new System.Drawing.Size(124, 136);
			this.pbPV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbPV.TabIndex = 0;
			this.pbPV.TabStop = false;
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.treeView1);
			this.pnlLeft.Controls.Add(this.label2);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 26);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(320, 534);
			this.pnlLeft.TabIndex = 9;
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 16;
			this.treeView1.LabelEdit = true;
			this.treeView1.Location = new System.Drawing.Point(0, 20);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(320, 514);
			this.treeView1.TabIndex = 1;
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
			this.treeView1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeView1_QueryContinueDrag);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
			this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
			this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
			this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Gainsboro;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(320, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "フォルダ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mniF,
																					  this.mniE,
																					  this.mniV,
																					  this.mniB,
																					  this.mniT,
																					  this.mniH});
			// 
			// mniF
			// 
			this.mniF.Index = 0;
			this.mniF.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mniF_Open,
																				 this.mniF_OpenAP,
																				 this.menuItem34,
																				 this.mniF_Folder,
																				 this.mniF_NameEdit,
																				 this.menuItem3,
																				 this.mniF_End});
			this.mniF.Text = "ファイル(&F)";
			// 
			// mniF_Open
			// 
			this.mniF_Open.Index = 0;
			this.mniF_Open.Text = "開く(&O)";
			this.mniF_Open.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniF_OpenAP
			// 
			this.mniF_OpenAP.Index = 1;
			this.mniF_OpenAP.Text = "関連付けアプリで開く(&H)";
			this.mniF_OpenAP.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem34
			// 
			this.menuItem34.Index = 2;
			this.menuItem34.Text = "-";
			// 
			// mniF_Folder
			// 
			this.mniF_Folder.Index = 3;
			this.mniF_Folder.Text = "フォルダを作成(&W)";
			this.mniF_Folder.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniF_NameEdit
			// 
			this.mniF_NameEdit.Index = 4;
			this.mniF_NameEdit.Text = "名前の変更(&M)";
			this.mniF_NameEdit.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "-";
			// 
			// mniF_End
			// 
			this.mniF_End.Index = 6;
			this.mniF_End.Text = "終了(&X)";
			this.mniF_End.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniE
			// 
			this.mniE.Index = 1;
			this.mniE.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mniE_Cut,
																				 this.mniE_Copy,
																				 this.mniE_Paste,
																				 this.mniE_Delete,
																				 this.menuItem27,
																				 this.mniE_CopyF,
																				 this.mniE_MoveF,
																				 this.menuItem30,
																				 this.mniE_All});
			this.mniE.Text = "編集(&E)";
			// 
			// mniE_Cut
			// 
			this.mniE_Cut.Index = 0;
			this.mniE_Cut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.mniE_Cut.Text = "切り取り(&T)";
			this.mniE_Cut.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniE_Copy
			// 
			this.mniE_Copy.Index = 1;
			this.mniE_Copy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.mniE_Copy.Text = "コピー(&C)";
			this.mniE_Copy.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniE_Paste
			// 
			this.mniE_Paste.Index = 2;
			this.mniE_Paste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.mniE_Paste.Text = "貼り付け(&P)";
			this.mniE_Paste.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniE_Delete
			// 
			this.mniE_Delete.Index = 3;
			this.mniE_Delete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.mniE_Delete.Text = "削除(&D)";
			this.mniE_Delete.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 4;
			this.menuItem27.Text = "-";
			// 
			// mniE_CopyF
			// 
			this.mniE_CopyF.Index = 5;
			this.mniE_CopyF.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mniE_FC99,
																					   this.menuItem5,
																					   this.mniE_FC01,
																					   this.mniE_FC02,
																					   this.mniE_FC03,
																					   this.mniE_FC04,
																					   this.mniE_FC05});
			this.mniE_CopyF.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.mniE_CopyF.Text = "フォルダにコピー(&F)";
			this.mniE_CopyF.Popup += new System.EventHandler(this.mniE_CopyF_Popup);
			// 
			// mniE_FC99
			// 
			this.mniE_FC99.Index = 0;
			this.mniE_FC99.Text = "フォルダを指定(&S)";
			this.mniE_FC99.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// mniE_FC01
			// 
			this.mniE_FC01.Index = 2;
			this.mniE_FC01.Text = "";
			this.mniE_FC01.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// mniE_FC02
			// 
			this.mniE_FC02.Index = 3;
			this.mniE_FC02.Text = "";
			this.mniE_FC02.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// mniE_FC03
			// 
			this.mniE_FC03.Index = 4;
			this.mniE_FC03.Text = "";
			this.mniE_FC03.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// mniE_FC04
			// 
			this.mniE_FC04.Index = 5;
			this.mniE_FC04.Text = "";
			this.mniE_FC04.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// mniE_FC05
			// 
			this.mniE_FC05.Index = 6;
			this.mniE_FC05.Text = "";
			this.mniE_FC05.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// mniE_MoveF
			// 
			this.mniE_MoveF.Index = 6;
			this.mniE_MoveF.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mniE_FM99,
																					   this.menuItem9,
																					   this.mniE_FM01,
																					   this.mniE_FM02,
																					   this.mniE_FM03,
																					   this.mniE_FM04,
																					   this.mniE_FM05});
			this.mniE_MoveF.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
			this.mniE_MoveF.Text = "フォルダに移動(&V)";
			this.mniE_MoveF.Popup += new System.EventHandler(this.mniE_MoveF_Popup);
			// 
			// mniE_FM99
			// 
			this.mniE_FM99.Index = 0;
			this.mniE_FM99.Text = "フォルダを指定(&S)";
			this.mniE_FM99.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "-";
			// 
			// mniE_FM01
			// 
			this.mniE_FM01.Index = 2;
			this.mniE_FM01.Text = "";
			this.mniE_FM01.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// mniE_FM02
			// 
			this.mniE_FM02.Index = 3;
			this.mniE_FM02.Text = "";
			this.mniE_FM02.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// mniE_FM03
			// 
			this.mniE_FM03.Index = 4;
			this.mniE_FM03.Text = "";
			this.mniE_FM03.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// mniE_FM04
			// 
			this.mniE_FM04.Index = 5;
			this.mniE_FM04.Text = "";
			this.mniE_FM04.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// mniE_FM05
			// 
			this.mniE_FM05.Index = 6;
			this.mniE_FM05.Text = "";
			this.mniE_FM05.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.Index = 7;
			this.menuItem30.Text = "-";
			// 
			// mniE_All
			// 
			this.mniE_All.Index = 8;
			this.mniE_All.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.mniE_All.Text = "すべて選択(&A)";
			this.mniE_All.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniV
			// 
			this.mniV.Index = 2;
			this.mniV.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mniV_Start,
																				 this.menuItem7,
																				 this.mniV_DirUp,
																				 this.mniV_Koshin,
																				 this.menuItem18,
																				 this.mniV_Wall,
																				 this.menuItem2,
																				 this.mniV_Tool,
																				 this.mniV_Status,
																				 this.menuItem4,
																				 this.mniV_Preview,
																				 this.mniT_MainForm});
			this.mniV.Text = "表示(&V)";
			this.mniV.Popup += new System.EventHandler(this.mniV_Popup);
			// 
			// mniV_Start
			// 
			this.mniV_Start.Index = 0;
			this.mniV_Start.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mniV_Start.Text = "スライド開始(&S)";
			this.mniV_Start.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// mniV_DirUp
			// 
			this.mniV_DirUp.Index = 2;
			this.mniV_DirUp.Text = "上の階層へ移動(&U)";
			this.mniV_DirUp.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniV_Koshin
			// 
			this.mniV_Koshin.Index = 3;
			this.mniV_Koshin.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mniV_Koshin.Text = "最新の情報に更新(&R)";
			this.mniV_Koshin.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 4;
			this.menuItem18.Text = "-";
			// 
			// mniV_Wall
			// 
			this.mniV_Wall.Index = 5;
			this.mniV_Wall.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mniV_WallCenter,
																					  this.mniV_WallOrder,
																					  this.mniV_WallMax,
																					  this.menuItem1,
																					  this.mniV_WallClear});
			this.mniV_Wall.Text = "壁紙に設定(&W)";
			// 
			// mniV_WallCenter
			// 
			this.mniV_WallCenter.Index = 0;
			this.mniV_WallCenter.Text = "中央へ表示(&C)";
			this.mniV_WallCenter.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniV_WallOrder
			// 
			this.mniV_WallOrder.Index = 1;
			this.mniV_WallOrder.Text = "並べて表示(&A)";
			this.mniV_WallOrder.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniV_WallMax
			// 
			this.mniV_WallMax.Index = 2;
			this.mniV_WallMax.Text = "拡大して表示(&M)";
			this.mniV_WallMax.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// mniV_WallClear
			// 
			this.mniV_WallClear.Index = 4;
			this.mniV_WallClear.Text = "壁紙をクリア(&D)";
			this.mniV_WallClear.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			// 
			// mniV_Tool
			// 
			this.mniV_Tool.Index = 7;
			this.mniV_Tool.Text = "ツールバー(&T)";
			this.mniV_Tool.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniV_Status
			// 
			this.mniV_Status.Index = 8;
			this.mniV_Status.Text = "ステータスバー(&B)";
			this.mniV_Status.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// mniV_Preview
			// 
			this.mniV_Preview.Index = 10;
			this.mniV_Preview.Text = "プレビュー(&P)";
			this.mniV_Preview.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_MainForm
			// 
			this.mniT_MainForm.Index = 11;
			this.mniT_MainForm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mniT_MainFormStd,
																						  this.mniT_MainFormPrev,
																						  this.mniT_MainFormSmb});
			this.mniT_MainForm.Text = "メイン画面スタイル(&F)";
			this.mniT_MainForm.Popup += new System.EventHandler(this.mniT_MainForm_Popup);
			// 
			// mniT_MainFormStd
			// 
			this.mniT_MainFormStd.Index = 0;
			this.mniT_MainFormStd.RadioCheck = true;
			this.mniT_MainFormStd.Text = "標準スタイル(&H)";
			this.mniT_MainFormStd.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_MainFormPrev
			// 
			this.mniT_MainFormPrev.Index = 1;
			this.mniT_MainFormPrev.RadioCheck = true;
			this.mniT_MainFormPrev.Text = "プレビュー表示(&P)";
			this.mniT_MainFormPrev.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_MainFormSmb
			// 
			this.mniT_MainFormSmb.Index = 2;
			this.mniT_MainFormSmb.RadioCheck = true;
			this.mniT_MainFormSmb.Text = "サムネイル表示(&N)";
			this.mniT_MainFormSmb.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniB
			// 
			this.mniB.Index = 3;
			this.mniB.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mniB_Save,
																				 this.menuItem6,
																				 this.mniB_B01,
																				 this.mniB_B02,
																				 this.mniB_B03,
																				 this.mniB_B04,
																				 this.mniB_B05,
																				 this.mniB_B06,
																				 this.mniB_B07,
																				 this.mniB_B08,
																				 this.mniB_B09,
																				 this.mniB_B10});
			this.mniB.Text = "ブックマーク(&B)";
			this.mniB.Popup += new System.EventHandler(this.mniB_Popup);
			// 
			// mniB_Save
			// 
			this.mniB_Save.Index = 0;
			this.mniB_Save.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.mniB_Save.Text = "ブックマーク登録(&S)";
			this.mniB_Save.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// mniB_B01
			// 
			this.mniB_B01.Index = 2;
			this.mniB_B01.Text = "";
			this.mniB_B01.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B02
			// 
			this.mniB_B02.Index = 3;
			this.mniB_B02.Text = "";
			this.mniB_B02.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B03
			// 
			this.mniB_B03.Index = 4;
			this.mniB_B03.Text = "";
			this.mniB_B03.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B04
			// 
			this.mniB_B04.Index = 5;
			this.mniB_B04.Text = "";
			this.mniB_B04.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B05
			// 
			this.mniB_B05.Index = 6;
			this.mniB_B05.Text = "";
			this.mniB_B05.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B06
			// 
			this.mniB_B06.Index = 7;
			this.mniB_B06.Text = "";
			this.mniB_B06.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B07
			// 
			this.mniB_B07.Index = 8;
			this.mniB_B07.Text = "";
			this.mniB_B07.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B08
			// 
			this.mniB_B08.Index = 9;
			this.mniB_B08.Text = "";
			this.mniB_B08.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B09
			// 
			this.mniB_B09.Index = 10;
			this.mniB_B09.Text = "";
			this.mniB_B09.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniB_B10
			// 
			this.mniB_B10.Index = 11;
			this.mniB_B10.Text = "";
			this.mniB_B10.Click += new System.EventHandler(this.bookmark_Click);
			// 
			// mniT
			// 
			this.mniT.Index = 4;
			this.mniT.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mniT_Viewer,
																				 this.menuItem25,
																				 this.mniT_Arc,
																				 this.mniT_Delete,
																				 this.mniT_Same,
																				 this.mniT_TmbSize});
			this.mniT.Text = "設定(&T)";
			this.mniT.Popup += new System.EventHandler(this.mniT_Popup);
			// 
			// mniT_Viewer
			// 
			this.mniT_Viewer.Index = 0;
			this.mniT_Viewer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mniT_Viewer1,
																						this.mniT_Viewer2,
																						this.mniT_Viewer3,
																						this.menuItem17,
																						this.mniVwrConf});
			this.mniT_Viewer.Text = "ビューア設定(&V)";
			this.mniT_Viewer.Popup += new System.EventHandler(this.mniT_Viewer_Popup);
			// 
			// mniT_Viewer1
			// 
			this.mniT_Viewer1.Index = 0;
			this.mniT_Viewer1.RadioCheck = true;
			this.mniT_Viewer1.Text = "設定１(&1)";
			this.mniT_Viewer1.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_Viewer2
			// 
			this.mniT_Viewer2.Index = 1;
			this.mniT_Viewer2.RadioCheck = true;
			this.mniT_Viewer2.Text = "設定２(&2)";
			this.mniT_Viewer2.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_Viewer3
			// 
			this.mniT_Viewer3.Index = 2;
			this.mniT_Viewer3.RadioCheck = true;
			this.mniT_Viewer3.Text = "設定３(&3)";
			this.mniT_Viewer3.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 3;
			this.menuItem17.Text = "-";
			// 
			// mniVwrConf
			// 
			this.mniVwrConf.Index = 4;
			this.mniVwrConf.Text = "編集(&T)";
			this.mniVwrConf.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 1;
			this.menuItem25.Text = "-";
			// 
			// mniT_Arc
			// 
			this.mniT_Arc.Index = 2;
			this.mniT_Arc.Text = "圧縮ファイルを読み込む(&A)";
			this.mniT_Arc.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_Delete
			// 
			this.mniT_Delete.Index = 3;
			this.mniT_Delete.Text = "削除時に確認する(&D)";
			this.mniT_Delete.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_Same
			// 
			this.mniT_Same.Index = 4;
			this.mniT_Same.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mniT_Same_K,
																					  this.mniT_Same_U,
																					  this.mniT_Same_R});
			this.mniT_Same.Text = "同名ファイルの扱い(&F)";
			this.mniT_Same.Popup += new System.EventHandler(this.mniT_Same_Popup);
			// 
			// mniT_Same_K
			// 
			this.mniT_Same_K.Index = 0;
			this.mniT_Same_K.RadioCheck = true;
			this.mniT_Same_K.Text = "処理を確認する(&K)";
			this.mniT_Same_K.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_Same_U
			// 
			this.mniT_Same_U.Index = 1;
			this.mniT_Same_U.RadioCheck = true;
			this.mniT_Same_U.Text = "常に上書き(&U)";
			this.mniT_Same_U.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_Same_R
			// 
			this.mniT_Same_R.Index = 2;
			this.mniT_Same_R.RadioCheck = true;
			this.mniT_Same_R.Text = "自動的に連番付加(&R)";
			this.mniT_Same_R.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_TmbSize
			// 
			this.mniT_TmbSize.Index = 5;
			this.mniT_TmbSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mniT_TmbSizeS,
																						 this.mniT_TmbSizeM,
																						 this.mniT_TmbSizeL});
			this.mniT_TmbSize.Text = "サムネイルのサイズ(&N)";
			this.mniT_TmbSize.Popup += new System.EventHandler(this.mniT_TmbSize_Popup);
			// 
			// mniT_TmbSizeS
			// 
			this.mniT_TmbSizeS.Index = 0;
			this.mniT_TmbSizeS.RadioCheck = true;
			this.mniT_TmbSizeS.Text = "120 x 120 (&S)";
			this.mniT_TmbSizeS.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_TmbSizeM
			// 
			this.mniT_TmbSizeM.Index = 1;
			this.mniT_TmbSizeM.RadioCheck = true;
			this.mniT_TmbSizeM.Text = "180 x 180 (&M)";
			this.mniT_TmbSizeM.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniT_TmbSizeL
			// 
			this.mniT_TmbSizeL.Index = 2;
			this.mniT_TmbSizeL.RadioCheck = true;
			this.mniT_TmbSizeL.Text = "250 x 250 (&L)";
			this.mniT_TmbSizeL.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniH
			// 
			this.mniH.Index = 5;
			this.mniH.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mniH_Index,
																				 this.mniH_Version});
			this.mniH.Text = "ヘルプ(&H)";
			// 
			// mniH_Index
			// 
			this.mniH_Index.Index = 0;
			this.mniH_Index.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mniH_Index.Text = "ヘルプ(&H)";
			this.mniH_Index.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// mniH_Version
			// 
			this.mniH_Version.Index = 1;
			this.mniH_Version.Text = "バージョン情報(&V)";
			this.mniH_Version.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbFol,
																						this.toolBarButton1,
																						this.tbbDirUp,
																						this.tbbKoushin,
																						this.toolBarButton2,
																						this.tbbKabe,
																						this.toolBarButton3,
																						this.tbbCopy,
																						this.tbbMove,
																						this.toolBarButton4,
																						this.tbbDel,
																						this.toolBarButton5,
																						this.tbbStart,
																						this.toolBarButton6,
																						this.tbbEnd});
			this.toolBar1.Divider = false;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Font = new System.Drawing.Font("MS UI Gothic", 9.087379F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.toolBar1.ImageList = this.imageList2;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(712, 26);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.Wrappable = false;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbbFol
			// 
			this.tbbFol.ImageIndex = 0;
			this.tbbFol.Tag = "tbbFol";
			this.tbbFol.Text = "新規";
			this.tbbFol.ToolTipText = "新規フォルダの作成";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDirUp
			// 
			this.tbbDirUp.ImageIndex = 8;
			this.tbbDirUp.Tag = "tbbDirUp";
			this.tbbDirUp.ToolTipText = "上の階層へ移動";
			// 
			// tbbKoushin
			// 
			this.tbbKoushin.ImageIndex = 1;
			this.tbbKoushin.Tag = "tbbKoushin";
			this.tbbKoushin.ToolTipText = "最新の情報に更新";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbKabe
			// 
			this.tbbKabe.DropDownMenu = this.ctmKabe;
			this.tbbKabe.ImageIndex = 2;
			this.tbbKabe.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbKabe.Tag = "tbbKabe";
			this.tbbKabe.ToolTipText = "壁紙に設定";
			// 
			// ctmKabe
			// 
			this.ctmKabe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ctmWallCenter,
																					this.ctmWallOrder,
																					this.ctmWallMax});
			// 
			// ctmWallCenter
			// 
			this.ctmWallCenter.Index = 0;
			this.ctmWallCenter.RadioCheck = true;
			this.ctmWallCenter.Text = "中央へ表示";
			this.ctmWallCenter.Click += new System.EventHandler(this.ctmWall_Click);
			// 
			// ctmWallOrder
			// 
			this.ctmWallOrder.Index = 1;
			this.ctmWallOrder.RadioCheck = true;
			this.ctmWallOrder.Text = "並べて表示";
			this.ctmWallOrder.Click += new System.EventHandler(this.ctmWall_Click);
			// 
			// ctmWallMax
			// 
			this.ctmWallMax.Index = 2;
			this.ctmWallMax.RadioCheck = true;
			this.ctmWallMax.Text = "拡大して表示";
			this.ctmWallMax.Click += new System.EventHandler(this.ctmWall_Click);
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCopy
			// 
			this.tbbCopy.DropDownMenu = this.ctmFileCopy;
			this.tbbCopy.ImageIndex = 4;
			this.tbbCopy.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbCopy.Tag = "tbbCopy";
			this.tbbCopy.ToolTipText = "フォルダにコピー";
			// 
			// ctmFileCopy
			// 
			this.ctmFileCopy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.ctmF_C01,
																						this.ctmF_C02,
																						this.ctmF_C03,
																						this.ctmF_C04,
																						this.ctmF_C05});
			this.ctmFileCopy.Popup += new System.EventHandler(this.ctmFileCopy_Popup);
			// 
			// ctmF_C01
			// 
			this.ctmF_C01.Index = 0;
			this.ctmF_C01.Text = "";
			this.ctmF_C01.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// ctmF_C02
			// 
			this.ctmF_C02.Index = 1;
			this.ctmF_C02.Text = "";
			this.ctmF_C02.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// ctmF_C03
			// 
			this.ctmF_C03.Index = 2;
			this.ctmF_C03.Text = "";
			this.ctmF_C03.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// ctmF_C04
			// 
			this.ctmF_C04.Index = 3;
			this.ctmF_C04.Text = "";
			this.ctmF_C04.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// ctmF_C05
			// 
			this.ctmF_C05.Index = 4;
			this.ctmF_C05.Text = "";
			this.ctmF_C05.Click += new System.EventHandler(this.fileCopyMenu_Click);
			// 
			// tbbMove
			// 
			this.tbbMove.DropDownMenu = this.ctmFileMove;
			this.tbbMove.ImageIndex = 3;
			this.tbbMove.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbMove.Tag = "tbbMove";
			this.tbbMove.ToolTipText = "フォルダに移動";
			// 
			// ctmFileMove
			// 
			this.ctmFileMove.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.ctmF_M01,
																						this.ctmF_M02,
																						this.ctmF_M03,
																						this.ctmF_M04,
																						this.ctmF_M05});
			this.ctmFileMove.Popup += new System.EventHandler(this.ctmFileMove_Popup);
			// 
			// ctmF_M01
			// 
			this.ctmF_M01.Index = 0;
			this.ctmF_M01.Text = "";
			this.ctmF_M01.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// ctmF_M02
			// 
			this.ctmF_M02.Index = 1;
			this.ctmF_M02.Text = "";
			this.ctmF_M02.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// ctmF_M03
			// 
			this.ctmF_M03.Index = 2;
			this.ctmF_M03.Text = "";
			this.ctmF_M03.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// ctmF_M04
			// 
			this.ctmF_M04.Index = 3;
			this.ctmF_M04.Text = "";
			this.ctmF_M04.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// ctmF_M05
			// 
			this.ctmF_M05.Index = 4;
			this.ctmF_M05.Text = "";
			this.ctmF_M05.Click += new System.EventHandler(this.fileMoveMenu_Click);
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDel
			// 
			this.tbbDel.ImageIndex = 5;
			this.tbbDel.Tag = "tbbDel";
			this.tbbDel.ToolTipText = "削除";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbStart
			// 
			this.tbbStart.DropDownMenu = this.ctmSlide;
			this.tbbStart.ImageIndex = 6;
			this.tbbStart.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbStart.Tag = "tbbStart";
			this.tbbStart.Text = "スライド";
			this.tbbStart.ToolTipText = "スライドの開始";
			// 
			// ctmSlide
			// 
			this.ctmSlide.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.ctmSlide1,
																					 this.ctmSlide2,
																					 this.ctmSlide3});
			this.ctmSlide.Popup += new System.EventHandler(this.ctmSlide_Popup);
			// 
			// ctmSlide1
			// 
			this.ctmSlide1.Index = 0;
			this.ctmSlide1.RadioCheck = true;
			this.ctmSlide1.Text = "設定１";
			this.ctmSlide1.Click += new System.EventHandler(this.ctmSlide_Click);
			// 
			// ctmSlide2
			// 
			this.ctmSlide2.Index = 1;
			this.ctmSlide2.RadioCheck = true;
			this.ctmSlide2.Text = "設定２";
			this.ctmSlide2.Click += new System.EventHandler(this.ctmSlide_Click);
			// 
			// ctmSlide3
			// 
			this.ctmSlide3.Index = 2;
			this.ctmSlide3.RadioCheck = true;
			this.ctmSlide3.Text = "設定３";
			this.ctmSlide3.Click += new System.EventHandler(this.ctmSlide_Click);
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEnd
			// 
			this.tbbEnd.ImageIndex = 7;
			this.tbbEnd.Tag = "tbbEnd";
			this.tbbEnd.Text = "終了";
			this.tbbEnd.ToolTipText = "プログラムの終了";
			// 
			// splitter3
			// 
			this.splitter3.Location = new System.Drawing.Point(320, 26);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(3, 534);
			this.splitter3.TabIndex = 2;
			this.splitter3.TabStop = false;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(323, 278);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(389, 3);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 560);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.sbp1,
																						  this.sbp4,
																						  this.sbp2,
																						  this.sbp3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(712, 22);
			this.statusBar1.TabIndex = 5;
			// 
			// sbp1
			// 
			this.sbp1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbp1.Width = 396;
			// 
			// sbp4
			// 
			this.sbp4.Width = 120;
			// 
			// sbp3
			// 
			this.sbp3.Width = 80;
			// 
			// ctmTV
			// 
			this.ctmTV.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mit_Col,
																				  this.mit_Exp,
																				  this.menuItem12,
																				  this.mit_Explr,
																				  this.mit_Open,
																				  this.menuItem13,
																				  this.mit_Slide,
																				  this.menuItem19,
																				  this.mit_Cut,
																				  this.mit_Copy,
																				  this.mit_Paste,
																				  this.menuItem23,
																				  this.mit_Del,
																				  this.mit_Name});
			this.ctmTV.Popup += new System.EventHandler(this.ctmTV_Popup);
			// 
			// mit_Col
			// 
			this.mit_Col.Index = 0;
			this.mit_Col.Text = "折りたたみ(&A)";
			this.mit_Col.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// mit_Exp
			// 
			this.mit_Exp.Index = 1;
			this.mit_Exp.Text = "展開(&A)";
			this.mit_Exp.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 2;
			this.menuItem12.Text = "-";
			// 
			// mit_Explr
			// 
			this.mit_Explr.Index = 3;
			this.mit_Explr.Text = "エクスプローラ(&X)";
			this.mit_Explr.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// mit_Open
			// 
			this.mit_Open.Index = 4;
			this.mit_Open.Text = "開く(&O)";
			this.mit_Open.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 5;
			this.menuItem13.Text = "-";
			// 
			// mit_Slide
			// 
			this.mit_Slide.Index = 6;
			this.mit_Slide.Text = "スライド開始(&S)";
			this.mit_Slide.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 7;
			this.menuItem19.Text = "-";
			// 
			// mit_Cut
			// 
			this.mit_Cut.Index = 8;
			this.mit_Cut.Text = "切り取り(&T)";
			this.mit_Cut.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// mit_Copy
			// 
			this.mit_Copy.Index = 9;
			this.mit_Copy.Text = "コピー(&C)";
			this.mit_Copy.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// mit_Paste
			// 
			this.mit_Paste.Index = 10;
			this.mit_Paste.Text = "貼り付け(&V)";
			this.mit_Paste.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 11;
			this.menuItem23.Text = "-";
			// 
			// mit_Del
			// 
			this.mit_Del.Index = 12;
			this.mit_Del.Text = "削除(&D)";
			this.mit_Del.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// mit_Name
			// 
			this.mit_Name.Index = 13;
			this.mit_Name.Text = "名前の変更(&M)";
			this.mit_Name.Click += new System.EventHandler(this.ctmTV_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(712, 582);
			this.Controls.Add(this.pnlPV);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.splitter3);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.statusBar1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9.786407F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = " スライドショービューア Pjpg";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.pnlPV.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sbp1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbp4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbp2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbp3)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Any exception from either branch reaches the catch below, which shows the message
			// and exits.
			try
			{
				// With no arguments the browser window starts normally. Otherwise the first
				// argument decides whether a file, an archive or a set of folders goes straight to
				// the viewer, and the browser window is never created.
				if(args.Length == 0)
				{
					//--- ダブルクリック起動の場合 ---
					Application.Run(new Form1());
				}
				else
				{
					//--- 外部起動（ドラッグドロップ、コマンドラインから） ---
					int sIdx = 0;			//スタートインデックス
					// Becomes true only when args[0] resolves to an image file, an archive or a
					// folder. If it stays false, the viewer is disposed without being shown and
					// the program exits.
					bool flg = false;		//チェックフラグ
					// Pipe-separated folder list that becomes the viewer's DirJ.
					string folder = "";

					ArrayList arrFile = new ArrayList();
					// Defaults are kept when the config file is missing. Main itself never writes
					// this copy back to the file.
					ConfigForm cf = new ConfigForm();
					string cfPath = Application.StartupPath + Path.DirectorySeparatorChar + CommonMethod.configFile;
					if(File.Exists(cfPath))
					{
						ConfXmlRW xmlRW = new ConfXmlRW();
						cf = xmlRW.read_XmlConfig(cfPath);
					}
					// The viewer uses the default_vcno slot, and some of that slot's settings are
					// overridden below for this run.
					Form2 f2 = new Form2(default_vcno);

					if(File.Exists(args[0]))
					{
						//--- ファイルの場合 ---
						FileInfo fInfo = new FileInfo(args[0]);
						// An image file: its folder becomes the only folder to show, and the
						// clicked file sets the start index.
						if(Regex.IsMatch(fInfo.Extension.ToLower(), CommonMethod.matchFileExt))
						{
							//--- 画像ファイルの場合 ---
							folder = fInfo.DirectoryName;
							flg = true;
							f2.DirJ = folder.Split('|');

							//--- スライド時のファイルリストの作成 ---
							f2.FirstFolder = folder;
							// All three branches that show a single location set this to 2: this
							// one, the archive case and the single-folder case below.
							cf.viewer_conf[default_vcno].fol_int_Last = 2;
							DirectoryInfo dInfo = new DirectoryInfo(folder);
							FileInfo[] infos = dInfo.GetFiles();

							// Lists the folder's image files by the same extension pattern and
							// sorts them, only to find the clicked file's position. Example:
							// b.jpg, a.png and c.gif with c.gif clicked sort to a, b, c and give
							// sIdx 2; a name that is not found leaves sIdx equal to the count.
							foreach(FileInfo info in infos)
							{
								if(info.Exists && Regex.IsMatch(info.Extension.ToLower(), CommonMethod.matchFileExt))
								{
									arrFile.Add(info.Name);
								}
							}
							arrFile.Sort();
							for(sIdx=0; sIdx<arrFile.Count; sIdx++)
							{
								if(arrFile[sIdx].ToString() == fInfo.Name)
								{
									break;
								}
							}
						}
						else if(Regex.IsMatch(fInfo.Extension.ToLower(), @"\.lzh$|\.zip$|\.rar$"))
						{
							//--- 圧縮ファイルの場合 ---
							flg = true;
							cf.viewer_conf[default_vcno].fol_int_Last = 2;
							// An archive: its full path is the only folder entry, and
							// arcFileListSize builds the viewer's entry list from the archive.
							folder = fInfo.FullName;
							f2.DirJ = folder.Split('|');

							//--- スライド時のファイルリストの作成 ---
							f2.FirstFolder = folder;
							f2.arcFileListSize(folder);
						}
					}
					else if(Directory.Exists(args[0]))
					{
						//--- フォルダの場合 ---
						foreach(string s1 in args)
						{
							// Each argument that is an existing folder is appended after a pipe;
							// other arguments are skipped. Example: C:\a and C:\b give |C:\a|C:\b.
							if(Directory.Exists(s1))
							{
								folder = folder + "|" + s1;
							}
						}
						// args[0] passed Directory.Exists, so folder holds at least one entry and
						// starts with a pipe, which Substring(1) removes.
						folder = folder.Substring(1);
						f2.DirJ = folder.Split('|');
						// A single folder gets the same setting as the file cases. Several folders
						// are sorted, and the viewer starts with the first in sort order.
						if(f2.DirJ.Length == 1)
						{
							cf.viewer_conf[default_vcno].fol_int_Last = 2;
						}
						else
						{
							Array.Sort(f2.DirJ);
						}
						f2.FirstFolder = f2.DirJ[0];
						flg = true;
					}

					// The viewer fills the whole working area of its screen and starts at the
					// index found above in the first folder. Two viewer options are forced for
					// this run before the viewer is shown modally.
					if(flg)
					{
						//--- スライドを開始する場合 ---
						cf.viewer_form_Top = Screen.GetWorkingArea(f2).Top;
						cf.viewer_form_Left = Screen.GetWorkingArea(f2).Left;
						cf.viewer_form_Height = Screen.GetWorkingArea(f2).Height;
						cf.viewer_form_Width = Screen.GetWorkingArea(f2).Width;
						f2.lCnt = sIdx;
						f2.folCnt = 0;

						cf.viewer_conf[default_vcno].fit_int_Size = 4;
						cf.viewer_conf[default_vcno].sld_bol_Auto = false;

						//--- スライドショー開始 ---
						f2.config = cf;
						// Blocks until the viewer closes; the viewer is then disposed and the
						// program exits.
						f2.ShowDialog();
					}
					f2.Dispose();

					Application.Exit();
				}
			}
			catch(System.Exception ex)
			{
				//--- エラー時の処理 ---
				MessageBox.Show(ex.Message, "Pjpg", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}
		}

		/// <summary>
		/// Opens the viewer with settings slot no. The folder list is the desktop plus every node
		/// reachable through expanded nodes, the start folder is the selected node, and the start
		/// file and file list come from the list view. Slot default_vcno opens modeless and returns
		/// at once. Any other slot hides this window, waits for the viewer, copies back its window
		/// bounds and reselects the folder and file it ended on. Errors are swallowed, and finally
		/// restores visibility and the preview gate.
		/// </summary>
		private void slideStart(int no)
		{
			int i1;
			Form2 f2 = new Form2(no);
			try
			{
				// Expand_Tree_List returns pipe-prefixed tags, so joining them after the root tag
				// and splitting on pipes gives the root first, then each visited node's path in
				// display order.
				f2.DirJ = (treeView1.Nodes[0].Tag.ToString() + Expand_Tree_List(treeView1.Nodes[0])).Split('|');
				// My Computer has an empty tag and is not a folder, so the viewer then starts at
				// the first entry, the desktop.
				if(treeView1.SelectedNode.Tag.ToString() == "")
				{
					f2.FirstFolder = f2.DirJ[0];
				}
				else
				{
					f2.FirstFolder = treeView1.SelectedNode.Tag.ToString();
				}
				if(listView1.SelectedIndices.Count > 0)
				{
					f2.lCnt = listView1.SelectedIndices[0];
				}
				else
				{
					f2.lCnt = 0;
				}
				// Names and sizes are copied in display order; filesSize_rev turns the shown size
				// text back into a number for the viewer.
				if(listView1.Items.Count > 0)
				{
					foreach(ListViewItem l1 in listView1.Items)
					{
						f2.alFile.Add(l1.Text);
						f2.arcFileSize.Add(CommonMethod.filesSize_rev(l1.SubItems[1].Text));
					}
				}

				// Saved viewer bounds are checked against this screen's working area. Example: a
				// working height of 1040 at top 0 and a saved height of 50 fail the 100 minimum,
				// so the viewer gets height 1040 and top 0. Width and left are checked the same
				// way.
				i1 = Screen.GetWorkingArea(this).Height;
				int iTop = Screen.GetWorkingArea(this).Top;
				if((cf.viewer_form_Height < 100) || (cf.viewer_form_Height > i1))
				{
					cf.viewer_form_Height = i1;
					cf.viewer_form_Top = iTop;
				}
				if((cf.viewer_form_Top < iTop) || (cf.viewer_form_Top > i1))
				{
					cf.viewer_form_Top = iTop;
				}
				i1 = Screen.GetWorkingArea(this).Width;
				int iLeft = Screen.GetWorkingArea(this).Left;
				if((cf.viewer_form_Width < 100) || (cf.viewer_form_Width > i1))
				{
					cf.viewer_form_Width = i1;
					cf.viewer_form_Left = iLeft;
				}
				if((cf.viewer_form_Left < iLeft) || (cf.viewer_form_Left > i1))
				{
					cf.viewer_form_Left = iLeft;
				}

				//--- スライドの開始 ---
				f2.config = cf;
				// The modeless viewer is neither waited for nor disposed here; finally disposes
				// only viewers from the other slots.
				if(no == default_vcno)
				{
					f2.Show();
				}
				else
				{
					// The browser stays hidden while the modal viewer runs. The viewer's final
					// bounds become the new saved viewer bounds.
					Visible = false;
					f2.ShowDialog();
					Visible = true;

					//--- 設定の変更を修正 ---
					cf.viewer_form_Height = f2.Height;
					cf.viewer_form_Width = f2.Width;
					cf.viewer_form_Top = f2.Top;
					cf.viewer_form_Left = f2.Left;

					//--- ツリービューの同期 ---
					prevFlg = false;
					// DirJ[folCnt] is the folder the viewer ended in, and alFile entry lCnt - nCnt
					// is the file. If that folder is already selected, the selection does not
					// change and raises no event, so AfterSelect is run directly to reload the
					// list, and the file is then selected.
					if(treeView1.SelectedNode.Tag.ToString() == f2.DirJ[f2.folCnt])
					{
						treeView1_AfterSelect(treeView1, new TreeViewEventArgs(treeView1.SelectedNode));
						foreach(ListViewItem li in listView1.Items)
						{
							if(li.Text == f2.alFile[f2.lCnt - f2.nCnt].ToString())
							{
								// MultiSelect is turned off while selecting so the earlier
								// selection is cleared, then turned back on.
								listView1.MultiSelect = false;
								li.Selected = true;
								li.Focused = true;
								li.EnsureVisible();
								break;
							}
						}
						listView1.MultiSelect = true;
					}
					else
					{
						// Otherwise the search starts from the root. Drive nodes sit under My
						// Computer, which the search never descends into because its tag is empty,
						// so when the first pass leaves the root selected a second pass runs from
						// My Computer.
						treeView1.SelectedNode = treeView1.Nodes[0];
						search_BookmarkFile(treeView1.Nodes[0], f2.DirJ[f2.folCnt] + Path.DirectorySeparatorChar, f2.alFile[f2.lCnt - f2.nCnt].ToString());
						if(treeView1.Nodes[0].IsSelected)
						{
							search_BookmarkFile(treeView1.Nodes[0].Nodes[1], f2.DirJ[f2.folCnt] + Path.DirectorySeparatorChar, f2.alFile[f2.lCnt - f2.nCnt].ToString());
						}
					}

					// prevFlg was cleared above and by the searches; setting it here lets the
					// preview of the reselected file load.
					prevFlg = true;
					myPictureLoad();
				}
			}
			catch
			{}
			finally
			{
				//--- 終了処理 ---
				if(Visible == false)
				{
					Visible = true;
				}
				prevFlg = true;
				// Only viewers from slots other than default_vcno were shown modally, so only they
				// are disposed here.
				if((no != default_vcno) && (f2.IsDisposed == false))
				{
					f2.Dispose();
				}
			}
		}

		/// <summary>
		/// Shows a splash form while this window is hidden, probes the archive libraries, applies
		/// the saved settings, builds the tree and reselects the last folder and file before
		/// showing the window.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			//--- 起動画面の表示 ---
			Form4 f1 = new Form4(false);
			Visible = false;
			f1.Show();
			f1.Refresh();

			//--- 画面デザインの定義 ---
			int iHeight, iWidth;
			iHeight = Screen.GetWorkingArea(this).Height;
			iWidth = Screen.GetWorkingArea(this).Width;

			//--- アーカイブプラグイン確認 ---
			try
			{
				// Each probe calls one archive library's version function; a throw, such as when
				// the library cannot be loaded, leaves that archive type unsupported for the whole
				// session.
				ArchiveApi.UnlhaGetVersion();
				arcDllLha = true;
			}
			catch
			{
				arcDllLha = false;
			}
			try
			{
				ArchiveApi.UnZipGetVersion();
				arcDllZip = true;
			}
			catch
			{
				arcDllZip = false;
			}
			try
			{
				ArchiveApi.UnrarGetVersion();
				arcDllRar = true;
			}
			catch
			{
				arcDllRar = false;
			}

			//--- 設定ファイルの読み込み ---
			try
			{
				// The config path is the executable's folder plus the shared file name, the same
				// path Main and Form1_Closed use.
				string confPath = Application.StartupPath + Path.DirectorySeparatorChar + CommonMethod.configFile;

				if(File.Exists(confPath))
				{
					//--- 設定の読み込み ---
					ConfXmlRW xmlRW = new ConfXmlRW();
					// Any error while applying the settings is swallowed by the empty catch below,
					// so the designer defaults stay for whatever was not yet applied.
					cf = xmlRW.read_XmlConfig(confPath);

					//--- 設定情報を反映 ---
					if(cf.main_form_WindowState == "Maximized")
					{
						WindowState = FormWindowState.Maximized;
					}
					else
					{
						// Saved position and size are only used when they fit the current working
						// area. Width must be at least 400 and height at least 300.
						if((cf.main_form_Top >= 0) && (cf.main_form_Top <= iHeight))
						{
							Top = cf.main_form_Top;
						}
						if((cf.main_form_Left >= 0) && (cf.main_form_Left <= iWidth))
						{
							Left = cf.main_form_Left;
						}
						if((cf.main_form_Width >= 400) && (cf.main_form_Width <= iWidth))
						{
							Width = cf.main_form_Width;
						}
						if((cf.main_form_Height >= 300) && (cf.main_form_Height <= iHeight))
						{
							Height = cf.main_form_Height;
						}
					}
					toolBar1.Visible = cf.option_ToolBar;
					statusBar1.Visible = cf.option_StatusBar;
					pnlLeft.Width = cf.main_form_tvWidth;

					// The designer layout is the standard style, so style 0 and any unknown value
					// only restore the list height. Styles 1 and 2 rebuild the layout first and
					// then restore the size the user can drag in that style.
					switch(cf.main_form_Style)
					{
						default:		//--- 標準スタイル ---
							listView1.Height = cf.main_form_lvHeight;
							break;
						case 1:		//--- プレビュースタイル ---
							setMainFormStyle();
							treeView1.Height = cf.main_form_tvHeight;
							break;
						case 2:		//--- サムネイルスタイル ---
							setMainFormStyle();
							listView1.Width = cf.main_form_lvWidth;
							break;
					}
					// Column widths are restored whatever the style.
					listView1.Columns[0].Width = cf.main_form_lvC0_Width;
					listView1.Columns[1].Width = cf.main_form_lvC1_Width;
					listView1.Columns[2].Width = cf.main_form_lvC2_Width;

					//--- サムネイルのサイズ ---
					ilTmb.ImageSize = new Size(cf.option_ThumbnailSize, cf.option_ThumbnailSize);
				}
			}
			catch
			{}

			//--- クリップボードの初期化 ---
			ccp.flgCC = 0;
			ccp.flgFF = 0;
			ccp.strFolder = "";
			// flgCC 0 means nothing is stored, which keeps Paste disabled in both context menus.
			// aryFile must exist before any cut or copy clears and fills it.
			ccp.aryFile = new ArrayList();
			ccp.cpNode = null;

			//--- ListView用のＳｏｒｔを行うための設定 ---
			listView1.ListViewItemSorter = lvic;

			//--- ツリービューの作成 ---
			refresh_TreeView();

			//--- ファイルのブックマーク ---
			search_BookmarkFile(treeView1.Nodes[0], cf.main_form_LastFolder + Path.DirectorySeparatorChar, cf.main_form_LastFile);
			// The last folder is searched from the root, and again from My Computer when the first
			// pass found nothing, because drive paths lie under My Computer's empty tag.
			if(treeView1.Nodes[0].IsSelected)
			{
				search_BookmarkFile(treeView1.Nodes[0].Nodes[1], cf.main_form_LastFolder + Path.DirectorySeparatorChar, cf.main_form_LastFile);
			}

			// prevFlg is still false only when the search did not reach and preview the saved
			// file, so the preview of the current selection is loaded here.
			if(prevFlg == false)
			{
				prevFlg = true;
				myPictureLoad();
			}
			Visible = true;
			f1.Dispose();
		}

		/// <summary>
		/// Fills a node with one child per visible subfolder, sorted by path, then with archive
		/// files when that option is on. Each child's Tag is its full path, and a child gets a
		/// placeholder when it has subfolders or an archive file, so it shows an expand button and
		/// loads later. ClrF removes the existing children first; refresh_TreeView passes false to
		/// keep the fixed My Documents and My Computer nodes.
		/// </summary>
		private void addSubTrees(TreeNode selectedNode, bool ClrF)
		{
			if(ClrF)
			{
				selectedNode.Nodes.Clear();
			}

			DirectoryInfo topDir = new DirectoryInfo(selectedNode.Tag.ToString());
			topDir.Refresh();
			// A path that does not exist, such as a removable drive with no disk, falls to the
			// message asking for a disk.
			if(topDir.Exists)
			{
				string[] dirs = Directory.GetDirectories(topDir.FullName);
				Array.Sort(dirs);
				foreach(string dir in dirs)
				{
					try
					{
						DirectoryInfo dInfo = new DirectoryInfo(dir);
						// Hidden folders are skipped by looking for Hidden in the text of the
						// attribute flags.
						if(dInfo.Attributes.ToString().IndexOf("Hidden") < 0)
						{
							string[] fn = dir.Split(Path.DirectorySeparatorChar);
							TreeNode node = selectedNode.Nodes.Add(fn[fn.GetUpperBound(0)]);
							node.Tag = CommonMethod.chk_Sep(node.Parent.Tag.ToString()) + node.Text;
							node.ImageIndex = (int)ImgList.Folder;
							node.SelectedImageIndex = (int)ImgList.OpenFolder;
							// Listing the child folder can throw for folders without access. The
							// catch below swallows it, leaving the node that was already added
							// without a placeholder.
							if(Directory.GetDirectories(dir).GetLength(0) > 0)
							{
								node.Nodes.Add("dummyfebruary");
							}
							else
							{
								//--- 圧縮ファイル確認 ---
								foreach(FileInfo file in dInfo.GetFiles())
								{
									// A node with no subfolders still becomes expandable when it
									// holds an archive file, because archives appear as child
									// nodes.
									if(Regex.IsMatch(file.Extension.ToLower(), @"\.lzh$|\.zip$|\.rar$"))
									{
										node.Nodes.Add("dummyfebruary");
										break;
									}
								}
							}
						}
					}
					catch
					{}
				}

				//--- アーカイブ用（LZH/ZIP等） ---
				if(cf.option_Archive)
				{
					addArchiveFolder(selectedNode);
				}
			}
			else
			{
				MessageBox.Show(topDir.FullName + "にディスクを挿入してください", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#region treeView Event
		/// <summary>
		/// Real children load only the first time. The placeholder stays the first child until
		/// addSubTrees clears and replaces it, so later expansions keep the loaded nodes.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(e.Node.FirstNode.Text == "dummyfebruary")
			{
				this.Cursor = Cursors.WaitCursor;
				addSubTrees(e.Node, true);
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Refills the list for the selected node. An archive node lists the image entries read
		/// through the library for its type, a folder lists its image files, My Computer empties
		/// the list, and a path that no longer exists rebuilds the tree and searches for the
		/// parent. Then sizes are totalled, the first item is previewed and, in thumbnail style, a
		/// thumbnail thread starts.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//--- ツリービューのアイテム選択 ---
			try
			{
				this.Cursor = Cursors.WaitCursor;
				treeView1.BeginUpdate();
				// The sorter is detached while items are added so each Add does not re-sort;
				// reattaching it below sorts the full list once.
				listView1.ListViewItemSorter = null;

				pbPV.Image = null;
				sbp2.Text = "";
				sbp3.Text = "";

				string fn = treeView1.SelectedNode.Tag.ToString().Trim();
				// An empty tag is My Computer. The finally block still runs after this return and
				// restores the cursor and tree painting.
				if(fn == "")
				{
					sbp4.Text = "";
					sbp1.Text = "";
					listView1.Items.Clear();
					return;
				}

				FileInfo file = new FileInfo(fn);
				// A node whose tag is an existing file is an archive added by addArchiveFolder.
				// The form is disabled while the archive is read and re-enabled in finally.
				if(file.Exists)
				{
					//--- ファイルが選択された場合 ---
					base.Enabled = false;

					//--- アーカイブファイルのチェック ---
					IntPtr hArc;
					ArchiveApi.INDIVIDUALINFO fData = new ArchiveApi.INDIVIDUALINFO();
					// LZH and ZIP entry times are seconds added to basicTime, the Unix epoch with
					// a fixed nine-hour offset; no time zone lookup is made.
					DateTime basicTime = new DateTime(1970, 1, 1, 9, 0, 0);
					switch(file.Extension.ToLower())
					{
						case ".lzh":
							hArc = ArchiveApi.UnlhaOpenArchive(Handle, fn, 0);
							// FindFirst returning 0 means there is at least one entry, and only
							// then is the list cleared. Each pass reads the current entry's name
							// into a 256-character buffer and keeps it if the name matches the
							// image pattern.
							if(ArchiveApi.UnlhaFindFirst(hArc, "*.*", ref fData) == 0)
							{
								listView1.Items.Clear();
								do
								{
									StringBuilder fnSB = new StringBuilder(256);
									ArchiveApi.UnlhaGetFileName(hArc, fnSB, 256);
									//--- 拡張子が画像ファイル以外は除く ---
									if(Regex.IsMatch(fnSB.ToString().ToLower(), CommonMethod.matchFileExt))
									{
										ListViewItem li = new ListViewItem(fnSB.ToString());
										li.SubItems.Add(CommonMethod.fileSize_edit1(fData.dwOriginalSize));
										DateTime dt = basicTime.AddSeconds(ArchiveApi.UnlhaGetWriteTime(hArc));
										li.SubItems.Add(dt.ToString("yyyy/MM/dd HH:mm"));
										listView1.Items.Add(li);
									}
								}while(ArchiveApi.UnlhaFindNext(hArc, ref fData) == 0);
							}
							ArchiveApi.UnlhaCloseArchive(hArc);
							break;
						// Same steps as LZH, except the ZIP loop runs until FindNext returns -1
						// rather than while it returns 0.
						case ".zip":
							hArc = ArchiveApi.UnZipOpenArchive(Handle, fn, 0);
							if(ArchiveApi.UnZipFindFirst(hArc, "*.*", ref fData) == 0)
							{
								listView1.Items.Clear();
								do
								{
									StringBuilder fnSB = new StringBuilder(256);
									ArchiveApi.UnZipGetFileName(hArc, fnSB, 256);
									//--- 拡張子が画像ファイル以外は除く ---
									if(Regex.IsMatch(fnSB.ToString().ToLower(), CommonMethod.matchFileExt))
									{
										ListViewItem li = new ListViewItem(fnSB.ToString());
										li.SubItems.Add(CommonMethod.fileSize_edit1(fData.dwOriginalSize));
										DateTime dt = basicTime.AddSeconds(ArchiveApi.UnZipGetWriteTime(hArc));
										li.SubItems.Add(dt.ToString("yyyy/MM/dd HH:mm"));
										listView1.Items.Add(li);
									}
								}while(ArchiveApi.UnZipFindNext(hArc, ref fData) != -1);
							}
							ArchiveApi.UnZipCloseArchive(hArc);
							break;
						case ".rar":
							hArc = ArchiveApi.UnrarOpenArchive(Handle, fn, 0);
							if(ArchiveApi.UnrarFindFirst(hArc, "*.*", ref fData) == 0)
							{
								listView1.Items.Clear();
								do
								{
									StringBuilder fnSB = new StringBuilder(256);
									ArchiveApi.UnrarGetFileName(hArc, fnSB, 256);
									//--- 拡張子が画像ファイル以外は除く ---
									if(Regex.IsMatch(fnSB.ToString().ToLower(), CommonMethod.matchFileExt))
									{
										ListViewItem li = new ListViewItem(fnSB.ToString());
										li.SubItems.Add(CommonMethod.fileSize_edit1(fData.dwOriginalSize));
										// RAR times are unpacked from packed DOS fields: year 1980
										// plus bits 9 and up, month bits 5 to 8 and day bits 0 to
										// 4 of wDate; hour bits 11 and up and minute bits 5 to 10
										// of wTime. Seconds are dropped. Example: wTime 29632 is
										// 14 << 11 plus 30 << 5 and shows as 14:30.
										li.SubItems.Add(Convert.ToString(1980 + (fData.wDate >> 9)) + string.Format("/{0,2:00}", ((fData.wDate >> 5) & 15)) + string.Format("/{0,2:00}", (fData.wDate & 31)) + string.Format(" {0,2:00}", ((fData.wTime >> 11) & 31)) + string.Format(":{0,2:00}", ((fData.wTime >> 5) & 63)));
										listView1.Items.Add(li);
									}
								}while(ArchiveApi.UnrarFindNext(hArc, ref fData) == 0);
							}
							ArchiveApi.UnrarCloseArchive(hArc);
							break;
					}
				}
				else if(Directory.Exists(fn))
				{
					//--- フォルダが選択された場合 ---
					//サムネイル用のイメージリスト初期化
					ilTmb.Images.Clear();

					//--- フォルダがある場合のみ処理 ---
					DirectoryInfo dirTop = new DirectoryInfo(treeView1.SelectedNode.Tag.ToString());
					// A normal folder: the old thumbnails were cleared, and the list is rebuilt
					// from the folder's image files, each with icon 0, a formatted size and the
					// write time.
					dirTop.Refresh();

					listView1.Items.Clear();
					FileInfo[] infos = dirTop.GetFiles();
					foreach(FileInfo info in infos)
					{
						//--- 拡張子が画像ファイル以外は除く ---
						if(info.Exists && Regex.IsMatch(info.Extension.ToLower(), CommonMethod.matchFileExt))
						{
							ListViewItem li = new ListViewItem(info.Name, 0);
							li.SubItems.Add(CommonMethod.fileSize_edit1(info.Length));
							li.SubItems.Add(info.LastWriteTime.ToString("yyyy/MM/dd HH:mm"));
							listView1.Items.Add(li);
						}
					}
				}
				else
				{
					//--- 圧縮ファイルを開いた場合等、フォルダが消えた場合 ---
					string dirPath = treeView1.SelectedNode.Parent.Tag.ToString();
					// The path is neither a file nor a folder any more, so the tree is rebuilt and
					// the parent node's path is searched for.
					refresh_TreeView();
					search_BookmarkFile(treeView1.Nodes[0], dirPath, "");
				}

				// refresh_ListView clears the preview and totals the sizes; sbp1 then shows the
				// path.
				refresh_ListView();
				sbp1.Text = fn;
				listView1.ListViewItemSorter = lvic;
				if(listView1.Items.Count > 0)
				{
					listView1.Items[0].Selected = true;
					myPictureLoad();
				}
				// Style 2 starts a thumbnail thread each time a node is selected; an older run
				// sees tmbNo change and stops.
				if(cf.main_form_Style == 2)
				{
					Thread ta = new Thread(new ThreadStart(paint_Thumbnail));
					ta.Start();
				}
			}
			catch(System.Exception ex)
			{
				sbp4.Text = "";
				sbp1.Text = "";
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.Cursor = Cursors.Default;
				// Re-enabled in every case, although only the archive branch disabled it.
				base.Enabled = true;
				treeView1.EndUpdate();
			}
		}
		#endregion

		#region listView Event
		/// <summary>
		/// Starts the viewer from the default slot when the double-clicked file still exists in the
		/// shown folder, or when the selected node is itself an archive file.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			//--- ２回クリック ---
			string tag = treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar + listView1.SelectedItems[0].Text;
			if(File.Exists(tag) || File.Exists(treeView1.SelectedNode.Tag.ToString()))
			{
				slideStart(default_vcno);	//3はＤｏｕｂｌｅＣｌｉｃｋからビューアを起動した場合のNOにしています
			}
			else
			{
				MessageBox.Show("ファイルを開けません！\nファイルが削除されたか、または移動されています", "ファイルオープンエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Rejects every typed character other than digits and a period, but lets backspace
		/// (character code 8) through so deleting still works.
		/// </summary>
		private void fpr_Numeric_chk(object sender, KeyPressEventArgs e)
		{
			//--- 入力キーチェック ---
			System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex("[^0-9.]");
			if(r1.IsMatch(e.KeyChar.ToString()))
			{
				if(e.KeyChar != 8)
				{
					e.Handled = true;		//押されたキーを無効化
				}
			}
		}
		#endregion

		/// <summary>
		/// Rebuilds the whole tree: the desktop as root with My Documents at child index 0 and My
		/// Computer at index 1, then the desktop's own subfolders, then one node per logical drive
		/// under My Computer. Other code relies on those two fixed indexes and on My Computer's
		/// empty tag.
		/// </summary>
		private void refresh_TreeView()
		{
			//--- ツリービューの作成 ---
			treeView1.Nodes.Clear();
			treeView1.Nodes.Add("デスクトップ");
			treeView1.Nodes[0].Tag = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			treeView1.SelectedNode = treeView1.Nodes[0];
			treeView1.Nodes[0].Nodes.Add("マイ ドキュメント");
			treeView1.Nodes[0].Nodes[0].ImageIndex = (int)ImgList.MyDocument;
			treeView1.Nodes[0].Nodes[0].SelectedImageIndex = (int)ImgList.MyDocument;
			treeView1.Nodes[0].Nodes[0].Tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			treeView1.Nodes[0].Nodes[0].Nodes.Add("dummyfebruary");
			treeView1.Nodes[0].Nodes.Add("マイ コンピュータ");
			// The empty tag marks My Computer: AfterSelect clears the list for it, and paste,
			// delete, rename and the bookmark search all skip it.
			treeView1.Nodes[0].Nodes[1].Tag = "";
			treeView1.Nodes[0].Nodes[1].ImageIndex = (int)ImgList.MyComputer;
			treeView1.Nodes[0].Nodes[1].SelectedImageIndex = (int)ImgList.MyComputer;

			// Desktop subfolders are appended without clearing, so they follow the two fixed
			// nodes.
			addSubTrees(treeView1.Nodes[0], false);
			treeView1.Nodes[0].Expand();

			foreach(string hd in Directory.GetLogicalDrives())
			{
				try
				{
					// The node text is the drive root without its backslash, such as C:, which is
					// the key form the WMI Win32_LogicalDisk query below takes; the tag keeps the
					// full root path.
					TreeNode node = treeView1.Nodes[0].Nodes[1].Nodes.Add(hd.Replace("\\", ""));
					node.Tag = hd;
					ManagementObject di = new ManagementObject("Win32_LogicalDisk='" + node.Text + "'");

					// WMI DriveType values: 2 removable (A: or B: shown as a floppy), 4 network, 5
					// CD-ROM, 6 RAM disk. Anything else is shown as a local disk, named by its
					// volume label when it has one.
					switch(Convert.ToInt32(di.Properties["DriveType"].Value))
					{
						case 2:
							// フロッピーディスクの場合
							if(node.Text.IndexOf("A:") >= 0 || node.Text.IndexOf("B:") >= 0)
							{
								node.Text = "フロッピー ディスク (" + node.Text + ")";
								node.ImageIndex = (int)ImgList.FD;
								node.SelectedImageIndex = (int)ImgList.FD;
							}
							else
							{
								node.Text = "リムーバル ディスク (" + node.Text + ")";
								node.ImageIndex = (int)ImgList.RD;
								node.SelectedImageIndex = (int)ImgList.RD;
							}
							break;
						case 4:
							// ネットワークドライブの場合
							node.Text = "ネットワーク ドライブ (" + node.Text + ")";
							node.ImageIndex = (int)ImgList.ND;
							node.SelectedImageIndex = (int)ImgList.ND;
							break;
						case 5:
							// CD-ROMドライブ
							node.Text = "CD-ROM ドライブ (" + node.Text + ")";
							node.ImageIndex = (int)ImgList.CD;
							node.SelectedImageIndex = (int)ImgList.CD;
							break;
						case 6:
							//RAMドライブ
							node.ImageIndex = (int)ImgList.Drive;
							node.SelectedImageIndex = (int)ImgList.Drive;
							break;
						default:
							// ハードディスクの場合
							if(di.Properties["VolumeName"].Value.ToString() != "")
							{
								node.Text = di.Properties["VolumeName"].Value.ToString() + " (" + node.Text + ")";
							}
							else
							{
								node.Text = "ローカル ディスク (" + node.Text + ")";
							}
							node.ImageIndex = (int)ImgList.Drive;
							node.SelectedImageIndex = (int)ImgList.Drive;
							break;
					}
					di.Dispose();
					// A query failure jumps to the catch before this line, so that drive keeps its
					// plain letter and gets no placeholder child.
					node.Nodes.Add("dummyfebruary");
				}
				catch
				{}
			}
			treeView1.Nodes[0].Nodes[1].Expand();
		}

		/// <summary>
		/// Shows the selected file in the preview box, fitted to the panel with its aspect ratio
		/// kept and centered, and puts its dimensions and size in the status bar. It does nothing
		/// while prevFlg is false, and clears the preview when nothing is selected or the image
		/// fails to load.
		/// </summary>
		private void myPictureLoad()
		{
			//--- プレビューの表示 ---
			try
			{
				if(prevFlg == false)
				{
					return;
				}
				if(listView1.SelectedItems.Count == 0)
				{
					pbPV.Image = null;
					sbp2.Text = "";
					sbp3.Text = "";
					return;
				}
				// Forces a collection before each load so bitmaps from earlier previews are
				// released.
				GC.Collect();
				LoadedPicture lp = CommonMethod.loadPicture(treeView1.SelectedNode.Tag.ToString().Trim(), listView1.SelectedItems[0].Text, (int)CommonMethod.filesSize_rev(listView1.SelectedItems[0].SubItems[1].Text));
				if(lp.bmp == null)
				{
					pbPV.Image = null;
					sbp2.Text = "";
					sbp3.Text = "";
					return;
				}

				int i1 = lp.bmp.Height;
				int i2 = lp.bmp.Width;
				sbp2.Text = i2.ToString() + " x " + i1.ToString();
				pbPV.SuspendLayout();
				// An image that fits is shown at its own size and centered. Otherwise the smaller
				// panel-to-image ratio decides. Example: a 400 x 300 panel and an 800 x 400 image
				// give 300/400 = 0.75 and 400/800 = 0.5, so the width rule applies: width 400,
				// height 200, top (300 - 200) / 2 = 50.
				if((pnlPV.Height >= i1) && (pnlPV.Width >= i2))
				{
					//--- 画像の方が小さい場合 ---
					pbPV.Height = i1;
					pbPV.Width = i2;
					pbPV.Top = (pnlPV.Height - i1) / 2;
					pbPV.Left = (pnlPV.Width - i2) / 2;
				}
				else if(((decimal)pnlPV.Height / i1) < ((decimal)pnlPV.Width / i2))
				{
					//--- パネルの縦サイズを基準にする場合 ---
					pbPV.Height = pnlPV.Height;
					// The height ratio is smaller: full panel height, width scaled by the same
					// ratio and centered horizontally.
					decimal d1 = (decimal)pnlPV.Height / i1 * i2;
					pbPV.Width = (int)d1;
					pbPV.Top = 0;
					pbPV.Left = (pnlPV.Width - (int)d1) / 2;
				}
				else
				{
					//--- パネルの横サイズを基準にする場合 ---
					pbPV.Width = pnlPV.Width;
					// The width ratio is smaller or equal: full panel width, height scaled and
					// centered vertically.
					decimal d1 = (decimal)pnlPV.Width / i2 * i1;
					pbPV.Height = (int)d1;
					pbPV.Left = 0;
					pbPV.Top = (pnlPV.Height - (int)d1) / 2;
				}
				pbPV.Image = lp.bmp;
				sbp3.Text = CommonMethod.filesSize_edit(lp.fSize);

				pbPV.ResumeLayout();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show("画像を表示できませんでした。\n\n理由：\n「" + ex.Message + "」", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				pbPV.Image = null;
				sbp2.Text = "";
				sbp3.Text = "";
			}
		}

		private void listView1_Click(object sender, System.EventArgs e)
		{
			//--- プレビューの表示 ---
			myPictureLoad();
		}

		/// <summary>
		/// Removes the Del shortcut during a rename so Delete edits the text instead of deleting
		/// files; AfterLabelEdit puts it back.
		/// </summary>
		private void listView1_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			//--- [DEL]キーのショートカットをクリア ---
			mniE_Delete.Shortcut = Shortcut.None;
		}

		private void listView1_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			//--- 名前の変更 ---
			try
			{
				// A null label means the edit was cancelled or left unchanged, so nothing is
				// renamed.
				if(e.Label != null)
				{
					// The current directory is set to the shown folder so both names resolve as
					// bare file names. A failure cancels the edit, so the old name stays on
					// screen.
					Directory.SetCurrentDirectory(treeView1.SelectedNode.Tag.ToString());
					Directory.Move(listView1.SelectedItems[0].Text, e.Label);
				}
			}
			catch
			{
				MessageBox.Show("ファイル名を変更できません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.CancelEdit = true;
			}
			finally
			{
				// The current directory is reset to the root of the current drive, and the Del
				// shortcut is restored whether or not the rename worked.
				Directory.SetCurrentDirectory(Path.DirectorySeparatorChar.ToString());
				mniE_Delete.Shortcut = Shortcut.Del;
			}
		}

		private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Items inside an archive cannot be dragged. For folder items the shown folder's node
			// is recorded as the source, and the ListView itself is the drag data, which
			// treeView1_DragDrop recognizes by its type.
			if(File.Exists(treeView1.SelectedNode.Tag.ToString()) == false)
			{
				tv_DropNode = treeView1.SelectedNode;
				listView1.DoDragDrop(listView1, DragDropEffects.Move);
			}
		}

		private void listView1_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			// KeyState bit 2 is the right mouse button; pressing it during a drag cancels the
			// drag.
			if((e.KeyState & 2) == 2)
			{
				e.Action = DragAction.Cancel;
			}
		}

		private void treeView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
			// Starts the highlight tracking at the selected node so DragOver and DragLeave always
			// have a node to restore.
			tv_DragNode = treeView1.SelectedNode;
		}

		private void treeView1_DragLeave(object sender, System.EventArgs e)
		{
			//--- フォーカスの処理 ---
			listView1.Select();

			//--- 領域を元に戻す ---
			tv_DragNode.BackColor = SystemColors.Window;
			tv_DragNode.ForeColor = SystemColors.WindowText;
		}

		private void treeView1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// e.X and e.Y are screen coordinates. After converting to the form, the folder label
			// above the tree and the visible toolbar are subtracted to get tree coordinates.
			// Example: form y 100 with a 20-pixel label and a 26-pixel toolbar gives tree y 54.
			Point nPoint = this.PointToClient(new Point(e.X, e.Y-label2.Height));
			if(toolBar1.Visible)
			{
				nPoint.Y = nPoint.Y - toolBar1.Height;
			}
			TreeNode dropNode = treeView1.GetNodeAt(nPoint);

			//フォルダ以外はドロップできない
			if(dropNode != null && Directory.Exists(dropNode.Tag.ToString()))
			{
				if(dropNode != tv_DragNode)
				{
					//--- 前の選択領域を元に戻す ---
					tv_DragNode.BackColor = SystemColors.Window;
					tv_DragNode.ForeColor = SystemColors.WindowText;

					//--- 選択領域の更新 ---
					dropNode.BackColor = SystemColors.Highlight;
					dropNode.ForeColor = SystemColors.HighlightText;
					tv_DragNode = dropNode;

					// The hover timer restarts whenever the target node changes.
					folExpandTimer = System.DateTime.Now.Ticks;
				}
				else
				{
					// 10,000,000 ticks is one second of hovering over the same folder before it
					// expands.
					if(System.DateTime.Now.Ticks - folExpandTimer > 10000000)
					{
						DirectoryInfo dInfo = new DirectoryInfo(dropNode.Tag.ToString());
						if(dInfo.Exists)
						{
							dropNode.Expand();
						}
					}
				}

				// KeyState bit 4 is Shift and forces a move; bit 8 is Ctrl and forces a copy.
				// Without those keys the effect depends on the source and target paths.
				if((e.KeyState & 4) == 4)
				{
					e.Effect = DragDropEffects.Move;
				}
				else if((e.KeyState & 8) == 8)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else if(dropNode.Tag.ToString().IndexOf(tv_DropNode.Tag.ToString() + Path.DirectorySeparatorChar) >= 0)
				{
					// The target lies inside the dragged folder, because its path contains the
					// source path followed by a separator, so the drop is refused. Example: source
					// C:\pics and target C:\pics\old.
					e.Effect = DragDropEffects.None;
				}
				else if(dropNode.Tag.ToString().Substring(0, 3) == tv_DropNode.Tag.ToString().Substring(0, 3))
				{
					// The first three characters, such as C:\, match when both paths are on the
					// same drive, where the default is a move; between drives any effect is
					// allowed.
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.All;
				}
			}
			else
			{
				//--- 選択領域を元に戻す ---
				tv_DragNode.BackColor = SystemColors.Window;
				tv_DragNode.ForeColor = SystemColors.WindowText;
				e.Effect = DragDropEffects.None;
			}

			#region ドラッグ中の自動スクロール
			// Within 10 pixels of the top or bottom edge, the neighbouring node is scrolled into
			// view, so the tree scrolls during a drag.
			if(nPoint.Y < 10)
			{
				if(dropNode.PrevNode == null)
				{
					dropNode.Parent.EnsureVisible();
				}
				else
				{
					dropNode.PrevNode.EnsureVisible();
				}
			}
			else if(treeView1.ClientSize.Height - nPoint.Y < 10)
			{
				if(dropNode.NextNode == null)
				{
					dropNode.Parent.NextNode.EnsureVisible();
				}
				else
				{
					dropNode.NextNode.EnsureVisible();
				}
			}
			#endregion
		}

		private void treeView1_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			if((e.KeyState & 2) == 2)
			{
				e.Action = DragAction.Cancel;
			}
		}

		private void treeView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			//--- ドラッグしたアイテムの処理 ---
			if((TreeNode)e.Item == tv_ContextNode)
			{
				// A drag that starts on the right-clicked node is not started, and both fields are
				// cleared so a later drop does nothing.
				tv_ContextNode = null;
				tv_DropNode = null;
			}
			else
			{
				// Only folder, LHA and ZIP nodes start a drag; other nodes clear the source so a
				// drop is ignored.
				switch(((TreeNode)e.Item).ImageIndex)
				{
					case (int)ImgList.Folder:
					case (int)ImgList.LHA:
					case (int)ImgList.ZIP:
						tv_DropNode = (TreeNode)e.Item;
						treeView1.DoDragDrop(e.Item, DragDropEffects.All);
						break;
					default:
						tv_DropNode = null;
						break;
				}
			}
		}

		private void treeView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// With no source recorded, only the highlight is reset.
			if(tv_DropNode == null)
			{
				tv_DragNode.BackColor = SystemColors.Window;
				tv_DragNode.ForeColor = SystemColors.WindowText;
				return;
			}

			int chkFlg;
			// tv_DragNode is the drop target and tv_DropNode the source, so fromPath holds the
			// target folder and toPath the source; fileCopyMove's first parameter is the
			// destination.
			string fromPath = tv_DragNode.Tag.ToString();
			string toPath = tv_DropNode.Tag.ToString();

			// Ctrl or a different root directory gives a copy, otherwise a move. A list drag
			// copies or moves the selected items of the shown folder into the target; a tree drag
			// copies or moves the dragged node's folder or archive under the target.
			if(e.Data.GetDataPresent(typeof(ListView)))
			{
				//--- listViewからのドラッグ＆ドロップ ---
				if((e.KeyState & 8) == 8 || (Directory.GetDirectoryRoot(fromPath) != Directory.GetDirectoryRoot(toPath)))
				{
					//--- コピーの場合 ---
					fileCopyMove(fromPath, 1);
				}
				else
				{
					//--- 移動の場合 ---
					fileCopyMove(fromPath, 2);
				}
			}
			else if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				//--- treeViewからのドラッグ＆ドロップ ---
				if((e.KeyState & 8) == 8 || (Directory.GetDirectoryRoot(fromPath) != Directory.GetDirectoryRoot(toPath)))
				{
					//--- コピーの場合 ---
					chkFlg = 1;
				}
				else
				{
					//--- 移動の場合 ---
					chkFlg = 2;
				}
				nodeCopyMove(tv_DropNode, tv_DragNode, chkFlg);
			}
			tv_DragNode.BackColor = Color.White;
			tv_DragNode.ForeColor = Color.Black;
		}

		private void pnlPV_SizeChanged(object sender, System.EventArgs e)
		{
			//--- プレビューパネルが動かすと、画像を再表示 ---
			myPictureLoad();
		}

		private void listView1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//--- プレビューの表示 ---
			myPictureLoad();
		}

		/// <summary>
		/// Returns the tags of a node's children in display order, each after a pipe, descending
		/// only into expanded children. Example: children C:\a (expanded, with child C:\a\x) and
		/// C:\b give |C:\a|C:\a\x|C:\b.
		/// </summary>
		private System.Text.StringBuilder Expand_Tree_List(TreeNode node)
		{
			System.Text.StringBuilder cnt = new System.Text.StringBuilder("");

			for(int i=0; i<node.Nodes.Count; i++)
			{
				cnt.Append("|" + node.Nodes[i].Tag.ToString());
				if(node.Nodes[i].IsExpanded == true)
				{
					cnt.Append(Expand_Tree_List(node.Nodes[i]));
				}
			}

			return cnt;
		}

		#region メニューイベント
		/// <summary>
		/// Single handler for the main menu items and, through toolBar1_ButtonClick, for most
		/// toolbar buttons; each branch compares sender with one menu item.
		/// </summary>
		private void MenuItem_Click(object sender, System.EventArgs e)
		{
			if(sender == mniF_Open)
			{
				//--- スライド開始 ---
				slideStart(default_vcno);	//3はＭｅｎｕから起動した場合のビューアのNOにしています
			}
			else if(sender == mniF_OpenAP)
			{
				//--- 関連付けアプリで開く ---
				try
				{
					if(listView1.SelectedItems.Count != 0)
					{
						Process.Start(treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar + listView1.SelectedItems[0].Text);
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else if(sender == mniF_NameEdit)
			{
				//--- 名前の変更 ---
				if(listView1.ContainsFocus)
				{
					if(listView1.SelectedItems.Count != 0)
					{
						listView1.SelectedItems[0].BeginEdit();
					}
				}
				else if(treeView1.ContainsFocus)
				{
					treeView1.SelectedNode.BeginEdit();
				}
			}
			else if(sender == mniF_Folder)
			{
				//--- フォルダの作成 ---
				if(treeView1.SelectedNode.Tag.ToString() == "")
				{
					return;
				}
				try
				{
					this.Cursor = Cursors.WaitCursor;
					treeView1.SelectedNode.Expand();
					TreeNode node = new TreeNode();

					// Picks the first unused name: the plain name when it is free, else the same
					// name with (2), (3) and so on. Example: with the plain name and (2) taken,
					// the loop stops at 3.
					string fTag = treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar;
					if(Directory.Exists(fTag + "新しいフォルダ"))
					{
						int i;
						for(i=2; Directory.Exists(fTag + "新しいフォルダ (" + i.ToString() + ")"); i++)
						{}
						node.Text = "新しいフォルダ (" + i.ToString() + ")";
					}
					else
					{
						node.Text = "新しいフォルダ";
					}
					node.Tag = fTag + node.Text;
					node.ImageIndex = (int)ImgList.Folder;
					node.SelectedImageIndex = (int)ImgList.OpenFolder;

					treeView1.SelectedNode.Nodes.Add(node);
					treeView1.SelectedNode.Expand();
					// BeginEdit returns at once, so the folder exists on disk before the edit
					// ends. Finishing the edit runs treeView1_AfterLabelEdit, which moves the
					// folder from this tag to the new label.
					node.BeginEdit();
					Directory.CreateDirectory(fTag + node.Text);
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
			else if(sender == mniE_All)
			{
				//--- 全て選択 ---
				foreach(ListViewItem li in listView1.Items)
				{
					li.Selected = true;
				}
			}
			else if(sender == mniV_DirUp)
			{
				//--- 上の階層へ移動 ---
				if(treeView1.SelectedNode.Parent != null)
				{
					treeView1.SelectedNode = treeView1.SelectedNode.Parent;
				}
			}
			else if(sender == mniV_Koshin)
			{
				//--- 最新の情報に更新 ---
				try
				{
					this.Cursor = Cursors.WaitCursor;
					// The current folder and file are kept in cf so the rebuilt tree can reselect
					// them with the same two-pass search as Form1_Load.
					cf.main_form_LastFolder = treeView1.SelectedNode.Tag.ToString();
					if(listView1.SelectedItems.Count > 0)
					{
						cf.main_form_LastFile = listView1.SelectedItems[0].Text;
					}
					else
					{
						cf.main_form_LastFile = "";
					}
					refresh_TreeView();
					search_BookmarkFile(treeView1.Nodes[0], cf.main_form_LastFolder + Path.DirectorySeparatorChar, cf.main_form_LastFile);
					if(treeView1.Nodes[0].IsSelected)
					{
						search_BookmarkFile(treeView1.Nodes[0].Nodes[1], cf.main_form_LastFolder + Path.DirectorySeparatorChar, cf.main_form_LastFile);
					}
					if(prevFlg == false)
					{
						prevFlg = true;
						myPictureLoad();
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
			else if(sender == mniE_Cut)
			{
				//--- 切取り ---
				if(listView1.Focused)
				{
					if(listView1.SelectedItems.Count > 0)
					{
						// ccp records a cut (flgCC 2) or copy (flgCC 1) of list files (flgFF 1) or
						// of a tree node (flgFF 2); nothing changes on disk until paste. The list
						// branch requires the list itself to have focus.
						ccp.flgCC = 2;
						ccp.flgFF = 1;
						ccp.aryFile.Clear();
						ccp.strFolder = treeView1.SelectedNode.Tag.ToString();
						foreach(ListViewItem li in listView1.SelectedItems)
						{
							ccp.aryFile.Add(li.Text);
						}
					}
				}
				else if(treeView1.Focused)
				{
					ccp.flgCC = 2;
					ccp.flgFF = 2;
					ccp.aryFile.Clear();
					ccp.strFolder = treeView1.SelectedNode.Tag.ToString();
					ccp.cpNode = treeView1.SelectedNode;
				}
			}
			else if(sender == mniE_Copy)
			{
				//--- コピー ---
				if(listView1.Focused)
				{
					if(listView1.SelectedItems.Count > 0)
					{
						ccp.flgCC = 1;
						ccp.flgFF = 1;
						ccp.aryFile.Clear();
						ccp.strFolder = treeView1.SelectedNode.Tag.ToString();
						foreach(ListViewItem li in listView1.SelectedItems)
						{
							ccp.aryFile.Add(li.Text);
						}
					}
				}
				else if(treeView1.Focused)
				{
					ccp.flgCC = 1;
					ccp.flgFF = 2;
					ccp.aryFile.Clear();
					ccp.strFolder = treeView1.SelectedNode.Tag.ToString();
					ccp.cpNode = treeView1.SelectedNode;
				}
			}
			else if(sender == mniE_Paste)
			{
				//--- 貼り付け ---
				string dstFol = treeView1.SelectedNode.Tag.ToString();
				if(dstFol == "")
				{
					return;
				}

				// Copies may be pasted anywhere, cuts only into a different folder. After a cut of
				// files is pasted the sources are gone, so pasting again finds no files and adds
				// nothing.
				if((ccp.flgCC == 1) || ((ccp.flgCC == 2) && (ccp.strFolder != dstFol)))
				{
					if(ccp.flgFF == 1)
					{
						//--- ListViewの場合 ---
						string path = null;
						for(int i=0; i<ccp.aryFile.Count; i++)
						{
							// fileCopyMoveOne returns the new path, or null when the file was
							// skipped or failed; only real results are added to the list.
							path = fileCopyMoveOne(ccp.strFolder, dstFol, ccp.aryFile[i].ToString(), ccp.flgCC);
							if(path != null)
							{
								System.IO.FileInfo f1 = new System.IO.FileInfo(path);
								ListViewItem li = new ListViewItem(f1.Name, 0);
								li.SubItems.Add(CommonMethod.fileSize_edit1(f1.Length));
								li.SubItems.Add(f1.LastWriteTime.ToString());
								listView1.Items.Add(li);
							}
						}
						refresh_ListView();
					}
					else if(ccp.flgFF == 2)
					{
						//--- TreeViewの場合 ---
						nodeCopyMove(ccp.cpNode, treeView1.SelectedNode, ccp.flgCC);
					}
				}
			}
			else if(sender == mniE_FC99)
			{
				//--- コピー用メニュー ---
				if(listView1.SelectedItems.Count > 0)
				{
					preFileCopy();
				}
			}
			else if(sender == mniE_FM99)
			{
				//--- 移動用メニュー ---
				if(listView1.SelectedItems.Count > 0)
				{
					preFileMove();
				}
			}
			else if(sender == mniV_Start)
			{
				//--- スライド開始 ---
				slideStart(cf.viewer_conf_no);
			}
			else if(sender == mniE_Delete)
			{
				//--- 削除 ---
				if(listView1.ContainsFocus)
				{
					if(listView1.SelectedItems.Count != 0)
					{
						//--- listView1にフォーカスがある場合 ---
						if(cf.option_DeleteConfirm && (MessageBox.Show("選択ファイルを削除します", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
						{
							return;
						}

						string fol = treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar;
						Shell.SHFILEOPSTRUCT sfo;
						foreach(ListViewItem li in listView1.SelectedItems)
						{
							sfo = new Shell.SHFILEOPSTRUCT();
							sfo.hwnd = Handle;
							sfo.wFunc = Shell.FOFunc.FO_DELETE;
							// SHFileOperation takes a path list ending in two null characters.
							// FOF_ALLOWUNDO sends the file to the recycle bin, and the item is
							// removed from the list after the call.
							sfo.pFrom = fol + listView1.SelectedItems[0].Text + '\0' + '\0';
							sfo.pTo = null;
							sfo.fFlags = Shell.FOFlags.FOF_ALLOWUNDO;	//FOF_ALLOWUNDO=ごみ箱送り
							sfo.fAnyOperationsAborted = false;
							sfo.hNameMappings = IntPtr.Zero;
							sfo.lpszProgressTitle = "Pjpg";
							Shell.SHFileOperation(ref sfo);
							li.Remove();
						}
						pbPV.Image = null;
						sbp2.Text = "";
						sbp3.Text = "";
						refresh_ListView();
					}
				}
				else
				{
					if(treeView1.ContainsFocus)
					{
						//--- treeViewにフォーカスがある場合 ---
						if(cf.option_DeleteConfirm && (MessageBox.Show("選択フォルダを削除します", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
						{
							return;
						}

						TreeNode node = treeView1.SelectedNode;

						for(int i=0; i<node.Nodes.Count; i++)
						{
							if(node.Nodes[i].IsEditing)
							{
								return;
							}
						}

						// Protected nodes are the root (no parent), drives and My Computer (empty
						// parent or own tag) and My Documents. A child in label edit also stops
						// the delete, as checked above.
						if((node.Parent != null) && (node.Parent.Tag.ToString() != "") && (node.Tag.ToString() != "") && (node != treeView1.Nodes[0].Nodes[0]))
						{
							//--- フォルダの削除処理 ---
							Shell.SHFILEOPSTRUCT sfo = new Shell.SHFILEOPSTRUCT();
							sfo.hwnd = Handle;
							sfo.wFunc = Shell.FOFunc.FO_DELETE;
							sfo.pFrom = node.Tag.ToString() + '\0' + '\0';
							sfo.pTo = null;
							sfo.fFlags = Shell.FOFlags.FOF_ALLOWUNDO;
							sfo.fAnyOperationsAborted = false;
							sfo.hNameMappings = IntPtr.Zero;
							sfo.lpszProgressTitle = "Pjpg";
							Shell.SHFileOperation(ref sfo);
							pbPV.Image = null;
							sbp2.Text = "";
							sbp3.Text = "";
							node.Remove();
						}
						else
						{
							MessageBox.Show("このフォルダは削除できません！", "アイテムの削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						MessageBox.Show("ファイル・フォルダを選択してください！", "アイテムの削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			else if(sender == mniV_WallCenter)
			{
				//--- 壁紙に設定（Center） ---
				callMyWallpaper(0);
			}
			else if(sender == mniV_WallOrder)
			{
				//--- 壁紙に設定（Tile） ---
				callMyWallpaper(1);
			}
			else if(sender == mniV_WallMax)
			{
				//--- 壁紙に設定（Strech） ---
				callMyWallpaper(2);
			}
			else if(sender == mniV_WallClear)
			{
				//--- 壁紙をクリア ---
				MyWallpaper.RemoveWallpaper();
			}
			else if(sender == mniT_Viewer1)
			{
				//--- 設定１ ---
				cf.viewer_conf_no = 0;
			}
			else if(sender == mniT_Viewer2)
			{
				//--- 設定２ ---
				cf.viewer_conf_no = 1;
			}
			else if(sender == mniT_Viewer3)
			{
				//--- 設定３ ---
				cf.viewer_conf_no = 2;
			}
			else if(sender == mniVwrConf)
			{
				//--- ビューア設定 ---
				Form5 f1 = new Form5(cf.viewer_conf_no);
				// The settings form edits cf, and its cf is taken back afterwards.
				f1.cf = cf;
				f1.ShowDialog();
				cf = f1.cf;
				f1.Dispose();
			}
			else if(sender == mniT_MainFormStd)
			{
				//--- 標準スタイル ---
				cf.main_form_Style = 0;
				setMainFormStyle();
			}
			else if(sender == mniT_MainFormPrev)
			{
				//--- プレビュー表示 ---
				cf.main_form_Style = 1;
				setMainFormStyle();
			}
			else if(sender == mniT_MainFormSmb)
			{
				//--- サムネイル表示 ---
				cf.main_form_Style = 2;
				setMainFormStyle();
				Thread ti = new Thread(new ThreadStart(paint_Thumbnail));
				ti.Start();
			}
			else if(sender == mniV_Preview)
			{
				//--- プレビュー ---
				cf.option_Preview = !cf.option_Preview;
				setMainFormStyle();
			}
			else if(sender == mniV_Tool)
			{
				//--- ツールバー ---
				cf.option_ToolBar = !cf.option_ToolBar;
				mniV_Tool.Checked = cf.option_ToolBar;
				toolBar1.Visible = cf.option_ToolBar;
			}
			else if(sender == mniV_Status)
			{
				//--- ステータスバー ---
				cf.option_StatusBar = !cf.option_StatusBar;
				mniV_Status.Checked = cf.option_StatusBar;
				statusBar1.Visible = cf.option_StatusBar;
			}
			else if(sender == mniT_Arc)
			{
				//--- 圧縮ファイルを開く ---
				cf.option_Archive = !cf.option_Archive;
				refresh_TreeView();
			}
			else if(sender == mniT_Delete)
			{
				//--- 削除時の確認 ---
				cf.option_DeleteConfirm = !cf.option_DeleteConfirm;
			}
			else if(sender == mniT_Same_K)
			{
				//--- 同名ファイルの扱い（確認） ---
				cf.option_SameFileName = 0;
			}
			else if(sender == mniT_Same_U)
			{
				//--- 同名ファイルの扱い（上書き） ---
				cf.option_SameFileName = 1;
			}
			else if(sender == mniT_Same_R)
			{
				//--- 同名ファイルの扱い（連番） ---
				cf.option_SameFileName = 2;
			}
			else if(sender == mniT_TmbSizeS)
			{
				//--- サムネイルサイズ（S） ---
				cf.option_ThumbnailSize = 120;
				// Each size sets the image list, the icon spacing and starts a new thumbnail run,
				// which makes any run in progress stop.
				ilTmb.ImageSize = new Size(cf.option_ThumbnailSize, cf.option_ThumbnailSize);
				set_IconSpace();
				Thread tstm = new Thread(new ThreadStart(paint_Thumbnail));
				tstm.Start();
			}
			else if(sender == mniT_TmbSizeM)
			{
				//--- サムネイルサイズ（M） ---
				cf.option_ThumbnailSize = 180;
				ilTmb.ImageSize = new Size(cf.option_ThumbnailSize, cf.option_ThumbnailSize);
				set_IconSpace();
				Thread tmtm = new Thread(new ThreadStart(paint_Thumbnail));
				tmtm.Start();
			}
			else if(sender == mniT_TmbSizeL)
			{
				//--- サムネイルサイズ（L） ---
				cf.option_ThumbnailSize = 250;
				ilTmb.ImageSize = new Size(cf.option_ThumbnailSize, cf.option_ThumbnailSize);
				set_IconSpace();
				Thread tltm = new Thread(new ThreadStart(paint_Thumbnail));
				tltm.Start();
				listView1.Invalidate();
			}
			else if(sender == mniB_Save)
			{
				//--- ブックマーク（保存） ---
				if(listView1.SelectedItems.Count > 0)
				{
					// Bookmarks are stored as file : folder with doubled backslashes collapsed.
					// Example: a.jpg in C:\pics gives a.jpg : C:\pics. A duplicate moves to the
					// front, and the list is capped at 10 entries, the number of bookmark menu
					// slots.
					string bkm = listView1.SelectedItems[0].Text + " : " + treeView1.SelectedNode.Tag.ToString().Replace("\\\\", "\\");
					int count = cf.bookmark.IndexOf(bkm);
					if(count >= 0)
					{
						cf.bookmark.RemoveAt(count);
					}

					cf.bookmark.Insert(0, bkm);
					if(cf.bookmark.Count > 10)
					{
						cf.bookmark.RemoveAt(10);
					}
				}
			}
			else if(sender == mniH_Index)
			{
				//--- ヘルプ ---
				string helpPath = Application.StartupPath + Path.DirectorySeparatorChar + "PjpgHelp.chm";
				if(File.Exists(helpPath))
				{
					Process.Start(helpPath);
				}
			}
			else if(sender == mniH_Version)
			{
				//--- バージョン情報 ---
				Form4 f1 = new Form4(true);
				f1.ShowDialog();
				f1.Dispose();
			}
			else if(sender == mniF_End)
			{
				//--- 終了 ---
				prevFlg = false;
				// prevFlg was cleared first so no preview loads while the form closes;
				// Form1_Closed then saves the settings.
				Close();
			}
		}

		private void bookmark_Click(object sender, System.EventArgs e)
		{
			//--- ブックマーク（クリック） ---
			try
			{
				this.Cursor = Cursors.WaitCursor;
				string bookmarkS = ((MenuItem)sender).Text;
				// Splits the menu text at the first space-colon-space: the part after it is the
				// folder, with the separator after the drive colon doubled again, and the part
				// before it is the file. Example: a.jpg : C:\pics gives the file a.jpg and the
				// folder C:\\pics.
				cf.main_form_LastFolder = bookmarkS.Substring(bookmarkS.IndexOf(" : ") + 3).Replace(":\\", ":\\\\");
				cf.main_form_LastFile = bookmarkS.Substring(0, bookmarkS.IndexOf(" : "));

				// The search runs from the root and, if nothing was found, again under My
				// Computer, as in Form1_Load.
				treeView1.SelectedNode = treeView1.Nodes[0];
				search_BookmarkFile(treeView1.Nodes[0], cf.main_form_LastFolder + Path.DirectorySeparatorChar, cf.main_form_LastFile);
				if(treeView1.Nodes[0].IsSelected)
				{
					search_BookmarkFile(treeView1.Nodes[0].Nodes[1], cf.main_form_LastFolder + Path.DirectorySeparatorChar, cf.main_form_LastFile);
				}
				if(prevFlg == false)
				{
					prevFlg = true;
					myPictureLoad();
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Rearranges the controls for cf.main_form_Style. Controls.Add moves a control into a new
		/// parent, and BringToFront sets docking order: WinForms docks controls from the back of
		/// the z-order forward, so the Fill control brought to front last gets the remaining space.
		/// </summary>
		private void setMainFormStyle()
		{
			//--- メイン画面のスタイル変更 ---
			switch(cf.main_form_Style)
			{
				// Standard style: the list sits in the form's right area, with a splitter and the
				// preview panel below it when preview is on; otherwise the list fills the area.
				case 0:		//--- 標準スタイル ---
					pnlPV.Dock = DockStyle.None;
					Controls.Add(listView1);
					listView1.BringToFront();
					listView1.View = View.Details;
					if(cf.option_Preview)
					{
						listView1.Dock = DockStyle.Top;
						Controls.Add(splitter1);
						Controls.Add(pnlPV);
						splitter1.BringToFront();
						splitter1.Dock = DockStyle.Top;
						splitter1.Visible = true;
						pnlPV.BringToFront();
						pnlPV.Dock = DockStyle.Fill;
						pnlPV.Visible = true;
					}
					else
					{
						listView1.Dock = DockStyle.Fill;
					}
					treeView1.Dock = DockStyle.Fill;
					break;
				case 1:		//--- プレビュー表示 ---
					// Preview style: the tree (300 high), splitter and list are stacked in the
					// left panel, and the preview fills the right side. mniV_Popup disables the
					// preview toggle in this style.
					treeView1.Dock = DockStyle.Top;
					treeView1.Height = 300;
					pnlLeft.Controls.Add(splitter1);
					splitter1.BringToFront();
					splitter1.Dock = DockStyle.Top;
					pnlLeft.Controls.Add(listView1);
					listView1.BringToFront();
					listView1.Dock = DockStyle.Fill;
					listView1.View = View.Details;
					Controls.Add(pnlPV);
					pnlPV.BringToFront();
					pnlPV.Dock = DockStyle.Fill;
					pnlPV.Visible = true;
					break;
				case 2:		//--- サムネイル表示 ---
					// Thumbnail style: the preview (300 high) and splitter move to the bottom of
					// the left panel, shown only when preview is on, and the list fills the right
					// side in large-icon view using the thumbnail image list.
					pnlLeft.Controls.Add(pnlPV);
					pnlLeft.Controls.Add(splitter1);
					if(cf.option_Preview)
					{
						pnlPV.Dock = DockStyle.Bottom;
						pnlPV.Height = 300;
						splitter1.BringToFront();
						splitter1.Dock = DockStyle.Bottom;
						splitter1.Visible = true;
						pnlPV.Visible = true;
					}
					else
					{
						splitter1.Visible = false;
						pnlPV.Visible = false;
					}
					Controls.Add(listView1);
					listView1.BringToFront();
					listView1.Dock = DockStyle.Fill;
					listView1.View = View.LargeIcon;
					treeView1.Dock = DockStyle.Fill;

					//--- サムネイルのサイズ ---
					ilTmb.ImageSize = new Size(cf.option_ThumbnailSize, cf.option_ThumbnailSize);
					set_IconSpace();
					break;
			}
			// Keeps the selected node visible after the tree was moved or resized.
			treeView1.SelectedNode.EnsureVisible();
		}

		/// <summary>
		/// Sets large-icon spacing from the thumbnail size: 10 pixels extra across and 32 down,
		/// packed as two 15-bit values with the width in the low word. Example: size 120 gives 130
		/// and 152, so lParam is 152 * 65536 + 130 = 9961602. ArrangeIcons then reflows the items.
		/// </summary>
		private void set_IconSpace()
		{
			//--- 水平方向の余白 ---
			int offx = cf.option_ThumbnailSize + 10;

			//--- 垂直方向の余白 ---
			int offy = cf.option_ThumbnailSize + 32;

			int lParam = offx & 0x00007fff;
			lParam |= (offy & 0x00007fff) * 0x00010000;
			SendMessage(listView1.Handle, LVM_SETICONSPACING, 0, (IntPtr)lParam);
			listView1.ArrangeIcons(ListViewAlignment.Top);
		}

		/// <summary>
		/// List-view message that sets icon spacing, sent by set_IconSpace.
		/// </summary>
		public const uint LVM_SETICONSPACING = 0x1035;
		//-----------------------------------------------------------------------------
		private void callMyWallpaper(int style)
		{
			//--- 壁紙に設定（共通処理） ---
			if(listView1.SelectedItems.Count == 0)
			{
				MessageBox.Show("画像を選択してください！", "壁紙の設定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					string kabePath;
					FileInfo file = new FileInfo(treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar + listView1.SelectedItems[0].Text);
					// A .bmp file, compared case-sensitively, is used in place. Any other file is
					// first saved as kabegami.bmp in the program folder, replacing the previous
					// one, and that copy is set.
					if(file.Extension == ".bmp")
					{
						kabePath = file.FullName;
					}
					else
					{
						//--- 上書きされてしまうのを防ぐため別名に変更 ---
						kabePath = Application.StartupPath + Path.DirectorySeparatorChar + "kabegami.bmp";
						System.Drawing.Bitmap bmp1 = new System.Drawing.Bitmap(file.FullName);
						bmp1.Save(kabePath, ImageFormat.Bmp);
						bmp1.Dispose();
					}
					MyWallpaper.SetWallpaper(kabePath, style);
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}
		#endregion

		#region ツールバー（toolBar1）イベント
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are told apart by their Tag strings, and most reuse the menu handler. The
			// wallpaper button itself uses center style, while its drop-down items go through
			// ctmWall_Click.
			switch(e.Button.Tag.ToString())
			{
				case "tbbFol":		//新規
					MenuItem_Click(mniF_Folder, new System.EventArgs());
					break;
				case "tbbDirUp":
					MenuItem_Click(mniV_DirUp, new System.EventArgs());
					break;
				case "tbbKoushin":	//更新
					MenuItem_Click(mniV_Koshin, new System.EventArgs());
					break;
				case "tbbKabe":		//壁紙
					callMyWallpaper(0);
					break;
				case "tbbCopy":		//コピー
					preFileCopy();
					break;
				case "tbbMove":		//移動
					preFileMove();
					break;
				case "tbbDel":		//削除
					MenuItem_Click(mniE_Delete, new System.EventArgs());
					break;
				case "tbbStart":	//スライド開始
					slideStart(cf.viewer_conf_no);
					break;
				case "tbbEnd":		//終了
					prevFlg = false;
					Close();
					break;
			}
		}
		#endregion

		#region ListViewのソート処理用
		/// <summary>
		/// Clipboard inside the application, shared by cut, copy and paste in the main menu and
		/// both context menus.
		/// </summary>
		private struct CutCopyPaste
		{	//クリップボード
			public string strFolder;
			public TreeNode cpNode;
			public ArrayList aryFile;
			/// <summary>
			/// 1 when aryFile holds list file names, 2 when cpNode holds a tree node.
			/// </summary>
			public int flgFF;
			/// <summary>
			/// 0 when nothing is stored, 1 for copy, 2 for cut.
			/// </summary>
			public int flgCC;
		}
		/// <summary>
		/// A struct field, so the handlers change it in place; Form1_Load must create aryFile
		/// before the first Clear.
		/// </summary>
		private CutCopyPaste ccp;

		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Sort re-applies the sorter with the new column; the ordering rules are in
			// lvItemComp.
			lvic.Column = e.Column;
			listView1.Sort();
		}
		#endregion

		#region treeViewのラベル編集
		private void treeView1_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Renaming is refused for the root, drives, My Computer and My Documents, the same
			// nodes the delete commands protect.
			if((e.Node.Parent == null) || (e.Node.Parent.Tag.ToString() == "") || (e.Node.Tag.ToString() == "") || (e.Node == treeView1.Nodes[0].Nodes[0]))
			{
				e.CancelEdit = true;
			}
			else
			{
				mniE_Delete.Shortcut = Shortcut.None;
			}
		}

		private void treeView1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			try
			{
				if(e.Label != null)
				{
					TreeNode node = e.Node;
					string fPath = node.Tag.ToString();
					// The new path is the parent's tag plus the label. An archive node's file is
					// renamed with File.Move and a folder with Directory.Move, then the node's tag
					// follows the new path. On failure the edit is cancelled and the old label
					// returns.
					string newPath = node.Parent.Tag.ToString() + Path.DirectorySeparatorChar + e.Label;
					if(File.Exists(fPath))
					{
						File.Move(fPath, newPath);
					}
					else
					{
						Directory.Move(fPath, newPath);
					}
					node.Tag = newPath;
				}
			}
			catch
			{
				MessageBox.Show("フォルダ名を変更できません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.CancelEdit = true;
			}
			finally
			{
				mniE_Delete.Shortcut = Shortcut.Del;
			}
		}
		#endregion

		#region メニューイベント（sender）
		private void mniT_Viewer_Popup(object sender, System.EventArgs e)
		{
			switch(cf.viewer_conf_no)
			{
				case 0:
					mniT_Viewer1.Checked = true;
					mniT_Viewer2.Checked = false;
					mniT_Viewer3.Checked = false;
					break;
				case 1:
					mniT_Viewer1.Checked = false;
					mniT_Viewer2.Checked = true;
					mniT_Viewer3.Checked = false;
					break;
				case 2:
					mniT_Viewer1.Checked = false;
					mniT_Viewer2.Checked = false;
					mniT_Viewer3.Checked = true;
					break;
			}
		}

		private void mniV_Popup(object sender, System.EventArgs e)
		{
			mniV_Tool.Checked = cf.option_ToolBar;
			mniV_Status.Checked = cf.option_StatusBar;
			mniV_Preview.Checked = cf.option_Preview;
			// The preview toggle is disabled in preview style, where setMainFormStyle always shows
			// the preview panel.
			if(cf.main_form_Style == 1)
			{
				mniV_Preview.Enabled = false;
			}
			else
			{
				mniV_Preview.Enabled = true;
			}
		}

		private void mniT_Popup(object sender, System.EventArgs e)
		{
			mniT_Delete.Checked = cf.option_DeleteConfirm;
			mniT_Arc.Checked = cf.option_Archive;
		}

		private void mniT_Same_Popup(object sender, System.EventArgs e)
		{
			switch(cf.option_SameFileName)
			{
				case 0:
					mniT_Same_K.Checked = true;
					mniT_Same_U.Checked = false;
					mniT_Same_R.Checked = false;
					break;
				case 1:
					mniT_Same_K.Checked = false;
					mniT_Same_U.Checked = true;
					mniT_Same_R.Checked = false;
					break;
				case 2:
					mniT_Same_K.Checked = false;
					mniT_Same_U.Checked = false;
					mniT_Same_R.Checked = true;
					break;
			}
		}

		private void mniT_MainForm_Popup(object sender, System.EventArgs e)
		{
			switch(cf.main_form_Style)
			{
				case 0:
					mniT_MainFormStd.Checked = true;
					mniT_MainFormSmb.Checked = false;
					mniT_MainFormPrev.Checked = false;
					break;
				case 1:
					mniT_MainFormStd.Checked = false;
					mniT_MainFormSmb.Checked = false;
					mniT_MainFormPrev.Checked = true;
					break;
				case 2:
					mniT_MainFormStd.Checked = false;
					mniT_MainFormSmb.Checked = true;
					mniT_MainFormPrev.Checked = false;
					break;
			}
		}

		private void mniT_TmbSize_Popup(object sender, System.EventArgs e)
		{
			switch(cf.option_ThumbnailSize)
			{
				case 120:
					mniT_TmbSizeS.Checked = true;
					mniT_TmbSizeM.Checked = false;
					mniT_TmbSizeL.Checked = false;
					break;
				case 180:
					mniT_TmbSizeS.Checked = false;
					mniT_TmbSizeM.Checked = true;
					mniT_TmbSizeL.Checked = false;
					break;
				case 250:
					mniT_TmbSizeS.Checked = false;
					mniT_TmbSizeM.Checked = false;
					mniT_TmbSizeL.Checked = true;
					break;
			}
		}

		private void mniB_Popup(object sender, System.EventArgs e)
		{
			for(int i=2; i<12; i++)
			{
				// Menu items 2 to 11 follow the save item and separator and show bookmarks 0 to 9.
				// Example: with 3 bookmarks, items 2 to 4 are shown and 5 to 11 hidden.
				if(i < cf.bookmark.Count + 2)
				{
					mniB.MenuItems[i].Text = cf.bookmark[i - 2].ToString();
					mniB.MenuItems[i].Visible = true;
				}
				else
				{
					mniB.MenuItems[i].Visible = false;
				}
			}
		}
		#endregion

		private void refresh_ListView()
		{
			//--- プレビューのクリア ---
			pbPV.Image = null;
			sbp2.Text = "";
			sbp3.Text = "";

			//--- 合計ファイルサイズの取得 ---
			long fullSize = 0;
			foreach(ListViewItem li in listView1.Items)
			{
				// Drops the last two characters of each size text, removes commas and reads the
				// rest as a whole number; the sum is multiplied by 1024 for display, so the column
				// is read as units of 1024 bytes. Example: sizes reading 1,536 and 512 before
				// their two-character unit total 2048, shown as 2,097,152 bytes.
				fullSize = fullSize + Convert.ToInt32(li.SubItems[1].Text.Substring(0, li.SubItems[1].Text.Length - 2).Replace(",", ""));
			}
			sbp4.Text = listView1.Items.Count.ToString() + " file  " + CommonMethod.filesSize_edit(fullSize * 1024);		//byte単位で表示
		}

		/// <summary>
		/// Copies (flg 1) or moves (flg 2) the selected list files from the shown folder into path;
		/// dstPath holds the shown folder, the files' source. A copy into the shown folder itself
		/// becomes flg 3 and makes prefixed duplicates. Name clashes follow cf.option_SameFileName:
		/// 0 asks, 1 overwrites, 2 renames. Any exception ends the loop for the remaining files and
		/// shows a message.
		/// </summary>
		private void fileCopyMove(string path, int flg)
		{
			//--- フォルダからのファイルコピー・移動 ---
			this.Cursor = Cursors.WaitCursor;
			try
			{
				string dstPath = treeView1.SelectedNode.Tag.ToString().Replace("\\\\", "\\");
				// Copying into the folder already shown switches to the duplicate mode, which the
				// loop handles first.
				if((flg == 1) && (path == dstPath))
				{
					flg = 3;	//--- 同一フォルダへのＣｔｒｌー＋ｖ用 ---
				}

				foreach(ListViewItem li in listView1.SelectedItems)
				{
					string s1 = dstPath + Path.DirectorySeparatorChar + li.Text;
					// Only files that still exist in the source are handled; missing ones are
					// skipped without a message.
					if(File.Exists(s1))
					{
						if(flg == 3)
						{
							//--- 同一フォルダへのＣｔｒｌー＋ｖ ---
							string s2 = path + Path.DirectorySeparatorChar + "コピー ～ " + li.Text;
							for(int i=2; File.Exists(s2); i++)
							{
								// Example: if the first prefixed copy name exists, the loop tries
								// (2), then (3), until a name is free. The duplicate is added to
								// the list with the original's size and date.
								s2 = path + Path.DirectorySeparatorChar + "コピー (" + i.ToString() + ") ～ " + li.Text;
							}
							File.Copy(s1, s2, true);
							ListViewItem li2 = new ListViewItem(s2.Substring(s2.LastIndexOf(Path.DirectorySeparatorChar) + 1), 0);
							li2.SubItems.Add(li.SubItems[1].Text);
							li2.SubItems.Add(li.SubItems[2].Text);
							listView1.Items.Add(li2);
							continue;
						}

						// mvPath is the destination file; a move onto the same full path is
						// skipped.
						string mvPath = path + Path.DirectorySeparatorChar + li.Text;
						//--- 表示中のフォルダへの移動では何もしない ---
						if((flg == 2) && (Path.GetFullPath(mvPath) == Path.GetFullPath(s1)))
						{
							continue;
						}
						// With option 1 the clash check is skipped, and the copy or move below
						// overwrites.
						if((cf.option_SameFileName != 1) && File.Exists(mvPath))
						{
							//--- 同じ名前のファイルが存在した場合 ---
							if(cf.option_SameFileName == 0)
							{
								//--- 確認する ---
								FileInfo f1 = new FileInfo(s1);
								FileInfo f2 = new FileInfo(mvPath);
								if(MessageBox.Show("このフォルダにはすでに " + li.Text + " ファイルが存在します。" + "\n\n現在のファイル\n\tサイズ:" + CommonMethod.filesSize_edit(f2.Length) + "  更新日時:" + f2.LastWriteTime + "\n\nに次の新しいファイルを上書きしますか？\n\tサイズ:" + CommonMethod.filesSize_edit(f1.Length) + "  更新日時:" + f1.LastWriteTime, "上書きの確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
								{
									continue;
								}
							}
							else if(cf.option_SameFileName == 2)
							{
								//--- コピー・移動時に自動リネーム ---
								FileInfo f1 = new FileInfo(mvPath);
								string fEx = f1.Extension;
								string reName = mvPath.Substring(0, mvPath.Length - fEx.Length);
								// Adds (2), (3) and so on before the extension until the name is
								// free. Example: a.jpg becomes a (2).jpg, or a (3).jpg when that
								// exists too.
								for(int i=2; ; i++)
								{
									mvPath = reName + " (" + i.ToString() + ")" + fEx;
									if(File.Exists(mvPath) == false)
									{
										break;
									}
								}
							}
						}

						//--- 共通処理 ---
						if(flg == 1)
						{
							//--- ファイルのコピー ---
							File.Copy(s1, mvPath, true);
						}
						else if(flg == 2)
						{
							//--- ファイルの移動 ---
							if(File.Exists(mvPath))
							{
								// File.Move fails when the destination exists, so an existing
								// target is deleted first; this is reached only after overwrite
								// was chosen or confirmed.
								File.Delete(mvPath);
							}
							File.Move(s1, mvPath);
							li.Remove();
						}
					}
				}
				//--- 表示も更新する処理 ---
				if((flg == 2) || (flg == 3))
				{
					// Plain copies leave the shown list unchanged, so only moves and same-folder
					// copies refresh the totals.
					refresh_ListView();
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Selects the node whose tag with a trailing separator equals folder, then selects and
		/// previews file in the list; folder must end with a separator. It walks down one matching
		/// level at a time, loading each level with addSubTrees, and shows a message on error.
		/// </summary>
		private void search_BookmarkFile(TreeNode node, string folder, string file)
		{
			//--- 標準ブックマーク機能使用時 ---
			prevFlg = false;
			// prevFlg stays false while nodes are selected on the way, so AfterSelect loads no
			// previews; it becomes true only when the file is found and previewed.
			try
			{
				foreach(TreeNode tn in node.Nodes)
				{
					string nodeTag = CommonMethod.chk_Sep(tn.Tag.ToString());

					if(nodeTag == folder)
					{
						// Setting SelectedNode runs AfterSelect, which fills the list that is
						// searched next.
						treeView1.SelectedNode = tn;
						if(listView1.Items.Count > 0)
						{
							foreach(ListViewItem li in listView1.Items)
							{
								if(li.Text == file)
								{
									listView1.MultiSelect = false;
									li.Focused = true;
									li.Selected = true;
									li.EnsureVisible();
									listView1.MultiSelect = true;
									prevFlg = true;
									myPictureLoad();
									break;
								}
							}
						}
						break;
					}

					// A node whose tag, ending in one separator, occurs in the target path is on the way
					// to it. That node is loaded and expanded, and the search continues one level down.
					// My Computer, whose tag is empty, is skipped.
					if((tn.Tag.ToString() != "") && (folder.IndexOf(nodeTag) >= 0))
					{
						addSubTrees(tn, true);
						tn.Expand();
						search_BookmarkFile(tn, folder, file);
						break;
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#region コンテキスト（スライド）イベント
		private void ctmSlide_Click(object sender, System.EventArgs e)
		{
			//--- コンテキストメニューのスライド --
			if(sender == ctmSlide1)
			{
				cf.viewer_conf_no = 0;
			}
			else if(sender == ctmSlide2)
			{
				cf.viewer_conf_no = 1;
			}
			else if(sender == ctmSlide3)
			{
				cf.viewer_conf_no = 2;
			}
			slideStart(cf.viewer_conf_no);
		}

		private void ctmSlide_Popup(object sender, System.EventArgs e)
		{
			//--- コンテキストメニューのスライド --
			switch(cf.viewer_conf_no)
			{
				case 0:
					ctmSlide1.Checked = true;
					ctmSlide2.Checked = false;
					ctmSlide3.Checked = false;
					break;
				case 1:
					ctmSlide1.Checked = false;
					ctmSlide2.Checked = true;
					ctmSlide3.Checked = false;
					break;
				case 2:
					ctmSlide1.Checked = false;
					ctmSlide2.Checked = false;
					ctmSlide3.Checked = true;
					break;
			}
		}
		#endregion

		#region コンテキスト（壁紙）イベント
		private void ctmWall_Click(object sender, System.EventArgs e)
		{
			//--- コンテキスト（ツールバー：壁紙） ---
			if(sender == ctmWallCenter)
			{
				callMyWallpaper(0);
			}
			else if(sender == ctmWallOrder)
			{
				callMyWallpaper(1);
			}
			else if(sender == ctmWallMax)
			{
				callMyWallpaper(2);
			}
		}
		#endregion

		#region コンテキスト（ファイルコピー）イベント
		/// <summary>
		/// Fills the five toolbar drop-down items from the copy history in order; unused items get
		/// empty text, which fileCopyMenu_Click ignores.
		/// </summary>
		private void ctmFileCopy_Popup(object sender, System.EventArgs e)
		{
			int count = 0;
			foreach(MenuItem mi in ctmFileCopy.MenuItems)
			{
				if(count < cf.copy_History.Count)
				{
					mi.Text =cf.copy_History[count].ToString();
				}
				else
				{
					mi.Text = "";
				}
				count++;
			}
		}
		#endregion

		#region コンテキスト（ファイル移動）イベント
		private void ctmFileMove_Popup(object sender, System.EventArgs e)
		{
			int count = 0;
			foreach(MenuItem mi in ctmFileMove.MenuItems)
			{
				if(count < cf.move_History.Count)
				{
					mi.Text = cf.move_History[count].ToString();
				}
				else
				{
					mi.Text = "";
				}
				count++;
			}
		}
		#endregion

		#region ファイルコピー・移動共通イベント
		private void preFileCopy()
		{
			if(listView1.SelectedItems.Count > 0)
			{
				string s1 = CommonMethod.getFolderBrowserPath("コピーするフォルダを選択してください");
				// An empty result means the folder dialog was cancelled. After the copy, the
				// chosen folder is recorded in the copy history.
				if(s1 != "")
				{
					fileCopyMove(s1, 1);
					CommonMethod.saveHistory(cf.copy_History, s1);
				}
			}
		}

		private void preFileMove()
		{
			if(listView1.SelectedItems.Count > 0)
			{
				string s1 = CommonMethod.getFolderBrowserPath("移動するフォルダを選択してください");
				if(s1 != "")
				{
					fileCopyMove(s1, 2);
					CommonMethod.saveHistory(cf.move_History, s1);
				}
			}
		}
		#endregion

		#region メニュー（コピー）イベント
		private void mniE_CopyF_Popup(object sender, System.EventArgs e)
		{
			int count = 0;
			foreach(MenuItem mi in mniE_CopyF.MenuItems)
			{
				count++;
				// count is incremented first, so items 1 and 2, the dialog item and the separator,
				// are skipped, and item count shows history entry count - 3. Example: with 2
				// entries, items 3 and 4 show them and items 5 to 7 are hidden.
				if(count >= 3)
				{
					if(count < cf.copy_History.Count + 3)
					{
						mi.Text = cf.copy_History[count - 3].ToString();
						mi.Visible = true;
					}
					else
					{
						mi.Visible = false;
					}
				}
			}
		}

		private void mniE_MoveF_Popup(object sender, System.EventArgs e)
		{
			int count = 0;
			foreach(MenuItem mi in mniE_MoveF.MenuItems)
			{
				count++;
				if(count >= 3)
				{
					if(count < cf.move_History.Count + 3)
					{
						mi.Text = cf.move_History[count - 3].ToString();
						mi.Visible = true;
					}
					else
					{
						mi.Visible = false;
					}
				}
			}
		}

		private void fileCopyMenu_Click(object sender, System.EventArgs e)
		{
			// Shared by the main-menu and toolbar copy entries. The menu text is the target
			// folder, which saveHistory records in the copy history after use.
			string s1 = ((MenuItem)sender).Text.Trim();
			if(s1 != "")
			{
				fileCopyMove(s1, 1);
				CommonMethod.saveHistory(cf.copy_History, s1);
			}
		}

		private void fileMoveMenu_Click(object sender, System.EventArgs e)
		{
			string s1 = ((MenuItem)sender).Text.Trim();
			if(s1 != "")
			{
				fileCopyMove(s1, 2);
				CommonMethod.saveHistory(cf.move_History, s1);
			}
		}
		#endregion

		/// <summary>
		/// Adds one child node per archive file in the folder, only for types whose library was
		/// found at load. The tag is the archive's full path, which AfterSelect detects as an
		/// existing file.
		/// </summary>
		private void addArchiveFolder(TreeNode pNode)
		{
			//--- アーカイブファイルの取得 ---
			DirectoryInfo dInfo = new DirectoryInfo(pNode.Tag.ToString());
			FileInfo[] infos = dInfo.GetFiles();
			foreach(FileInfo info in infos)
			{
				if(info.Exists == true)
				{
					//--- 圧縮ファイルの確認 ---
					TreeNode node;
					switch(info.Extension.ToLower())
					{
						case ".lzh":
							if(arcDllLha)
							{
								node = pNode.Nodes.Add(info.Name);
								node.Tag = pNode.Tag + Path.DirectorySeparatorChar.ToString() + info.Name;
								node.ImageIndex = (int)ImgList.LHA;
								node.SelectedImageIndex = (int)ImgList.OpenFolder;
							}
							break;
						case ".zip":
							if(arcDllZip)
							{
								node = pNode.Nodes.Add(info.Name);
								node.Tag = pNode.Tag + Path.DirectorySeparatorChar.ToString() + info.Name;
								node.ImageIndex = (int)ImgList.ZIP;
								node.SelectedImageIndex = (int)ImgList.OpenFolder;
							}
							break;
						case ".rar":
							if(arcDllRar)
							{
								node = pNode.Nodes.Add(info.Name);
								node.Tag = pNode.Tag + Path.DirectorySeparatorChar.ToString() + info.Name;
								node.ImageIndex = (int)ImgList.RAR;
								node.SelectedImageIndex = (int)ImgList.OpenFolder;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Recursive folder copy: creates the target with the source folder's attributes when it is
		/// missing, copies every file with overwrite, then repeats for each subfolder. Example:
		/// copying C:\a, holding x.jpg and folder b, into D:\a creates D:\a, copies D:\a\x.jpg,
		/// then copies C:\a\b into D:\a\b.
		/// </summary>
		private void copyDirectory(string sourceDirName, string destDirName)
		{
			if(Directory.Exists(destDirName) == false)
			{
				Directory.CreateDirectory(destDirName);
				File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
			}
			if(destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
			{
				destDirName = destDirName + Path.DirectorySeparatorChar;
			}
			string[] files = Directory.GetFiles(sourceDirName);
			foreach(string file in files)
			{
				File.Copy(file, destDirName + Path.GetFileName(file), true);
			}
			string[] dirs = Directory.GetDirectories(sourceDirName);
			foreach(string dir in dirs)
			{
				copyDirectory(dir, destDirName + Path.GetFileName(dir));
			}
		}

        /// <summary>
        /// Runs on a worker thread. One Invoke takes a new run number, clears the thumbnail image
        /// list and copies the item references. Each image is then loaded and scaled off the UI
        /// thread, and a second Invoke adds it to the image list and points the item at it. A run
        /// stops when another folder is selected or a newer run starts.
        /// </summary>
        private void paint_Thumbnail()
		{
			//--- サムネイル表示 ---
			string fPath = treeView1.SelectedNode.Tag.ToString();
			if((cf.main_form_Style == 2) && (fPath!=""))
			{
				int iCount = 0;
				int no = 0;
				ListViewItem[] items = null;
				//--- 画像リストと一覧はUIスレッドで扱い、ここでは写しを回す。終了を待たせない ---
				Thread.CurrentThread.IsBackground = true;
				Invoke((MethodInvoker)delegate
				{
					// The run number and the image list reset change together on the UI thread, so
					// afterwards only the newest run adds images, and iCount below stays equal to
					// each image's index in the list.
					no = ++tmbNo;
					fPath = treeView1.SelectedNode.Tag.ToString();
					ilTmb.Images.Clear();
					items = new ListViewItem[listView1.Items.Count];
					listView1.Items.CopyTo(items, 0);
				});

				foreach(ListViewItem li in items)
				{
					// Checked before each image, so a change of folder or a newer run stops this
					// loop at the next item.
					try
					{
						//--- 選択中のフォルダ内画像数が大きく、かつ別のフォルダ選択時はストップ ---
						if((fPath != treeView1.SelectedNode.Tag.ToString()) || (no != tmbNo))
						{
							break;
						}

						//--- 画像を読み込んで縮小 ---
						LoadedPicture lp = CommonMethod.loadPicture(fPath, li.Text, (int)CommonMethod.filesSize_rev(li.SubItems[1].Text));
						Bitmap bmp = new Bitmap(cf.option_ThumbnailSize, cf.option_ThumbnailSize);

						//--- 画像のサイズを調整 ---
						double bmpW = (double)cf.option_ThumbnailSize / lp.bmp.Width;
						double bmpH = (double)cf.option_ThumbnailSize / lp.bmp.Height;
						int w, h, ofsX, ofsY;
						// Fits the image inside the square and keeps its shape; bmpW / bmpH equals
						// height / width. Example: size 120 and an 800 x 400 image give 0.15 and
						// 0.3, so width 120, height 60 and an offset of (120 - 60) / 2 = 30 from
						// the top.
						if(bmpW <= bmpH)
						{
							//横に合わせる
							w = cf.option_ThumbnailSize;
							h = (int)(cf.option_ThumbnailSize * (bmpW / bmpH));
							ofsY = (w - h) / 2;
							ofsX = 0;
						}
						else
						{
							//縦に合わせる
							w = (int)(cf.option_ThumbnailSize * (bmpH / bmpW));
							h = cf.option_ThumbnailSize;
							ofsY = 0;
							ofsX = (h - w) / 2;
						}

						Graphics gr = Graphics.FromImage(bmp);
						gr.DrawImage(lp.bmp, ofsX, ofsY, w, h);
						gr.Dispose();
						lp.bmp.Dispose();

						//--- 新しい描画が始まっていれば加えない ---
						Invoke((MethodInvoker)delegate
						{
							if(no != tmbNo)
							{
								return;
							}
							// The image is added only if this run is still current, and the item
							// gets the next index.
							ilTmb.Images.Add(bmp);
							li.ImageIndex = iCount++;
							// The list is repainted once, after the tenth thumbnail, so the first
							// ones appear before the run ends.
							if(iCount == 10)
							{
								listView1.Invalidate();
							}
						});
					}
					catch
					{
						// An image that fails to load gets no thumbnail (index -1) instead of
						// stopping the loop. Once the window is gone the thread ends.
						if(IsHandleCreated == false)
						{
							break;
						}
						Invoke((MethodInvoker)delegate
						{
							if(no == tmbNo)
							{
								li.ImageIndex = -1;
							}
						});
					}
				}
			}
		}

		/// <summary>
		/// Copies (flg 1) or moves (flg 2) one file from src to dst and returns the resulting path.
		/// It returns null when the source is missing, the user declines to overwrite, or an
		/// exception occurs after its message. Copying into the same folder makes a prefixed
		/// duplicate name, and clashes follow cf.option_SameFileName.
		/// </summary>
		private string fileCopyMoveOne(string src, string dst, string file, int flg)
		{
			//--- 単一ファイルのコピー＆移動（コピー先を戻り値としている） ---
			string s1;
			string mPath;

			s1 = src + Path.DirectorySeparatorChar + file;
			if(File.Exists(s1) == false)
			{
				return null;
			}

			try
			{
				// Same-folder paste of a copy: the target gets the copy prefix and, when that is
				// taken, a numbered variant starting at (2).
				if((flg == 1) && (src == dst))
				{
					//--- 同一フォルダへのＣｔｒｌー＋ｖ ---
					mPath = dst + Path.DirectorySeparatorChar + "コピー ～ " + file;
					for(int i=2; File.Exists(mPath); i++)
					{
						mPath = dst + Path.DirectorySeparatorChar + "コピー (" + i.ToString() + ") ～ " + file;
					}
				}
				else
				{
					mPath = dst + Path.DirectorySeparatorChar + file;
				}

				// With option 1, or option 0 after Yes, the existing file is overwritten; option 2
				// finds a free numbered name as in fileCopyMove.
				if(File.Exists(mPath))
				{
					//--- 同じ名前のファイルが存在した場合 ---
					if(cf.option_SameFileName == 0)
					{
						//--- 確認する ---
						FileInfo f1 = new FileInfo(s1);
						FileInfo f2 = new FileInfo(mPath);
						if(MessageBox.Show("このフォルダにはすでに " + file + " ファイルが存在します。" + "\n\n現在のファイル\n\tサイズ:" + CommonMethod.filesSize_edit(f2.Length) + "  更新日時:" + f2.LastWriteTime + "\n\nに次の新しいファイルを上書きしますか？\n\tサイズ:" + CommonMethod.filesSize_edit(f1.Length) + "  更新日時:" + f1.LastWriteTime, "上書きの確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							return null;
						}
					}
					else if(cf.option_SameFileName == 2)
					{
						//--- コピー・移動時に自動リネーム ---
						FileInfo f1 = new FileInfo(mPath);
						string fEx = f1.Extension;
						string reName = mPath.Substring(0, mPath.Length - fEx.Length);
						for(int i=2; ; i++)
						{
							mPath = reName + " (" + i.ToString() + ")" + fEx;
							if(File.Exists(mPath) == false)
							{
								break;
							}
						}
					}
				}

				//--- 共通処理 ---
				if(flg == 1)
				{
					//--- ファイルのコピー ---
					File.Copy(s1, mPath, true);
				}
				else if(flg == 2)
				{
					//--- ファイルの移動 ---
					if(File.Exists(mPath))
					{
						// The existing target is deleted first because File.Move refuses an
						// existing destination.
						File.Delete(mPath);
					}
					File.Move(s1, mPath);
				}
				// The returned path lets callers add a list item with the new file's actual name,
				// size and date.
				return mPath;
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
		}

		#region コンテキストメニュー用イベント（ツリーリスト）
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//右ボタンでない場合は何もしない
			if(e.Button != MouseButtons.Right)
			{
				return;
			}

			// Reached only for right clicks: records the node under the pointer for the context
			// menu commands and highlights it while the menu is open.
			Point mpoin = new Point(e.X, e.Y);
			//マウスの下にあるノードを取得
			tv_ContextNode = treeView1.GetNodeAt(mpoin);
			if(tv_ContextNode != null)
			{
				//--- コンテキストメニュー表示 ---
				tv_ContextNode.BackColor = SystemColors.Highlight;
				tv_ContextNode.ForeColor = SystemColors.HighlightText;
				// The colors are set before Show and reset after it returns.
				ctmTV.Show(treeView1, mpoin);
				tv_ContextNode.BackColor = SystemColors.Window;
				tv_ContextNode.ForeColor = SystemColors.WindowText;
			}
		}

		/// <summary>
		/// Commands act on tv_ContextNode, the right-clicked node, not on the selected node; only
		/// Slide selects it first.
		/// </summary>
		private void ctmTV_Click(object sender, System.EventArgs e)
		{
			//--- コンテキストメニュー処理 ---
			if(sender == mit_Col)
			{
				//--- 折りたたみ ---
				tv_ContextNode.Collapse();
			}
			else if(sender == mit_Exp)
			{
				//--- 展開 ---
				tv_ContextNode.Expand();
			}
			else if(sender == mit_Explr)
			{
				//--- エクスプローラ ---
				open_Explorer("/e,",tv_ContextNode.Tag.ToString());
			}
			else if(sender == mit_Open)
			{
				//--- 開く ---
				open_Explorer("",tv_ContextNode.Tag.ToString());
			}
			else if(sender == mit_Slide)
			{
				//--- スライド開始 ---
				treeView1.SelectedNode = tv_ContextNode;
				// Selecting the node first fills the list, which slideStart reads for the start
				// file and file list.
				slideStart(cf.viewer_conf_no);
			}
			else if(sender == mit_Cut)
			{
				//--- 切り取り ---
				ccp.flgCC = 2;
				ccp.flgFF = 2;
				ccp.aryFile.Clear();
				ccp.strFolder = tv_ContextNode.Tag.ToString();
				ccp.cpNode = tv_ContextNode;
			}
			else if(sender == mit_Copy)
			{
				//--- コピー ---
				ccp.flgCC = 1;
				ccp.flgFF = 2;
				ccp.aryFile.Clear();
				ccp.strFolder = tv_ContextNode.Tag.ToString();
				ccp.cpNode = tv_ContextNode;
			}
			else if(sender == mit_Paste)
			{
				//--- 貼り付け ---
				string dstFol = tv_ContextNode.Tag.ToString();
				if(dstFol == "")
				{
					return;
				}

				if((ccp.flgCC == 1) || ((ccp.flgCC == 2) && (ccp.strFolder != dstFol)))
				{
					if(ccp.flgFF == 1)
					{
						//--- ListViewの場合 ---
						string path = null;
						for(int i=0; i<ccp.aryFile.Count; i++)
						{
							path = fileCopyMoveOne(ccp.strFolder, dstFol, ccp.aryFile[i].ToString(), ccp.flgCC);
							// The list is updated only when the paste target is the folder being
							// shown.
							if((treeView1.SelectedNode == tv_ContextNode) && (path != null))
							{
								System.IO.FileInfo f1 = new System.IO.FileInfo(path);
								ListViewItem li = new ListViewItem(f1.Name, 0);
								li.SubItems.Add(CommonMethod.fileSize_edit1(f1.Length));
								li.SubItems.Add(f1.LastWriteTime.ToString());
								listView1.Items.Add(li);
							}
						}
						if(treeView1.SelectedNode == tv_ContextNode)
						{
							refresh_ListView();
						}
					}
					else if(ccp.flgFF == 2)
					{
						//--- TreeViewの場合 ---
						nodeCopyMove(ccp.cpNode, tv_ContextNode, ccp.flgCC);
					}
				}
			}
			else if(sender == mit_Del)
			{
				//--- 削除 ---
				if(cf.option_DeleteConfirm && (MessageBox.Show("選択フォルダを削除します", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
				{
					return;
				}

				TreeNode node = tv_ContextNode;

				for(int i=0; i<node.Nodes.Count; i++)
				{
					if(node.Nodes[i].IsEditing)
					{
						return;
					}
				}

				// Same protection rules as the main-menu delete.
				if((node.Parent != null) && (node.Parent.Tag.ToString() != "") && (node.Tag.ToString() != "") && (node != treeView1.Nodes[0].Nodes[0]))
				{
					//--- フォルダの削除処理 ---
					Shell.SHFILEOPSTRUCT sfo = new Shell.SHFILEOPSTRUCT();
					sfo.hwnd = Handle;
					sfo.wFunc = Shell.FOFunc.FO_DELETE;
					sfo.pFrom = node.Tag.ToString() + '\0' + '\0';
					sfo.pTo = null;
					sfo.fFlags = Shell.FOFlags.FOF_ALLOWUNDO;	//FOF_ALLOWUNDO=ごみ箱送り
					sfo.fAnyOperationsAborted = false;
					sfo.hNameMappings = IntPtr.Zero;
					sfo.lpszProgressTitle = "Pjpg";
					Shell.SHFileOperation(ref sfo);
					pbPV.Image = null;
					sbp2.Text = "";
					sbp3.Text = "";
					node.Remove();
				}
				else
				{
					MessageBox.Show("このフォルダは削除できません！", "アイテムの削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else if(sender == mit_Name)
			{
				//--- 名前の変更 ---
				tv_ContextNode.BeginEdit();
			}
		}

		private void open_Explorer(string opt, string path)
		{
			//--- フォルダを開く ---
			if((opt == null) || (path == null) )
			{
				return;
			}

			// Archive nodes and My Computer are not directories, so nothing opens for them.
			if(Directory.Exists(path) == false)
			{
				return;
			}

			try
			{
				// Explorer receives opt and path joined; the context menu passes /e, for Explore
				// and an empty string for Open.
				System.Diagnostics.Process.Start("explorer.exe", opt + path);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Shows Collapse or Expand to match the right-clicked node, and enables Paste only when
		/// ccp holds something.
		/// </summary>
		private void ctmTV_Popup(object sender, System.EventArgs e)
		{
			//--- 折りたたみ・展開状態により表示を切り替える ---
			if(tv_ContextNode.IsExpanded)
			{
				mit_Col.Visible = true;
				mit_Exp.Visible = false;
			}
			else
			{
				mit_Col.Visible = false;
				mit_Exp.Visible = true;
			}

			//--- 貼り付けの可不可 ---
			if(ccp.flgCC == 0)
			{
				mit_Paste.Enabled = false;
			}
			else
			{
				mit_Paste.Enabled = true;
			}
		}

		/// <summary>
		/// Copies (cmFlg 1) or moves (cmFlg 2) the folder or archive file of srcNode into the
		/// folder of dstNode and updates the tree. It stops without a message when the target is My
		/// Computer, the source itself or an archive file, and shows a message when an item of that
		/// name already exists there.
		/// </summary>
		private void nodeCopyMove(TreeNode srcNode, TreeNode dstNode, int cmFlg)
		{
			try
			{
				TreeNode nd;
				string dstPath = dstNode.Tag.ToString();
				string srcPath = srcNode.Tag.ToString();

				if((dstPath == "") || (dstPath == srcPath) || File.Exists(dstPath))
				{
					return;
				}

				// The source's last path segment names the new item under the target. Example:
				// C:\pics moved into D:\old gives D:\old\pics.
				string fName = srcPath.Substring(srcPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				dstPath = dstPath + Path.DirectorySeparatorChar + fName;

				//--- コピー・移動判定 ---
				if(File.Exists(srcPath) == false)
				{
					if(Directory.Exists(dstPath))
					{
						//--- 同名フォルダが存在する場合 ---
						MessageBox.Show("同名フォルダがすでに存在するため\n処理に失敗しました！", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						// A copy builds a new node, with a placeholder when the copied folder has
						// subfolders; a move uses Directory.Move and reuses the existing node.
						// Directory.Move works only within one volume, and DragDrop chooses copy
						// when the roots differ.
						if(cmFlg == 1)
						{
							//--- ツリービューのコピー ---
							this.copyDirectory(srcPath, dstPath);
							nd = new TreeNode(fName);
							nd.Tag = dstPath;
							nd.ImageIndex = (int)ImgList.Folder;
							nd.SelectedImageIndex = (int)ImgList.OpenFolder;
							if(Directory.GetDirectories(dstPath).GetLength(0) > 0)
							{
								nd.Nodes.Add("dummyfebruary");
							}
						}
						else
						{
							//--- ツリービューの移動 ---
							Directory.Move(srcPath, dstPath);
							nd = srcNode;
							nd.Tag = dstPath;
							srcNode.Remove();
							// The moved node's loaded children still carry the old paths in their
							// tags, so they are replaced by a placeholder and reloaded on the next
							// expand.
							if(nd.GetNodeCount(false) > 0)
							{
								nd.Nodes.Clear();
								nd.Nodes.Add("dummyfebruary");
							}
						}
						dstNode.Nodes.Add(nd);
						treeView1.SelectedNode = nd;
					}
				}
				else
				{
					if(File.Exists(dstPath))
					{
						//--- 同名ファイルが存在する場合 ---
						MessageBox.Show("同名ファイルがすでに存在するため\n処理に失敗しました！", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						//--- 共通処理 ---
						if(cmFlg == 1)
						{
							//--- ツリービューのコピー ---
							File.Copy(srcPath, dstPath);
							nd = new TreeNode(fName);
							nd.Tag = dstPath;
							// A copied archive keeps the source node's icon.
							nd.ImageIndex = srcNode.ImageIndex;
							nd.SelectedImageIndex = (int)ImgList.OpenFolder;
						}
						else
						{
							//--- ツリービューの移動 ---
							File.Move(srcPath, dstPath);
							nd = srcNode;
							nd.Tag = dstPath;
							srcNode.Remove();
						}

						dstNode.Nodes.Add(nd);
						treeView1.SelectedNode = nd;
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region コンテキスト用メニュー（リストビュー）
		/// <summary>
		/// Handlers for the list context menu: Open uses the default slot like a double-click,
		/// while Slide uses the chosen slot.
		/// </summary>
		private void ctmLV_Click(object sender, System.EventArgs e)
		{
			if(sender == mil_Slide)
			{
				//--- スライド開始 ---
				slideStart(cf.viewer_conf_no);
			}
			else if(sender == mil_Open)
			{
				//--- 開く ---
				slideStart(default_vcno);	//3はＮａｍｅＶｉｅｗから起動した場合のビューアのNOにしています
			}
			else if(sender == mil_OpenAP)
			{
				//--- 関連付アプリで開く ---
				try
				{
					if(listView1.SelectedItems.Count != 0)
					{
						// Uses the focused item, while the main-menu version uses the first
						// selected item.
						Process.Start(treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar + listView1.FocusedItem.Text);
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else if(sender == mil_Cut)
			{
				//--- 切り取り ---
				if(listView1.SelectedItems.Count > 0)
				{
					ccp.flgCC = 2;
					ccp.flgFF = 1;
					ccp.aryFile.Clear();
					ccp.strFolder = treeView1.SelectedNode.Tag.ToString();
					foreach(ListViewItem li in listView1.SelectedItems)
					{
						ccp.aryFile.Add(li.Text);
					}
				}
			}
			else if(sender == mil_Copy)
			{
				//--- コピー ---
				if(listView1.SelectedItems.Count > 0)
				{
					ccp.flgCC = 1;
					ccp.flgFF = 1;
					ccp.aryFile.Clear();
					ccp.strFolder = treeView1.SelectedNode.Tag.ToString();
					foreach(ListViewItem li in listView1.SelectedItems)
					{
						ccp.aryFile.Add(li.Text);
					}
				}
			}
			else if(sender == mil_Paste)
			{
				//--- 貼り付け ---
				string path = null;
				string dstFol = treeView1.SelectedNode.Tag.ToString();
				// Same paste rule as the main menu, with the shown folder as the target.
				if((ccp.flgCC == 1) || ((ccp.flgCC == 2) && (ccp.strFolder != dstFol)))
				{
					for(int i=0; i<ccp.aryFile.Count; i++)
					{
						path = fileCopyMoveOne(ccp.strFolder, dstFol, ccp.aryFile[i].ToString(), ccp.flgCC);
						if(path != null)
						{
							System.IO.FileInfo f1 = new System.IO.FileInfo(path);
							ListViewItem li = new ListViewItem(f1.Name, 0);
							li.SubItems.Add(CommonMethod.fileSize_edit1(f1.Length));
							li.SubItems.Add(f1.LastWriteTime.ToString());
							listView1.Items.Add(li);
						}
					}
					refresh_ListView();
				}
			}
			else if(sender == mil_Del)
			{
				//--- 削除 ---
				if(listView1.SelectedItems.Count != 0)
				{
					//---確認 ---
					if(cf.option_DeleteConfirm && (MessageBox.Show("選択ファイルを削除します", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
					{
						return;
					}

					string fol = treeView1.SelectedNode.Tag.ToString() + Path.DirectorySeparatorChar;
					Shell.SHFILEOPSTRUCT sfo;
					foreach(ListViewItem li in listView1.SelectedItems)
					{
						sfo = new Shell.SHFILEOPSTRUCT();
						sfo.hwnd = Handle;
						sfo.wFunc = Shell.FOFunc.FO_DELETE;
						sfo.pFrom = fol + listView1.SelectedItems[0].Text + '\0' + '\0';
						sfo.pTo = null;
						sfo.fFlags = Shell.FOFlags.FOF_ALLOWUNDO;
						sfo.fAnyOperationsAborted = false;
						sfo.hNameMappings = IntPtr.Zero;
						sfo.lpszProgressTitle = "Pjpg";
						Shell.SHFileOperation(ref sfo);
						li.Remove();
					}
					pbPV.Image = null;
					sbp2.Text = "";
					sbp3.Text = "";
					refresh_ListView();
				}
			}
			else if(sender == mil_Name)
			{
				//--- 名前の変更 ---
				if(listView1.FocusedItem != null)
				{
					listView1.FocusedItem.BeginEdit();
				}
			}
		}

		private void ctmLV_Popup(object sender, System.EventArgs e)
		{
			// Open, slide and rename need a list with items; cut, copy and delete need a
			// selection; paste needs a stored cut or copy.
			if(listView1.Items.Count > 0)
			{
				mil_Slide.Enabled = true;
				mil_Open.Enabled = true;
				mil_OpenAP.Enabled = true;
				mil_Name.Enabled = true;
			}
			else
			{
				mil_Slide.Enabled = false;
				mil_Open.Enabled = false;
				mil_OpenAP.Enabled = false;
				mil_Name.Enabled = false;
			}

			if(listView1.SelectedItems.Count > 0)
			{
				mil_Cut.Enabled = true;
				mil_Copy.Enabled = true;
				mil_Del.Enabled = true;
			}
			else
			{
				mil_Cut.Enabled = false;
				mil_Copy.Enabled = false;
				mil_Del.Enabled = false;
			}

			if(ccp.flgCC == 0)
			{
				mil_Paste.Enabled = false;
			}
			else
			{
				mil_Paste.Enabled = true;
			}
		}
		#endregion

		private void Form1_Closed(object sender, System.EventArgs e)
		{
			//--- 設定）起動位置・最終フォルダ・画像を記録 ---
			try
			{
				// Saves the window state, bounds, panel and column sizes, and the current folder
				// and file, which Form1_Load restores.
				cf.main_form_WindowState = this.WindowState.ToString();
				cf.main_form_Top = Top;
				cf.main_form_Left = Left;
				cf.main_form_Width = Width;
				cf.main_form_Height = Height;
				cf.main_form_tvWidth = pnlLeft.Width;
				cf.main_form_tvHeight = treeView1.Height;
				cf.main_form_lvWidth = listView1.Width;
				cf.main_form_lvHeight = listView1.Height;
				cf.main_form_lvC0_Width = listView1.Columns[0].Width;
				cf.main_form_lvC1_Width = listView1.Columns[1].Width;
				cf.main_form_lvC2_Width = listView1.Columns[2].Width;
				cf.main_form_LastFolder = treeView1.SelectedNode.Tag.ToString();
				if(listView1.SelectedItems.Count > 0)
				{
					cf.main_form_LastFile = listView1.SelectedItems[0].Text;
				}
				else
				{
					cf.main_form_LastFile = "";
				}

				//--- 設定ファイルの書込み ---
				string confPath = Application.StartupPath + Path.DirectorySeparatorChar + CommonMethod.configFile;
				ConfXmlRW xmlRW = new ConfXmlRW();
				// Writes the settings next to the executable. Any error here is shown as a message
				// and skips the rest, including the temp cleanup.
				xmlRW.write_XmlConfig(cf, confPath);

				//--- 一時フォルダに解凍したファイルを完全削除 ---
				string tmp = CommonMethod.chk_Sep(System.IO.Path.GetTempPath()) + "Pjpg";
				if(System.IO.Directory.Exists(tmp))
				{
					// Deletes the program's temp folder with all its contents.
					System.IO.Directory.Delete(tmp, true);
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
