/*
 * Gives the toolbar images by name from the assembly's embedded resources. Each property calls
 * Image, which asks the shared ResourceManager for the object on every access and casts it to
 * Bitmap. A name missing from the resources yields null.
 */
using System.Drawing;
using System.Resources;

namespace Fluency.Properties
{
    /// <summary>
    /// Toolbar images of the program, read from Resources.resx (embedded as Fluency.Properties.Resources.resources).
    /// An image absent from the .resx is null, and the control stays blank.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource name, or every lookup throws a
        /// missing-resource exception.
        /// </summary>
        private static readonly ResourceManager resourceMan = new ResourceManager("Fluency.Properties.Resources", typeof(Resources).Assembly);

        private static Bitmap Image(string name)
        {
            return (Bitmap)resourceMan.GetObject(name);
        }

        internal static Bitmap CopyHS { get { return Image("CopyHS"); } }
        internal static Bitmap CutHS { get { return Image("CutHS"); } }
        internal static Bitmap Edit_RedoHS { get { return Image("Edit_RedoHS"); } }
        internal static Bitmap Edit_UndoHS { get { return Image("Edit_UndoHS"); } }
        internal static Bitmap FindHS { get { return Image("FindHS"); } }
        internal static Bitmap FindNextHS { get { return Image("FindNextHS"); } }
        internal static Bitmap NewDocumentHS { get { return Image("NewDocumentHS"); } }
        internal static Bitmap PasteHS { get { return Image("PasteHS"); } }
        internal static Bitmap darker_merge { get { return Image("darker_merge"); } }
        internal static Bitmap darker_split { get { return Image("darker_split"); } }
        internal static Bitmap openHS { get { return Image("openHS"); } }
        internal static Bitmap saveHS { get { return Image("saveHS"); } }
    }
}
