namespace FluencyUtilities
{
    public static class GlobalClass
    {
        // Strips the quotes around a PO string and reads its escapes: "say \"hi\"\n" -> say "hi" and a line break.
        public static string Unquoter(string item)
        {
            return System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(item, @"""(.*)""", "$1"),
                @"\\([\\""'?abfnrtv]|[0-7]{1,3}|x[0-9A-Fa-f]{2})", m => System.Text.RegularExpressions.Regex.Unescape(m.Value));
        }
    }
}
