/*
 * Two RichTextBox variants that import user32 HideCaret and ShowCaret for hiding the text cursor,
 * and shadow Dock with a getter that always reports None, kept out of the designer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BCL.EasyConverterLib;

namespace Fluency
{
    class CustomRTB : RichTextBox
    {
        public bool editComment = false;
        private bool emptyRow = false;

        /// <summary>
        /// Win32 counts caret hides, so each HideCaret needs a matching ShowCaret before the caret
        /// reappears.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool HideCaret(IntPtr hdl);

        [DllImport("user32.dll")]
        public static extern bool ShowCaret(IntPtr hdl);

        /// <summary>
        /// Shadowing with new only affects code typed as CustomRTB; through a Control reference the
        /// base Dock still applies.
        /// </summary>
        [DefaultValue(DockStyle.None),
            EditorBrowsable(EditorBrowsableState.Never),
            Browsable(false),
            Bindable(false)]
        public new DockStyle Dock
        {
            get
            {
                return DockStyle.None;
            }
        }
    }

    class CustomRTB2 : RichTextBox
    {
        [DllImport("user32.dll")]
        public static extern bool HideCaret(IntPtr hdl);

        [DllImport("user32.dll")]
        public static extern bool ShowCaret(IntPtr hdl);

        [DefaultValue(DockStyle.None),
            EditorBrowsable(EditorBrowsableState.Never),
            Browsable(false),
            Bindable(false)]
        public new DockStyle Dock
        {
            get
            {
                return DockStyle.None;
            }
        }
    }

}
