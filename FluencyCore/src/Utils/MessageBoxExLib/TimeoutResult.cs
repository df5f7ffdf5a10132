/*
 * Declares three choices, Default, Cancel and Timeout, which are numbered 0, 1 and 2 by their
 * order.
 */
using System.Windows.Forms;

namespace Utils.MessageBoxExLib 
{ 
    public enum TimeoutResult 
    { 
        Default, Cancel, Timeout 
    } 
}
