namespace DrabeLix.Client.Activation
{
    using System;

    /// <summary>
    /// activation result types.
    /// </summary>
    public enum ActivationResultType
    {
        /// <summary>
        /// The success
        /// </summary>
        Success,
        /// <summary>
        /// The PIN does not exist
        /// </summary>
        PinDoesNotExist,
        /// <summary>
        /// The PIN reserved
        /// </summary>
        PinReserved,
        /// <summary>
        /// The PIN expired
        /// </summary>
        PinExpired,
        /// <summary>
        /// The PIN unavaliable
        /// </summary>
        PinUnavaliable,
        /// <summary>
        /// The error
        /// </summary>
        Error
    }

    /// <summary>
    /// Outcome of activation. ExpireDate is DateTime.MinValue when no expiry is given.
    /// </summary>
    public class ActivationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationResult"/> class.
        /// </summary>
        public ActivationResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationResult"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="message">The message.</param>
        public ActivationResult(ActivationResultType result, String message) : this(result, message, DateTime.MinValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationResult"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="message">The message.</param>
        /// <param name="expireDate">The expire date.</param>
        public ActivationResult(ActivationResultType result, String message, DateTime expireDate)
        {
            this.Result = result;
            this.Message = message;
            this.ExpireDate = expireDate;
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public ActivationResultType Result { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Gets or sets expire date.
        /// </summary>
        public DateTime ExpireDate { get; set; }
    }
}
