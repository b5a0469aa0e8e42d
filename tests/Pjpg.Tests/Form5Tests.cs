/*
 * Drives the viewer-settings dialog Form5 through reflection on its private controls and checks
 * what it leaves in a ConfigForm. It also checks that ConfXmlRW writes and reads back every viewer
 * field. Edit plays one fixed series of edits; the OK test checks that they are stored, and the
 * Cancel test checks that nothing changes. Each test builds its own ConfigForm, so the tests share
 * no state.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pjpg;
using Xunit;

namespace Pjpg.Tests
{
	// Forms are made one at a time: Mono's WinForms is not safe across test threads.
	[Collection("WinForms")]
	public class Form5Tests
	{
		/// <summary>
		/// Private instance members: Ctl and KeyDown use this to reach the form's control fields
		/// and Control.OnKeyDown, which are not public.
		/// </summary>
		const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// A misspelled name makes GetField return null, so GetValue throws and the test fails
		/// rather than passing silently.
		/// </summary>
		static T Ctl<T>(Form5 f, string name)
		{
			return (T)typeof(Form5).GetField(name, NP).GetValue(f);
		}

		static void KeyDown(TextBox tb, KeyEventArgs e)
		{
			// Calling OnKeyDown directly raises the text box's KeyDown event, so the form's
			// handler runs without a real keyboard.
			typeof(Control).GetMethod("OnKeyDown", NP).Invoke(tb, new object[] { e });
		}

		// Opens on profile 2 (no 1), edits it, moves to profile 1 and edits that, sets a mouse
		// button and a key, then clicks OK or キャンセル.
		static ConfigForm Edit(string button)
		{
			ConfigForm cf = new ConfigForm();
			using(Form5 f = new Form5(1))
			{
				f.cf = cf;
				f.Show();
				ComboBox no = Ctl<ComboBox>(f, "cmbConfNo");
				Assert.Equal(1, no.SelectedIndex);
				Ctl<CheckBox>(f, "chkTitle").Checked = false;
				Ctl<RadioButton>(f, "rdoFit2").Checked = true;
				Ctl<NumericUpDown>(f, "nudTimer").Value = 3.5m;
				// The assertion below shows profile 0's own state being loaded; the OK test then
				// proves profile 1's edits survived this switch.
				no.SelectedIndex = 0;
				Assert.True(Ctl<CheckBox>(f, "chkTitle").Checked);
				Ctl<CheckBox>(f, "chk2p").Checked = true;
				Ctl<RadioButton>(f, "rdoHiraki1").Checked = true;
				Ctl<RadioButton>(f, "rdoLast2").Checked = true;
				Ctl<ComboBox>(f, "cmbMosSide1").SelectedValue = "3";

				TextBox tb = Ctl<TextBox>(f, "txtKey_slide");
				Assert.Equal("Enter", tb.Text);
				KeyEventArgs e = new KeyEventArgs(Keys.Control | Keys.D7);
				// Ctrl+7 is accepted and SuppressKeyPress stops the key from also being typed into
				// the box.
				KeyDown(tb, e);
				Assert.True(e.SuppressKeyPress);
				//--- 修飾キーだけの押下は無視 ---
				KeyDown(tb, new KeyEventArgs(Keys.Shift | Keys.ShiftKey));
				Assert.Equal(new KeysConverter().ConvertToString(Keys.Control | Keys.D7), tb.Text);

				Ctl<Button>(f, button).PerformClick();
			}
			return cf;
		}

		[Fact]
		public void OK_writes_the_edits_of_both_profiles_mouse_and_keys()
		{
			ConfigForm cf = Edit("btnOK");
			// Profile 1 holds the edits made before the switch: title off, fit 2 from rdoFit2,
			// timer 3.5.
			ConfigForm.ViewerConfig v1 = cf.viewer_conf[1];
			Assert.False(v1.opt_bol_Title);
			Assert.Equal(2, v1.fit_int_Size);
			Assert.Equal(3.5m, v1.sld_dec_Timer);
			Assert.False(v1.w2p_bol_2p);
			ConfigForm.ViewerConfig v0 = cf.viewer_conf[0];
			Assert.True(v0.opt_bol_Title);
			// Fit 4 and timer 1.5 were never touched on profile 0, so they stay as loaded.
			Assert.Equal(4, v0.fit_int_Size);
			Assert.True(v0.w2p_bol_2p);
			Assert.Equal(1, v0.w2p_int_hiraki);
			Assert.Equal(2, v0.fol_int_Last);
			Assert.Equal(1.5m, v0.sld_dec_Timer);
			Assert.False(cf.viewer_conf[2].w2p_bol_2p);
			Assert.Equal("3", cf.viewer_mos_Side1);
			// The left button and the reverse-slide key were not edited, so they keep their
			// starting values.
			Assert.Equal("1", cf.viewer_mos_Left);
			Assert.Equal("Ctrl+D7", cf.viewer_key_slide);
			Assert.Equal("Shift+Enter", cf.viewer_key_rslide);
		}

		[Fact]
		public void Cancel_leaves_cf_as_it_was()
		{
			ConfigForm cf = Edit("btnCancel");
			ConfigForm def = new ConfigForm();
			// Every public field of all three profiles must equal a fresh ConfigForm's.
			for(int i = 0; i < 3; i++)
			{
				foreach(FieldInfo fi in typeof(ConfigForm.ViewerConfig).GetFields())
				{
					Assert.Equal(fi.GetValue(def.viewer_conf[i]), fi.GetValue(cf.viewer_conf[i]));
				}
			}
			Assert.Equal("0", cf.viewer_mos_Side1);
			Assert.Equal("Enter", cf.viewer_key_slide);
		}

		// Every field the dialog sets, in all three profiles, comes back from the file unchanged;
		// the values differ between fields and profiles, so a swapped or shifted one shows.
		[Fact]
		public void ConfXmlRW_round_trip_keeps_every_field_the_dialog_sets()
		{
			ConfigForm cf = new ConfigForm();
			FieldInfo[] vf = typeof(ConfigForm.ViewerConfig).GetFields();
			for(int i = 0; i < 3; i++)
			{
				for(int j = 0; j < vf.Length; j++)
				{
					object val;
					// Example: with i = 1 and j = 2, a bool gets false (3 is odd), an int gets 12,
					// and a decimal gets 1 + 0.5 + 0.5 = 2.0.
					if(vf[j].FieldType == typeof(bool)) val = (i + j) % 2 == 0;
					else if(vf[j].FieldType == typeof(int)) val = i * 10 + j;
					else val = i + j / 4m + 0.5m;
					vf[j].SetValue(cf.viewer_conf[i], val);
				}
			}
			int n = 0;
			foreach(FieldInfo fi in typeof(ConfigForm).GetFields())
			{
				// Each mouse or key field gets a value built from its own name, so any swap
				// between fields shows.
				if(!fi.Name.StartsWith("viewer_mos_") && !fi.Name.StartsWith("viewer_key_")) continue;
				fi.SetValue(cf, "Ctrl+" + fi.Name);
				n++;
			}
			// Checks that exactly 29 such fields exist, so none escapes the round trip.
			Assert.Equal(29, n);

			string path = Path.GetTempFileName();
			try
			{
				ConfXmlRW rw = new ConfXmlRW();
				rw.write_XmlConfig(cf, path);
				ConfigForm back = rw.read_XmlConfig(path);
				for(int i = 0; i < 3; i++)
				{
					foreach(FieldInfo fi in vf)
					{
						Assert.Equal(fi.GetValue(cf.viewer_conf[i]), fi.GetValue(back.viewer_conf[i]));
					}
				}
				foreach(FieldInfo fi in typeof(ConfigForm).GetFields())
				{
					if(fi.FieldType == typeof(string) && fi.Name.StartsWith("viewer_"))
					{
						Assert.Equal(fi.GetValue(cf), fi.GetValue(back));
					}
				}
			}
			finally
			{
				// Runs even when an assertion fails, so no temp file is left behind.
				File.Delete(path);
			}
		}
	}
}
