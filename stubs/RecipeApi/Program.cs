// Stand-in for the plant's recipe web service, which can't be had here. It listens on the address
// given on its command line and answers GET /Jcoater/GetJcoaterProgram?order=…&operation=… with
// the recipe that recipes.json beside it holds for that order and operation, as JSON with
// JCoaterAPIRecipe's property names, or with a JSON null for one it does not hold.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

if (args.Length != 1)
{
    Console.Error.WriteLine("Použití: RecipeApi http://127.0.0.1:7070/");
    return 1;
}

using var recipes = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "recipes.json")));
using var listener = new HttpListener();
listener.Prefixes.Add(args[0]);
listener.Start();
Console.WriteLine($"Služba receptur naslouchá na {args[0]}");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerRequest request = context.Request;
    HttpListenerResponse response = context.Response;
    if (request.HttpMethod != "GET" || request.Url!.AbsolutePath != "/Jcoater/GetJcoaterProgram")
    {
        response.StatusCode = (int)HttpStatusCode.NotFound;
    }
    else
    {
        var query = HttpUtility.ParseQueryString(request.Url.Query);
        JsonElement? recipe = recipes.RootElement.EnumerateArray()
            .Where(r => r.GetProperty("Order").GetString() == query["order"] && r.GetProperty("Operation").GetString() == query["operation"])
            .Select(r => (JsonElement?)r.GetProperty("Recipe"))
            .FirstOrDefault();
        Console.WriteLine($"Receptura pro zakázku {query["order"]}, operaci {query["operation"]}: {(recipe is null ? "není" : "odeslána")}");
        response.ContentType = "application/json; charset=utf-8";
        response.OutputStream.Write(Encoding.UTF8.GetBytes(recipe?.GetRawText() ?? "null"));
    }
    response.Close();
}
