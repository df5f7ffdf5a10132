/*
 * Builds regular expressions that find segment break points: one general sentence rule, plus rules
 * for worksheet, slide and page text. Each Get method wraps SRXElement fragments in capture groups
 * and compiles them. It stores the regex in the field behind RegexBreakYes and returns it, so that
 * property holds the last built regex and is null before any Get call.
 */
namespace Fluency
{
    using System.Text.RegularExpressions;
    class SRX
    {
        /// <summary>
        /// An empty fragment becomes "()", a group that matches zero characters.
        /// </summary>
        private class SRXElement
        {
            //Codes we are breaking before
            public string BeforeBreak;
            //Codes we are breaking after
            public string AfterBreak;

            public SRXElement(string sBeforeBreak, string sAfterBreak)
            {
                BeforeBreak = sBeforeBreak;
                AfterBreak = sAfterBreak;
            }
        }

        private Regex _regexBreakYes;

        public Regex RegexBreakYes
        {
            get { return _regexBreakYes; }
        }

        /// <summary>
        /// Gets the parse SRX regex standard.
        /// </summary>
        /// <returns></returns>
        public Regex GetParseSRXRegexStandard()
        {
            //Traditional typical sentence break
            SRXElement beforeRule1 = new SRXElement(@"[\.\|\?\!。！][”\""]?", "[ \\r\\n\\t#$\u00A0]");
            //line breaks or any terminator in Chinese
            SRXElement beforeRule2 = new SRXElement(@"", @"[\r\n\t。！]");


            // Groups 1 and 2 come from the punctuation rule and groups 3 and 4 from the whitespace
            // rule. In "Hi. There" the match is ". ", with group 1 "." and group 2 " ". A lone tab
            // or newline matches through the second alternative.
            string sSRX = "(" + beforeRule1.BeforeBreak
            + ")(" + beforeRule1.AfterBreak
            + ")|(" + beforeRule2.BeforeBreak
            + ")(" + beforeRule2.AfterBreak
            + ")";

            _regexBreakYes = new Regex(sSRX, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return _regexBreakYes;
        }


        public Regex GetParseSRXRegexExcel()
        {
            //Only break on worksheets and cells
            SRXElement beforeRule1 = new SRXElement(@"", @"[\t\n]|\*\*\*-Worksheet-\*\*\*");

            string sSRX = "(" + beforeRule1.BeforeBreak
            + ")(" + beforeRule1.AfterBreak
            + ")";

            _regexBreakYes = new Regex(sSRX, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return _regexBreakYes;
        }

        public Regex GetParseSRXRegexPowerpoint()
        {
            // The verbatim string passes \n and \t to the regex. It matches the marker followed by
            // newline, two tabs and newline, or newline, three tabs and newline.
            SRXElement beforeRule1 = new SRXElement(@"", @"--Slide Break--\n\t\t\n|\n\t\t\t\n");

            string sSRX = "(" + beforeRule1.BeforeBreak
            + ")(" + beforeRule1.AfterBreak
            + ")";

            _regexBreakYes = new Regex(sSRX, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return _regexBreakYes;
        }

        public Regex GetParseSRXRegexPublisher()
        {
            SRXElement beforeRule1 = new SRXElement(@"", @"--Page Break--\n\t\t\n|\n\t\t\t\n");

            string sSRX = "(" + beforeRule1.BeforeBreak
            + ")(" + beforeRule1.AfterBreak
            + ")";

            _regexBreakYes = new Regex(sSRX, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return _regexBreakYes;
        }
    }
}
