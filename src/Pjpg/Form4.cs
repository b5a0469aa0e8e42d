/*
 * Shows the program name and the executing assembly's version, either as a version-info box with
 * an OK button or, with no control box or title, as a startup screen.
 */
namespace Pjpg
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// 起動画面（false）とバージョン情報（true）
	/// </summary>
	public class Form4 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;

		public Form4(bool version)
		{
			InitializeComponent();

			//--- バージョン情報の場合のみOKボタンと枠を表示 ---
			btnOK.Visible = version;
			if(version)
			{
				FormBorderStyle = FormBorderStyle.FixedDialog;
				Text = "バージョン情報";
				// Enter and Esc both press OK, whose DialogResult is OK, so either key closes the
				// box when it is shown as a dialog.
				AcceptButton = btnOK;
				CancelButton = btnOK;
			}
			else
			{
				FormBorderStyle = FormBorderStyle.FixedSingle;
				ControlBox = false;
				Text = "";
				lblVersion.Text = lblVersion.Text + "  起動中...";
			}
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lblName
			//
			this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(320, 28);
			this.lblName.Text = "スライドショービューア Pjpg";
			//
			// lblVersion
			//
			this.lblVersion.Location = new System.Drawing.Point(16, 56);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(320, 20);
			this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(256, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.Text = "OK";
			//
			// Form4
			//
			this.ClientSize = new System.Drawing.Size(352, 126);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form4";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
