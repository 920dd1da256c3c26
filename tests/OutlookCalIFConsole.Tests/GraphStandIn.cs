/*
 * Runs the GraphServer app inside the test process and reads its calendars back over HTTP for the
 * tests. The constructor picks a free loopback port, builds the app with the given calendars and
 * blocks until it has started. Url is what a test passes as --graphurl, and Dispose stops the app
 * and its HTTP client.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json.Nodes;

using Microsoft.AspNetCore.Builder;

namespace OutlookCalIFConsole.Tests
{
    /// <summary>
    /// The Graph stand-in of stubs/GraphServer, started in this process on a free 127.0.0.1 port.
    /// </summary>
    public sealed class GraphStandIn : IDisposable
    {
        private readonly WebApplication _App;
        private readonly HttpClient _Http = new HttpClient();

        public string Url { get; }

        public GraphStandIn(string calendars)
        {
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/v1.0";
            _App = GraphServer.Program.Build(new[] { "--urls", "http://127.0.0.1:" + port, "--calendars", calendars, "--Logging:LogLevel:Default=Warning" });
            _App.StartAsync().GetAwaiter().GetResult();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public JsonArray Get(string path)
        {
            // Returns the value array of a Graph list answer, blocking until it arrives.
            return (JsonArray)JsonNode.Parse(_Http.GetStringAsync(Url + path).GetAwaiter().GetResult())["value"];
        }

        public string CalendarId(string name)
        {
            return (string)Get("/me/calendars").First(c => (string)c["name"] == name)["id"];
        }

        /// <summary>
        /// All events of a calendar, in one page.
        /// </summary>
        public JsonArray Events(string calendarId)
        {
            // Without $top the server pages by 10, so 1000 keeps every event of these tests in one
            // page.
            return Get("/me/calendars/" + calendarId + "/events?$top=1000");
        }

        public void Dispose()
        {
            _App.StopAsync().GetAwaiter().GetResult();
            _Http.Dispose();
        }
    }
}
