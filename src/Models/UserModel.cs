using System;

namespace DradaLix
{
    /// <summary>
    /// Account and password entered in the login dialog, sent with every server request.
    /// </summary>
    public class UserModel
    {
        public string Account { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The password escaped for the query string of the request URL.
        /// </summary>
        public string UriEscapedPassword => Uri.EscapeDataString(Password);
    }
}
