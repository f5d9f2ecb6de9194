/*
 * Tests the languages client against the stub languages service, which is started in-process on a
 * free local port before each test and disposed after it. Clients are built from in-memory
 * configuration through the same dependency injection registration the example program uses. One
 * test instead subclasses the client to read the default headers it sets for an application id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace SERP.Dictionary.Languages.Client.Tests;

public class LanguagesServiceClientTests : IAsyncLifetime
{
    private static readonly Guid ApplicationId = Guid.NewGuid();
    private WebApplication _service;

    public async Task InitializeAsync()
    {
        // Port 0 lets the OS pick a free port, and Urls holds the real bound address only after
        // StartAsync.
        _service = LanguagesService.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
        await _service.StartAsync();
    }

    public async Task DisposeAsync() => await _service.DisposeAsync();

    /// <summary>
    /// A colon in a key nests it in a section, and duplicate keys make ToDictionary throw.
    /// </summary>
    private static IConfiguration Configuration(params (string Key, string Value)[] settings) =>
        new ConfigurationBuilder().AddInMemoryCollection(settings.ToDictionary(s => s.Key, s => s.Value)).Build();

    private static ILanguagesServiceClient CreateClient(params (string Key, string Value)[] settings)
    {
        var configuration = Configuration(settings);
        return new ServiceCollection().AddSingleton(configuration)
            .RegisterLanguagesClientComponents(configuration)
            .BuildServiceProvider().GetRequiredService<ILanguagesServiceClient>();
    }

    private ILanguagesServiceClient ClientOfService() =>
        CreateClient(("LanguageServiceSettings:ServiceBaseUrl", _service.Urls.First()));

    [Fact]
    public async Task GetLanguagesGivesTheAskedPage()
    {
        // Page 2 of size 2 skips (2-1)*2 = 2 languages in the stub, which gives its third and
        // fourth.
        var languages = await ClientOfService().GetLanguages(ApplicationId, 2, 2);
        Assert.Equal(new[] { "de", "vi" }, languages.Data.Select(l => l.Code));
    }

    [Fact]
    public async Task FindLanguageFindsByCodeElseNull()
    {
        var client = ClientOfService();
        Assert.Equal("French", (await client.FindLanguage(ApplicationId, "fr")).Data.Name);
        // An unknown code is expected to give a null response, not a response whose Data is null.
        Assert.Null(await client.FindLanguage(ApplicationId, "xx"));
    }

    [Fact]
    public async Task ApplicationSectionOverridesLanguageServiceSettings()
    {
        // The shared section points where the stub isn't listening, so success shows the
        // application's own section was used.
        var client = CreateClient(("LanguageServiceSettings:ServiceBaseUrl", "http://127.0.0.1:1"),
            ($"{ApplicationId}:ServiceBaseUrl", _service.Urls.First()));
        Assert.Equal("fr", (await client.FindLanguage(ApplicationId, "fr")).Data.Code);
    }

    [Fact]
    public void AuthorizationFromAPIKeyElseBasicAuthKeyElsePublicKey()
    {
        Guid api = Guid.NewGuid(), basic = Guid.NewGuid(), publicKey = Guid.NewGuid();
        var client = new HeadersClient(Configuration(($"{api}:APIKey", "ApiKey a"), ($"{api}:BasicAuthKey", "Basic b"),
            ($"{api}:PublicKey", "p"), ($"{basic}:BasicAuthKey", "Basic b"), ($"{basic}:PublicKey", "p"),
            ($"{publicKey}:PublicKey", "p")));

        // APIKey wins over both other keys and BasicAuthKey wins over PublicKey, while a bare
        // PublicKey gives a Bearer value plus an X-PublicKey header.
        Assert.Equal((api.ToString(), "ApiKey a", null), client.Headers(api));
        Assert.Equal((basic.ToString(), "Basic b", null), client.Headers(basic));
        Assert.Equal((publicKey.ToString(), "Bearer p", "p"), client.Headers(publicKey));
    }

    private class HeadersClient(IConfiguration configuration)
        : LanguagesServiceClient(configuration, new LanguageServiceSettings())
    {
        public (string, string, string) Headers(Guid applicationId)
        {
            BuildHttpClient(applicationId);
            return (Header("X-ApplicationId"), Header("Authorization"), Header("X-PublicKey"));
        }

        private string Header(string name) =>
            Client.DefaultRequestHeaders.TryGetValues(name, out var values) ? string.Join(",", values) : null;
    }
}
