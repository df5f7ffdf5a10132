namespace Fluency
{
    /// <summary>
    /// Holder of the hidden strings (trial file name, service credentials). No decoder is kept
    /// here: Dp hands its argument back unchanged.
    /// </summary>
    public class Int32x
    {
        public string Dp(string s)
        {
            return s;
        }
    }
}
