namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// The base for a data class that represent the result of a Web Service method. 
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Gets the error string of an action
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets a value whether the action is successful or not. If is NOT successful, then error string will be returned in <see cref="Message" /> property.
        /// </summary>
        public bool Success { get; set; }
    }
}
