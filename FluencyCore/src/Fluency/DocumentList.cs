/*
 * Keeps the open documents as a list of Document objects. It can build one Document per
 * translation file, report every document's file name or full path as a new list, and drop
 * documents that Document.IsDocumentEmpty reports as empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Fluency
{
	[Serializable]
	public class DocumentList : List<Document>
	{
		public DocumentList() { }
		public DocumentList(FluencyTranslationFileList list)
		{
			foreach (FluencyTranslationFile item in list)
			{
				this.Add(new Document(item));
			}
		}
		public void ClearAllEmptyDocs()
		{
			RemoveAll(Document.IsDocumentEmpty);
		}
		public List<string> OpenFileNames
		{
			get
			{
				List<string> doclist = new List<string>();
				foreach (Document doc in this)
				{
					doclist.Add(doc.CurrentFilename);
				}
				return doclist;
			}
		}
		public List<string> OpenFilePaths
		{
			get
			{
				List<string> doclist = new List<string>();
				foreach (Document doc in this)
				{
					doclist.Add(doc.FullPath);
				}
				return doclist;
			}
		}
		/// <summary>
		/// Reading or writing through this indexer on an empty list first appends a blank document,
		/// so index 0 is then valid. Any other index still gets the base list's range check.
		/// </summary>
		public new Document this[int index]
		{
			get
			{
				if (this.Count < 1) { this.AddNew(); }
				return base[index];
			}
			set
			{
				if (this.Count < 1) { this.AddNew(); }
				base[index] = value;
			}
		}
		[XmlIgnore]
		public SentenceClass this[int doc, int seg]
		{
			get
			{
				// Resolves the document through the indexer above and then indexes into that
				// document.
				return this[doc][seg];
			}
		}
		public Document AddNew()
		{
			Document d = new Document();
			this.Add(d);
			return d;
		}
	}
}
