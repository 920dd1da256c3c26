// Stand-in for Microsoft Graph's calendar endpoints, which these machines cannot reach: a minimal
// API that keeps the calendars named at its start and their events in memory and answers only
// what OutlookCalIFConsole calls, in Graph's JSON shapes. Start it with
//   dotnet run --project stubs/GraphServer -- --urls http://127.0.0.1:5080 --calendars "Calendar;Meetings"
// and point the program at it with --graphurl http://127.0.0.1:5080/v1.0.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GraphServer
{
    public static class Program
    {
        // One filter term at a time, as SettingsBase.GetFilterString builds them; a literal's
        // doubled '' stands for one quote.
        private static readonly Regex FilterTerm = new Regex(
            @"\G(?:start/dateTime ge '(?<start>(?:[^']|'')*)'" +
            @"|end/dateTime le '(?<end>(?:[^']|'')*)'" +
            @"|singleValueExtendedProperties/Any\(ep: ep/id eq '(?<id>(?:[^']|'')*)' and ep/value eq '(?<value>(?:[^']|'')*)'\))" +
            @"(?: and (?=.)|\z)");

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            WebApplication app = WebApplication.CreateBuilder(args).Build();

            // The id comes from the name, so it is the same on every start.
            Dictionary<string, (string Name, List<JsonObject> Events)> calendars = new();
            foreach (string name in (app.Configuration["calendars"] ?? "Calendar").Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                string id = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(name))).Substring(0, 32);
                calendars[id] = (name, new List<JsonObject>());
                Console.WriteLine("Calendar \"" + name + "\": " + id);
            }

            // No route checks the Authorization header, so requests are answered without a token,
            // whereas Graph answers 401 to a request without a valid one.
            RouteGroupBuilder me = app.MapGroup("/v1.0/me/calendars");

            me.MapGet("", () => Results.Json(new { value = calendars.Select(c => new { id = c.Key, name = c.Value.Name }) }));

            me.MapGet("{id}/events", (string id, HttpRequest request) =>
            {
                if (!calendars.TryGetValue(id, out var calendar)) return CalendarNotFound(id);
                List<Func<JsonObject, bool>> filter = ParseFilter(request.Query["$filter"].ToString());
                // Any $filter term other than the three forms FilterTerm knows gives 400 here,
                // while Graph accepts the wider OData filter syntax.
                if (filter == null) return Error(400, "BadRequest", "Invalid filter clause: " + request.Query["$filter"]);

                int top = int.TryParse(request.Query["$top"], out int t) ? t : 10;
                int skip = int.TryParse(request.Query["$skip"], out int s) ? s : 0;
                List<JsonObject> found = calendar.Events.Where(e => filter.All(f => f(e))).ToList();

                JsonObject page = new JsonObject { ["value"] = new JsonArray(found.Skip(skip).Take(top).Select(e => (JsonNode)e.DeepClone()).ToArray()) };
                if (skip + top < found.Count)
                {
                    var query = request.Query.Where(q => q.Key != "$skip").Select(q => KeyValuePair.Create(q.Key, q.Value.ToString()))
                                             .Append(KeyValuePair.Create("$skip", (skip + top).ToString()));
                    page["@odata.nextLink"] = request.Scheme + "://" + request.Host + request.PathBase + request.Path + QueryString.Create(query);
                }
                return Results.Json(page);
            });

            me.MapPost("{id}/events", async (string id, HttpRequest request) =>
            {
                if (!calendars.TryGetValue(id, out var calendar)) return CalendarNotFound(id);
                // The event is kept as posted plus a new id; Graph also fills in server-side
                // fields, such as createdDateTime, that this stub never sets.
                JsonObject stored = (await JsonNode.ParseAsync(request.Body)).AsObject();
                stored["id"] = Guid.NewGuid().ToString("N");
                calendar.Events.Add(stored);
                return Results.Json(stored, statusCode: 201);
            });

            me.MapDelete("{id}/events/{eventId}", (string id, string eventId) =>
            {
                if (!calendars.TryGetValue(id, out var calendar)) return CalendarNotFound(id);
                if (calendar.Events.RemoveAll(e => (string)e["id"] == eventId) == 0)
                    return Error(404, "ErrorItemNotFound", "The specified object was not found in the store.");
                return Results.NoContent();
            });

            return app;
        }

        private static IResult CalendarNotFound(string id)
        {
            return Error(404, "ErrorItemNotFound", "No calendar with the id " + id + ".");
        }

        private static IResult Error(int status, string code, string message)
        {
            return Results.Json(new { error = new { code, message } }, statusCode: status);
        }

        /// <summary>
        /// The tests of a $filter, one a term; null when a term is not one of the three known forms.
        /// </summary>
        private static List<Func<JsonObject, bool>> ParseFilter(string filter)
        {
            List<Func<JsonObject, bool>> tests = new();
            for (int pos = 0; pos < filter.Length;)
            {
                Match m = FilterTerm.Match(filter, pos);
                if (!m.Success) return null;
                pos += m.Length;

                if (m.Groups["id"].Success)
                {
                    string propertyId = Unquote(m.Groups["id"].Value), value = Unquote(m.Groups["value"].Value);
                    tests.Add(e => e["singleValueExtendedProperties"] is JsonArray properties &&
                                   properties.Any(p => (string)p["id"] == propertyId && (string)p["value"] == value));
                    continue;
                }
                bool isStart = m.Groups["start"].Success;
                if (!DateTime.TryParse(Unquote(m.Groups[isStart ? "start" : "end"].Value), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime limit))
                    return null;
                if (isStart)
                    tests.Add(e => DateOf(e, "start") >= limit);
                else
                    tests.Add(e => DateOf(e, "end") <= limit);
            }
            return tests;
        }

        private static DateTime DateOf(JsonObject calendarEvent, string name)
        {
            return DateTime.Parse((string)calendarEvent[name]["dateTime"], CultureInfo.InvariantCulture);
        }

        private static string Unquote(string literal)
        {
            return literal.Replace("''", "'");
        }
    }
}
