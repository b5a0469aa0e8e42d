/*
 * Saves the program's settings, held in a ConfigForm, to an XML file and rebuilds a ConfigForm
 * from that file. read_XmlConfig loads the file and walks the direct children of the ConfigForm
 * element, copying each recognised element by name into a new ConfigForm and converting text to
 * int, bool or decimal as the field needs. write_XmlConfig builds a fresh document in memory with
 * one child per field, then saves it to the path. The two methods share no state. They must agree
 * on element names, the nested viewer_conf layout and the three list elements, so a name changed
 * in one must change in the other.
 */
using System;
using System.Xml;

namespace Pjpg
{
	/// <summary>
	/// Stateless: both methods take everything they need as arguments and keep nothing between
	/// calls, so one instance can serve any number of reads and writes, and the empty constructor
	/// has nothing to set up.
	/// </summary>
	public class ConfXmlRW
	{
		public ConfXmlRW()
		{
		}
		
		
		//設定XMLファイルを読み込み、結果を返す
		public ConfigForm read_XmlConfig(string path)
		{
			//返却変数
			ConfigForm cf=new ConfigForm();
			
			//XML
			XmlDocument doc=new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or other resources named in the
			// file, so the settings come only from the file's own contents.
			doc.XmlResolver=null;
			
			//XMLファイルを読み込む
			doc.Load(path);
			
			// The indexer returns the first child element called ConfigForm, or null if the root
			// has another name, in which case the foreach throws a NullReferenceException and
			// nothing is returned. Only direct children are visited; grandchildren are reached
			// through the viewer_conf and list cases.
			foreach(XmlNode node in doc["ConfigForm"])
			{
				// Names are matched exactly and case-sensitively; an element not listed falls
				// through and is ignored, and a field whose element is absent keeps the value the
				// new ConfigForm was constructed with. If a plain field's element occurs twice,
				// the later one overwrites the earlier.
				switch(node.Name)
				{
					case "main_form_LastFolder":
						cf.main_form_LastFolder=node.InnerText;
						break;
					case "main_form_LastFile":
						cf.main_form_LastFile=node.InnerText;
						break;
					case "main_form_WindowState":
						cf.main_form_WindowState=node.InnerText;
						break;
					case "main_form_Top":
						// Convert.ToInt32 parses with the current culture and throws
						// FormatException on empty or non-numeric text and OverflowException
						// outside the int range; nothing here catches it, so one bad numeric
						// element aborts the whole read. For example,
						// <main_form_Top>abc</main_form_Top> makes read_XmlConfig throw rather
						// than return a partial ConfigForm.
						cf.main_form_Top=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_Left":
						cf.main_form_Left=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_Width":
						cf.main_form_Width=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_Height":
						cf.main_form_Height=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_Style":
						cf.main_form_Style=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_tvWidth":
						cf.main_form_tvWidth=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_tvHeight":
						cf.main_form_tvHeight=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_lvWidth":
						cf.main_form_lvWidth=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_lvHeight":
						cf.main_form_lvHeight=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_lvC0_Width":
						cf.main_form_lvC0_Width=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_lvC1_Width":
						cf.main_form_lvC1_Width=Convert.ToInt32(node.InnerText);
						break;
					case "main_form_lvC2_Width":
						cf.main_form_lvC2_Width=Convert.ToInt32(node.InnerText);
						break;
					case "viewer_form_Top":
						cf.viewer_form_Top=Convert.ToInt32(node.InnerText);
						break;
					case "viewer_form_Left":
						cf.viewer_form_Left=Convert.ToInt32(node.InnerText);
						break;
					case "viewer_form_Width":
						cf.viewer_form_Width=Convert.ToInt32(node.InnerText);
						break;
					case "viewer_form_Height":
						cf.viewer_form_Height=Convert.ToInt32(node.InnerText);
						break;
						
					case "viewer_conf_no":
						cf.viewer_conf_no=Convert.ToInt32(node.InnerText);
						break;
					// Each child of viewer_conf fills the viewer_conf slot at the same position,
					// counting from zero; the child's element name is not checked, and any child
					// node, a comment included, uses up one index.
					case "viewer_conf":
						int num=0;
						foreach(XmlNode vcnode in node.ChildNodes)
						{
							// The try covers one whole entry: a missing child element makes its
							// indexer return null and the access throw, and a child past the
							// length of cf.viewer_conf throws when indexed. The empty catch
							// swallows either case, so fields assigned before the failure keep
							// their new values, the rest keep their defaults, and reading goes on
							// with the next entry.
							try
							{
								// Convert.ToBoolean accepts true and false in any letter case, so
								// both the lowercase text write_XmlConfig produces and True or
								// False parse here.
								cf.viewer_conf[num].opt_bol_Title=Convert.ToBoolean(vcnode["opt_bol_Title"].InnerText);
								cf.viewer_conf[num].opt_bol_Tool=Convert.ToBoolean(vcnode["opt_bol_Tool"].InnerText);
								cf.viewer_conf[num].sld_bol_Center=Convert.ToBoolean(vcnode["sld_bol_Center"].InnerText);
								cf.viewer_conf[num].sld_bol_Auto=Convert.ToBoolean(vcnode["sld_bol_Auto"].InnerText);
								// Decimals are parsed with the current culture, matching
								// write_XmlConfig, which formats them with decimal.ToString; a
								// file written under a culture with a different decimal separator
								// may not read back as the same value.
								cf.viewer_conf[num].sld_dec_Timer=Convert.ToDecimal(vcnode["sld_dec_Timer"].InnerText);
								cf.viewer_conf[num].w2p_bol_2p=Convert.ToBoolean(vcnode["w2p_bol_2p"].InnerText);
								cf.viewer_conf[num].w2p_int_hiraki=Convert.ToInt32(vcnode["w2p_int_hiraki"].InnerText);
								cf.viewer_conf[num].w2p_bol_yoko=Convert.ToBoolean(vcnode["w2p_bol_yoko"].InnerText);
								cf.viewer_conf[num].fit_int_Size=Convert.ToInt32(vcnode["fit_int_Size"].InnerText);
								cf.viewer_conf[num].fit_dec_bai=Convert.ToDecimal(vcnode["fit_dec_bai"].InnerText);
								cf.viewer_conf[num].fol_int_Last=Convert.ToInt32(vcnode["fol_int_Last"].InnerText);
								// Because assignment stops at the first missing child, every field
								// after it in this sequence is skipped; sld_bol_SmallFit comes
								// last, so an entry lacking only it still gets all its other
								// fields.
								cf.viewer_conf[num].sld_bol_SmallFit=Convert.ToBoolean(vcnode["sld_bol_SmallFit"].InnerText);
							}
							catch
							{}
							// num advances even when the entry failed, so one bad entry does not
							// shift later entries into lower slots.
							num++;
						}
						break;
					case "viewer_mos_Left":
						cf.viewer_mos_Left=node.InnerText;
						break;
						
					case "viewer_mos_Right":
						cf.viewer_mos_Right=node.InnerText;
						break;
						
					case "viewer_mos_Middle":
						cf.viewer_mos_Middle=node.InnerText;
						break;
						
					case "viewer_mos_Side1":
						cf.viewer_mos_Side1=node.InnerText;
						break;
						
					case "viewer_mos_Side2":
						cf.viewer_mos_Side2=node.InnerText;
						break;
						
					case "viewer_key_slide":
						cf.viewer_key_slide=node.InnerText;
						break;
						
					case "viewer_key_rslide":
						cf.viewer_key_rslide=node.InnerText;
						break;
						
					case "viewer_key_fhome":
						cf.viewer_key_fhome=node.InnerText;
						break;
						
					case "viewer_key_fend":
						cf.viewer_key_fend=node.InnerText;
						break;
						
					case "viewer_key_next":
						cf.viewer_key_next=node.InnerText;
						break;
						
					case "viewer_key_next1":
						cf.viewer_key_next1=node.InnerText;
						break;
						
					case "viewer_key_prev":
						cf.viewer_key_prev=node.InnerText;
						break;
						
					case "viewer_key_prev1":
						cf.viewer_key_prev1=node.InnerText;
						break;
						
					case "viewer_key_close":
						cf.viewer_key_close=node.InnerText;
						break;
						
					case "viewer_key_tup":
						cf.viewer_key_tup=node.InnerText;
						break;
						
					case "viewer_key_tdown":
						cf.viewer_key_tdown=node.InnerText;
						break;
						
					case "viewer_key_bup":
						cf.viewer_key_bup=node.InnerText;
						break;
						
					case "viewer_key_bdown":
						cf.viewer_key_bdown=node.InnerText;
						break;
						
					case "viewer_key_wkotei":
						cf.viewer_key_wkotei=node.InnerText;
						break;
						
					case "viewer_key_wmax":
						cf.viewer_key_wmax=node.InnerText;
						break;
						
					case "viewer_key_wheight":
						cf.viewer_key_wheight=node.InnerText;
						break;
						
					case "viewer_key_wwidth":
						cf.viewer_key_wwidth=node.InnerText;
						break;
						
					case "viewer_key_wfit":
						cf.viewer_key_wfit=node.InnerText;
						break;
						
					case "viewer_key_center":
						cf.viewer_key_center=node.InnerText;
						break;
						
					case "viewer_key_small":
						cf.viewer_key_small=node.InnerText;
						break;
						
					case "viewer_key_rotr":
						cf.viewer_key_rotr=node.InnerText;
						break;
						
					case "viewer_key_rotl":
						cf.viewer_key_rotl=node.InnerText;
						break;
						
					case "viewer_key_2p":
						cf.viewer_key_2p=node.InnerText;
						break;
						
					case "viewer_key_delete":
						cf.viewer_key_delete=node.InnerText;
						break;
						
						
					// Convert.ToBoolean throws FormatException on anything other than true or
					// false in some letter case; as with the integers, that aborts the read.
					case "option_ToolBar":
						cf.option_ToolBar=Convert.ToBoolean(node.InnerText);
						break;
					case "option_StatusBar":
						cf.option_StatusBar=Convert.ToBoolean(node.InnerText);
						break;
					case "option_Preview":
						cf.option_Preview=Convert.ToBoolean(node.InnerText);
						break;
					case "option_DeleteConfirm":
						cf.option_DeleteConfirm=Convert.ToBoolean(node.InnerText);
						break;
					case "option_SameFileName":
						cf.option_SameFileName=Convert.ToInt32(node.InnerText);
						break;
						
					case "option_ThumbnailSize":
						cf.option_ThumbnailSize=Convert.ToInt32(node.InnerText);
						break;
						
					case "option_Archive":
						cf.option_Archive=Convert.ToBoolean(node.InnerText);
						break;
						
					// Entries are appended to whatever cf.copy_History already holds, taking each
					// child's text whatever its element name or xsi:type, so the anyType wrappers
					// written by write_XmlConfig come back as plain strings; if copy_History
					// occurs twice, both sets of entries are kept.
					case "copy_History":
						foreach(XmlNode inode in node.ChildNodes)
						{
							cf.copy_History.Add(inode.InnerText);
						}
						break;
					
					case "move_History":
						foreach(XmlNode inode in node.ChildNodes)
						{
							cf.move_History.Add(inode.InnerText);
						}
						break;
					
					case "bookmark":
						foreach(XmlNode inode in node.ChildNodes)
						{
							cf.bookmark.Add(inode.InnerText);
						}
						break;
					
					
				}
			}
			
			// Reached only when every direct child was handled without an uncaught exception; any
			// exception from Load or a conversion goes to the caller instead of a result.
			return cf;
		}
		
