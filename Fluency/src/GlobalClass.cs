namespace FluencyUtilities
{
    public static class GlobalClass
    {
        // Strips the quotes around a PO string: "text" -> text.
        public static string Unquoter(string item)
        {
            return System.Text.RegularExpressions.Regex.Replace(item, @"""(.*)""", "$1");
        }
    }
}
