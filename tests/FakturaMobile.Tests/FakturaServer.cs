using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using FakturaMobile.Data;

namespace FakturaMobile.Tests;

// A FakturaAPI on loopback that answers every request with the given customers and keeps what was asked.
sealed class FakturaServer : IDisposable
{
    readonly HttpListener listener = new();
    readonly byte[] answer;

    public List<string> Requests { get; } = new();

    public string Address { get; }

    public FakturaServer(params CustomerListCompact[] customers)
    {
        answer = JsonSerializer.SerializeToUtf8Bytes(customers);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Address = $"127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        listener.Prefixes.Add($"http://{Address}/");
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            var context = await listener.GetContextAsync();
            lock (Requests) Requests.Add(context.Request.Url!.PathAndQuery);
            await context.Response.OutputStream.WriteAsync(answer);
            context.Response.Close();
        }
    }

    public void Dispose() => listener.Close();
}
