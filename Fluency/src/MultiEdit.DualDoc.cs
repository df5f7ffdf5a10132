namespace Fluency
{
    /// <summary>
    /// The document side of IDualDocSerchable. This window edits text of the main window's open
    /// document (it loads through the main window's WrtbTemp), so these are the main window's.
    /// </summary>
    public partial class MultiEdit
    {
        public Document CurrentDoc { get { return _masterForm.CurrentDoc; } set { _masterForm.CurrentDoc = value; } }
        public int CurrentSegment { get { return _masterForm.CurrentSegment; } set { _masterForm.CurrentSegment = value; } }
        public bool ShowTips { get { return _masterForm.ShowTips; } }
        public WSTRichTextBox WrtbTemp { get { return _masterForm.WrtbTemp; } set { _masterForm.WrtbTemp = value; } }
        public WSTRichTextBoxSpellCheck WrtbSCTarget { get { return _masterForm.WrtbSCTarget; } set { _masterForm.WrtbSCTarget = value; } }
        public void RebuildXmlCtrl() { _masterForm.RebuildXmlCtrl(); }
        public void Sense() { _masterForm.Sense(); }
    }
}
