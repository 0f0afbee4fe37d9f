/*
 * Runs a Kestrel server over HTTPS on loopback and records each request's path and query. It
 * answers every request with the same JSON array of customers, serialized once in the constructor.
 * Tests count calls through Requests and give Address to the app's preferences.
 */
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using FakturaMobile.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

namespace FakturaMobile.Tests;

// A FakturaAPI over HTTPS on loopback that answers every request with the given customers and keeps what was asked.
sealed class FakturaServer : IDisposable
{
    static readonly X509Certificate2 certificate = TrustedCertificate();
    readonly WebApplication app;

    public List<string> Requests { get; } = new();

    public string Address { get; }

    public FakturaServer(params CustomerListCompact[] customers)
    {
        var answer = JsonSerializer.SerializeToUtf8Bytes(customers);
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, 0, listen => listen.UseHttps(certificate)));
        app = builder.Build();
        app.Run(async context =>
        {
            // Kestrel can handle requests on several threads, so additions to the list are locked.
            lock (Requests) Requests.Add(context.Request.Path + context.Request.QueryString);
            await context.Response.Body.WriteAsync(answer);
        });
        app.Start();
        Address = new Uri(app.Urls.Single()).Authority;
    }

    // A certificate for 127.0.0.1, trusted in the user's root store of the test run's own HOME (see Isolation).
    static X509Certificate2 TrustedCertificate()
    {
        var request = new CertificateRequest("CN=127.0.0.1", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        // The loopback address goes into the subject alternative names because TLS clients match
        // an IP host against those entries.
        names.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(names.Build());
        var made = request.CreateSelfSigned(DateTimeOffset.Now.AddMinutes(-1), DateTimeOffset.Now.AddDays(1));
        using var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        root.Open(OpenFlags.ReadWrite);
        root.Add(X509CertificateLoader.LoadCertificate(made.RawData));
        return made;
    }

    public void Dispose() => app.DisposeAsync().AsTask().Wait();
}
