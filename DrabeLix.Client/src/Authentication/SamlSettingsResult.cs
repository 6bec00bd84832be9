/*
 * Adds whether SAML login is allowed, and the SAML options, to an OperationResult.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities;

namespace DrabeLix.Client.Authentication
{
    public class SamlSettingsResult : OperationResult
    {
        public bool IsSamlLoginAllowed { get; set; }    
        public List<CompactSamlOptions> SamlOptions { get; set; }  
    }
}
