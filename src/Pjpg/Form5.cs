/*
 * Edits the viewer settings: three display profiles, five mouse-button assignments and twenty-four
 * key bindings, all read from and written back to the ConfigForm in cf. The caller passes a
 * profile index to the constructor and sets cf before the form loads. Form5_Load copies each
 * profile into a working object in vc, and choosing an entry in cmbConfNo shows one profile in the
 * controls. Switching profiles stores the on-screen values into the profile being left, so those
 * edits are kept. Only btnOK_Click writes back to cf, so closing with Cancel leaves cf unchanged.
 */
namespace Pjpg
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// ビューア設定（設定１～３、マウス、キー）
	/// </summary>
	public class Form5 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabView;
		private System.Windows.Forms.TabPage tabMouse;
		private System.Windows.Forms.TabPage tabKey;
		private System.Windows.Forms.Label lblConfNo;
		private System.Windows.Forms.ComboBox cmbConfNo;
		private System.Windows.Forms.GroupBox grpWindow;
		private System.Windows.Forms.CheckBox chkTitle;
		private System.Windows.Forms.CheckBox chkTool;
		private System.Windows.Forms.GroupBox grpFit;
		private System.Windows.Forms.RadioButton rdoFit0;
		private System.Windows.Forms.RadioButton rdoFit1;
		private System.Windows.Forms.RadioButton rdoFit2;
		private System.Windows.Forms.RadioButton rdoFit3;
		private System.Windows.Forms.RadioButton rdoFit4;
		private System.Windows.Forms.NumericUpDown nudBai;
		private System.Windows.Forms.Label lblBai;
		private System.Windows.Forms.CheckBox chkSmallFit;
		private System.Windows.Forms.CheckBox chkCenter;
		private System.Windows.Forms.GroupBox grpSlide;
		private System.Windows.Forms.CheckBox chkAuto;
		private System.Windows.Forms.Label lblTimer;
		private System.Windows.Forms.NumericUpDown nudTimer;
		private System.Windows.Forms.Label lblSec;
		private System.Windows.Forms.GroupBox grp2p;
		private System.Windows.Forms.CheckBox chk2p;
		private System.Windows.Forms.CheckBox chkYoko;
		private System.Windows.Forms.Label lblHiraki;
		private System.Windows.Forms.RadioButton rdoHiraki0;
		private System.Windows.Forms.RadioButton rdoHiraki1;
		private System.Windows.Forms.GroupBox grpLast;
		private System.Windows.Forms.RadioButton rdoLast0;
		private System.Windows.Forms.RadioButton rdoLast1;
		private System.Windows.Forms.RadioButton rdoLast2;
		private System.Windows.Forms.Label lblMosLeft;
		private System.Windows.Forms.ComboBox cmbMosLeft;
		private System.Windows.Forms.Label lblMosRight;
		private System.Windows.Forms.ComboBox cmbMosRight;
		private System.Windows.Forms.Label lblMosMiddle;
		private System.Windows.Forms.ComboBox cmbMosMiddle;
		private System.Windows.Forms.Label lblMosSide1;
		private System.Windows.Forms.ComboBox cmbMosSide1;
		private System.Windows.Forms.Label lblMosSide2;
		private System.Windows.Forms.ComboBox cmbMosSide2;
		private System.Windows.Forms.Label lblKeyInfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtKey_slide;
		private System.Windows.Forms.TextBox txtKey_rslide;
		private System.Windows.Forms.TextBox txtKey_next;
		private System.Windows.Forms.TextBox txtKey_prev;
		private System.Windows.Forms.TextBox txtKey_next1;
		private System.Windows.Forms.TextBox txtKey_prev1;
		private System.Windows.Forms.TextBox txtKey_fhome;
		private System.Windows.Forms.TextBox txtKey_fend;
		private System.Windows.Forms.TextBox txtKey_2p;
		private System.Windows.Forms.TextBox txtKey_rotr;
		private System.Windows.Forms.TextBox txtKey_rotl;
		private System.Windows.Forms.TextBox txtKey_delete;
		private System.Windows.Forms.TextBox txtKey_close;
		private System.Windows.Forms.TextBox txtKey_tup;
		private System.Windows.Forms.TextBox txtKey_tdown;
		private System.Windows.Forms.TextBox txtKey_bup;
		private System.Windows.Forms.TextBox txtKey_bdown;
		private System.Windows.Forms.TextBox txtKey_center;
		private System.Windows.Forms.TextBox txtKey_small;
		private System.Windows.Forms.TextBox txtKey_wfit;
		private System.Windows.Forms.TextBox txtKey_wheight;
		private System.Windows.Forms.TextBox txtKey_wwidth;
		private System.Windows.Forms.TextBox txtKey_wmax;
		private System.Windows.Forms.TextBox txtKey_wkotei;

		/// <summary>
		/// Must be assigned before the form loads, because Form5_Load reads cf.viewer_conf and
		/// every mouse and key entry from it.
		/// </summary>
		public ConfigForm cf;			//設定情報（OKの時だけ書き込む）

		/// <summary>
		/// Used as the first SelectedIndex of cmbConfNo. Values outside 0 to 2 end in an exception
		/// during Form5_Load.
		/// </summary>
		private int confNo;				//開いた時の設定番号
		/// <summary>
		/// -1 means no profile is on screen yet. This tells cmbConfNo_SelectedIndexChanged to skip
		/// saving the controls on its first call.
		/// </summary>
		private int viewNo = -1;		//表示中の設定番号
		/// <summary>
		/// Working copies, so edits to a profile reach cf only through btnOK_Click.
		/// </summary>
		private ConfigForm.ViewerConfig[] vc = new ConfigForm.ViewerConfig[3];		//編集中の設定１～３
		/// <summary>
		/// The element index equals the stored integer, so the arrays must keep the numeric order
		/// they are built with in the constructor. For example, fit_int_Size 3 checks rdoFit3, and
		/// checkedNo turns a checked rdoFit3 back into 3.
		/// </summary>
		private RadioButton[] rdoFit;
		private RadioButton[] rdoHiraki;
		private RadioButton[] rdoLast;
		/// <summary>
		/// One converter is shared by every key field.
		/// </summary>
		private KeysConverter kc = new KeysConverter();

		public Form5(int no)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			confNo = no;
			rdoFit = new RadioButton[]{rdoFit0, rdoFit1, rdoFit2, rdoFit3, rdoFit4};
			rdoHiraki = new RadioButton[]{rdoHiraki0, rdoHiraki1};
			rdoLast = new RadioButton[]{rdoLast0, rdoLast1, rdoLast2};

			//--- キー設定の欄 ---
			this.tabKey.SuspendLayout();
			// Each call adds one labelled row to the key tab and returns its text box. Indexes 0
			// to 11 fill the left column and 12 to 23 the right. An index of 24 or more would land
			// on top of an existing row.
			txtKey_slide = addKey(0, "slide", "スライドショー");
			txtKey_rslide = addKey(1, "rslide", "逆順スライドショー");
			txtKey_next = addKey(2, "next", "次の画面");
			txtKey_prev = addKey(3, "prev", "前の画面");
			txtKey_next1 = addKey(4, "next1", "１枚進む");
			txtKey_prev1 = addKey(5, "prev1", "１枚戻る");
			txtKey_fhome = addKey(6, "fhome", "最初の画像");
			txtKey_fend = addKey(7, "fend", "最後の画像");
			txtKey_2p = addKey(8, "2p", "２ページ表示切替");
			txtKey_rotr = addKey(9, "rotr", "右に90度回転");
			txtKey_rotl = addKey(10, "rotl", "左に90度回転");
			txtKey_delete = addKey(11, "delete", "ファイルを削除");
			txtKey_close = addKey(12, "close", "ビューアを閉じる");
			txtKey_tup = addKey(13, "tup", "表示間隔＋0.5秒");
			txtKey_tdown = addKey(14, "tdown", "表示間隔－0.5秒");
			txtKey_bup = addKey(15, "bup", "倍率＋0.1");
			txtKey_bdown = addKey(16, "bdown", "倍率－0.1");
			txtKey_center = addKey(17, "center", "中央表示切替");
			txtKey_small = addKey(18, "small", "小さい画像の拡大切替");
			txtKey_wfit = addKey(19, "wfit", "ウィンドウに合わせる");
			txtKey_wheight = addKey(20, "wheight", "高さに合わせる");
			txtKey_wwidth = addKey(21, "wwidth", "幅に合わせる");
			txtKey_wmax = addKey(22, "wmax", "いっぱいに表示");
			txtKey_wkotei = addKey(23, "wkotei", "倍率固定表示");
			this.tabKey.ResumeLayout(false);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabView = new System.Windows.Forms.TabPage();
			this.tabMouse = new System.Windows.Forms.TabPage();
			this.tabKey = new System.Windows.Forms.TabPage();
			this.lblConfNo = new System.Windows.Forms.Label();
			this.cmbConfNo = new System.Windows.Forms.ComboBox();
			this.grpWindow = new System.Windows.Forms.GroupBox();
			this.chkTitle = new System.Windows.Forms.CheckBox();
			this.chkTool = new System.Windows.Forms.CheckBox();
			this.grpFit = new System.Windows.Forms.GroupBox();
			this.rdoFit0 = new System.Windows.Forms.RadioButton();
			this.rdoFit1 = new System.Windows.Forms.RadioButton();
			this.rdoFit2 = new System.Windows.Forms.RadioButton();
			this.rdoFit3 = new System.Windows.Forms.RadioButton();
			this.rdoFit4 = new System.Windows.Forms.RadioButton();
			this.nudBai = new System.Windows.Forms.NumericUpDown();
			this.lblBai = new System.Windows.Forms.Label();
			this.chkSmallFit = new System.Windows.Forms.CheckBox();
			this.chkCenter = new System.Windows.Forms.CheckBox();
			this.grpSlide = new System.Windows.Forms.GroupBox();
			this.chkAuto = new System.Windows.Forms.CheckBox();
			this.lblTimer = new System.Windows.Forms.Label();
			this.nudTimer = new System.Windows.Forms.NumericUpDown();
			this.lblSec = new System.Windows.Forms.Label();
			this.grp2p = new System.Windows.Forms.GroupBox();
			this.chk2p = new System.Windows.Forms.CheckBox();
			this.chkYoko = new System.Windows.Forms.CheckBox();
			this.lblHiraki = new System.Windows.Forms.Label();
			this.rdoHiraki0 = new System.Windows.Forms.RadioButton();
			this.rdoHiraki1 = new System.Windows.Forms.RadioButton();
			this.grpLast = new System.Windows.Forms.GroupBox();
			this.rdoLast0 = new System.Windows.Forms.RadioButton();
			this.rdoLast1 = new System.Windows.Forms.RadioButton();
			this.rdoLast2 = new System.Windows.Forms.RadioButton();
			this.lblMosLeft = new System.Windows.Forms.Label();
			this.cmbMosLeft = new System.Windows.Forms.ComboBox();
			this.lblMosRight = new System.Windows.Forms.Label();
			this.cmbMosRight = new System.Windows.Forms.ComboBox();
			this.lblMosMiddle = new System.Windows.Forms.Label();
			this.cmbMosMiddle = new System.Windows.Forms.ComboBox();
			this.lblMosSide1 = new System.Windows.Forms.Label();
			this.cmbMosSide1 = new System.Windows.Forms.ComboBox();
			this.lblMosSide2 = new System.Windows.Forms.Label();
			this.cmbMosSide2 = new System.Windows.Forms.ComboBox();
			this.lblKeyInfo = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabView.SuspendLayout();
			this.tabMouse.SuspendLayout();
			this.tabKey.SuspendLayout();
			this.grpWindow.SuspendLayout();
			this.grpFit.SuspendLayout();
			this.grpSlide.SuspendLayout();
			this.grp2p.SuspendLayout();
			this.grpLast.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudBai)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabView);
			this.tabControl1.Controls.Add(this.tabMouse);
			this.tabControl1.Controls.Add(this.tabKey);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(504, 470);
			this.tabControl1.TabIndex = 0;
			// 
			// tabView
			// 
			this.tabView.Controls.Add(this.lblConfNo);
			this.tabView.Controls.Add(this.cmbConfNo);
			this.tabView.Controls.Add(this.grpWindow);
			this.tabView.Controls.Add(this.grpFit);
			this.tabView.Controls.Add(this.grpSlide);
			this.tabView.Controls.Add(this.grp2p);
			this.tabView.Controls.Add(this.grpLast);
			this.tabView.Name = "tabView";
			this.tabView.TabIndex = 0;
			this.tabView.Text = "表示";
			// 
			// tabMouse
			// 
			this.tabMouse.Controls.Add(this.lblMosLeft);
			this.tabMouse.Controls.Add(this.cmbMosLeft);
			this.tabMouse.Controls.Add(this.lblMosRight);
			this.tabMouse.Controls.Add(this.cmbMosRight);
			this.tabMouse.Controls.Add(this.lblMosMiddle);
			this.tabMouse.Controls.Add(this.cmbMosMiddle);
			this.tabMouse.Controls.Add(this.lblMosSide1);
			this.tabMouse.Controls.Add(this.cmbMosSide1);
			this.tabMouse.Controls.Add(this.lblMosSide2);
			this.tabMouse.Controls.Add(this.cmbMosSide2);
			this.tabMouse.Name = "tabMouse";
			this.tabMouse.TabIndex = 1;
			this.tabMouse.Text = "マウス";
			// 
			// tabKey
			// 
			this.tabKey.Controls.Add(this.lblKeyInfo);
			this.tabKey.Name = "tabKey";
			this.tabKey.TabIndex = 2;
			this.tabKey.Text = "キー";
			// 
			// lblConfNo
			// 
			this.lblConfNo.Location = new System.Drawing.Point(16, 16);
			this.lblConfNo.Name = "lblConfNo";
			this.lblConfNo.Size = new System.Drawing.Size(100, 16);
			this.lblConfNo.TabIndex = 0;
			this.lblConfNo.Text = "編集する設定：";
			// 
			// cmbConfNo
			// 
			this.cmbConfNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConfNo.Items.AddRange(new object[] {
												"設定１",
												"設定２",
												"設定３"});
			this.cmbConfNo.Location = new System.Drawing.Point(120, 12);
			this.cmbConfNo.Name = "cmbConfNo";
			this.cmbConfNo.Size = new System.Drawing.Size(100, 20);
			this.cmbConfNo.TabIndex = 1;
			this.cmbConfNo.SelectedIndexChanged += new System.EventHandler(this.cmbConfNo_SelectedIndexChanged);
			// 
			// grpWindow
			// 
			this.grpWindow.Controls.Add(this.chkTitle);
			this.grpWindow.Controls.Add(this.chkTool);
			this.grpWindow.Location = new System.Drawing.Point(8, 44);
			this.grpWindow.Name = "grpWindow";
			this.grpWindow.Size = new System.Drawing.Size(480, 48);
			this.grpWindow.TabIndex = 2;
			this.grpWindow.Text = "ウィンドウ";
			// 
			// chkTitle
			// 
			this.chkTitle.Location = new System.Drawing.Point(16, 20);
			this.chkTitle.Name = "chkTitle";
			this.chkTitle.Size = new System.Drawing.Size(220, 20);
			this.chkTitle.TabIndex = 0;
			this.chkTitle.Text = "タイトルバーを表示する";
			// 
			// chkTool
			// 
			this.chkTool.Location = new System.Drawing.Point(250, 20);
			this.chkTool.Name = "chkTool";
			this.chkTool.Size = new System.Drawing.Size(220, 20);
			this.chkTool.TabIndex = 1;
			this.chkTool.Text = "ツールバーを表示する";
			// 
			// grpFit
			// 
			this.grpFit.Controls.Add(this.rdoFit0);
			this.grpFit.Controls.Add(this.rdoFit1);
			this.grpFit.Controls.Add(this.rdoFit2);
			this.grpFit.Controls.Add(this.rdoFit3);
			this.grpFit.Controls.Add(this.rdoFit4);
			this.grpFit.Controls.Add(this.nudBai);
			this.grpFit.Controls.Add(this.lblBai);
			this.grpFit.Controls.Add(this.chkSmallFit);
			this.grpFit.Controls.Add(this.chkCenter);
			this.grpFit.Location = new System.Drawing.Point(8, 100);
			this.grpFit.Name = "grpFit";
			this.grpFit.Size = new System.Drawing.Size(480, 140);
			this.grpFit.TabIndex = 3;
			this.grpFit.Text = "画像の表示サイズ";
			// 
			// rdoFit0
			// 
			this.rdoFit0.Location = new System.Drawing.Point(16, 20);
			this.rdoFit0.Name = "rdoFit0";
			this.rdoFit0.Size = new System.Drawing.Size(228, 20);
			this.rdoFit0.TabIndex = 0;
			this.rdoFit0.Text = "画像全体をウィンドウに合わせる";
			// 
			// rdoFit1
			// 
			this.rdoFit1.Location = new System.Drawing.Point(16, 44);
			this.rdoFit1.Name = "rdoFit1";
			this.rdoFit1.Size = new System.Drawing.Size(228, 20);
			this.rdoFit1.TabIndex = 1;
			this.rdoFit1.Text = "高さをウィンドウに合わせる";
			// 
			// rdoFit2
			// 
			this.rdoFit2.Location = new System.Drawing.Point(16, 68);
			this.rdoFit2.Name = "rdoFit2";
			this.rdoFit2.Size = new System.Drawing.Size(228, 20);
			this.rdoFit2.TabIndex = 2;
			this.rdoFit2.Text = "幅をウィンドウに合わせる";
			// 
			// rdoFit3
			// 
			this.rdoFit3.Location = new System.Drawing.Point(16, 92);
			this.rdoFit3.Name = "rdoFit3";
			this.rdoFit3.Size = new System.Drawing.Size(228, 20);
			this.rdoFit3.TabIndex = 3;
			this.rdoFit3.Text = "ウィンドウいっぱいに表示する";
			// 
			// rdoFit4
			// 
			this.rdoFit4.Location = new System.Drawing.Point(16, 116);
			this.rdoFit4.Name = "rdoFit4";
			this.rdoFit4.Size = new System.Drawing.Size(110, 20);
			this.rdoFit4.TabIndex = 4;
			this.rdoFit4.Text = "倍率を固定する";
			// 
			// nudBai
			// 
			this.nudBai.DecimalPlaces = 1;
			this.nudBai.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.nudBai.Location = new System.Drawing.Point(130, 115);
			this.nudBai.Maximum = new decimal(new int[] {100, 0, 0, 0});
			this.nudBai.Minimum = new decimal(new int[] {1, 0, 0, 65536});
			this.nudBai.Name = "nudBai";
			this.nudBai.Size = new System.Drawing.Size(60, 20);
			this.nudBai.TabIndex = 5;
			// 
			// lblBai
			// 
			this.lblBai.Location = new System.Drawing.Point(196, 118);
			this.lblBai.Name = "lblBai";
			this.lblBai.Size = new System.Drawing.Size(120, 16);
			this.lblBai.TabIndex = 6;
			this.lblBai.Text = "倍（1.0で原寸）";
			// 
			// chkSmallFit
			// 
			this.chkSmallFit.Location = new System.Drawing.Point(250, 20);
			this.chkSmallFit.Name = "chkSmallFit";
			this.chkSmallFit.Size = new System.Drawing.Size(220, 20);
			this.chkSmallFit.TabIndex = 7;
			this.chkSmallFit.Text = "小さい画像も拡大する";
			// 
			// chkCenter
			// 
			this.chkCenter.Location = new System.Drawing.Point(250, 44);
			this.chkCenter.Name = "chkCenter";
			this.chkCenter.Size = new System.Drawing.Size(220, 20);
			this.chkCenter.TabIndex = 8;
			this.chkCenter.Text = "画像を中央に表示する";
			// 
			// grpSlide
			// 
			this.grpSlide.Controls.Add(this.chkAuto);
			this.grpSlide.Controls.Add(this.lblTimer);
			this.grpSlide.Controls.Add(this.nudTimer);
			this.grpSlide.Controls.Add(this.lblSec);
			this.grpSlide.Location = new System.Drawing.Point(8, 248);
			this.grpSlide.Name = "grpSlide";
			this.grpSlide.Size = new System.Drawing.Size(480, 48);
			this.grpSlide.TabIndex = 4;
			this.grpSlide.Text = "スライドショー";
			// 
			// chkAuto
			// 
			this.chkAuto.Location = new System.Drawing.Point(16, 20);
			this.chkAuto.Name = "chkAuto";
			this.chkAuto.Size = new System.Drawing.Size(228, 20);
			this.chkAuto.TabIndex = 0;
			this.chkAuto.Text = "ビューアを開いたら開始する";
			// 
			// lblTimer
			// 
			this.lblTimer.Location = new System.Drawing.Point(250, 23);
			this.lblTimer.Name = "lblTimer";
			this.lblTimer.Size = new System.Drawing.Size(60, 16);
			this.lblTimer.TabIndex = 1;
			this.lblTimer.Text = "表示間隔";
			// 
			// nudTimer
			// 
			this.nudTimer.DecimalPlaces = 1;
			this.nudTimer.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.nudTimer.Location = new System.Drawing.Point(312, 19);
			this.nudTimer.Maximum = new decimal(new int[] {3600, 0, 0, 0});
			this.nudTimer.Minimum = new decimal(new int[] {5, 0, 0, 65536});
			this.nudTimer.Name = "nudTimer";
			this.nudTimer.Size = new System.Drawing.Size(60, 20);
			this.nudTimer.TabIndex = 2;
			// 
			// lblSec
			// 
			this.lblSec.Location = new System.Drawing.Point(378, 23);
			this.lblSec.Name = "lblSec";
			this.lblSec.Size = new System.Drawing.Size(30, 16);
			this.lblSec.TabIndex = 3;
			this.lblSec.Text = "秒";
			// 
			// grp2p
			// 
			this.grp2p.Controls.Add(this.chk2p);
			this.grp2p.Controls.Add(this.chkYoko);
			this.grp2p.Controls.Add(this.lblHiraki);
			this.grp2p.Controls.Add(this.rdoHiraki0);
			this.grp2p.Controls.Add(this.rdoHiraki1);
			this.grp2p.Location = new System.Drawing.Point(8, 304);
			this.grp2p.Name = "grp2p";
			this.grp2p.Size = new System.Drawing.Size(480, 72);
			this.grp2p.TabIndex = 5;
			this.grp2p.Text = "２ページ表示";
			// 
			// chk2p
			// 
			this.chk2p.Location = new System.Drawing.Point(16, 20);
			this.chk2p.Name = "chk2p";
			this.chk2p.Size = new System.Drawing.Size(228, 20);
			this.chk2p.TabIndex = 0;
			this.chk2p.Text = "２枚の画像を並べて表示する";
			// 
			// chkYoko
			// 
			this.chkYoko.Location = new System.Drawing.Point(250, 20);
			this.chkYoko.Name = "chkYoko";
			this.chkYoko.Size = new System.Drawing.Size(220, 20);
			this.chkYoko.TabIndex = 1;
			this.chkYoko.Text = "横長の画像は１枚で表示する";
			// 
			// lblHiraki
			// 
			this.lblHiraki.Location = new System.Drawing.Point(16, 47);
			this.lblHiraki.Name = "lblHiraki";
			this.lblHiraki.Size = new System.Drawing.Size(60, 16);
			this.lblHiraki.TabIndex = 2;
			this.lblHiraki.Text = "並び順";
			// 
			// rdoHiraki0
			// 
			this.rdoHiraki0.Location = new System.Drawing.Point(80, 44);
			this.rdoHiraki0.Name = "rdoHiraki0";
			this.rdoHiraki0.Size = new System.Drawing.Size(160, 20);
			this.rdoHiraki0.TabIndex = 3;
			this.rdoHiraki0.Text = "右から左（右開き）";
			// 
			// rdoHiraki1
			// 
			this.rdoHiraki1.Location = new System.Drawing.Point(250, 44);
			this.rdoHiraki1.Name = "rdoHiraki1";
			this.rdoHiraki1.Size = new System.Drawing.Size(160, 20);
			this.rdoHiraki1.TabIndex = 4;
			this.rdoHiraki1.Text = "左から右（左開き）";
			// 
			// grpLast
			// 
			this.grpLast.Controls.Add(this.rdoLast0);
			this.grpLast.Controls.Add(this.rdoLast1);
			this.grpLast.Controls.Add(this.rdoLast2);
			this.grpLast.Location = new System.Drawing.Point(8, 384);
			this.grpLast.Name = "grpLast";
			this.grpLast.Size = new System.Drawing.Size(480, 48);
			this.grpLast.TabIndex = 6;
			this.grpLast.Text = "フォルダの最後の画像の次は";
			// 
			// rdoLast0
			// 
			this.rdoLast0.Location = new System.Drawing.Point(16, 20);
			this.rdoLast0.Name = "rdoLast0";
			this.rdoLast0.Size = new System.Drawing.Size(130, 20);
			this.rdoLast0.TabIndex = 0;
			this.rdoLast0.Text = "次のフォルダへ";
			// 
			// rdoLast1
			// 
			this.rdoLast1.Location = new System.Drawing.Point(150, 20);
			this.rdoLast1.Name = "rdoLast1";
			this.rdoLast1.Size = new System.Drawing.Size(140, 20);
			this.rdoLast1.TabIndex = 1;
			this.rdoLast1.Text = "ビューアを閉じる";
			// 
			// rdoLast2
			// 
			this.rdoLast2.Location = new System.Drawing.Point(300, 20);
			this.rdoLast2.Name = "rdoLast2";
			this.rdoLast2.Size = new System.Drawing.Size(170, 20);
			this.rdoLast2.TabIndex = 2;
			this.rdoLast2.Text = "フォルダの最初に戻る";
			// 
			// lblMosLeft
			// 
			this.lblMosLeft.Location = new System.Drawing.Point(16, 20);
			this.lblMosLeft.Name = "lblMosLeft";
			this.lblMosLeft.Size = new System.Drawing.Size(120, 16);
			this.lblMosLeft.TabIndex = 0;
			this.lblMosLeft.Text = "左ボタン";
			// 
			// cmbMosLeft
			// 
			this.cmbMosLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMosLeft.Location = new System.Drawing.Point(140, 16);
			this.cmbMosLeft.Name = "cmbMosLeft";
			this.cmbMosLeft.Size = new System.Drawing.Size(220, 20);
			this.cmbMosLeft.TabIndex = 1;
			// 
			// lblMosRight
			// 
			this.lblMosRight.Location = new System.Drawing.Point(16, 52);
			this.lblMosRight.Name = "lblMosRight";
			this.lblMosRight.Size = new System.Drawing.Size(120, 16);
			this.lblMosRight.TabIndex = 2;
			this.lblMosRight.Text = "右ボタン";
			// 
			// cmbMosRight
			// 
			this.cmbMosRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMosRight.Location = new System.Drawing.Point(140, 48);
			this.cmbMosRight.Name = "cmbMosRight";
			this.cmbMosRight.Size = new System.Drawing.Size(220, 20);
			this.cmbMosRight.TabIndex = 3;
			// 
			// lblMosMiddle
			// 
			this.lblMosMiddle.Location = new System.Drawing.Point(16, 84);
			this.lblMosMiddle.Name = "lblMosMiddle";
			this.lblMosMiddle.Size = new System.Drawing.Size(120, 16);
			this.lblMosMiddle.TabIndex = 4;
			this.lblMosMiddle.Text = "中ボタン";
			// 
			// cmbMosMiddle
			// 
			this.cmbMosMiddle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMosMiddle.Location = new System.Drawing.Point(140, 80);
			this.cmbMosMiddle.Name = "cmbMosMiddle";
			this.cmbMosMiddle.Size = new System.Drawing.Size(220, 20);
			this.cmbMosMiddle.TabIndex = 5;
			// 
			// lblMosSide1
			// 
			this.lblMosSide1.Location = new System.Drawing.Point(16, 116);
			this.lblMosSide1.Name = "lblMosSide1";
			this.lblMosSide1.Size = new System.Drawing.Size(120, 16);
			this.lblMosSide1.TabIndex = 6;
			this.lblMosSide1.Text = "サイドボタン１";
			// 
			// cmbMosSide1
			// 
			this.cmbMosSide1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMosSide1.Location = new System.Drawing.Point(140, 112);
			this.cmbMosSide1.Name = "cmbMosSide1";
			this.cmbMosSide1.Size = new System.Drawing.Size(220, 20);
			this.cmbMosSide1.TabIndex = 7;
			// 
			// lblMosSide2
			// 
			this.lblMosSide2.Location = new System.Drawing.Point(16, 148);
			this.lblMosSide2.Name = "lblMosSide2";
			this.lblMosSide2.Size = new System.Drawing.Size(120, 16);
			this.lblMosSide2.TabIndex = 8;
			this.lblMosSide2.Text = "サイドボタン２";
			// 
			// cmbMosSide2
			// 
			this.cmbMosSide2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMosSide2.Location = new System.Drawing.Point(140, 144);
			this.cmbMosSide2.Name = "cmbMosSide2";
			this.cmbMosSide2.Size = new System.Drawing.Size(220, 20);
			this.cmbMosSide2.TabIndex = 9;
			// 
			// lblKeyInfo
			// 
			this.lblKeyInfo.Location = new System.Drawing.Point(8, 352);
			this.lblKeyInfo.Name = "lblKeyInfo";
			this.lblKeyInfo.Size = new System.Drawing.Size(470, 32);
			this.lblKeyInfo.TabIndex = 0;
			this.lblKeyInfo.Text = "欄を選んで、割り当てるキーを押してください（Shift・Ctrl・Alt と組み合わせ可）";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(344, 486);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(432, 486);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			// 
			// Form5
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 520);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form5";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ビューア設定";
			this.Load += new System.EventHandler(this.Form5_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabView.ResumeLayout(false);
			this.tabMouse.ResumeLayout(false);
			this.tabKey.ResumeLayout(false);
			this.grpWindow.ResumeLayout(false);
			this.grpFit.ResumeLayout(false);
			this.grpSlide.ResumeLayout(false);
			this.grp2p.ResumeLayout(false);
			this.grpLast.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudBai)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTimer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The column comes from whether i is below 12, and the row comes from i mod 12, with rows
		/// 28 pixels apart. For example, i = 13 gives x = 252 and y = 12 + 28 = 40, so the label
		/// sits at (252, 43) and the box at (384, 40). The last rows (i = 11 and 23) are at y =
		/// 320, just above lblKeyInfo at 352.
		/// </summary>
		private System.Windows.Forms.TextBox addKey(int i, string name, string text)
		{
			//--- キー設定の１行（ラベルと入力欄、左右２列に１２行ずつ） ---
			int x = (i < 12) ? 8 : 252;
			int y = 12 + 28 * (i % 12);
			System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
			lbl.Location = new System.Drawing.Point(x, y + 3);
			lbl.Name = "lblKey_" + name;
			lbl.Size = new System.Drawing.Size(130, 16);
			lbl.Text = text;
			System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
			txt.Location = new System.Drawing.Point(x + 132, y);
			txt.Name = "txtKey_" + name;
			txt.Size = new System.Drawing.Size(100, 20);
			txt.TabIndex = i;
			// Both handlers are needed: the preview handler lets special keys reach KeyDown, which
			// writes the key text.
			txt.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtKey_PreviewKeyDown);
			txt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKey_KeyDown);
			this.tabKey.Controls.Add(lbl);
			this.tabKey.Controls.Add(txt);
			return txt;
		}

		/// <summary>
		/// Order matters here. vc must be filled before SelectedIndex is assigned, because the
		/// assignment raises cmbConfNo_SelectedIndexChanged, which reads vc[viewNo]. The combo
		/// starts with no selection, so any index from 0 to 2 raises the event.
		/// </summary>
		private void Form5_Load(object sender, System.EventArgs e)
		{
			//--- 設定１～３は作業用のコピーで編集 ---
			for(int i=0; i<3; i++)
			{
				vc[i] = new ConfigForm.ViewerConfig();
				copyConf(cf.viewer_conf[i], vc[i]);
			}
			cmbConfNo.SelectedIndex = confNo;

			//--- マウス ---
			CommonMethod.setMouseCombo(cmbMosLeft);
			CommonMethod.setMouseCombo(cmbMosRight);
			CommonMethod.setMouseCombo(cmbMosMiddle);
			CommonMethod.setMouseCombo(cmbMosSide1);
			CommonMethod.setMouseCombo(cmbMosSide2);
			cmbMosLeft.SelectedValue = cf.viewer_mos_Left;
			cmbMosRight.SelectedValue = cf.viewer_mos_Right;
			cmbMosMiddle.SelectedValue = cf.viewer_mos_Middle;
			cmbMosSide1.SelectedValue = cf.viewer_mos_Side1;
			cmbMosSide2.SelectedValue = cf.viewer_mos_Side2;

			//--- キー ---
			txtKey_slide.Text = cf.viewer_key_slide;
			txtKey_rslide.Text = cf.viewer_key_rslide;
			txtKey_next.Text = cf.viewer_key_next;
			txtKey_prev.Text = cf.viewer_key_prev;
			txtKey_next1.Text = cf.viewer_key_next1;
			txtKey_prev1.Text = cf.viewer_key_prev1;
			txtKey_fhome.Text = cf.viewer_key_fhome;
			txtKey_fend.Text = cf.viewer_key_fend;
			txtKey_2p.Text = cf.viewer_key_2p;
			txtKey_rotr.Text = cf.viewer_key_rotr;
			txtKey_rotl.Text = cf.viewer_key_rotl;
			txtKey_delete.Text = cf.viewer_key_delete;
			txtKey_close.Text = cf.viewer_key_close;
			txtKey_tup.Text = cf.viewer_key_tup;
			txtKey_tdown.Text = cf.viewer_key_tdown;
			txtKey_bup.Text = cf.viewer_key_bup;
			txtKey_bdown.Text = cf.viewer_key_bdown;
			txtKey_center.Text = cf.viewer_key_center;
			txtKey_small.Text = cf.viewer_key_small;
			txtKey_wfit.Text = cf.viewer_key_wfit;
			txtKey_wheight.Text = cf.viewer_key_wheight;
			txtKey_wwidth.Text = cf.viewer_key_wwidth;
			txtKey_wmax.Text = cf.viewer_key_wmax;
			txtKey_wkotei.Text = cf.viewer_key_wkotei;
		}

		/// <summary>
		/// The previous profile is saved before viewNo changes. Reversing these two lines would
		/// write the screen into the newly chosen profile and lose the edits made to the old one.
		/// </summary>
		private void cmbConfNo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//--- 表示中の設定を残して、選んだ設定を表示 ---
			if(viewNo >= 0) saveConf(vc[viewNo]);
			viewNo = cmbConfNo.SelectedIndex;

			ConfigForm.ViewerConfig v = vc[viewNo];
			chkTitle.Checked = v.opt_bol_Title;
			chkTool.Checked = v.opt_bol_Tool;
			// Stored indexes must be in range: fit_int_Size 0 to 4, w2p_int_hiraki 0 to 1 and
			// fol_int_Last 0 to 2. Any other value throws IndexOutOfRangeException.
			rdoFit[v.fit_int_Size].Checked = true;
			// nudBai accepts 0.1 to 100 and nudTimer accepts 0.5 to 3600. Assigning a Value
			// outside these ranges throws ArgumentOutOfRangeException.
			nudBai.Value = v.fit_dec_bai;
			chkSmallFit.Checked = v.sld_bol_SmallFit;
			chkCenter.Checked = v.sld_bol_Center;
			chkAuto.Checked = v.sld_bol_Auto;
			nudTimer.Value = v.sld_dec_Timer;
			chk2p.Checked = v.w2p_bol_2p;
			rdoHiraki[v.w2p_int_hiraki].Checked = true;
			chkYoko.Checked = v.w2p_bol_yoko;
			rdoLast[v.fol_int_Last].Checked = true;
		}

		/// <summary>
		/// Writes the same twelve fields that copyConf copies and that
		/// cmbConfNo_SelectedIndexChanged displays. A new profile setting has to be added in all
		/// three places.
		/// </summary>
		private void saveConf(ConfigForm.ViewerConfig v)
		{
			//--- 画面の値を設定に保存 ---
			v.opt_bol_Title = chkTitle.Checked;
			v.opt_bol_Tool = chkTool.Checked;
			v.fit_int_Size = checkedNo(rdoFit);
			v.fit_dec_bai = nudBai.Value;
			v.sld_bol_SmallFit = chkSmallFit.Checked;
			v.sld_bol_Center = chkCenter.Checked;
			v.sld_bol_Auto = chkAuto.Checked;
			v.sld_dec_Timer = nudTimer.Value;
			v.w2p_bol_2p = chk2p.Checked;
			v.w2p_int_hiraki = checkedNo(rdoHiraki);
			v.w2p_bol_yoko = chkYoko.Checked;
			v.fol_int_Last = checkedNo(rdoLast);
		}

		/// <summary>
		/// Returns the index of the last checked button, or 0 when none is checked. For example,
		/// with only rdoLast2 checked it returns 2. Buttons in one group box exclude each other, so
		/// normally only one is checked.
		/// </summary>
		private static int checkedNo(RadioButton[] rdo)
		{
			//--- 選択中のラジオボタンの番号 ---
			int no = 0;
			for(int i=0; i<rdo.Length; i++)
			{
				if(rdo[i].Checked) no = i;
			}
			return no;
		}

		/// <summary>
		/// Copies field by field into an existing object. The entries in cf.viewer_conf therefore
		/// keep their identity, and the vc objects stay separate from them.
		/// </summary>
		private static void copyConf(ConfigForm.ViewerConfig src, ConfigForm.ViewerConfig dst)
		{
			dst.opt_bol_Title = src.opt_bol_Title;
			dst.opt_bol_Tool = src.opt_bol_Tool;
			dst.sld_bol_Center = src.sld_bol_Center;
			dst.sld_bol_SmallFit = src.sld_bol_SmallFit;
			dst.sld_dec_Timer = src.sld_dec_Timer;
			dst.sld_bol_Auto = src.sld_bol_Auto;
			dst.fit_int_Size = src.fit_int_Size;
			dst.fit_dec_bai = src.fit_dec_bai;
			dst.w2p_bol_2p = src.w2p_bol_2p;
			dst.w2p_int_hiraki = src.w2p_int_hiraki;
			dst.w2p_bol_yoko = src.w2p_bol_yoko;
			dst.fol_int_Last = src.fol_int_Last;
		}

		/// <summary>
		/// With IsInputKey set, the text box handles the key itself. Tab and arrow keys then don't
		/// move focus, and Enter and Esc don't trigger AcceptButton or CancelButton.
		/// </summary>
		private void txtKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			//--- Enter・Esc・Tab なども欄で受け取る ---
			e.IsInputKey = true;
		}

		/// <summary>
		/// KeyData holds the key code plus the modifier flags, so one string records the whole
		/// combination. SuppressKeyPress stops the typed character from being inserted after Text
		/// is set.
		/// </summary>
		private void txtKey_KeyDown(object sender, KeyEventArgs e)
		{
			//--- 押されたキーを修飾キー付きの文字で表示（文字は入力しない） ---
			e.SuppressKeyPress = true;
			// Shift, Ctrl or Alt pressed alone (Keys.Menu is Alt) leaves the old text in place
			// until a non-modifier key arrives with them.
			if(e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu) return;
			((TextBox)sender).Text = kc.ConvertToString(e.KeyData);
		}

		/// <summary>
		/// Runs before the form closes with the button's DialogResult OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//--- 設定１～３ ---
			saveConf(vc[viewNo]);
			// All three profiles are copied back, including ones that were never shown; those
			// copies are unchanged from Form5_Load.
			for(int i=0; i<3; i++)
			{
				copyConf(vc[i], cf.viewer_conf[i]);
			}

			//--- マウス ---
			cf.viewer_mos_Left = (string)cmbMosLeft.SelectedValue;
			cf.viewer_mos_Right = (string)cmbMosRight.SelectedValue;
			cf.viewer_mos_Middle = (string)cmbMosMiddle.SelectedValue;
			cf.viewer_mos_Side1 = (string)cmbMosSide1.SelectedValue;
			cf.viewer_mos_Side2 = (string)cmbMosSide2.SelectedValue;

			//--- キー ---
			cf.viewer_key_slide = txtKey_slide.Text;
			cf.viewer_key_rslide = txtKey_rslide.Text;
			cf.viewer_key_next = txtKey_next.Text;
			cf.viewer_key_prev = txtKey_prev.Text;
			cf.viewer_key_next1 = txtKey_next1.Text;
			cf.viewer_key_prev1 = txtKey_prev1.Text;
			cf.viewer_key_fhome = txtKey_fhome.Text;
			cf.viewer_key_fend = txtKey_fend.Text;
			cf.viewer_key_2p = txtKey_2p.Text;
			cf.viewer_key_rotr = txtKey_rotr.Text;
			cf.viewer_key_rotl = txtKey_rotl.Text;
			cf.viewer_key_delete = txtKey_delete.Text;
			cf.viewer_key_close = txtKey_close.Text;
			cf.viewer_key_tup = txtKey_tup.Text;
			cf.viewer_key_tdown = txtKey_tdown.Text;
			cf.viewer_key_bup = txtKey_bup.Text;
			cf.viewer_key_bdown = txtKey_bdown.Text;
			cf.viewer_key_center = txtKey_center.Text;
			cf.viewer_key_small = txtKey_small.Text;
			cf.viewer_key_wfit = txtKey_wfit.Text;
			cf.viewer_key_wheight = txtKey_wheight.Text;
			cf.viewer_key_wwidth = txtKey_wwidth.Text;
			cf.viewer_key_wmax = txtKey_wmax.Text;
			cf.viewer_key_wkotei = txtKey_wkotei.Text;
		}
	}
}
