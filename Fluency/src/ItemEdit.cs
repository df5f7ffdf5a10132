namespace ItemEdit
{
    /// <summary>Edits one item and returns the result (e.g. Form1.Unquoter for PO strings).</summary>
    public delegate T ItemEdit<T>(T item);
}
