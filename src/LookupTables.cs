/*
 * Declares two internal static Hashtable fields, null until some code assigns them.
 */
using System.Drawing.Imaging;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

class LookupTables {
	internal static System.Collections.Hashtable FirstTable;
	internal static System.Collections.Hashtable SecondTable;
}
