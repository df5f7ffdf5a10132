using System.IO;
using System.Security.AccessControl;

namespace Fluency
{
    /// <summary>
    /// Access rights of files the program writes for every user of the computer (downloaded patches).
    /// </summary>
    public static class FilePermissions
    {
        /// <summary>Gives the Users group full control of the file; false when that could not be done.</summary>
        public static bool SetAccess(string filename)
        {
            try
            {
                FileSecurity fileSecurity = File.GetAccessControl(filename);
                fileSecurity.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(filename, fileSecurity);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
