namespace PrioList
{
	/// <summary>
	/// Priority of a hit, asked by every engine for each hit it files. No priority list ships with
	/// the program, so a hit keeps the priority it is given.
	/// </summary>
	public class Priorities
	{
		public int GetPriority(string Server, string Database, int Priority, string FileUNC, bool IsWebResult)
		{
			return Priority;
		}
	}
}
