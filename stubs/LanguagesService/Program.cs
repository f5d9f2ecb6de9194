// A stand-in for the S-ERP Languages service: it serves the languages of a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using SERP.Dictionary.Languages.Apis;

namespace LanguagesService;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <param name="args">--urls, and --Languages for another file than languages.json</param>
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.Create(args);
        var file = app.Configuration["Languages"] ?? Path.Combine(AppContext.BaseDirectory, "languages.json");
        var languages = JsonConvert.DeserializeObject<List<LanguageResponseModel>>(File.ReadAllText(file));
        app.MapGet("/v1/languages", (int page, int size) => new { data = languages.Skip((page - 1) * size).Take(size) });
        app.MapGet("/v1/languages/{code}", (string code) => new { data = languages.FirstOrDefault(l => l.Code == code) });
        return app;
    }
}
