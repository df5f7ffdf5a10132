using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
using Fluency.BaseObjects;

namespace Fluency
{
	/// <summary>
	/// Represents a change to the alignment object that represents a change in a segment, an addition, or a deletion
	/// </summary>
	public struct AlignChange
	{
		public	 StringSet						seg;
		public	 DataRowAction		args;
		public	 int						index;
		/// <summary>
		/// index is the row position the change applies to; seg may be null, and ToString prints
		/// "null" for it.
		/// </summary>
		public	 AlignChange(DataRowAction e, StringSet set, int index)
		{
			seg = set;
			this.args = e;
			this.index = index;
		}
		/// <summary>
		/// Used for debugging and display; shows the DataRowAction, the row index and the segment
		/// text.
		/// </summary>
		public override string ToString()
		{
			return String.Format("Event: {0} Index: {1} Data: {2}", args, index, seg == null ? "null" : seg.ToString());
		}
	}
}
