namespace Pjpg
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	// SKELETON: replaced by the viewer helper
	public class Form2 : System.Windows.Forms.Form
	{
		public string[] DirJ;
		public string FirstFolder;
		public int folCnt;
		public ArrayList alFile = new ArrayList();
		public ArrayList arcFileSize = new ArrayList();
		public int lCnt;
		public int nCnt;
		public ConfigForm config;

		public Form2(int no)
		{
		}

		public void arcFileListSize(string archive)
		{
		}
	}
}
