/*
 * Configures a control with no window, derived from WSTRichTextBox, by switching on fixed sets of
 * base-control option flags when it is constructed.
 */
namespace Fluency
{
    class ELTENIAParser: WSTRichTextBox
    {
        public ELTENIAParser()
        {
            this.UseWindow = false;
            this.TerSetFlags(true, 3145728);
            this.TerSetFlags2(true, 64);
            this.TerSetFlags3(true, 262144);
            this.TerSetFlags4(true, 409600);
            this.TerSetFlags5(true, 167772161);
            this.TerSetFlags7(true, 268439552);
            this.UseWindow = false;
        }
    }
}
