// A stand-in for the remote video feed (gdata.youtube.com/feeds/api/videos/ID) that
// SCADA.Infrastructure.Utils.Video reads. Callers reach it by pointing their proxy setting
// (WebRequest.DefaultWebProxy, or http_proxy under Mono) at it, so the request keeps the
// feed's own address. It answers a video's entry from its data file (videos.json, read on each
// request, so editing the file changes the answers) and 404 for an id the file does not hold.
// Start: dotnet VideoFeed.dll --urls http://127.0.0.1:PORT [--data path/to/videos.json]
using System;
using System.IO;
using System.Text.Json;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
string dataFile = app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "videos.json");

app.MapGet("/feeds/api/videos/{id}", (string id) =>
{
    using var doc = JsonDocument.Parse(File.ReadAllText(dataFile));
    if (!doc.RootElement.TryGetProperty(id, out var v))
        return Results.Text("Video not found", "text/plain", statusCode: 404);

    XNamespace atom = "http://www.w3.org/2005/Atom";
    XNamespace media = "http://search.yahoo.com/mrss/";
    XNamespace yt = "http://gdata.youtube.com/schemas/2007";
    var entry = new XElement(atom + "entry",
        new XAttribute(XNamespace.Xmlns + "media", media),
        new XAttribute(XNamespace.Xmlns + "yt", yt),
        new XElement(atom + "id", "http://gdata.youtube.com/feeds/api/videos/" + id),
        new XElement(atom + "published", v.GetProperty("published").GetString()),
        new XElement(atom + "title", new XAttribute("type", "text"), v.GetProperty("title").GetString()),
        new XElement(atom + "content", new XAttribute("type", "text"), v.GetProperty("content").GetString()),
        new XElement(media + "group",
            new XElement(yt + "duration", new XAttribute("seconds", v.GetProperty("seconds").GetInt32()))));
    return Results.Text(new XDocument(new XDeclaration("1.0", "UTF-8", null), entry).Declaration + "\n" + entry,
                        "application/atom+xml; charset=UTF-8");
});

app.Run();
