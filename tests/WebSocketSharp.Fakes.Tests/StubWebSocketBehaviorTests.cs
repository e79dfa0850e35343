/*
 * Starts a websocket-sharp server on a free loopback port with a StubWebSocketBehavior at /plan,
 * connects a client, sends one text message and checks that the behavior's OnMessage delegate
 * received the same text. The server is stopped in a finally block.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using WebSocketSharp;
using WebSocketSharp.Server;
using WebSocketSharp.Server.Fakes;
using Xunit;

namespace WebSocketSharp.Fakes.Tests
{
    public class StubWebSocketBehaviorTests
    {
        [Fact]
        public void ServerHandsAClientMessageToTheStubBehavior()
        {
            // Binding to port 0 lets the OS pick a free port, which is read and released for the
            // server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var received = new BlockingCollection<string>();
            var server = new WebSocketServer(IPAddress.Loopback, port, false);
            server.AddWebSocketService("/plan", () => new StubWebSocketBehavior { OnMessageMessageEventArgs = e => received.Add(e.Data) });
            server.Start();
            try
            {
                using (var client = new WebSocket("ws://127.0.0.1:" + port + "/plan"))
                {
                    client.Connect();
                    client.Send("Planned 3 tasks");

                    // Waits up to 10 seconds because the behavior receives the message
                    // asynchronously.
                    Assert.True(received.TryTake(out string data, 10000));
                    Assert.Equal("Planned 3 tasks", data);
                }
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
