// Stands in for the asset server (VATServer: RestServices/*.svc and handlers/*.ashx) and the
// activation hub (MobileAppHub/Services/ActivationService.svc) that the app's client and
// synchronisation call. Written from those callers only. Listens on 127.0.0.1 at the port
// from appsettings.json ("Port") or "--port N" (0: any free port); data comes from the seed file
// ("Seed" or "--seed").
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AssetServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = Build(args);
            app.Run();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Configuration.AddCommandLine(args, new System.Collections.Generic.Dictionary<string, string> { { "--port", "Port" }, { "--seed", "Seed" }, { "--schema", "Schema" } });
            var port = builder.Configuration.GetValue("Port", 5080);
            var baseDir = AppContext.BaseDirectory;
            var seed = Path.Combine(baseDir, builder.Configuration.GetValue("Seed", "seed.json"));
            var schema = Path.Combine(baseDir, builder.Configuration.GetValue("Schema", "HandheldDatabase.sql"));
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");

            var app = builder.Build();
            var services = new Services(Store.Load(seed, schema));

            // The app checks that a server answers with a plain GET on its address.
            app.MapGet("/", () => Results.Text("Asset server stand-in"));
            app.MapMethods("/MobileAppHub/Services/ActivationService.svc/{method}", new[] { "GET", "POST" },
                async (HttpContext context, string method) => await Reply(context, services.Hub(method, await Body(context), $"{context.Request.Scheme}://{context.Request.Host}")));
            app.MapMethods("/VATServer/RestServices/{service}.svc/{**path}", new[] { "GET", "POST" },
                async (HttpContext context, string service, string path) =>
                {
                    var caller = services.Caller(context);
                    var segments = (path ?? string.Empty).Split('/');
                    await Reply(context, services.Rest(service, segments, await Body(context), caller));
                });
            // Single sign-on: the options name this server's sign-in page, which returns the token.
            app.MapPost("/VATServer/RestServices/AuthenticationRestService.svc/GetSamlSettings",
                async (HttpContext context) => await Reply(context, services.GetSamlSettings(await Body(context), $"{context.Request.Scheme}://{context.Request.Host}")));
            app.MapGet("/VATServer/Saml/SignIn", (HttpContext context) =>
                services.SamlSignInPage(context.Request.Query["idp"]) is string page ? Results.Content(page, "text/html") : Results.NotFound());
            app.MapGet("/VATServer/handlers/ReplicationDatabaseHandler.ashx", services.DownloadHandler);
            app.MapPost("/VATServer/handlers/UploadDatabaseHandler.ashx", services.UploadHandler);
            app.MapGet("/VATServer/handlers/AttachmentsHandler.ashx", services.AttachmentHandler);
            // The help page the app's help screen opens, shipped beside the stand-in.
            app.MapGet("/VATServer/Help/MobileAssetTracker/Index.htm", () => Results.File(Path.Combine(baseDir, "Help", "MobileAssetTracker", "Index.htm"), "text/html"));
            return app;
        }

        private static async Task<JObject> Body(HttpContext context)
        {
            using (var reader = new StreamReader(context.Request.Body))
            {
                var text = await reader.ReadToEndAsync();
                if (string.IsNullOrWhiteSpace(text))
                {
                    return new JObject();
                }
                using (var json = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
                {
                    return JObject.Load(json);
                }
            }
        }

        private static async Task Reply(HttpContext context, object result)
        {
            if (result == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(JsonConvert.SerializeObject(result));
        }
    }
}
