/*
 * Contract for reading an application's languages from a remote service: a paged list, or one
 * entry found by its language code.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using SERP.Dictionary.Languages.Apis;
using SERP.Framework.Common.Responses;

namespace SERP.Dictionary.Languages.Client;

/// <summary>
/// Both methods take the application id, which in LanguagesServiceClient selects that application's
/// settings.
/// </summary>
public interface ILanguagesServiceClient
{
    /// <param name="page"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    Task<ResponsePagination<LanguageResponseModel>> GetLanguages(Guid applicationId, [FromQuery] int page = 1,
        [FromQuery] int size = 20);

    /// <param name="applicationId"></param>
    /// <param name="languageCode"></param>
    /// <returns></returns>
    Task<ResponseObject<LanguageResponseModel>> FindLanguage(Guid applicationId, string languageCode);
}
