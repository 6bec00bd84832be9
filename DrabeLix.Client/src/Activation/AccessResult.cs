namespace DrabeLix.Client.Activation
{
    using System;

    /// <summary>
    /// Status of Access Result.
    /// </summary>
    public enum AccessResultType
    {
        /// <summary>
        /// Success
        /// </summary>
        Success,
        /// <summary>
        /// Customer Does Not Exist
        /// </summary>
        CustomerDoesNotExist,
        /// <summary>
        /// User Does Not Exist
        /// </summary>
        UserDoesNotExist,
        /// <summary>
        /// Pin Does Not Exist
        /// </summary>
        PinDoesNotExist,
        /// <summary>
        /// Pin Reserved
        /// </summary>
        PinReserved,
        /// <summary>
        /// Pin Expired
        /// </summary>
        PinExpired,
        /// <summary>
        /// Pin Unavaliable
        /// </summary>
        PinUnavaliable,
        /// <summary>
        /// Wrong Password
        /// </summary>
        WrongPassword,
        /// <summary>
        /// Error
        /// </summary>
        Error,
        /// <summary>
        /// The name the core uses for Success.
        /// </summary>
        Ok = Success
    }

    /// <summary>
    /// Access outcome. The two-argument constructor sets Data to an empty string, not null.
    /// </summary>
    public class AccessResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessResult"/> class.
        /// </summary>
        public AccessResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessResult"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="message">The message.</param>
        public AccessResult(AccessResultType result, String message) : this(result, message, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessResult"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="message">The message.</param>
        /// <param name="data">The data.</param>
        public AccessResult(AccessResultType result, String message, String data)
        {
            this.Result = result;
            this.Message = message;
            this.Data = data;
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public AccessResultType Result { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public String Data { get; set; }
    }
}
