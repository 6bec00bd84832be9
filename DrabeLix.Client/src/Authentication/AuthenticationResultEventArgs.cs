/*
 * Wraps an AuthenticationResult with a flag that AuthenticationManager sets true for its own
 * Login.
 */
namespace DrabeLix.Client.Authentication
{
    using System;

    public class AuthenticationResultEventArgs : EventArgs
    {
        public AuthenticationResult Result
        {
            get;
            set;
        }
        public bool IsNativeAuthentication
        {
            get;
            set;
        }
    }
}
