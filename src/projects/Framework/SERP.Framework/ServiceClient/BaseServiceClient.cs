/*
 * Base for service clients, where each instance owns a new HttpClient exposed to subclasses as
 * Client.
 */
using System.Net.Http;
using SERP.Framework.ServiceClient.Configs;

namespace SERP.Framework.ServiceClient;

public abstract class BaseServiceClient
{
    protected HttpClient Client { get; } = new HttpClient();

    /// <param name="settings"></param>
    protected BaseServiceClient(BaseServiceSettings settings)
    {
    }
}
