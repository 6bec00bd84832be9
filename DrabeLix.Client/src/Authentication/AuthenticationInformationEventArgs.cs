namespace DrabeLix.Client.Authentication
{
    using System;

    /// <summary>
    /// Carrier that event handlers fill in to supply either a token or customer, login and
    /// password. The object is passed to handlers so that they can set its properties.
    /// </summary>
    public class AuthenticationInformationEventArgs : EventArgs
    {
        /// <summary>
        /// The token
        /// </summary>
        private string token;

        /// <summary>
        /// The customer
        /// </summary>
        private string customer;

        /// <summary>
        /// The login
        /// </summary>
        private string login;

        /// <summary>
        /// The password
        /// </summary>
        private string password;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationInformationEventArgs"/> class.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        public AuthenticationInformationEventArgs(string customer, string login, string password)
        {
            this.login = login;
            this.password = password;
            this.customer = customer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationInformationEventArgs"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        public AuthenticationInformationEventArgs(string token)
        {
            // Only the token is set here; customer, login and password stay null.
            this.token = token;
        }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
