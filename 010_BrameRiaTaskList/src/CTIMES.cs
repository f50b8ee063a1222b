using System;
using System.Collections;
using System.Windows.Forms;

namespace BrameRia.TaskList
{
	public class CTimes
	{
		/// <summary>
		/// Mirrors _arTimes.Count after each change, and every index check below tests it rather
		/// than the list.
		/// </summary>
		private int _iCount;
		ArrayList _arTimes = new ArrayList();
		public CTimes()
		{
			_arTimes.Clear();
			_iCount = 0;
		}
		public void DeleteAll()
		{
			_arTimes.Clear();
			_iCount = _arTimes.Count;
		}
		public void DeleteAt(int Index)
		{
			if ((_iCount > 0) && (Index >= 0) & (Index < _iCount))
			{
				_arTimes.RemoveAt(Index);
				_iCount = _arTimes.Count;
			}
		}

		public void InsertAt(int Index, DateTime NewTimeEntry)
		{
			// An empty list ignores this call, so the first entry must come from Add; Index equal
			// to the count appends at the end.
			if ((_iCount > 0) && (Index >= 0) & (Index <= _iCount))
			{
				_arTimes.Insert(Index,NewTimeEntry);
				_iCount = _arTimes.Count;
			}
		}
		public void Update(int Index, DateTime UpdateTimeEntry)
		{
			if ((_iCount > 0) && (Index >= 0) & (Index < _iCount))
			{
				// Replaces the entry by removing it and inserting the new value at the same index.
				_arTimes.RemoveAt(Index);
				_arTimes.Insert(Index,UpdateTimeEntry);
				_iCount = _arTimes.Count;
			}
		}
		public void Add(DateTime NewTimeEntry)
		{
			_arTimes.Add(NewTimeEntry);
			_iCount = _arTimes.Count;
		}
		public DateTime GetEntryByID(int Index)
		{
			DateTime returnvalue = DateTime.Now;
			// An invalid index returns a date one thousand years before now.
			returnvalue = returnvalue.AddYears(-1000);
			if ((_iCount > 0) && (Index >= 0) & (Index < _iCount))
			{
				returnvalue = (DateTime)_arTimes[Index];
			}
			return returnvalue;
		}
		public int Count
		{
			get{ return _iCount;}
			// Setting this does not touch the list but changes which indexes the other methods
			// accept.
			set{ _iCount = value;}
		}
	}
}
