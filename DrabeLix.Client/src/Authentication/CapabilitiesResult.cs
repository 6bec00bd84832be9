/*
 * Adds a list of capability strings to an OperationResult.
 */
namespace DrabeLix.Client.Authentication
{
    using System;
    using System.Collections.Generic;
    using DrabeLix.Common.Entities;

    public class CapabilitiesResult : OperationResult
    {
        public List<String> Capabilities { get; set; }
    }
}
