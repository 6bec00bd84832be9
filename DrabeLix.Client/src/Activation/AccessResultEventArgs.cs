namespace DrabeLix.Client.Activation
{
    using System;

    /// <summary>
    /// Carries the server address result, not an AccessResult.
    /// </summary>
    public class AccessResultEventArgs : EventArgs
    {
		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		public ServerAddressResult Result { get; set; }
    }
}
