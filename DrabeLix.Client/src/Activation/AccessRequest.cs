namespace DrabeLix.Client.Activation
{
    using System;

    /// <summary>
    /// Access request that identifies a user by customer, PIN and guid.
    /// </summary>
    public class AccessRequest
    {
        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        public String User { get; set; }
        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        public String Customer { get; set; }
        /// <summary>
        /// Gets or sets the pin.
        /// </summary>
        public String Pin { get; set; }
        /// <summary>
        /// Gets or sets the guid.
        /// </summary>
        public String Guid { get; set; }
    }
}
