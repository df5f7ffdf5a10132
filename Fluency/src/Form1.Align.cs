using System;

namespace Fluency
{
	public partial class Form1
	{
		/// <summary>
		/// Translation Memories ▸ Open Alignment Project: the Align window asks for the .apj file.
		/// </summary>
		private void openAlignmentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new Align(this, _enterpriseSettings, _fsRes, null).Show(this);
		}

		/// <summary>
		/// Opens an alignment project (.apj) in an Align window; one that can't be read closes it.
		/// </summary>
		public void OpenAlignProject(string path)
		{
			new Align(this, _enterpriseSettings, _fsRes, AlignDocument.OpenAlignDocument(path)).Show(this);
		}
	}
}