		//変更した設定を保存する
		public void write_XmlConfig(ConfigForm cf, string path)
		{
			// The document is built entirely in memory and written only by the final Save, so an
			// exception while building it leaves the file at path untouched.
			XmlDocument doc=new XmlDocument();
			
			// The root declares the xsd and xsi namespaces that the xsi:type attributes and their
			// xsd:string value on the list entries refer to; read_XmlConfig ignores both.
			doc.LoadXml("<?xml version=\"1.0\"?><ConfigForm xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"></ConfigForm>");
			
			XmlElement xelem;
			
			// Each scalar setting becomes one child of the root holding its value as text; the
			// text node's characters such as < and & are escaped when saved, so paths and key
			// names need no escaping here.
			xelem=doc.CreateElement("main_form_LastFolder");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_LastFolder));//main_form_LastFolder
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_LastFile");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_LastFile));//main_form_LastFile
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_WindowState");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_WindowState));//main_form_WindowState
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_Top");
			// Integers are written with ToString under the current culture, the same culture
			// Convert.ToInt32 uses to read them back, e.g. -8 is stored as -8.
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_Top.ToString()));//main_form_Top
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_Left");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_Left.ToString()));//main_form_Left
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_Width");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_Width.ToString()));//main_form_Width
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_Height");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_Height.ToString()));//main_form_Height
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_Style");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_Style.ToString()));//main_form_Style
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_tvWidth");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_tvWidth.ToString()));//main_form_tvWidth
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_tvHeight");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_tvHeight.ToString()));//main_form_tvHeight
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_lvWidth");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_lvWidth.ToString()));//main_form_lvWidth
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_lvHeight");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_lvHeight.ToString()));//main_form_lvHeight
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_lvC0_Width");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_lvC0_Width.ToString()));//main_form_lvC0_Width
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_lvC1_Width");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_lvC1_Width.ToString()));//main_form_lvC1_Width
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("main_form_lvC2_Width");
			xelem.AppendChild(doc.CreateTextNode(cf.main_form_lvC2_Width.ToString()));//main_form_lvC2_Width
			doc.DocumentElement.AppendChild(xelem);
			
			
			
			
			xelem=doc.CreateElement("viewer_form_Top");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_form_Top.ToString()));//viewer_form_Top
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_form_Left");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_form_Left.ToString()));//viewer_form_Left
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_form_Width");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_form_Width.ToString()));//viewer_form_Width
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_form_Height");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_form_Height.ToString()));//viewer_form_Height
			doc.DocumentElement.AppendChild(xelem);
			
			
			
			// viewer_conf_no is stored next to the entries, but nothing here checks it against how
			// many entries are written.
			xelem=doc.CreateElement("viewer_conf_no");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_conf_no.ToString()));//viewer_conf_no
			doc.DocumentElement.AppendChild(xelem);
			
			// viewer_conf is attached to the root first and then looked up again by name as wnode;
			// the lookup finds this same element because it is the root's first child of that
			// name, so entries appended to wnode land inside it.
			xelem=doc.CreateElement("viewer_conf");
			doc.DocumentElement.AppendChild(xelem);
			
			//<ViewerConfig>
			XmlNode wnode=doc["ConfigForm"]["viewer_conf"];
			
			// Exactly three entries are written, indices 0 to 2, so cf.viewer_conf must hold at
			// least three; any beyond the third are not saved, and read_XmlConfig fills slots back
			// in this same order.
			for(int num=0;num<3;num++)
			{
				// Each entry is wrapped in a ViewerConfig element; the reader goes by position,
				// not by this name.
				XmlElement welem=doc.CreateElement("ViewerConfig");
			
				XmlElement wxelem;
				
				wxelem=doc.CreateElement("opt_bol_Title");
				// Booleans are lowered to true or false, the xsd:boolean spelling, which
				// Convert.ToBoolean still accepts when read back.
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].opt_bol_Title.ToString().ToLower()));//viewer_conf[num].opt_bol_Title
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("opt_bol_Tool");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].opt_bol_Tool.ToString().ToLower()));//viewer_conf[num].opt_bol_Tool
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("sld_bol_Center");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].sld_bol_Center.ToString().ToLower()));//viewer_conf[num].sld_bol_Center
				welem.AppendChild(wxelem);
				
				// The child order inside an entry differs from the order read_XmlConfig assigns
				// them in; this does not matter because each child is looked up by name.
				wxelem=doc.CreateElement("sld_bol_SmallFit");//viewer_conf[num].sld_bol_SmallFit
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].sld_bol_SmallFit.ToString().ToLower()));
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("sld_bol_Auto");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].sld_bol_Auto.ToString().ToLower()));//viewer_conf[num].sld_bol_Auto
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("sld_dec_Timer");
				// Decimals keep their scale through ToString, so 1.50m is written as 1.50, using
				// the current culture's decimal separator.
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].sld_dec_Timer.ToString()));//viewer_conf[num].sld_dec_Timer
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("w2p_bol_2p");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].w2p_bol_2p.ToString().ToLower()));//viewer_conf[num].w2p_bol_2p
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("w2p_int_hiraki");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].w2p_int_hiraki.ToString()));//viewer_conf[num].w2p_int_hiraki
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("w2p_bol_yoko");//viewer_conf[num].w2p_bol_yoko
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].w2p_bol_yoko.ToString().ToLower()));
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("fit_int_Size");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].fit_int_Size.ToString()));//viewer_conf[num].fit_int_Size
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("fit_dec_bai");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].fit_dec_bai.ToString()));//viewer_conf[num].fit_dec_bai
				welem.AppendChild(wxelem);
				
				wxelem=doc.CreateElement("fol_int_Last");
				wxelem.AppendChild(doc.CreateTextNode(cf.viewer_conf[num].fol_int_Last.ToString()));//viewer_conf[num].fol_int_Last
				welem.AppendChild(wxelem);
				
				// The entry is appended once all its children are in place, giving the
				// viewer_conf, ViewerConfig, field nesting the reader walks.
				wnode.AppendChild(welem);
			}
			//</ViewerConfig>
			
			
			
			xelem=doc.CreateElement("viewer_mos_Left");
			// Mouse and key bindings are stored as text unchanged, one element per setting.
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_mos_Left));//viewer_mos_Left
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_mos_Right");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_mos_Right));//viewer_mos_Right
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_mos_Middle");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_mos_Middle));//viewer_mos_Middle
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_mos_Side1");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_mos_Side1));//viewer_mos_Side1
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_mos_Side2");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_mos_Side2));//viewer_mos_Side2
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_slide");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_slide));//viewer_key_slide
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_rslide");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_rslide));//viewer_key_rslide
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_fhome");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_fhome));//viewer_key_fhome
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_fend");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_fend));//viewer_key_fend
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_next");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_next));//viewer_key_next
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_next1");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_next1));//viewer_key_next1
			doc.DocumentElement.AppendChild(xelem);
			
			
			xelem=doc.CreateElement("viewer_key_prev");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_prev));//viewer_key_prev
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_prev1");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_prev1));//viewer_key_prev1
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_close");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_close));//viewer_key_close
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_tup");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_tup));//viewer_key_tup
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_tdown");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_tdown));//viewer_key_tdown
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_bup");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_bup));//viewer_key_bup
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_bdown");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_bdown));//viewer_key_bdown
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_wkotei");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_wkotei));//viewer_key_wkotei
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_wmax");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_wmax));//viewer_key_wmax
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_wheight");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_wheight));//viewer_key_wheight
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_wwidth");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_wwidth));//viewer_key_wwidth
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_wfit");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_wfit));//viewer_key_wfit
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_center");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_center));//viewer_key_center
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_small");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_small));//viewer_key_small
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_rotr");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_rotr));//viewer_key_rotr
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_rotl");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_rotl));//viewer_key_rotl
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_2p");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_2p));//viewer_key_2p
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("viewer_key_delete");
			xelem.AppendChild(doc.CreateTextNode(cf.viewer_key_delete));//viewer_key_delete
			doc.DocumentElement.AppendChild(xelem);
			
			
			// Option flags are lowercased like the viewer booleans; the integer options beside
			// them are written as plain numbers.
			xelem=doc.CreateElement("option_ToolBar");
			xelem.AppendChild(doc.CreateTextNode(cf.option_ToolBar.ToString().ToLower()));//option_ToolBar
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("option_StatusBar");
			xelem.AppendChild(doc.CreateTextNode(cf.option_StatusBar.ToString().ToLower()));//option_StatusBar
			doc.DocumentElement.AppendChild(xelem);
			
			
			xelem=doc.CreateElement("option_Preview");
			xelem.AppendChild(doc.CreateTextNode(cf.option_Preview.ToString().ToLower()));//option_Preview
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("option_DeleteConfirm");
			xelem.AppendChild(doc.CreateTextNode(cf.option_DeleteConfirm.ToString().ToLower()));//option_DeleteConfirm
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("option_SameFileName");
			xelem.AppendChild(doc.CreateTextNode(cf.option_SameFileName.ToString()));//option_SameFileName
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("option_ThumbnailSize");
			xelem.AppendChild(doc.CreateTextNode(cf.option_ThumbnailSize.ToString()));//option_ThumbnailSize
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("option_Archive");
			xelem.AppendChild(doc.CreateTextNode(cf.option_Archive.ToString().ToLower()));//option_Archive
			doc.DocumentElement.AppendChild(xelem);
			
			
			// Each list element is filled before it is attached to the root; an empty list still
			// produces an empty element, which reads back as no entries.
			xelem=doc.CreateElement("copy_History");
			for(int num=0;num<cf.copy_History.Count;num++)
			{
				XmlElement welem;
				// Entries are named anyType and typed xsd:string, the shape XmlSerializer gives
				// strings held in an untyped list; the reader only takes their text.
				welem=doc.CreateElement("anyType");
				welem.SetAttribute("type","http://www.w3.org/2001/XMLSchema-instance","xsd:string");
				// ToString turns whatever object the list holds into text; the reader only ever
				// adds strings back.
				welem.InnerText=cf.copy_History[num].ToString();
				xelem.AppendChild(welem);
			}
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("move_History");
			for(int num=0;num<cf.move_History.Count;num++)
			{
				XmlElement welem;
				welem=doc.CreateElement("anyType");
				welem.SetAttribute("type","http://www.w3.org/2001/XMLSchema-instance","xsd:string");
				welem.InnerText=cf.move_History[num].ToString();
				xelem.AppendChild(welem);
			}
			doc.DocumentElement.AppendChild(xelem);
			
			xelem=doc.CreateElement("bookmark");
			for(int num=0;num<cf.bookmark.Count;num++)
			{
				XmlElement welem;
				welem=doc.CreateElement("anyType");
				welem.SetAttribute("type","http://www.w3.org/2001/XMLSchema-instance","xsd:string");
				welem.InnerText=cf.bookmark[num].ToString();
				xelem.AppendChild(welem);
			}
			doc.DocumentElement.AppendChild(xelem);
			
			// Save writes the whole document to path, replacing any file already there.
			doc.Save(path);
			
		}
	
	}
}
