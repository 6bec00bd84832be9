namespace DrabeLix.Client.Authentication
{
    using System;
    using DrabeLix.Common.Entities;

    /// <summary>
    /// Body for the Login call.
    /// </summary>
    public class AuthenticationRequest
    {
        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public String AppName { get; set; }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        /// <value>
        /// The customer.
        /// </value>
        public String Customer { get; set; }

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }

        /// <summary>
        /// Token used for SAML sign-in, sent alongside the other fields.
        /// </summary>
        public string SamlToken { get; set; }

        /// <summary>
        /// Gets or sets the target modules.
        /// </summary>
        /// <value>
        /// The target modules.
        /// </value>
        public ManageableModuleType[] TargetModules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [target require all modules].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [target require all modules]; otherwise, <c>false</c>.
        /// </value>
        public bool TargetRequireAllModules { get; set; }
    }
}
