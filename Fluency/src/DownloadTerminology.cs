namespace Fluency
{
    /// <summary>
    /// Download of a terminology (dictionary) database. The main form only keeps a field of this
    /// type (Form1._dTerm) and never starts a download, so the class has no members.
    /// </summary>
    public class DownloadTerminology
    {
    }
}
