namespace DrabeLix.Client.TermsAndConditions
{
    /// <summary>
    /// Result kinds for terms-acceptance history. The members match TermsAndConditionsResultType.
    /// </summary>
    public enum TermsAndConditionsAcceptanceHistoryResultType
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success,
        /// <summary>
        /// WrongAppCode.
        /// </summary>
        WrongAppCode,
        /// <summary>
        /// WrongDeviceType.
        /// </summary>
        WrongDeviceType,
        /// <summary>
        /// WrongDeviceUID.
        /// </summary>
        WrongDeviceUID,
        /// <summary>
        /// Error.
        /// </summary>
        Error,
        /// <summary>
        /// The name the core uses for Success.
        /// </summary>
        Ok = Success
    }
}
