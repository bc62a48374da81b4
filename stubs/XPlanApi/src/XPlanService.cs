// Stands in for the XPlan web API's answers: session log-in by Basic credentials (an XPLANID cookie),
// the session user, an adviser's clients page by page, a client's details, contacts, addresses,
// bank accounts and dependants, and its savings, retirement and risk scenarios with their outputs.
// Everything is answered from the records given at start; a field a record doesn't hold is left out.
// Log-in and log-out answer 204 No Content and refusals (401, 403) come without a body: the plugin
// reads none of them and leaves them open, and Mono's client frees the connection of a 204 at once.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvvaRex.XPlanApiStandin
{
    /// <summary>
    /// The records: { "users": [ { username, password, entity_id, entity_name } ], "clients": [ { id,
    /// adviser_id, entity_type, fields: { ... }, contact: [ ... ], address: [ ... ], bank: [ ... ],
    /// dependent: [ ... ], scenarios: [ { tool, name, description, modified, outputs: { ... } } ] } ] }.
    /// </summary>
    public class XPlanService
    {
        private readonly JObject _records;
        private readonly ConcurrentDictionary<string, JObject> _sessions = new ConcurrentDictionary<string, JObject>();

        public XPlanService(string records)
        {
            _records = JObject.Parse(records);
        }

        public void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                int status = 200;
                JToken body = Route(context.Request, response, ref status);
                Write(response, status, body);
            }
            catch (Exception exception)
            {
                Write(response, 500, Failure(exception.Message, "An unexpected error occurred."));
            }
        }

        private JToken Route(HttpListenerRequest request, HttpListenerResponse response, ref int status)
        {
            string[] path = Uri.UnescapeDataString(request.Url.AbsolutePath).Trim('/').Split('/');
            NameValueCollection query = request.QueryString;

            if (path.Length == 2 && path[0] == "resourceful" && path[1] == "site")
                return LogIn(request, response, ref status);

            JObject user;
            string token = request.Cookies["XPLANID"] == null ? null : request.Cookies["XPLANID"].Value;
            if (token == null || !_sessions.TryGetValue(token, out user))
            {
                status = 401;
                return null;
            }

            if (path.Length == 2 && path[0] == "resourceful" && path[1] == "session" && request.HttpMethod == "DELETE")
            {
                _sessions.TryRemove(token, out user);
                return null;
            }
            if (path.Length == 3 && path[1] == "session" && path[2] == "user")
                return new JObject(new JProperty("entity_id", user["entity_id"]), new JProperty("entity_name", user["entity_name"]));
            if (path.Length == 3 && path[2] == "client-v4")
                return Clients(user, query);
            if (path.Length == 3 && path[0] == "engage")
                return Outputs(user, query, ref status);

            // resourceful/entity/client-v4/{id}[/part] and resourceful/entity/client/{id}/...
            JObject client = path.Length >= 4 ? Client(user, path[3], ref status) : null;
            if (client == null && status == 200)
                status = 404;
            if (client == null)
                return status == 403 ? null : Failure("Client " + (path.Length >= 4 ? path[3] : "") + " not found", "The client can't be found.");
            if (path.Length == 4)
                return Select((JObject)client["fields"], query, new JProperty("id", client["id"]));
            if (path.Length == 5)
                return new JArray(((JArray)client[path[4]] ?? new JArray()).Select((item, index) =>
                    new JObject(new JProperty("index", index), new JProperty("fields", Select((JObject)item, query)))));
            if (path[path.Length - 1] == "scenario")
                return Scenarios(client, s => (string)s["tool"] != "Risk FNA", "scenario_desc", "modified_at", true);
            if (path[path.Length - 1] == "scenarios")
                return Scenarios(client, s => (string)s["tool"] == query["tool_name"], "desc", "modifiedstamp", false);
            status = 404;
            return Failure("Unknown call " + request.Url.AbsolutePath, "Not found.");
        }

        /// <summary>
        /// Asks for Basic credentials first; known ones open a session whose token comes back as the
        /// XPLANID cookie.
        /// </summary>
        private JToken LogIn(HttpListenerRequest request, HttpListenerResponse response, ref int status)
        {
            string authorization = request.Headers["Authorization"];
            JObject user = null;
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())).Split(new[] { ':' }, 2);
                user = _records["users"].OfType<JObject>().FirstOrDefault(u => (string)u["username"] == pair[0] && pair.Length == 2 && (string)u["password"] == pair[1]);
            }
            if (user == null)
            {
                status = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"XPlan\"");
                return null;
            }
            string token = Guid.NewGuid().ToString("N");
            _sessions[token] = user;
            response.AddHeader("Set-Cookie", "XPLANID=" + token + "; path=/; Secure");
            return null;
        }

        /// <summary>
        /// One page of the adviser's clients of the entity type, in id order, after the bookmark (the
        /// id of the last client of the page before).
        /// </summary>
        private JToken Clients(JObject user, NameValueCollection query)
        {
            int after = string.IsNullOrEmpty(query["page_bookmark"]) ? int.MinValue : int.Parse(query["page_bookmark"]);
            int size = string.IsNullOrEmpty(query["page_size"]) ? 100 : int.Parse(query["page_size"]);
            var clients = _records["clients"].OfType<JObject>()
                .Where(c => (string)c["adviser_id"] == query["adviser_id"] && (query["entity_type"] == null || (string)c["entity_type"] == query["entity_type"]))
                .Where(c => (int)c["id"] > after)
                .OrderBy(c => (int)c["id"])
                .Take(size);
            return new JArray(clients.Select(c => Select((JObject)c["fields"], query, new JProperty("id", c["id"]), new JProperty("bookmark", c["id"].ToString()))));
        }

        /// <summary>
        /// A client of another adviser is forbidden; an unknown one is not found.
        /// </summary>
        private JObject Client(JObject user, string id, ref int status)
        {
            JObject client = _records["clients"].OfType<JObject>().FirstOrDefault(c => c["id"].ToString() == id);
            if (client == null)
                status = 404;
            else if ((string)client["adviser_id"] != (string)user["entity_id"])
                status = 403;
            return status == 200 ? client : null;
        }

        private JToken Scenarios(JObject client, Func<JObject, bool> tool, string description, string modified, bool savings)
        {
            return new JArray(((JArray)client["scenarios"] ?? new JArray()).OfType<JObject>().Where(tool).Select(s =>
            {
                var summary = new JObject(
                    new JProperty("client_id", client["id"]),
                    new JProperty("scenario_name", s["name"]),
                    new JProperty(description, s["description"]),
                    new JProperty(modified, new JObject(new JProperty("_val", s["modified"]), new JProperty("_type", "date"))));
                if (savings)
                    summary.Add("xtool_tool_name", s["tool"]);
                return summary;
            }));
        }

        /// <summary>
        /// The named outputs of the client's scenario (the comma-separated "outputs" list), as text.
        /// </summary>
        private JToken Outputs(JObject user, NameValueCollection query, ref int status)
        {
            JObject client = Client(user, query["client_id"], ref status);
            JObject scenario = client == null ? null : ((JArray)client["scenarios"] ?? new JArray()).OfType<JObject>().FirstOrDefault(s => (string)s["name"] == query["scenario_key"]);
            if (scenario == null)
            {
                status = status == 200 ? 404 : status;
                return status == 403 ? null : Failure("Scenario " + query["scenario_key"] + " not found", "The scenario can't be read.");
            }
            var outputs = (JObject)scenario["outputs"] ?? new JObject();
            var names = (query["outputs"] ?? string.Empty).Split(',');
            return new JObject(new JProperty("outputs", new JObject(outputs.Properties().Where(p => names.Contains(p.Name)).Select(p => new JProperty(p.Name, p.Value.ToString())))));
        }

        /// <summary>
        /// The given properties, then the fields asked for by fields.0, fields.1 ... (all when none
        /// are named) that the record holds.
        /// </summary>
        private static JObject Select(JObject record, NameValueCollection query, params JProperty[] first)
        {
            var names = query.AllKeys.Where(k => k != null && k.StartsWith("fields.")).Select(k => query[k]).ToList();
            return new JObject(first.Concat(record.Properties().Where(p => names.Count == 0 || names.Contains(p.Name)).Select(p => new JProperty(p))));
        }

        private static JObject Failure(string apiMessage, string userMessage)
        {
            return new JObject(new JProperty("api_message", apiMessage), new JProperty("user_message", userMessage));
        }

        private static void Write(HttpListenerResponse response, int status, JToken body)
        {
            byte[] bytes = body == null ? new byte[0] : Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            response.StatusCode = body == null && status == 200 ? 204 : status;
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            using (Stream output = response.OutputStream)
            {
                output.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
