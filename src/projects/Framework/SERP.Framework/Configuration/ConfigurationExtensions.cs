using Microsoft.Extensions.Configuration;

namespace SERP.Framework.Configuration;

public static class ConfigurationExtensions
{
    /// <param name="configuration"></param>
    /// <param name="key">the section, null when there is none</param>
    /// <returns></returns>
    public static T GetSetting<T>(this IConfiguration configuration, string key)
    {
        return configuration.GetSection(key).Get<T>();
    }
}
