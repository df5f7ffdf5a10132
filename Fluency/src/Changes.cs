/*
 * Keeps bounded undo and redo histories and groups edits into labelled batches. ChangesStack holds
 * two lists with the newest entry at index 0. PushUndo records a state and drops the redo history.
 * Each pop returns a stored state and files the caller's current state on the opposite list.
 * ChangeSet is a Stack with change and object labels, and its Flush hands out a copy and empties
 * itself for the next batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace Fluency
{
	[System.Diagnostics.DebuggerDisplay("Undos: {undoStack.Count} Redos: {redoStack.Count}")]
	public class ChangesStack<T>
	{
		List<T> undoStack = new List<T>();
		List<T> redoStack = new List<T>();
		int limit;
		public ChangesStack(int sizeLimit)
		{
			// A size limit below 1 falls back to 10.
			limit = sizeLimit < 1 ? 10 : sizeLimit;
		}
		public bool CanUndo { get { return UndoCount > 0; } }
		public bool CanRedo { get { return RedoCount > 0; } }
		/// <summary>
		/// Caling this prevents memory inflation from leaving huge objects hanging around
		/// on the undo and redo stacks after large operations
		/// </summary>
		public void Trim()
		{
			try
			{
				// Keeps only the newest limit/2 entries of each list. With limit 10 and 8 undos,
				// RemoveRange(5, 3) drops the three oldest; with limit 1, limit/2 is 0 and the
				// list is emptied.
				if (UndoCount > limit/2)
					this.undoStack.RemoveRange(limit/2, UndoCount - limit/2);
				if (RedoCount > limit/2)
					this.redoStack.RemoveRange(limit/2, RedoCount - limit/2);
			}
			catch {;}
		}
		public void Clear()
		{
			this.undoStack.Clear();
			this.redoStack.Clear();
		}
		public void PushUndo(T state)
		{
			// A new change invalidates any redo path. Only this method trims to the limit; the
			// pops move entries between lists without trimming.
			this.redoStack.Clear();
			undoStack.Insert(0, state);
			while (undoStack.Count > limit)
				undoStack.RemoveAt(undoStack.Count - 1);
		}
		public T PopUndo(T state)
		{
			try
			{
				// Indexing first means an empty stack throws before the redo list is touched, and
				// that error is reported as InvalidOperationException.
				T val = undoStack[0];
				redoStack.Insert(0, state);
				undoStack.RemoveAt(0);
				return val;
			}
			catch {throw new InvalidOperationException("Cannot pop from empty stack");}
		}
		public T PopRedo(T state)
		{
			try
			{
				T val = redoStack[0];
				undoStack.Insert(0, state);
				redoStack.RemoveAt(0);
				return val;
			}
			catch (Exception) {throw new InvalidOperationException("Cannot pop from empty stack");}
		}
		public T PeekUndo()
		{
			try {
				// Returns default(T), which is null for reference types, when nothing is stored
				// instead of throwing.
				return undoStack[0];
			}
			catch (Exception) { return default(T); }
		}
		public T PeekRedo()
		{
			try { return redoStack[0]; }
			catch { return default(T); }
		}
		public int UndoCount { get { return undoStack.Count; } }
		public int RedoCount { get { return redoStack.Count; } }
		public override string ToString()
		{
			return "Undos: " + undoStack.Count + " Redos: " + redoStack.Count;
		}
		public List<string> UndoList 
		{
			get
			{
				List<string> result = new List<string>();
				foreach (T item in undoStack)
					result.Add(item.ToString());
				return result;
			}
		}
		public List<string> RedoList
		{
			get
			{
				List<string> result = new List<string>();
				foreach (T item in redoStack)
					result.Add(item.ToString());
				return result;
			}
		}
	}
	/// <summary>
	/// We can have three kinds of changeRecords:  
	/// Add New Record (Deleting a row)
	/// Change existing record (Changing a segment)
	/// Delete existing record (Adding a row)
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{ChangeType} {Count} {ObjectType}(s)")]
	public class ChangeSet<T> : Stack<T>	// a stack is a LIFO (last in, first out)
	{
		public const string DefaultAction = "Edit";
		public const string DefaultObject = "Thing";
		public string ChangeType = DefaultAction;
		public string ObjectType = DefaultObject;
		/// <summary>
		/// initializes a changeset with a default action of --Edit-- and a default type of --Thing--
		/// </summary>
		public ChangeSet()
		{
		}
		public ChangeSet(string typeOfChange)
		{
			ChangeType = typeOfChange;
		}
		public ChangeSet(string typeOfChange, string typeOfObject)
		{
			ChangeType = typeOfChange;
			ObjectType = typeOfObject;
		}
		/// <summary>
		/// Stack&lt;T&gt;(IEnumerable) pushes items in enumeration order, which is top first, so
		/// each copy reverses the order and the two copies cancel out: a set pushed a, b, c yields
		/// a copy with c still on top.
		/// </summary>
		public ChangeSet(ChangeSet<T> otherSet) : base(new Stack<T>(otherSet))
		{
			ChangeType = otherSet.ChangeType;
			ObjectType = otherSet.ObjectType;
		}
		/// <summary>
		/// Resets ChangeType but leaves ObjectType as it was.
		/// </summary>
		public new void Clear()
		{
			ChangeType = DefaultAction;
			base.Clear();
		}
		public ChangeSet<T> Copy()
		{
			ChangeSet<T> result = new ChangeSet<T>(this);
			return result;
		}
		public ChangeSet<T> Flush()
		{ 
			ChangeSet<T> result = Copy();
			Clear();
			return result;
		}
		public void SetChangeAndObjectType(string changeType, string objectType)
		{
			this.ChangeType = changeType;
			this.ObjectType = objectType;
		}
		public override string ToString()
		{
			return String.Format("Action: {0}, {1} Change(s) made", ChangeType, this.Count);
		}
	}
}
