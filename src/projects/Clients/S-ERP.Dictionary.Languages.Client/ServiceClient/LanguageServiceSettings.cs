/*
 * Settings for the languages client, adding nothing to the inherited base settings.
 */
using SERP.Framework.ServiceClient.Configs;

namespace SERP.Dictionary.Languages.Client;

public class LanguageServiceSettings : BaseServiceSettings
{
    public LanguageServiceSettings()
    {
    }
}
