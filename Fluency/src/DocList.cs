/*
 * Declares the internal DocList class with no members.
 */
using System.Windows.Forms;


namespace Fluency
{
    class DocList
    {
    }
}
