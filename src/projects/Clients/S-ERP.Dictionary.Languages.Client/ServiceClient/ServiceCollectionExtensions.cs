/*
 * Registers the languages client for dependency injection, binding its default settings from the
 * LanguageServiceSettings configuration section.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace SERP.Dictionary.Languages.Client;

public static class ServiceCollectionExtensions
{
    /// <param name="services"></param>
    /// <param name="configuration"></param>
    /// <returns></returns>
    public static IServiceCollection RegisterLanguagesClientComponents(this IServiceCollection services,
        IConfiguration configuration)
    {
        var settings = configuration.GetSection("LanguageServiceSettings")
            .Get<LanguageServiceSettings>();
        services.AddSingleton(typeof(LanguageServiceSettings), settings);
        // Scoped, so each scope gets its own client while all of them share the one singleton
        // settings instance.
        services.AddScoped<ILanguagesServiceClient, LanguagesServiceClient>();

        return services;
    }
}
