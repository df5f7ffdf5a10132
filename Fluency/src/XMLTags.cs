/*
 * Dialog that lets the user choose which XML tags and tag properties hold translatable text,
 * either by selecting from lists supplied by the caller or by loading tag patterns from an .ini
 * file. The constructor fills two list boxes, and the "All tags" and "No properties" check boxes
 * disable their list while checked and clear the file path box. Browse reads the file's [Tags]
 * section into the public tags list and puts the file path in the text box. OK then keeps those
 * tags while the box is non-empty, and otherwise rebuilds tags and appends properties from the
 * list-box selection. Results stay in public fields that btnOK_Click sets just before closing the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Fluency
{
    /// <summary>
    /// Returns nothing through methods; everything the caller needs is left in the public fields
    /// below once btnOK_Click has run.
    /// </summary>
    public class XMLTags : Form
    {
        /// <summary>
        /// Copied from the HTML-replacement check box when OK is clicked; stays false until then.
        /// </summary>
        public bool stripHTML;

        private ListBox lbTags;
        private ListBox lbProperties;
        private Label label1;
        private Label label2;
        private Button btnOK;
        private Button btnHelp;
        private GroupBox groupBox1;
        /// <summary>
        /// Checked means every item in lbTags is kept on OK, whatever is selected; it starts
        /// checked in InitializeComponent.
        /// </summary>
        private CheckBox cbTags;
        /// <summary>
        /// Checked means no properties are added on OK; it starts checked, so by default properties
        /// stays empty.
        /// </summary>
        private CheckBox cbProperties;
        private CheckBox cbHTML;
        private CheckBox cbApplyAll;
        private Label label3;
        private Button btnBrowse;
        /// <summary>
        /// Holds the path of the loaded .ini file; any non-empty text, typed or loaded, tells
        /// btnOK_Click to keep the tags read by btnBrowse_Click instead of rebuilding them.
        /// </summary>
        private TextBox textBox1;
        private Label label4;

        /// <summary>
        /// Result list of tag names or REGEX-prefixed patterns; the constructor's tags argument
        /// shadows it, so this field starts empty.
        /// </summary>
        public List<string> tags = new List<string>();
        /// <summary>
        /// Result list of selected property names; btnOK_Click appends to it and, unlike tags, does
        /// not clear it first.
        /// </summary>
        public List<string> properties = new List<string>();
        /// <summary>
        /// Copied from the apply-to-all box on OK; that box starts unchecked and is hidden when no
        /// project is open, so it then stays false.
        /// </summary>
        public bool applyAllFiles = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The tags and properties arguments only fill the list boxes; they are not stored in the
        /// fields of the same names. isProject false hides the apply-to-all box.
        /// </summary>
        public XMLTags(List<string> tags, List<string> properties, bool isProject)
        {
            // Must run first, because the list boxes are null until it creates them.
            InitializeComponent();

            // Items keep the argument order, and btnOK_Click later walks them in that same order,
            // so result order follows the caller's lists.
            foreach (string tag in tags)
                lbTags.Items.Add(tag);

            foreach (string s in properties)
                lbProperties.Items.Add(s);

            //if a project isn't open, you can't change the other project files
            if (!isProject)
                cbApplyAll.Visible = false;
        }

        private void cbProperties_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the path puts OK back into list-box mode, so changing this choice discards
            // any tags loaded from an .ini file once OK is clicked.
            textBox1.Text = "";
            // While "No properties" is checked the list is disabled, since btnOK_Click ignores its
            // selection then.
            if (cbProperties.Checked == true)
                lbProperties.Enabled = false;
            else
                lbProperties.Enabled = true;
        }

        private void cbTags_CheckedChanged(object sender, EventArgs e)
        {
            // Same switch back to list-box mode as for properties.
            textBox1.Text = "";
            // While "All tags" is checked every item is taken regardless of selection, so the list
            // is disabled.
            if (cbTags.Checked == true)
                lbTags.Enabled = false;
            else
                lbTags.Enabled = true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        // Falls back to this dialog as owner when no form is currently active.
        MessageBox.Show(Form.ActiveForm??this, "Please use the list boxes above to select which tags contain text\nthat is translatable. By default, all text is imported. You may also\nspecify which properties to translate.\n\nIf the XML file contaings HTML tags, you may optionally convert the\nHTML tags into Fluency codes.", "XML Wizard Help",
        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Reached from the OK button and also from Enter and Escape, because btnOK is both
        /// AcceptButton and CancelButton; the form closes with DialogResult.Cancel whichever of
        /// these is used.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty path means list-box mode; a path from Browse leaves the REGEX entries in
            // tags untouched.
            if (textBox1.Text == "")
            {
            // Only tags is reset here; properties keeps any earlier entries.
            tags.Clear();

            // Example: with "No properties" unchecked and items id, name, title where name and
            // title are selected, properties gets name then title.
            for (int i = 0; i < lbProperties.Items.Count; i++)
                if (cbProperties.Checked == false && lbProperties.SelectedItems.Contains(lbProperties.Items[i]))
                    properties.Add(lbProperties.Items[i].ToString());

            // With "All tags" checked every item is copied even if none is selected; unchecked
            // with nothing selected leaves tags empty.
            for (int i = 0; i < lbTags.Items.Count; i++)
                if (cbTags.Checked || (lbTags.SelectedItems.Contains(lbTags.Items[i])))
                    tags.Add(lbTags.Items[i].ToString());
            }
            // These two are copied in both modes, so they apply to .ini-loaded tags as well.
            stripHTML = cbHTML.Checked;
            applyAllFiles = cbApplyAll.Checked;
            this.Close();
        }

        /// <summary>
        /// Loads tag patterns from an .ini file, replacing whatever tags held; cancelling the file
        /// dialog leaves tags and the path box unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The notice appears on every click, before the file dialog and even if the user then
            // cancels.
            MessageBox.Show("This feature is in beta testing", "Beta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "INI files (*.ini)|*.ini";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Cleared only after a file is chosen, so results from an earlier load or an
                // earlier OK are dropped.
                tags.Clear();
                // Reads the whole file at once; errors opening or reading it propagate out of this
                // handler.
                String[] lines = File.ReadAllLines(dlg.FileName);
                // True while scanning inside the [Tags] section.
                bool bFound = false;
                foreach (string str in lines)
                {
                    // A [FormatMappings] header ends the section; it is the only line that
                    // switches scanning off, so any other section after [Tags] is still scanned.
                    // Trim lets indented headers match.
                    if (str.Trim() == "[FormatMappings]")
                        bFound = false;

                    // Only lines carrying this marker become tags; other lines in the section are
                    // skipped.
                    if (bFound && str.Contains("TRADOS:AlwaysTranslate"))
                    {
                        // Takes the text between the first '=' and the first ':', so the first '='
                        // must come before the first ':'. For 3=&lt;title&gt;:... the value is
                        // &lt;title&gt;. Because of this split, a literal colon or equals sign
                        // inside a tag has to be written as &colon; or &equals; in the file.
                        string temp = str.Substring(str.IndexOf('=') + 1, str.IndexOf(':') - (str.IndexOf('=') + 1));
                        // Decoding runs twice, so doubly escaped text still ends up literal.
                        // Example: &amp;lt; becomes &lt; after HtmlDecode and then < after
                        // ConvertXMLEntities.
                        string tag = ConvertXMLEntities(System.Web.HttpUtility.HtmlDecode(temp));

                        // Rewrites the tag into a pattern: ] and [@ each become a lazy run of
                        // spaces, letters, =, : and quotes, and / becomes optional spaces followed
                        // by ><. The ] replacement must come first, since the text inserted for [@
                        // and / contains ] and would otherwise be expanded again. Example:
                        // <p[@class]> becomes <p[ A-z=:"]*?class[ A-z=:"]*?>.
                        tag = tag.Replace("]", "[ A-z=:\"]*?").Replace("[@", "[ A-z=:\"]*?").Replace("/", "[ ]*?><");
                        // Every entry loaded here carries the REGEX prefix, unlike the plain names
                        // btnOK_Click copies from lbTags.
                        tags.Add("REGEX" + tag);
                    }

                    // Tested after the parse step, so the [Tags] header line itself is never
                    // parsed; entries start with the next line.
                    if (str.Trim() == "[Tags]")
                        bFound = true;
                }

                // Showing the path also switches btnOK_Click into file mode; if the file had no
                // matching lines, tags is empty and OK keeps it empty.
                textBox1.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Decodes named entities with chained string.Replace calls, so each step sees the output
        /// of the ones before. Matching is case-sensitive (&amp;Agrave; and &amp;agrave; differ),
        /// unknown names and numeric references such as &amp;#233; pass through unchanged, and an
        /// empty string comes back empty.
        /// </summary>
        public string ConvertXMLEntities(string _xmlText)
        {
            _xmlText = _xmlText.Replace("&quot;", "\"");
            _xmlText = _xmlText.Replace("&colon;", ":");
            // &amp; is decoded after &quot; and &colon; but before every other entity, so
            // &amp;copy; ends as © in one call while &amp;colon; stays &colon;.
            _xmlText = _xmlText.Replace("&amp;", "&");
            _xmlText = _xmlText.Replace("&apos;", "'");
            _xmlText = _xmlText.Replace("&lt;", "<");
            _xmlText = _xmlText.Replace("&gt;", ">");
            _xmlText = _xmlText.Replace("&nbsp;", " ");
            _xmlText = _xmlText.Replace("&iexcl;", "¡");
            _xmlText = _xmlText.Replace("&cent;", "¢");
            _xmlText = _xmlText.Replace("&pound;", "£");
            _xmlText = _xmlText.Replace("&curren;", "¤");
            _xmlText = _xmlText.Replace("&yen;", "¥");
            _xmlText = _xmlText.Replace("&brvbar;", "¦");
            _xmlText = _xmlText.Replace("&sect;", "§");
            _xmlText = _xmlText.Replace("&uml;", "¨");
            _xmlText = _xmlText.Replace("&copy;", "©");
            _xmlText = _xmlText.Replace("&ordf;", "ª");
            _xmlText = _xmlText.Replace("&laquo;", "«");
            _xmlText = _xmlText.Replace("&not;", "¬");
            _xmlText = _xmlText.Replace("&reg;", "®");
            _xmlText = _xmlText.Replace("&macr;", "¯");
            _xmlText = _xmlText.Replace("&deg;", "°");
            _xmlText = _xmlText.Replace("&plusmn;", "±");
            _xmlText = _xmlText.Replace("&sup2;", "²");
            _xmlText = _xmlText.Replace("&sup3;", "³");
            _xmlText = _xmlText.Replace("&acute;", "´");
            _xmlText = _xmlText.Replace("&micro;", "µ");
            _xmlText = _xmlText.Replace("&para;", "¶");
            _xmlText = _xmlText.Replace("&middot;", "·");
            _xmlText = _xmlText.Replace("&cedil;", "¸");
            _xmlText = _xmlText.Replace("&sup1;", "¹");
            _xmlText = _xmlText.Replace("&ordm;", "º");
            _xmlText = _xmlText.Replace("&raquo;", "»");
            _xmlText = _xmlText.Replace("&frac14;", "¼");
            _xmlText = _xmlText.Replace("&frac12;", "½");
            _xmlText = _xmlText.Replace("&frac34;", "¾");
            _xmlText = _xmlText.Replace("&iquest;", "¿");
            _xmlText = _xmlText.Replace("&Agrave;", "À");
            _xmlText = _xmlText.Replace("&Aacute;", "Á");
            _xmlText = _xmlText.Replace("&Acirc;", "Â");
            _xmlText = _xmlText.Replace("&Atilde;", "Ã");
            _xmlText = _xmlText.Replace("&Auml;", "Ä");
            _xmlText = _xmlText.Replace("&Aring;", "Å");
            _xmlText = _xmlText.Replace("&AElig;", "Æ");
            _xmlText = _xmlText.Replace("&Ccedil;", "Ç");
            _xmlText = _xmlText.Replace("&Egrave;", "È");
            _xmlText = _xmlText.Replace("&Eacute;", "É");
            _xmlText = _xmlText.Replace("&Ecirc;", "Ê");
            _xmlText = _xmlText.Replace("&Euml;", "Ë");
            _xmlText = _xmlText.Replace("&Igrave;", "Ì");
            _xmlText = _xmlText.Replace("&Iacute;", "Í");
            _xmlText = _xmlText.Replace("&Icirc;", "Î");
            _xmlText = _xmlText.Replace("&Iuml;", "Ï");
            _xmlText = _xmlText.Replace("&ETH;", "Ð");
            _xmlText = _xmlText.Replace("&Ntilde;", "Ñ");
            _xmlText = _xmlText.Replace("&Ograve;", "Ò");
            _xmlText = _xmlText.Replace("&Oacute;", "Ó");
            _xmlText = _xmlText.Replace("&Ocirc;", "Ô");
            _xmlText = _xmlText.Replace("&Otilde;", "Õ");
            _xmlText = _xmlText.Replace("&Ouml;", "Ö");
            _xmlText = _xmlText.Replace("&times;", "×");
            _xmlText = _xmlText.Replace("&Oslash;", "Ø");
            _xmlText = _xmlText.Replace("&Ugrave;", "Ù");
            _xmlText = _xmlText.Replace("&Uacute;", "Ú");
            _xmlText = _xmlText.Replace("&Ucirc;", "Û");
            _xmlText = _xmlText.Replace("&Uuml;", "Ü");
            _xmlText = _xmlText.Replace("&Yacute;", "Ý");
            _xmlText = _xmlText.Replace("&THORN;", "Þ");
            _xmlText = _xmlText.Replace("&szlig;", "ß");
            _xmlText = _xmlText.Replace("&agrave;", "à");
            _xmlText = _xmlText.Replace("&aacute;", "á");
            _xmlText = _xmlText.Replace("&acirc;", "â");
            _xmlText = _xmlText.Replace("&atilde;", "ã");
            _xmlText = _xmlText.Replace("&auml;", "ä");
            _xmlText = _xmlText.Replace("&aring;", "å");
            _xmlText = _xmlText.Replace("&aelig;", "æ");
            _xmlText = _xmlText.Replace("&ccedil;", "ç");
            _xmlText = _xmlText.Replace("&egrave;", "è");
            _xmlText = _xmlText.Replace("&eacute;", "é");
            _xmlText = _xmlText.Replace("&ecirc;", "ê");
            _xmlText = _xmlText.Replace("&euml;", "ë");
            _xmlText = _xmlText.Replace("&igrave;", "ì");
            _xmlText = _xmlText.Replace("&iacute;", "í");
            _xmlText = _xmlText.Replace("&icirc;", "î");
            _xmlText = _xmlText.Replace("&iuml;", "ï");
            _xmlText = _xmlText.Replace("&eth;", "ð");
            _xmlText = _xmlText.Replace("&ntilde;", "ñ");
            _xmlText = _xmlText.Replace("&ograve;", "ò");
            _xmlText = _xmlText.Replace("&oacute;", "ó");
            _xmlText = _xmlText.Replace("&ocirc;", "ô");
            _xmlText = _xmlText.Replace("&otilde;", "õ");
            _xmlText = _xmlText.Replace("&ouml;", "ö");
            _xmlText = _xmlText.Replace("&divide;", "÷");
            _xmlText = _xmlText.Replace("&oslash;", "ø");
            _xmlText = _xmlText.Replace("&ugrave;", "ù");
            _xmlText = _xmlText.Replace("&uacute;", "ú");
            _xmlText = _xmlText.Replace("&ucirc;", "û");
            _xmlText = _xmlText.Replace("&uuml;", "ü");
            _xmlText = _xmlText.Replace("&yacute;", "ý");
            _xmlText = _xmlText.Replace("&thorn;", "þ");
            _xmlText = _xmlText.Replace("&yuml;", "ÿ");
            _xmlText = _xmlText.Replace("&OElig;", "Œ");
            _xmlText = _xmlText.Replace("&oelig;", "œ");
            _xmlText = _xmlText.Replace("&Scaron;", "Š");
            _xmlText = _xmlText.Replace("&scaron;", "š");
            _xmlText = _xmlText.Replace("&Yuml;", "Ÿ");
            _xmlText = _xmlText.Replace("&fnof;", "ƒ");
            _xmlText = _xmlText.Replace("&circ;", "ˆ");
            _xmlText = _xmlText.Replace("&tilde;", "˜");
            _xmlText = _xmlText.Replace("&Alpha;", "Α");
            _xmlText = _xmlText.Replace("&Beta;", "Β");
            _xmlText = _xmlText.Replace("&Gamma;", "Γ");
            _xmlText = _xmlText.Replace("&Delta;", "Δ");
            _xmlText = _xmlText.Replace("&Epsilon;", "Ε");
            _xmlText = _xmlText.Replace("&Zeta;", "Ζ");
            _xmlText = _xmlText.Replace("&Eta;", "Η");
            _xmlText = _xmlText.Replace("&Theta;", "Θ");
            _xmlText = _xmlText.Replace("&Iota;", "Ι");
            _xmlText = _xmlText.Replace("&Kappa;", "Κ");
            _xmlText = _xmlText.Replace("&Lambda;", "Λ");
            _xmlText = _xmlText.Replace("&Mu;", "Μ");
            _xmlText = _xmlText.Replace("&Nu;", "Ν");
            _xmlText = _xmlText.Replace("&Xi;", "Ξ");
            _xmlText = _xmlText.Replace("&Omicron;", "Ο");
            _xmlText = _xmlText.Replace("&Pi;", "Π");
            _xmlText = _xmlText.Replace("&Rho;", "Ρ");
            _xmlText = _xmlText.Replace("&Sigma;", "Σ");
            _xmlText = _xmlText.Replace("&Tau;", "Τ");
            _xmlText = _xmlText.Replace("&Upsilon;", "Υ");
            _xmlText = _xmlText.Replace("&Phi;", "Φ");
            _xmlText = _xmlText.Replace("&Chi;", "Χ");
            _xmlText = _xmlText.Replace("&Psi;", "Ψ");
            _xmlText = _xmlText.Replace("&Omega;", "Ω");
            _xmlText = _xmlText.Replace("&alpha;", "α");
            _xmlText = _xmlText.Replace("&beta;", "β");
            _xmlText = _xmlText.Replace("&gamma;", "γ");
            _xmlText = _xmlText.Replace("&delta;", "δ");
            _xmlText = _xmlText.Replace("&epsilon;", "ε");
            _xmlText = _xmlText.Replace("&zeta;", "ζ");
            _xmlText = _xmlText.Replace("&eta;", "η");
            _xmlText = _xmlText.Replace("&theta;", "θ");
            _xmlText = _xmlText.Replace("&iota;", "ι");
            _xmlText = _xmlText.Replace("&kappa;", "κ");
            _xmlText = _xmlText.Replace("&lambda;", "λ");
            _xmlText = _xmlText.Replace("&mu;", "μ");
            _xmlText = _xmlText.Replace("&nu;", "ν");
            _xmlText = _xmlText.Replace("&xi;", "ξ");
            _xmlText = _xmlText.Replace("&omicron;", "ο");
            _xmlText = _xmlText.Replace("&pi;", "π");
            _xmlText = _xmlText.Replace("&rho;", "ρ");
            _xmlText = _xmlText.Replace("&sigmaf;", "ς");
            _xmlText = _xmlText.Replace("&sigma;", "σ");
            _xmlText = _xmlText.Replace("&tau;", "τ");
            _xmlText = _xmlText.Replace("&upsilon;", "υ");
            _xmlText = _xmlText.Replace("&phi;", "φ");
            _xmlText = _xmlText.Replace("&chi;", "χ");
            _xmlText = _xmlText.Replace("&psi;", "ψ");
            _xmlText = _xmlText.Replace("&omega;", "ω");
            _xmlText = _xmlText.Replace("&thetasym;", "ϑ");
            _xmlText = _xmlText.Replace("&upsih;", "ϒ");
            _xmlText = _xmlText.Replace("&piv;", "ϖ");
            _xmlText = _xmlText.Replace("&ensp;", "\u2002");
            _xmlText = _xmlText.Replace("&emsp;", "\u2003");
            _xmlText = _xmlText.Replace("&thinsp;", "\u2009");
            _xmlText = _xmlText.Replace("&ndash;", "–");
            _xmlText = _xmlText.Replace("&mdash;", "—");
            _xmlText = _xmlText.Replace("&lsquo;", "‘");
            _xmlText = _xmlText.Replace("&rsquo;", "’");
            _xmlText = _xmlText.Replace("&sbquo;", "‚");
            _xmlText = _xmlText.Replace("&ldquo;", "“");
            _xmlText = _xmlText.Replace("&rdquo;", "”");
            _xmlText = _xmlText.Replace("&bdquo;", "„");
            _xmlText = _xmlText.Replace("&dagger;", "#");
            _xmlText = _xmlText.Replace("&Dagger;", "$");
            _xmlText = _xmlText.Replace("&bull;", "•");
            _xmlText = _xmlText.Replace("&hellip;", "…");
            _xmlText = _xmlText.Replace("&permil;", "‰");
            _xmlText = _xmlText.Replace("&prime;", "′");
            _xmlText = _xmlText.Replace("&Prime;", "″");
            _xmlText = _xmlText.Replace("&lsaquo;", "‹");
            _xmlText = _xmlText.Replace("&rsaquo;", "›");
            _xmlText = _xmlText.Replace("&oline;", "‾");
            _xmlText = _xmlText.Replace("&frasl;", "⁄");
            _xmlText = _xmlText.Replace("&euro;", "€");
            _xmlText = _xmlText.Replace("&image;", "ℑ");
            _xmlText = _xmlText.Replace("&weierp;", "℘");
            _xmlText = _xmlText.Replace("&real;", "ℜ");
            _xmlText = _xmlText.Replace("&trade;", "™");
            _xmlText = _xmlText.Replace("&alefsym;", "ℵ");
            _xmlText = _xmlText.Replace("&larr;", "←");
            _xmlText = _xmlText.Replace("&uarr;", "↑");
            _xmlText = _xmlText.Replace("&rarr;", "→");
            _xmlText = _xmlText.Replace("&darr;", "↓");
            _xmlText = _xmlText.Replace("&harr;", "↔");
            _xmlText = _xmlText.Replace("&crarr;", "↵");
            _xmlText = _xmlText.Replace("&lArr;", "⇐");
            _xmlText = _xmlText.Replace("&uArr;", "⇑");
            _xmlText = _xmlText.Replace("&rArr;", "⇒");
            _xmlText = _xmlText.Replace("&dArr;", "⇓");
            _xmlText = _xmlText.Replace("&hArr;", "⇔");
            _xmlText = _xmlText.Replace("&forall;", "∀");
            _xmlText = _xmlText.Replace("&part;", "∂");
            _xmlText = _xmlText.Replace("&exist;", "∃");
            _xmlText = _xmlText.Replace("&empty;", "∅");
            _xmlText = _xmlText.Replace("&nabla;", "∇");
            _xmlText = _xmlText.Replace("&isin;", "∈");
            _xmlText = _xmlText.Replace("&notin;", "∉");
            _xmlText = _xmlText.Replace("&ni;", "∋");
            _xmlText = _xmlText.Replace("&prod;", "∏");
            _xmlText = _xmlText.Replace("&sum;", "∑");
            _xmlText = _xmlText.Replace("&minus;", "−");
            _xmlText = _xmlText.Replace("&lowast;", "∗");
            _xmlText = _xmlText.Replace("&radic;", "√");
            _xmlText = _xmlText.Replace("&prop;", "∝");
            _xmlText = _xmlText.Replace("&infin;", "∞");
            _xmlText = _xmlText.Replace("&ang;", "∠");
            _xmlText = _xmlText.Replace("&and;", "∧");
            _xmlText = _xmlText.Replace("&or;", "∨");
            _xmlText = _xmlText.Replace("&cap;", "∩");
            _xmlText = _xmlText.Replace("&cup;", "∪");
            _xmlText = _xmlText.Replace("&int;", "∫");
            _xmlText = _xmlText.Replace("&there4;", "∴");
            _xmlText = _xmlText.Replace("&sim;", "∼");
            _xmlText = _xmlText.Replace("&cong;", "≅");
            _xmlText = _xmlText.Replace("&asymp;", "≈");
            _xmlText = _xmlText.Replace("&ne;", "≠");
            _xmlText = _xmlText.Replace("&equiv;", "≡");
            _xmlText = _xmlText.Replace("&le;", "≤");
            _xmlText = _xmlText.Replace("&ge;", "≥");
            _xmlText = _xmlText.Replace("&sub;", "⊂");
            _xmlText = _xmlText.Replace("&sup;", "⊃");
            _xmlText = _xmlText.Replace("&nsub;", "⊄");
            _xmlText = _xmlText.Replace("&sube;", "⊆");
            _xmlText = _xmlText.Replace("&supe;", "⊇");
            _xmlText = _xmlText.Replace("&oplus;", "⊕");
            _xmlText = _xmlText.Replace("&otimes;", "⊗");
            _xmlText = _xmlText.Replace("&perp;", "⊥");
            _xmlText = _xmlText.Replace("&sdot;", "⋅");
            _xmlText = _xmlText.Replace("&lceil;", "⌈");
            _xmlText = _xmlText.Replace("&rceil;", "⌉");
            _xmlText = _xmlText.Replace("&lfloor;", "⌊");
            _xmlText = _xmlText.Replace("&rfloor;", "⌋");
            _xmlText = _xmlText.Replace("&lang;", "〈");
            _xmlText = _xmlText.Replace("&rang;", "〉");
            _xmlText = _xmlText.Replace("&loz;", "◊");
            _xmlText = _xmlText.Replace("&spades;", "♠");
            _xmlText = _xmlText.Replace("&clubs;", "♣");
            _xmlText = _xmlText.Replace("&hearts;", "♥");
            _xmlText = _xmlText.Replace("&diams;", "♦");
            // Runs last, so &amp;equals; also becomes = in a single call.
            _xmlText = _xmlText.Replace("&equals;", "=");

            return _xmlText;
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and base.Dispose is what
        /// releases the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Both list boxes start disabled to match the checked "All tags" and
        /// "No properties" boxes and allow extended multiple selection, btnOK serves as
        /// AcceptButton and CancelButton with DialogResult.Cancel, and the icon comes from the
        /// form's resources. Keep the list boxes' Enabled defaults in step with the check boxes'
        /// Checked defaults, because the CheckedChanged handlers only run on a change.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XMLTags));
            this.lbTags = new ListBox();
            this.lbProperties = new ListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnOK = new Button();
            this.btnHelp = new Button();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.cbApplyAll = new CheckBox();
            this.textBox1 = new TextBox();
            this.label3 = new Label();
            this.cbHTML = new CheckBox();
            this.btnBrowse = new Button();
            this.cbTags = new CheckBox();
            this.cbProperties = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // lbTags
            //
            this.lbTags.Enabled = false;
            this.lbTags.FormattingEnabled = true;
            this.lbTags.Location = new System.Drawing.Point(16, 35);
            this.lbTags.Name = "lbTags";
            this.lbTags.SelectionMode = SelectionMode.MultiExtended;
            this.lbTags.Size = new System.Drawing.Size(120, 95);
            this.lbTags.TabIndex = 0;
            //
            // lbProperties
            //
            this.lbProperties.Enabled = false;
            this.lbProperties.FormattingEnabled = true;
            this.lbProperties.Location = new System.Drawing.Point(161, 35);
            this.lbProperties.Name = "lbProperties";
            this.lbProperties.SelectionMode = SelectionMode.MultiExtended;
            this.lbProperties.Size = new System.Drawing.Size(120, 95);
            this.lbProperties.TabIndex = 1;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tags with translatable text";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(148, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Tag properties to translate";
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(274, 257);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnHelp
            //
            this.btnHelp.Location = new System.Drawing.Point(19, 257);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbApplyAll);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbHTML);
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.cbTags);
            this.groupBox1.Controls.Add(this.cbProperties);
            this.groupBox1.Controls.Add(this.lbProperties);
            this.groupBox1.Controls.Add(this.lbTags);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 242);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "XML Tags to Translate";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Select .ini file:";
            //
            // cbApplyAll
            //
            this.cbApplyAll.AutoSize = true;
            this.cbApplyAll.Location = new System.Drawing.Point(16, 219);
            this.cbApplyAll.Name = "cbApplyAll";
            this.cbApplyAll.Size = new System.Drawing.Size(138, 17);
            this.cbApplyAll.TabIndex = 14;
            this.cbApplyAll.Text = "Apply to all project files";
            this.cbApplyAll.UseVisualStyleBackColor = true;
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(83, 175);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(145, 20);
            this.textBox1.TabIndex = 17;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(133, 155);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "- OR -";
            //
            // cbHTML
            //
            this.cbHTML.AutoSize = true;
            this.cbHTML.Location = new System.Drawing.Point(16, 202);
            this.cbHTML.Name = "cbHTML";
            this.cbHTML.Size = new System.Drawing.Size(271, 17);
            this.cbHTML.TabIndex = 13;
            this.cbHTML.Text = "Replace HTML codes in the text with Fluency codes";
            this.cbHTML.UseVisualStyleBackColor = true;
            //
            // btnBrowse
            //
            this.btnBrowse.Location = new System.Drawing.Point(234, 174);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(69, 23);
            this.btnBrowse.TabIndex = 16;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(btnBrowse_Click);
            //
            // cbTags
            //
            this.cbTags.AutoSize = true;
            this.cbTags.Checked = true;
            this.cbTags.CheckState = CheckState.Checked;
            this.cbTags.Location = new System.Drawing.Point(16, 133);
            this.cbTags.Name = "cbTags";
            this.cbTags.Size = new System.Drawing.Size(61, 17);
            this.cbTags.TabIndex = 12;
            this.cbTags.Text = "All tags";
            this.cbTags.UseVisualStyleBackColor = true;
            this.cbTags.CheckedChanged += new EventHandler(this.cbTags_CheckedChanged);
            //
            // cbProperties
            //
            this.cbProperties.AutoSize = true;
            this.cbProperties.Checked = true;
            this.cbProperties.CheckState = CheckState.Checked;
            this.cbProperties.Location = new System.Drawing.Point(161, 133);
            this.cbProperties.Name = "cbProperties";
            this.cbProperties.Size = new System.Drawing.Size(91, 17);
            this.cbProperties.TabIndex = 11;
            this.cbProperties.Text = "No properties";
            this.cbProperties.UseVisualStyleBackColor = true;
            this.cbProperties.CheckedChanged += new EventHandler(this.cbProperties_CheckedChanged);
            //
            // XMLTags
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(334, 287);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XMLTags";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "XML Tags";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
