/*
 * A language's code and name, as the stub reads them from JSON.
 */
namespace SERP.Dictionary.Languages.Apis;

public class LanguageResponseModel
{
    public string Code { get; set; }
    public string Name { get; set; }
}
