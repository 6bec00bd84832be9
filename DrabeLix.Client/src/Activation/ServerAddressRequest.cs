/*
 * Holds the customer name sent when asking for a server address.
 */
using System;

namespace DrabeLix.Client.Activation
{
    public class ServerAddressRequest
    {
        public String CustomerName { get; set; }
    }
}
