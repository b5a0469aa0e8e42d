namespace Pjpg
{
	using System;
	using System.Windows.Forms;

	// SKELETON: replaced by the settings helper
	public class Form5 : System.Windows.Forms.Form
	{
		public ConfigForm cf;

		public Form5(int no)
		{
		}
	}
}
