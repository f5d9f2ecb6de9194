/*
 * A service's base URL and three authorization keys, bound from configuration sections.
 */
namespace SERP.Framework.ServiceClient.Configs;

public class BaseServiceSettings
{
    public string ServiceBaseUrl { get; set; }
    public string APIKey { get; set; }
    public string BasicAuthKey { get; set; }
    public string PublicKey { get; set; }
}
