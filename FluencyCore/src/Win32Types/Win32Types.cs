/*
 * Declares Win32 interop types. NMHDR is a sequentially laid out struct for native notification
 * headers, and the enums hold message numbers, notification codes, view modes and flag bits for
 * list view, common file dialog and shell view calls. These types only carry values that are cast
 * to the integers native calls take, so each number has to stay as written.
 */
namespace Win32Types
{
    using System;
    using System.Runtime.InteropServices;

    #region Win32Types
    //
    // The following classes represent the Win32 structures that
    // are passed around in function calls.
    //
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    internal struct NMHDR 
    {
        /// <summary>
        /// Sequential layout keeps the fields in declared order, so reordering them changes the
        /// struct's memory layout.
        /// </summary>
        public IntPtr hwndFrom;		
        public uint idFrom;
        public uint code;
    }
    #endregion

    #region Win32Consts
    public enum FileDialogType {
        OpenFileDlg,
        SaveFileDlg,
        /// <summary>
        /// The aliases reuse the first two values: OpenFileDialog and FileOpen are 0, and
        /// SaveFileDialog is 1.
        /// </summary>
        OpenFileDialog = OpenFileDlg,
        SaveFileDialog = SaveFileDlg,
        FileOpen = OpenFileDlg
    }
						
    public enum FolderViewMode {
        /// <summary>
        /// These are consecutive codes from 0x7028 to 0x702F. DefaultViewType below reuses 0x7029
        /// to 0x702E but calls 0x702E Tiles where this enum calls it Title.
        /// </summary>
        Default = 0x7028,
        Icon = 0x7029,
        SmallIcon = 0x702A,
        List = 0x702B,
        Details = 0x702C,
        Thumbnails = 0x702D,
        Title = 0x702E,
        Thumbstrip = 0x702F
    }

    internal enum ListViewMsg : uint {
        LVM_FIRST = 0x1000,
        /// <summary>
        /// LVM_SETITEM is 0x1000 + 76 = 0x104C and LVM_INSERTITEM is 0x104D. LVM_GETHEADER writes
        /// its base as a literal and comes to 0x101F.
        /// </summary>
        LVM_SETITEM = LVM_FIRST + 76,
        LVM_INSERTITEM	= LVM_FIRST + 77,
        LVM_GETHEADER = 0x1000 + 31
    }

    /// <summary>
    /// Flags for ChildWindowFromPointEx
    /// </summary>
    [Flags]
    internal enum ChildFromPointFlags
    {
        /// <summary>
        /// Flags combine by bitwise OR: for example, CWP_SKIPINVISIBLE | CWP_SKIPDISABLED is
        /// 0x0003, and None sets no bit.
        /// </summary>
        None = 0x0000,
        CWP_SKIPINVISIBLE = 0x0001,
        CWP_SKIPDISABLED = 0x0002,
        CWP_SKIPTRANSPARENT = 0x0004
    }

    /// <summary>
    /// Modal Dialog Change Status Notification Properties.
    /// </summary>
    internal enum DialogChangeStatus :uint
    {
        CDN_FIRST = 0xfffffda7/*unchecked(0-601)*/,
        CDN_INITDONE = CDN_FIRST,
        /// <summary>
        /// The codes count downward from CDN_FIRST, so CDN_SELCHANGE is 0xFFFFFDA6 and
        /// CDN_INCLUDEITEM is 0xFFFFFDA0.
        /// </summary>
        CDN_SELCHANGE = CDN_FIRST - 1,
        CDN_FOLDERCHANGE = CDN_FIRST - 2,
        CDN_SHAREVIOLATION = CDN_FIRST - 3,
        CDN_HELP = CDN_FIRST - 4,
        CDN_FILEOK = CDN_FIRST - 5,
        CDN_TYPECHANGE = CDN_FIRST - 6,
        CDN_INCLUDEITEM = CDN_FIRST - 7
    }

    /// <summary>
    /// Modal Dialog Change Control Peroperties.
    /// </summary>
    internal enum DialogChangeProperties :uint
    {
        /// <summary>
        /// 0x0400 + 100 is 0x464, so the block runs from CDM_GETSPEC at 0x464 to CDM_SETDEFEXT at
        /// 0x46A.
        /// </summary>
        CDM_FIRST = 0x0400 + 100,
        CDM_GETSPEC = CDM_FIRST + 0x0000,
        CDM_GETFILEPATH = CDM_FIRST + 0x0001,
        CDM_GETFOLDERPATH = CDM_FIRST + 0x0002,
        CDM_GETFOLDERIDLIST = CDM_FIRST + 0x0003,
        CDM_SETCONTROLTEXT = CDM_FIRST + 0x0004,
        CDM_HIDECONTROL = CDM_FIRST + 0x0005,
        CDM_SETDEFEXT = CDM_FIRST + 0x0006
    }

    /// <summary>
    /// Shell Browser View type.
    /// </summary>
    internal enum DefaultViewType
    {
        Icons = 0x00007029,
        List = 0x0000702b,
        Details = 0x0000702c,
        Thumbnails = 0x0000702d,
        Tiles = 0x0000702e
    }

    #endregion
}
