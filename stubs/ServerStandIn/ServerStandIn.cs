// A plain stand-in for the code-hosting server that the library calls: a generic in-memory JSON store over HTTP, not a rebuilt server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Holds JSON documents in memory by their path below /api/v1 and answers GET, POST, PATCH, PUT and DELETE on them.
/// </summary>
public sealed class ServerStandIn : IDisposable
{
    private const string Root = "/api/v1";
    private readonly HttpListener _listener = new();
    private readonly Dictionary<string, JsonNode> _documents = new();
    private readonly Dictionary<string, int> _lastIds = new();

    private ServerStandIn() { }

    /// <summary>
    /// Starts the stand-in on a loopback prefix such as "http://127.0.0.1:5080/", seeded from a JSON file that maps
    /// paths below /api/v1 to documents. Dispose stops it.
    /// </summary>
    public static ServerStandIn Start(string prefix, string seedPath = null)
    {
        var server = new ServerStandIn();
        if (seedPath != null)
            foreach (var (path, document) in JsonNode.Parse(File.ReadAllText(seedPath)).AsObject())
                server._documents[path] = document?.DeepClone();
        server._listener.Prefixes.Add(prefix);
        server._listener.Start();
        _ = server.ServeAsync();
        return server;
    }

    public void Dispose() => _listener.Close();

    public static void Main(string[] args)
    {
        int seed = Array.IndexOf(args, "--seed");
        using var server = Start(args[0], seed >= 0 ? args[seed + 1] : null);
        Console.WriteLine($"Server stand-in listening on {args[0]} (api below {Root})");
        Thread.Sleep(Timeout.Infinite);
    }

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; } // closed
            try { Answer(context); context.Response.Close(); }
            catch (Exception) { context.Response.Abort(); } // e.g. the client went away
        }
    }

    private void Answer(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath.TrimEnd('/');
        var response = context.Response;
        if (!path.StartsWith(Root + "/"))
        {
            response.StatusCode = 404;
            return;
        }
        path = path.Substring(Root.Length);
        string text = new StreamReader(context.Request.InputStream).ReadToEnd();
        JsonNode body = null;
        if (text.Length > 0)
        {
            try { body = JsonNode.Parse(text); }
            catch (JsonException) { body = JsonValue.Create(text); } // text or multipart: kept as a string
        }

        lock (_documents)
        {
            // A server's own answer to a request, seeded under "METHOD /path" as { "status": n, "body": … }, stands in for the store's.
            if (_documents.TryGetValue(context.Request.HttpMethod + " " + path, out JsonNode answer))
            {
                Send(response, (int)answer["status"], answer["body"]);
                return;
            }
            bool found = _documents.TryGetValue(path, out JsonNode document);
            switch (context.Request.HttpMethod)
            {
                case "GET":
                    if (found)
                    {
                        Send(response, document == null ? 204 : 200, document);
                        break;
                    }
                    var children = _documents.Where(d => d.Key.StartsWith(path + "/") && d.Key.IndexOf('/', path.Length + 1) < 0).ToList();
                    if (children.Count > 0 || _lastIds.ContainsKey(path))
                        Send(response, 200, new JsonArray(children.Select(d => d.Value?.DeepClone()).ToArray()));
                    else
                        response.StatusCode = 404;
                    break;
                case "POST":
                    int id = _lastIds[path] = _lastIds.GetValueOrDefault(path) + 1;
                    body ??= new JsonObject();
                    if (body is JsonObject item)
                        item["id"] = id;
                    _documents[path + "/" + id] = body;
                    Send(response, 201, body);
                    break;
                case "PATCH":
                    if (!found || document is not (JsonObject or JsonArray))
                    {
                        response.StatusCode = 404;
                        break;
                    }
                    if (body is JsonObject fields) // into the item, or into each item of a list
                        foreach (var target in document is JsonArray items ? items.OfType<JsonObject>() : new[] { (JsonObject)document })
                            foreach (var (name, value) in fields)
                                target[name] = value?.DeepClone();
                    Send(response, 200, document);
                    break;
                case "PUT":
                    _documents[path] = body;
                    Send(response, body == null ? 204 : 200, body);
                    break;
                case "DELETE":
                    response.StatusCode = _documents.Remove(path) ? 204 : 404;
                    break;
                default:
                    response.StatusCode = 405;
                    break;
            }
        }
    }

    private static void Send(HttpListenerResponse response, int status, JsonNode document)
    {
        response.StatusCode = status;
        if (status == 204)
            return;
        response.ContentType = "application/json";
        byte[] bytes = Encoding.UTF8.GetBytes(document?.ToJsonString() ?? "null");
        response.OutputStream.Write(bytes);
    }
}
