/*
 * Command-line example that resolves the languages client through dependency injection, then
 * prints as JSON one page of languages and the language found by code.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using SERP.Dictionary.Languages.Client;

var configuration = new ConfigurationBuilder().AddCommandLine(args).Build();
var client = new ServiceCollection().AddSingleton<IConfiguration>(configuration)
    .RegisterLanguagesClientComponents(configuration)
    .BuildServiceProvider().GetRequiredService<ILanguagesServiceClient>();
var applicationId = configuration.GetValue<Guid>("ApplicationId");

// Page and Size default to 1 and 20 when absent from the command line.
Console.WriteLine(JsonConvert.SerializeObject(await client.GetLanguages(applicationId,
    configuration.GetValue("Page", 1), configuration.GetValue("Size", 20))));
Console.WriteLine(JsonConvert.SerializeObject(await client.FindLanguage(applicationId, configuration["Code"])));
