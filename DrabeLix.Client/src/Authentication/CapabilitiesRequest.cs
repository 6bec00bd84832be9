/*
 * Names the customer, user ID and modules whose capabilities GetCapabilities asks for.
 */
namespace DrabeLix.Client.Authentication
{
    using System;
    using DrabeLix.Common.Entities;

    public class CapabilitiesRequest
    {
        public String Customer { get; set; }

        public int UserId { get; set; }

        public ManageableModuleType[] TargetModules { get; set; }
    }
}
