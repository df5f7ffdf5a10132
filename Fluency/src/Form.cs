using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Custom class that all forms inherit from.  Some extra methods and properties
    /// to do with forms
    /// </summary>
    public class Form : System.Windows.Forms.Form
    {
        /// <summary>Forces a paint event of the form</summary>
        public void Redraw()
        {
            // Invalidate and Update must run on the thread that created the handle, so calls from
            // other threads are marshalled there and run the same method again.
            if (InvokeRequired)
                Invoke(new System.Windows.Forms.MethodInvoker(Redraw));
            else
            {
                // Invalidate only marks the form for repainting; the Update that follows paints it
                // at once instead of waiting for the message loop.
                Invalidate();
                // Calls the base Update because this class hides Update with a method that calls
                // Redraw, so calling it here would recurse without end.
                base.Update();
            }
        }

        /// <summary>Forces a paint event of the form.  Same as Redraw</summary>
        public new void Update() { this.Redraw(); }
        /// <summary>Forces an update on every call of Show</summary>
        public new virtual void Show() 
        { 
            base.Show();
            this.Redraw();
        }
        /// <summary>Forces an update on every call of Show</summary>
        /// <param name="owner">Owner of this form</param>
        public new virtual void Show(IWin32Window owner) 
        { 
            // If the owner has been disposed, Show(owner) throws ObjectDisposedException; the form
            // is then shown without an owner rather than failing.
            try { base.Show(owner); }
            catch (System.ObjectDisposedException) { base.Show(); }
            this.Redraw();
        }

        /// <summary>
        /// Forms other forms that are owned by the current form
        /// </summary>
        public new Form[] OwnedForms
        {
            get
            {
                List<Form> openForms = new List<Form>();
                foreach (System.Windows.Forms.Form form in base.OwnedForms)
                    openForms.Add((Form)form);
                return openForms.ToArray();
            }
        }

        /// <summary>
        /// Displays a messge box on the form's own thread.
        /// </summary>    
        /// <param name="message">Message to send in the message box</param>
        /// <param name="header">Header to put in the message box</param>
        /// <param name="button">Buttons to provide in the message box</param>
        /// <param name="icon">Icon to display with the message box</param>
        /// <returns>Dialogue result (i.e. "Ok", "Cancel", etc)</returns>
        internal virtual DialogResult ShowMessageBox(string message, string header, MessageBoxButtons button, MessageBoxIcon icon)
        {
            // Invoke blocks until the box closes, so the caller gets the user's choice back.
            if (this.InvokeRequired)
                return (DialogResult)Invoke(new System.Func<DialogResult>(() => ShowMessageBox(message, header, button, icon)));
            else
                return MessageBox.Show(this, message, header, button, icon);
        }

        /// <summary>
        /// Displays a messge box on the form's own thread.
        /// <param name="message">Message to send in the message box</param>
        /// <returns>Dialogue result (i.e. "Ok", "Cancel", etc)</returns>
        /// </summary>
        internal virtual DialogResult ShowMessageBox(string message)
        {
            return ShowMessageBox(message, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>The application's active form as a Fluency form; null if there is none or it is not one</summary>
        public static new Form ActiveForm { get { return System.Windows.Forms.Form.ActiveForm as Form; } }

        /// <summary>Tests that the specified form is ready for use</summary>
        public static bool IsUsable(System.Windows.Forms.Form form)
        {
            // A null or disposed form cannot be shown again.
            return form != null && !form.IsDisposed;
        }
    }
}
