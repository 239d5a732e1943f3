/*
 * Checks both ends of the recipe exchange. A recipe must pack into the controller's byte layout.
 * The controller's request block must yield its flag edge and the order and operation numbers.
 * WebAPIClient must query an HTTP listener on the loopback address. Each service test starts its
 * own listener on a free port, which answers one request and hands that request back for
 * inspection.
 */
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using JCoaterAPIBridge.APIClient;
using JCoaterAPIBridge.Data;
using JCoaterAPIBridge.PLC.Tags;
using Xunit;

namespace JCoaterAPIBridge.Tests;

public class RecipeExchangeTests
{
    public RecipeExchangeTests()
    {
        // As MainWindow does: RemoveDiacritics needs code page 1251.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    [Fact]
    public void RecipeFillsItsBufferInTheControllersLayout()
    {
        var recipe = new JCoaterAPIRecipe
        {
            MaterialWidth = 1250,
            Speed = 35,
            Coating1 = true,
            Technology = "Lak",
            Squeegee = 1.5,
            Burner3Temp = 0x0102,
            CoolingCylinder = true,
            Steaming = true,
            Blower = true,
            FrontSuction = true,
            Coating2 = true,
            NextOperation = "Rezani",
            MaterialWeight = "120",
            Note = "Pozor",
            ProgramName = "Program12345",
            ProgramDescription = "Popis receptury dlouhy",
        };

        byte[] bytes = recipe.ToByteArray();

        Assert.Equal(recipe.ByteSize, bytes.Length);
        // 0x04, 0xE2 is 1250 big-endian and 35 is Speed. The 60, 3 header opens the Technology
        // string of at most 60 characters, of which 3 are used.
        Assert.Equal(new byte[] { 0x04, 0xE2, 35, 0, 1, 0, 60, 3 }, bytes[..8]);
        Assert.Equal("Lak", Encoding.ASCII.GetString(bytes, 8, 3));
        // Unused string room is filled with zeros.
        Assert.Equal(0, bytes[11]);
        Assert.Equal(1.5, BinaryPrimitives.ReadDoubleBigEndian(bytes.AsSpan(68)));
        Assert.Equal(new byte[] { 1, 2 }, bytes[162..164]);
        Assert.Equal(new byte[] { 0x85, 0x02, 1, 0 }, bytes[168..172]);
        // Each string header is the maximum and then the length: "Rezani" gives 6, "120" gives 3,
        // and "Pozor" gives 5, with its text following at 282.
        Assert.Equal(new byte[] { 60, 6 }, bytes[196..198]);
        Assert.Equal(new byte[] { 20, 3 }, bytes[258..260]);
        Assert.Equal(new byte[] { 250, 5 }, bytes[280..282]);
        Assert.Equal("Pozor", Encoding.ASCII.GetString(bytes, 282, 5));
        Assert.Equal(new byte[] { 20, 20 }, bytes[532..534]);
        // A 20-character string: "Program12345", a space and the first 7 characters of the
        // description.
        Assert.Equal("Program12345 Popis r", Encoding.ASCII.GetString(bytes, 534, 20));
    }

    /// <summary>
    /// Builds the 46-byte request block. The flag is at byte 0, the order string's header is at 2
    /// with its text at 4, and the operation string's header is at 24 with its text at 26. Each
    /// string has room for 20 characters, so 2 + 22 + 22 = 46.
    /// </summary>
    private static byte[] RequestBlock(bool flag, string orderNo, string operationNo)
    {
        var bytes = new byte[46];
        bytes[0] = (byte)(flag ? 1 : 0);
        bytes[2] = 20;
        bytes[3] = (byte)orderNo.Length;
        Encoding.ASCII.GetBytes(orderNo).CopyTo(bytes, 4);
        bytes[24] = 20;
        bytes[25] = (byte)operationNo.Length;
        Encoding.ASCII.GetBytes(operationNo).CopyTo(bytes, 26);
        return bytes;
    }

    [Fact]
    public void RequestBlockGivesTheFlagsEdgeAndBothNumbers()
    {
        var request = new JCoaterOutput();

        // The operation number uses all 20 characters, so the text is read right up to the block's
        // end.
        request.UpdateFromByteSpan(RequestBlock(true, "Z123", "ABCDEFGHIJ0123456789"));

        Assert.True(request.GetRecipeFlag.RiseEdge);
        Assert.Equal("Z123", request.OrderNo);
        Assert.Equal("ABCDEFGHIJ0123456789", request.OperationNo);

        // The same image again keeps the flag set but produces no new edge.
        request.UpdateFromByteSpan(RequestBlock(true, "Z123", "ABCDEFGHIJ0123456789"));
        Assert.True(request.GetRecipeFlag.Value);
        Assert.False(request.GetRecipeFlag.RiseEdge);

        // One byte short of the 46-byte layout is refused.
        Assert.Throws<ArgumentException>(() => request.UpdateFromByteSpan(new byte[45]));
    }

    /// <summary>
    /// The recipe service on 127.0.0.1, answering its next request with the given status and body.
    /// </summary>
    private sealed class RecipeService : IDisposable
    {
        private readonly HttpListener _listener = new();
        public string Address { get; }
        public Task<HttpListenerRequest> Request { get; }

        public RecipeService(HttpStatusCode status, string body)
        {
            // Binding to port 0 lets the system pick a free port. Stopping the TcpListener frees
            // that port again so HttpListener can take it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            Address = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
            port.Stop();
            _listener.Prefixes.Add(Address);
            _listener.Start();
            // Answers only the first request and returns it, so a test can await it to inspect the
            // path, query and headers. A request that never comes leaves the task unfinished.
            Request = Task.Run(async () =>
            {
                var context = await _listener.GetContextAsync();
                context.Response.StatusCode = (int)status;
                var data = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(data);
                context.Response.Close();
                return context.Request;
            });
        }

        public void Dispose() => _listener.Close();
    }

    [Fact]
    public async Task ServiceRecipeComesBackWithoutDiacritics()
    {
        using var service = new RecipeService(HttpStatusCode.OK,
            "{\"ProgramName\":\"Zkušební\",\"Technology\":\"Lakování\",\"Note\":\"Pozor na sušičku\"," +
            "\"NextOperation\":\"Řezání\",\"MaterialWidth\":1250,\"Speed\":35,\"Burner1Temp\":180,\"Steaming\":true}");
        var client = new WebAPIClient(service.Address);

        // The space and the ampersand in "Z 1&2" must reach the service intact, so the client has
        // to escape the query values.
        JCoaterAPIRecipe? recipe = await client.GetRecipeAsync("Z 1&2", "10");

        Assert.NotNull(recipe);
        Assert.Equal("Zkusebni", recipe.ProgramName);
        Assert.Equal("Lakovani", recipe.Technology);
        Assert.Equal("Pozor na susicku", recipe.Note);
        Assert.Equal("Rezani", recipe.NextOperation);
        Assert.Equal((short)1250, recipe.MaterialWidth);
        Assert.Equal((ushort)180, recipe.Burner1Temp);
        Assert.True(recipe.Steaming);

        HttpListenerRequest request = await service.Request;
        Assert.Equal("/Jcoater/GetJcoaterProgram", request.Url!.AbsolutePath);
        Assert.Equal("Z 1&2", request.QueryString["order"]);
        Assert.Equal("10", request.QueryString["operation"]);
        // Basic authorization is Base64 of user:password, and only the user part is checked.
        string authorization = request.Headers["Authorization"]!;
        Assert.StartsWith("Basic ", authorization);
        Assert.StartsWith("Jcoater:", Encoding.ASCII.GetString(Convert.FromBase64String(authorization[6..])));
    }

    [Fact]
    public async Task BlankOrderOrOperationIsRefusedBeforeAnyRequest()
    {
        using var service = new RecipeService(HttpStatusCode.OK, "null");
        var client = new WebAPIClient(service.Address);

        await Assert.ThrowsAsync<ArgumentException>(() => client.GetRecipeAsync(" ", "10"));
        await Assert.ThrowsAsync<ArgumentException>(() => client.GetRecipeAsync("Z123", ""));

        // The listener never got a request, so the blank values were refused before anything was
        // sent.
        Assert.False(service.Request.IsCompleted);
    }

    [Fact]
    public async Task NullBodyGivesNoRecipe()
    {
        using var service = new RecipeService(HttpStatusCode.OK, "null");

        // A JSON null body, meaning the service holds no such recipe, comes back as null.
        Assert.Null(await new WebAPIClient(service.Address).GetRecipeAsync("Z123", "10"));
    }

    [Fact]
    public async Task ErrorStatusThrows()
    {
        // Main reports this as ApiError.
        using var service = new RecipeService(HttpStatusCode.InternalServerError, "");

        await Assert.ThrowsAsync<HttpRequestException>(() => new WebAPIClient(service.Address).GetRecipeAsync("Z123", "10"));
    }
}
