using System;
using Fluency;

namespace TransferObject
{
    /// <summary>
    /// Serializable Transfer class of query credentials that accompanies a Term
    /// </summary>
    [Serializable]
    public class QuerySecurity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuerySecurity"/> class.
        /// </summary>
        public QuerySecurity() { }

        /// <summary>
        /// Login, password and MAC address are stored only in the form Utilities.CompressText
        /// produces, so the fields never hold the plain values.
        /// </summary>
        private string _login;
        private string _password;
        private string _macAddress;
        private bool _selfRegister;

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>The login.</value>
        public string Login
        {
            // Every read runs Utilities.PublicDecompressString, and every write runs CompressText.
            // A value set and then read comes back through both calls.
            get { return DecompressText(_login); }
            // What happens on a null value depends on Utilities.CompressText.
            set { _login = CompressText(value); }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return DecompressText(_password); }
            set { _password = CompressText(value); }
        }

        /// <summary>
        /// Gets or sets the mac address.
        /// </summary>
        /// <value>The mac address.</value>
        public string MacAddress
        {
            get { return DecompressText(_macAddress); }
            set { _macAddress = CompressText(value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QuerySecurity"/> is self register.
        /// </summary>
        /// <value><c>true</c> if self register; otherwise, <c>false</c>.</value>
        public bool SelfRegister
        {
            // SelfRegister is kept as is, with no compression, unlike the three string
            // credentials.
            get { return _selfRegister; }
            set { _selfRegister = value; }
        }

        /// <summary>
        /// Compresses the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private string CompressText(string text)
        {
            // Thin wrapper that keeps every setter going through the same Utilities routine.
            return Utilities.CompressText(text);
        }

        /// <summary>
        /// Decompresses the text.
        /// </summary>
        /// <param name="compressedString">The compressed string.</param>
        /// <returns></returns>
        private string DecompressText(string compressedString)
        {
            // This must stay the inverse of CompressText, or the getters will not return what the
            // setters were given.
            return Utilities.PublicDecompressString(compressedString);
        }
    }
}
