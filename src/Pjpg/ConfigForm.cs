/*
 * Holds the program's settings as public fields with defaults: main window layout and list column
 * widths, viewer window bounds, four viewer option sets, mouse button actions, key bindings as
 * text, general options, and copy, move and bookmark lists. The constructor fills all four
 * viewer_conf slots, so none of them is null.
 */
using System.Collections;
using System.Windows.Forms;

namespace Pjpg
{
	public class ConfigForm
	{
		public string	main_form_LastFolder;
		public string	main_form_LastFile;
		public string	main_form_WindowState;
		public int main_form_Top;
		public int main_form_Left;
		public int main_form_Width;
		public int main_form_Height;
		public int main_form_Style;
		public int main_form_tvWidth;
		public int main_form_tvHeight;
		public int main_form_lvWidth;
		public int main_form_lvHeight;
		public int main_form_lvC0_Width;
		public int main_form_lvC1_Width;
		public int main_form_lvC2_Width;

		public int viewer_form_Top;
		public int viewer_form_Left;
		public int viewer_form_Width;
		public int viewer_form_Height;

		public int viewer_conf_no;
		/// <summary>
		/// Valid indexes are 0 to 3.
		/// </summary>
		public ViewerConfig[] viewer_conf = new ViewerConfig[4];
		

		/// <summary>
		/// Codes match setMouseCombo: left shows the next image, right the previous one, middle the
		/// context menu, and the side buttons do nothing.
		/// </summary>
		public string viewer_mos_Left = "1";
		public string viewer_mos_Right = "2";
		public string viewer_mos_Middle = "3";
		public string viewer_mos_Side1 = "0";
		public string viewer_mos_Side2 = "0";

		/// <summary>
		/// Bindings are text in Keys-name form joined with "+"; D1 to D5 are the number-row keys.
		/// </summary>
		public string viewer_key_slide = "Enter";
		public string viewer_key_rslide = "Shift+Enter";
		public string viewer_key_fhome = "Home";
		public string viewer_key_fend ="End";
		public string viewer_key_next = "Right";
		public string viewer_key_next1 = "Shift+Right";
		public string viewer_key_prev = "Left";
		public string viewer_key_prev1 = "Shift+Left";
		public string viewer_key_2p = "Shift+P";
		public string viewer_key_close = "Escape";
		public string viewer_key_rotr = "Shift+R";
		public string viewer_key_rotl = "Shift+L";
		public string viewer_key_delete = "Delete";
		public string viewer_key_tup = "Shift+Up";
		public string viewer_key_tdown = "Shift+Down";
		public string viewer_key_bup = "Up";
		public string viewer_key_bdown = "Down";
		public string viewer_key_center = "Shift+C";
		public string viewer_key_small = "Shift+I";
		public string viewer_key_wfit = "Shift+D1";
		public string viewer_key_wheight = "Shift+D2";
		public string viewer_key_wwidth = "Shift+D3";
		public string viewer_key_wmax = "Shift+D4";
		public string viewer_key_wkotei = "Shift+D5";

		public bool option_ToolBar = true;
		public bool option_StatusBar = true;
		public bool option_Preview = true;
		public bool option_DeleteConfirm = true;
		public int option_ThumbnailSize = 120;
		public bool option_Archive = false;
		public int option_SameFileName;
		/// <summary>
		/// Five matches the cap kept by saveHistory. These capacities are only starting sizes,
		/// because ArrayList grows as needed.
		/// </summary>
		public ArrayList copy_History = new ArrayList(5);
		public ArrayList move_History = new ArrayList(5);
		public ArrayList bookmark = new ArrayList(10);

		/// <summary>
		/// Defaults here apply to each of the four viewer sets.
		/// </summary>
		public class ViewerConfig
		{
			public bool opt_bol_Title = true;
			public bool opt_bol_Tool = true;
			public bool sld_bol_Center = false;
			public bool sld_bol_SmallFit = false;
			public decimal sld_dec_Timer = (decimal)1.5;
			public bool sld_bol_Auto = false;
			public int fit_int_Size = 4;
			public decimal fit_dec_bai = (decimal)1.0;
			public bool w2p_bol_2p = false;
			public int w2p_int_hiraki = 0;
			public bool w2p_bol_yoko = false;
			public int fol_int_Last = 0;
		}

		public ConfigForm()
		{
			for(int i=0; i<4; i++)
			{
				viewer_conf[i] = new ViewerConfig();
			}
		}
	}
}
