/*
 * Holds file-dialog settings as properties and copies them into a standard WinForms dialog on
 * ShowDialog. When the user clicks OK, it copies the picked file names and filter back, then
 * raises EventFilterChanged.
 */
using System.Windows.Forms;
using Win32Types;

namespace FileDialogExtenders
{
    /// <summary>
    /// Where the add-on panel sits beside the file dialog.
    /// </summary>
    public enum AddonWindowLocation
    {
        BottomRight
    }

    /// <summary>
    /// Base of a user control that extends a SaveFileDialog/OpenFileDialog: holds the dialog's
    /// settings, shows the wrapped dialog and reports the filter the user picked.
    /// </summary>
    public class FileDialogControlBase : UserControl
    {
        public delegate void FilterChangedEventHandler(IWin32Window sender, int index);
        public event FilterChangedEventHandler EventFilterChanged;

        public FileDialog MSDialog { get; set; }
        public string FileDlgFilter { get; set; } = "";
        public string FileDlgDefaultExt { get; set; } = "";
        public string FileDlgFileName { get; set; } = "";
        /// <summary>
        /// Filled only by ShowDialog after OK; empty until then.
        /// </summary>
        public string[] FileDlgFileNames { get; private set; } = new string[0];
        public string FileDlgCaption { get; set; } = "";
        /// <summary>
        /// FilterIndex is 1-based, so the default 1 picks the first filter.
        /// </summary>
        public int FileDlgFilterIndex { get; set; } = 1;
        public string FileDlgInitialDirectory { get; set; } = "";
        public FileDialogType FileDlgType { get; set; }
        public string FileDlgOkCaption { get; set; } = "";
        public bool FileDlgCheckFileExists { get; set; } = true;
        public AddonWindowLocation FileDlgStartLocation { get; set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            // An open-type request always uses a new OpenFileDialog; any other type uses MSDialog
            // when set, else a new SaveFileDialog.
            FileDialog dlg = FileDlgType == FileDialogType.OpenFileDlg ? new OpenFileDialog() : MSDialog ?? new SaveFileDialog();
            dlg.Filter = FileDlgFilter;
            dlg.DefaultExt = FileDlgDefaultExt;
            dlg.FileName = FileDlgFileName;
            dlg.Title = FileDlgCaption;
            dlg.FilterIndex = FileDlgFilterIndex;
            dlg.InitialDirectory = FileDlgInitialDirectory;
            dlg.CheckFileExists = FileDlgCheckFileExists;
            DialogResult result = dlg.ShowDialog(owner);
            // After Cancel the properties keep their earlier values and no event is raised.
            if (result == DialogResult.OK)
            {
                FileDlgFileName = dlg.FileName;
                FileDlgFileNames = dlg.FileNames;
                FileDlgFilterIndex = dlg.FilterIndex;
                // Raised on every OK with the chosen filter index, whether or not it differs from
                // the index set before.
                if (EventFilterChanged != null)
                    EventFilterChanged(this, dlg.FilterIndex);
            }
            return result;
        }
    }
}
