/*
 * Carries a PIN and a Guid for an activation call.
 */
namespace DrabeLix.Client.Activation
{
    using System;

    public class ActivationRequest
    {
        public string Pin { get; set; }

        public string Guid { get; set; }
    }
}
