namespace DrabeLix.Client.Authentication
{
    /// <summary>
    /// Login outcome returned by the server. The flags are independent values and are not derived
    /// from one another.
    /// </summary>
    public class AuthenticationResult
    {
        /// <summary>
        /// The token
        /// </summary>
        private string token;

        /// <summary>
        /// The is successful
        /// </summary>
        private bool isSuccessful;

        /// <summary>
        /// The are credentials valid
        /// </summary>
        private bool areCredentialsValid;

        /// <summary>
        /// The is login expired
        /// </summary>
        private bool isLoginExpired;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationResult"/> class.
        /// </summary>
        public AuthenticationResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationResult"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="isSuccessful">if set to <c>true</c> [is successful].</param>
        /// <param name="areCredentialsValid">if set to <c>true</c> [are credentials valid].</param>
        /// <param name="isLoginExpired">if set to <c>true</c> [is login expired].</param>
        /// <param name="id">The id.</param>
        public AuthenticationResult(string token, bool isSuccessful, bool areCredentialsValid, bool isLoginExpired, int? id)
        {
            this.token = token;
            this.isSuccessful = isSuccessful;
            this.areCredentialsValid = areCredentialsValid;
            this.isLoginExpired = isLoginExpired;
            // Id is nullable; a null value means the server sent no id.
            this.Id = id;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is successful.
        /// </summary>
        public bool IsSuccessful
        {
            get { return isSuccessful; }
            set { isSuccessful = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance are credentials valid.
        /// </summary>
        public bool AreCredentialsValid
        {
            get { return areCredentialsValid; }
            set { areCredentialsValid = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is login expired.
        /// </summary>
        public bool IsLoginExpired
        {
            get { return isLoginExpired; }
            set { isLoginExpired = value; }
        }

        /// <summary>
        /// Gets or sets the name of the login.
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// Gets or sets the not assigned to any user group.
        /// </summary>
        public bool? NotAssignedToAnyUserGroup { get; set; }
    }
}
