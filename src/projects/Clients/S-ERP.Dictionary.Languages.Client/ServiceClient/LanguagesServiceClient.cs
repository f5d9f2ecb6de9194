/*
 * Calls the remote languages service over HTTP for one application at a time. Each public method
 * builds the URL from that application's base URL, resets the shared Client's headers for it,
 * sends a GET and deserializes the JSON body. Settings are looked up per application id, falling
 * back to the injected defaults.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using SERP.Dictionary.Languages.Apis;
using SERP.Framework.Common.Responses;
using SERP.Framework.Configuration;
using SERP.Framework.ServiceClient;

namespace SERP.Dictionary.Languages.Client;

public class LanguagesServiceClient : BaseServiceClient, ILanguagesServiceClient
{
    private readonly IConfiguration _configuration;
    private readonly LanguageServiceSettings _settings;
    
    /// <summary>
    /// Path appended to the base URL; FindLanguage adds the language code as a further segment.
    /// </summary>
    private string baseUrl = "/v1/languages";


    /// <param name="configuration"></param>
    /// <param name="settings"></param>
    public LanguagesServiceClient(IConfiguration configuration, LanguageServiceSettings settings) :
        base(settings)
    {
        _configuration = configuration;
        _settings = settings;
    }

    #region Implementation of ILanguagesServiceClient

    /// <param name="page"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public async Task<ResponsePagination<LanguageResponseModel>> GetLanguages(Guid applicationId,
        [FromQuery] int page = 1, [FromQuery] int size = 20)
    {
        var url = BuildUrl(applicationId, baseUrl);
        // Paging values are not checked; with the defaults the URL ends in
        // /v1/languages?page=1&size=20.
        url = url + $"?page={page}&size={size}";

        // Must run before the request, since the headers live on the shared Client and are applied
        // to requests sent afterwards.
        BuildHttpClient(applicationId);

        var response = await Client.GetAsync(url);
        var content = await response.Content.ReadAsStringAsync();
        var data = JsonConvert.DeserializeObject<ResponsePagination<LanguageResponseModel>>(content);

        // The status code is not read, so a body that yields no Data, such as an error reply,
        // gives null rather than an exception.
        if (data == null || data.Data == null) return null;
        return data;
    }

    /// <param name="applicationId"></param>
    /// <param name="languageCode"></param>
    /// <returns></returns>
    public async Task<ResponseObject<LanguageResponseModel>> FindLanguage(Guid applicationId, string languageCode)
    {
        // For code "en" this is the base URL followed by /v1/languages/en.
        var url = BuildUrl(applicationId, $"{baseUrl}/{languageCode}");

        BuildHttpClient(applicationId);

        var response = await Client.GetAsync(url);
        var content = await response.Content.ReadAsStringAsync();

        var data = JsonConvert.DeserializeObject<ResponseObject<LanguageResponseModel>>(content);

        if (data == null || data.Data == null) return null;
        return data;
    }
    #endregion

    #region protect functions

    /// <param name="applicationId"></param>
    protected virtual void BuildHttpClient(Guid applicationId)
    {
        var setting = GetLanguageSettings(applicationId);

        // Removing first keeps a single value, because Add appends to an existing header instead
        // of replacing it.
        Client.DefaultRequestHeaders.Remove("X-ApplicationId");
        Client.DefaultRequestHeaders.Add("X-ApplicationId", applicationId.ToString());

        Client.DefaultRequestHeaders.Remove("Authorization");
        // Authorization is chosen by priority: APIKey, then BasicAuthKey, then PublicKey; with
        // none of them set, no Authorization header is sent.
        if (!string.IsNullOrEmpty(setting.APIKey))
        {
            Client.DefaultRequestHeaders.Add("Authorization", setting.APIKey);
        }
        else
        {
            if (!string.IsNullOrEmpty(setting.BasicAuthKey))
            {
                Client.DefaultRequestHeaders.Add("Authorization", setting.BasicAuthKey);
            }
            else
            {
                if (!string.IsNullOrEmpty(setting.PublicKey))
                {
                    Client.DefaultRequestHeaders.Remove("X-PublicKey");
                    Client.DefaultRequestHeaders.Add("X-PublicKey", setting.PublicKey);
                    // PublicKey is sent twice: once as is in X-PublicKey and once as a Bearer
                    // token.
                    Client.DefaultRequestHeaders.Add("Authorization", $"Bearer {setting.PublicKey}");
                }
            }
        }
    }

    protected virtual string BuildUrl(Guid applicationId, string url)
    {
        var setting = GetLanguageSettings(applicationId);
        // Plain concatenation, so no slash is added between the base URL and the path.
        return setting.ServiceBaseUrl + url;
    }


    protected virtual LanguageServiceSettings GetLanguageSettings(Guid applicationId)
    {
        // The application id's string form is the configuration key; the injected defaults cover
        // applications without their own entry.
        var setting = _configuration.GetSetting<LanguageServiceSettings>(applicationId.ToString());
        if (setting == null)
        {
            return _settings;
        }

        return setting;
    }

    #endregion
}
