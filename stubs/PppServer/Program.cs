// Stands in for the maker's collaboration ("PPP") server, which cannot be had here: the start of the stand-in.
// It makes a self-signed certificate, listens with wss on 127.0.0.1:<port>, checks the Basic credentials of the
// WebSocket handshake against its users and hands each socket to PppServer (main channel, /ppp-admin, /live-logger).
// Usage: PppServer <port> [users file | -] [data folder]
//   users file: one user a line, "login:password" or "login:password:admin" (# starts a comment); the users are
//   added to (or their password and admin flag set in) the users kept in the data folder; "-" gives none.
using System.Net;
using System.Net.WebSockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;

namespace PppServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: PppServer <port> [users file | -] [data folder]   (users file lines: login:password[:admin])");
            return 1;
        }
        string folder = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "ppp-data");
        var store = new Store(folder);
        if (args.Length > 1 && args[1] != "-")
        {
            foreach (var line in File.ReadAllLines(args[1]).Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#'))
            {
                bool admin = line.EndsWith(":admin", StringComparison.OrdinalIgnoreCase);
                var parts = (admin ? line[..^6] : line).Split(':', 2);
                if (parts.Length < 2 || parts[0].Length == 0 || parts[1].Length == 0)
                {
                    Console.Error.WriteLine("skipped user line without login:password: " + parts[0]);
                    continue;
                }
                store.SetUser(parts[0], parts[1], admin);
            }
        }
        if (!store.Users.HasValues)
        {
            Console.Error.WriteLine("No users yet: give a users file (lines login:password[:admin]).");
            return 1;
        }

        var server = new PppServer(store);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, o =>
        {
            o.Protocols = HttpProtocols.Http1;
            o.UseHttps(MakeCertificate(), h => h.SslProtocols = SslProtocols.Tls12 | SslProtocols.Tls13);
        }));
        var app = builder.Build();
        app.UseWebSockets();
        app.Run(async ctx =>
        {
            if (!ctx.WebSockets.IsWebSocketRequest)
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            var login = server.Authenticate(ctx.Request.Headers.Authorization.ToString(), out bool isAdmin);
            if (login == null)
            {
                ctx.Response.StatusCode = 401;
                ctx.Response.Headers.WWWAuthenticate = "Basic realm=\"ppp\"";
                return;
            }
            string channel = ctx.Request.Path.Value.Trim('/') switch { "ppp-admin" => "admin", "live-logger" => "log", _ => "main" };
            if (channel != "main" && !isAdmin)
            {
                ctx.Response.StatusCode = 403;
                return;
            }
            using var ws = await ctx.WebSockets.AcceptWebSocketAsync();
            await server.Run(ws, login, channel);
        });
        Console.WriteLine($"PPP server stand-in listening on wss://127.0.0.1:{port}/ (data in {store.Folder})");
        app.Run();
        return 0;
    }

    /// <summary>A self-signed certificate for 127.0.0.1 and localhost, made anew at every start.</summary>
    static X509Certificate2 MakeCertificate()
    {
        using var rsa = RSA.Create(2048);
        var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var san = new SubjectAlternativeNameBuilder();
        san.AddIpAddress(IPAddress.Loopback);
        san.AddDnsName("localhost");
        request.CertificateExtensions.Add(san.Build());
        request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
        using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
    }

    /// <summary>Reads one whole message (text or binary, maybe in fragments); null when the peer closes.</summary>
    public static async Task<string> Receive(WebSocket ws)
    {
        var buffer = new byte[16384];
        using var ms = new MemoryStream();
        while (true)
        {
            var r = await ws.ReceiveAsync(buffer, CancellationToken.None);
            if (r.MessageType == WebSocketMessageType.Close)
                return null;
            ms.Write(buffer, 0, r.Count);
            if (r.EndOfMessage)
                return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
