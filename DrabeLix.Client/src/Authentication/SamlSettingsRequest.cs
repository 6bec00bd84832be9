/*
 * Body that AuthenticationManager.GetSamlSettings builds from its customer name and
 * support-account flag.
 */
namespace DrabeLix.Client.Authentication
{
    public class SamlSettingsRequest
	{
	    public string CustomerName { get; set; }
	    public bool IsSupportAccount { get; set; }
	}
}
