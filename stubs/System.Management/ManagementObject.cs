// Stand-in for System.Management (WMI), which Mono does not implement: just the members that
// Form1.refresh_TreeView calls, ManagementObject("Win32_LogicalDisk='X'") with the properties
// "DriveType" (WMI codes: 2 removable, 3 local, 4 network, 5 CD, 6 RAM) and "VolumeName",
// answered from System.IO.DriveInfo.
using System.Collections;
using System.IO;

namespace System.Management
{
	public class ManagementObject : IDisposable
	{
		private PropertyDataCollection properties = new PropertyDataCollection();

		public ManagementObject(string path)
		{
			//--- Win32_LogicalDisk='X' のドライブ名を取り出す ---
			int s = path.IndexOf('\'');
			DriveInfo di = new DriveInfo(path.Substring(s + 1, path.LastIndexOf('\'') - s - 1));
			int type;
			switch(di.DriveType)
			{
				case DriveType.Removable: type = 2; break;
				case DriveType.Network: type = 4; break;
				case DriveType.CDRom: type = 5; break;
				case DriveType.Ram: type = 6; break;
				case DriveType.NoRootDirectory: type = 1; break;
				case DriveType.Unknown: type = 0; break;
				default: type = 3; break;
			}
			properties.table["DriveType"] = new PropertyData(type);
			properties.table["VolumeName"] = new PropertyData(di.IsReady ? di.VolumeLabel : "");
		}

		public PropertyDataCollection Properties
		{
			get{return properties;}
		}

		public void Dispose()
		{
		}
	}

	public class PropertyDataCollection
	{
		internal Hashtable table = new Hashtable();

		public PropertyData this[string propertyName]
		{
			get{return (PropertyData)table[propertyName];}
		}
	}

	public class PropertyData
	{
		private object value;

		internal PropertyData(object value)
		{
			this.value = value;
		}

		public object Value
		{
			get{return value;}
		}
	}
}
