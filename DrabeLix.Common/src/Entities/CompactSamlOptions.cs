/*
 * Plain data holder for SAML sign-in options: ID, description, URL id, sign-in URL template,
 * no-permission message and return URI.
 */
namespace DrabeLix.Common.Entities
{
  public class CompactSamlOptions
  {
    public int ID { get; set; }
    public string Description { get; set; }
    public string UrlId { get; set; }
    public string SignInUrlTemplate { get; set; }
    public string UserNoPermissionsMessage { get; set; }
    public string ReturnUri { get; set; }
  }
}
