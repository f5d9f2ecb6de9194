using Microsoft.Extensions.Configuration;

namespace SERP.Framework.Configuration;

public static class ConfigurationExtensions
{
    /// <param name="configuration"></param>
    /// <param name="key">the name of the section</param>
    /// <returns>the section bound to T, null when there is none</returns>
    public static T GetSetting<T>(this IConfiguration configuration, string key)
    {
        // A section with no value and no children gives default of T, not an exception.
        return configuration.GetSection(key).Get<T>();
    }
}
