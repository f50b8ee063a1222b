namespace Data_Search_Technologies.SearchServer
{
	/// <summary>
	/// Settings shared by all parts of the program.
	/// </summary>
	public class GlbSettings
	{
		/// <summary>The user settings folder, ending in the path separator; set by the program at start.</summary>
		public static string glb_UserSettings = "";
	}
}
