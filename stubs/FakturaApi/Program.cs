// Stand-in for the FakturaAPI server: the customers of each location from
// customers.json. Start: dotnet run --project stubs/FakturaApi -- --urls https://127.0.0.1:5080
using System.Text.Json;

var customers = JsonSerializer.Deserialize<Dictionary<string, JsonElement[]>>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "customers.json")))!;

var app = WebApplication.Create(args);
app.MapGet("/FakturaAPI/GetCustomerListCompact", (string? location) =>
    customers.GetValueOrDefault(location ?? "", []));
app.Run();
