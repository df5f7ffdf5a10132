using System.Windows.Forms;
using System.Xml.Serialization;

namespace Fluency
{
    public partial class Document
    {
        /// <summary>
        /// The target as plain text (TarRtf without its formatting).
        /// </summary>
        [XmlIgnore]
        public string TarText
        {
            get
            {
                if (string.IsNullOrEmpty(TarRtf)) return "";
                using (RichTextBox box = new RichTextBox())
                {
                    box.Rtf = TarRtf;
                    return box.Text;
                }
            }
        }
    }
}
