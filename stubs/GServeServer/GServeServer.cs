// Stand-in for the GServe game server that Zenmetor.AsyncNetworking.GServe talks to: an HTTP
// server on 127.0.0.1 that keeps users with one avatar each, attribute collections with their
// mutations, scores and notifications in memory, and answers each message by its URL path. The
// header's credential names the executing user (handle: nick, externalId: password); its first
// proxy, if any, is the other user whose data a read acts on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public class GServeServer
{
	public const int PROTOCOL_VERSION = 1;
	public const string USER_EXISTS = "GSERVE_USER_ALREADY_EXISTS";
	public const string USER_DOESNT_EXIST = "GSERVE_USER_DOESNT_EXISTS";
	public const string WRONG_PASSWORD = "GSERVE_WRONG_PASSWORD";
	public const string MUTATION_MISMATCH = "GSERVE_MUTATION_MISMATCH";
	public const string UNKNOWN_REQUEST = "GSERVE_UNKNOWN_REQUEST";
	// The mutation of a collection that was never written (the client's DEFAULT_MUTATION_STRING).
	private const string FIRST_MUTATION = "b1de3cd8-97d3-410c-92e3-3fdec1a62237";
	
	private class User
	{
		public int Id;
		public int AvatarId;
		public string Nick;
		public string Password;
		public long LastContact;
	}
	
	private class Note
	{
		public long Id;
		public long Recipient;
		public int Origin;
		public string Body;
		public long Expires;
	}
	
	private HttpListener m_listener;
	private readonly List<User> m_users = new List<User>();
	// Collections by "avatar/profile/name", scores by avatar: each as the last written collection.
	private readonly Dictionary<string, JsonObject> m_collections = new Dictionary<string, JsonObject>();
	private readonly Dictionary<int, JsonObject> m_scores = new Dictionary<int, JsonObject>();
	private readonly List<Note> m_notes = new List<Note>();
	private long m_lastNoteId;
	
	/// <summary>
	/// Usage: GServeServer PORT. Serves until the process is stopped.
	/// </summary>
	public static int Main(string[] args)
	{
		int port;
		if (args.Length != 1 || !int.TryParse(args[0], out port))
		{
			Console.Error.WriteLine("usage: GServeServer PORT");
			return 1;
		}
		Console.WriteLine("GServe stand-in listening on http://127.0.0.1:" + new GServeServer().Start(port));
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
	
	/// <summary>
	/// Listens on 127.0.0.1:port (0 picks a free port) and returns the port.
	/// </summary>
	public int Start(int port)
	{
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		m_listener = new HttpListener();
		m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		m_listener.Start();
		Thread thread = new Thread(Serve);
		thread.IsBackground = true;
		thread.Start();
		return port;
	}
	
	public void Stop()
	{
		m_listener.Close();
	}
	
	/// <summary>
	/// One request at a time, so the state needs no lock.
	/// </summary>
	private void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = m_listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			byte[] answer;
			try
			{
				string text = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				JsonNode message = JsonNode.Parse(text)["message"];
				JsonObject content = Answer(context.Request.Url.AbsolutePath.Trim('/'), message);
				JsonObject response = new JsonObject
				{
					["version"] = PROTOCOL_VERSION,
					["message"] = new JsonObject
					{
						["version"] = PROTOCOL_VERSION,
						["sequence"] = (int)message["sequence"],
						["conversation"] = (string)message["conversation"],
						["timestamp"] = new JsonObject { ["milliseconds"] = new JsonObject { ["time"] = Now() } },
						["content"] = content,
					},
				};
				answer = Encoding.UTF8.GetBytes(response.ToJsonString());
				context.Response.ContentType = "application/json";
			}
			catch (Exception e)
			{
				context.Response.StatusCode = 400;
				answer = Encoding.UTF8.GetBytes(e.Message);
			}
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
	
	private JsonObject Answer(string path, JsonNode message)
	{
		JsonNode authorization = message["header"]["authorization"];
		JsonNode credential = authorization["credential"];
		User user = FindUser((string)credential["handle"]);
		JsonNode content = message["content"];
		if (path == "user/create")
		{
			if (user != null)
				return Error(USER_EXISTS, "the nick " + user.Nick + " is taken");
			user = new User { Id = m_users.Count + 1, AvatarId = 1001 + m_users.Count, Nick = (string)credential["handle"], Password = (string)credential["externalId"] };
			m_users.Add(user);
		}
		if (user == null)
			return Error(USER_DOESNT_EXIST, "no user " + (string)credential["handle"]);
		if (user.Password != (string)credential["externalId"])
			return Error(WRONG_PASSWORD, "wrong password for " + user.Nick);
		user.LastContact = Now();
		JsonNode proxies = authorization["proxies"];
		int target = proxies == null ? user.AvatarId : (int)proxies[0]["avatar"]["id"];
		
		List<JsonObject> records = new List<JsonObject>();
		JsonArray users = new JsonArray();
		JsonArray collections = new JsonArray();
		JsonArray notifications = new JsonArray();
		switch (path)
		{
			case "user/create":
			case "user/login":
				return new JsonObject { ["userId"] = user.Id, ["avatarId"] = user.AvatarId };
			case "user/find":
				User found = FindUser((string)content["handle"]);
				if (found == null)
					return Error(USER_DOESNT_EXIST, "no user " + (string)content["handle"]);
				users.Add(UserJson(found));
				break;
			case "user/get":
				foreach (JsonNode token in content.AsArray())
					users.Add(UserJson(m_users.Find(u => u.AvatarId == (int)token["id"])));
				break;
			case "attributes/get":
				foreach (JsonNode profile in content["profiles"].AsArray())
					foreach (JsonNode name in content["collections"].AsArray())
						if (m_collections.ContainsKey(target + "/" + (string)profile + "/" + (string)name))
							collections.Add(m_collections[target + "/" + (string)profile + "/" + (string)name].DeepClone());
				break;
			case "attributes/set":
				// Every collection is checked before any is written.
				foreach (JsonNode sent in content["collections"].AsArray())
				{
					JsonObject stored;
					string key = (int)sent["avatarId"] + "/" + (string)content["profile"] + "/" + (string)sent["name"];
					string mutation = m_collections.TryGetValue(key, out stored) ? (string)stored["mutation"] : FIRST_MUTATION;
					if (sent["mutation"] != null && (string)sent["mutation"] != mutation)
						return Error(MUTATION_MISMATCH, key + " is at another mutation");
				}
				foreach (JsonNode sent in content["collections"].AsArray())
				{
					string key = (int)sent["avatarId"] + "/" + (string)content["profile"] + "/" + (string)sent["name"];
					JsonObject stored = Merge(m_collections.GetValueOrDefault(key), sent);
					stored["mutation"] = Guid.NewGuid().ToString();
					m_collections[key] = stored;
					collections.Add(stored.DeepClone());
				}
				break;
			case "scores/add":
				foreach (JsonNode sent in content["collections"].AsArray())
					m_scores[(int)sent["avatarId"]] = Merge(m_scores.GetValueOrDefault((int)sent["avatarId"]), sent);
				break;
			case "scores/users":
				foreach (JsonNode avatar in content["avatarIds"].AsArray())
					if (m_scores.ContainsKey((int)avatar))
						records.Add(m_scores[(int)avatar]);
				AddScores(records, content, users, collections);
				break;
			case "scores/top":
				records = Ranked(content);
				int offset = Math.Min((int)content["offset"], records.Count);
				AddScores(records.GetRange(offset, Math.Min((int)content["limit"], records.Count - offset)), content, users, collections);
				break;
			case "scores/around":
				AddScores(Around(content), content, users, collections);
				break;
			case "notifications/post":
				foreach (JsonNode notification in content["notifications"].AsArray())
					foreach (JsonNode recipient in notification["recipientIds"].AsArray())
						m_notes.Add(new Note { Id = ++m_lastNoteId, Recipient = (long)recipient, Origin = user.AvatarId, Body = (string)notification["body"],
							Expires = Now() + 1000L * (int)notification["ttlSeconds"] });
				break;
			case "notifications/poll":
				foreach (Note note in m_notes)
					if (note.Recipient == user.AvatarId && note.Expires > Now())
						notifications.Add(new JsonObject { ["notificationId"] = note.Id, ["origin"] = note.Origin.ToString(), ["body"] = note.Body });
				break;
			case "notifications/ack":
				foreach (JsonNode id in content["notificationIds"].AsArray())
					m_notes.RemoveAll(n => n.Id == (long)id && n.Recipient == user.AvatarId);
				break;
			default:
				return Error(UNKNOWN_REQUEST, "no request at /" + path);
		}
		return new JsonObject { ["users"] = users, ["collections"] = collections, ["notifications"] = notifications };
	}
	
	private User FindUser(string nick)
	{
		return m_users.Find(u => u.Nick == nick);
	}
	
	private static long Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}
	
	private static JsonObject Error(string error, string details)
	{
		return new JsonObject { ["error"] = error, ["details"] = details };
	}
	
	private static JsonObject UserJson(User user)
	{
		return new JsonObject
		{
			["id"] = user.Id,
			["handle"] = user.Nick,
			["avatars"] = new JsonArray(new JsonObject { ["id"] = user.AvatarId }),
			["statistics"] = new JsonObject { ["lastContact"] = new JsonObject { ["time"] = user.LastContact } },
		};
	}
	
	/// <summary>
	/// The sent collection's attributes replace the stored ones of the same name; one sent
	/// without values removes it.
	/// </summary>
	private static JsonObject Merge(JsonObject stored, JsonNode sent)
	{
		JsonObject merged = (JsonObject)sent.DeepClone();
		JsonArray attributes = stored == null ? new JsonArray() : (JsonArray)stored["attributes"].DeepClone();
		foreach (JsonNode attribute in sent["attributes"].AsArray())
		{
			for (int i = attributes.Count - 1; i >= 0; i--)
				if ((string)attributes[i]["name"] == (string)attribute["name"])
					attributes.RemoveAt(i);
			if (attribute["values"].AsArray().Count > 0)
				attributes.Add(attribute.DeepClone());
		}
		merged["attributes"] = attributes;
		return merged;
	}
	
	/// <summary>
	/// The value of the named single-value attribute of a record, or null.
	/// </summary>
	private static string Field(JsonObject record, string name)
	{
		foreach (JsonNode attribute in record["attributes"].AsArray())
			if ((string)attribute["name"] == name)
				return (string)attribute["values"][0]["property"];
		return null;
	}
	
	/// <summary>
	/// Numbers compare as numbers, anything else as ordinal strings.
	/// </summary>
	private static int Compare(string a, string b)
	{
		double x, y;
		if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return x.CompareTo(y);
		return string.CompareOrdinal(a, b);
	}
	
	/// <summary>
	/// The records that have the sort field, in the sort order.
	/// </summary>
	private List<JsonObject> Ranked(JsonNode query)
	{
		string field = (string)query["sortField"];
		int sign = (string)query["sortOrder"] == "Descending" ? -1 : 1;
		List<JsonObject> records = new List<JsonObject>();
		foreach (JsonObject record in m_scores.Values)
			if (Field(record, field) != null)
				records.Add(record);
		records.Sort((a, b) => sign * Compare(Field(a, field), Field(b, field)));
		return records;
	}
	
	/// <summary>
	/// Up to limit records nearest to the query's value on the placement's side of it (on both
	/// sides for Around), in the sort order.
	/// </summary>
	private List<JsonObject> Around(JsonNode query)
	{
		string field = (string)query["sortField"];
		string value = (string)query["value"];
		string placement = (string)query["placement"];
		List<JsonObject> sorted = Ranked(query);
		List<JsonObject> ascending = new List<JsonObject>(sorted);
		ascending.Sort((a, b) => Compare(Field(a, field), Field(b, field)));
		int limit = (int)query["limit"];
		List<JsonObject> chosen;
		if (placement == "Around")
		{
			int at = ascending.FindIndex(r => Compare(Field(r, field), value) >= 0);
			at = at < 0 ? ascending.Count : at;
			int start = Math.Max(0, Math.Min(at - limit / 2, ascending.Count - limit));
			chosen = ascending.GetRange(start, Math.Min(limit, ascending.Count - start));
		}
		else
		{
			bool greater = placement.StartsWith("Greater");
			bool equals = placement.EndsWith("Equals");
			chosen = ascending.FindAll(r =>
			{
				int c = Compare(Field(r, field), value);
				return greater ? c > 0 || (equals && c == 0) : c < 0 || (equals && c == 0);
			});
			if (!greater)
				chosen.Reverse();
			chosen = chosen.GetRange(0, Math.Min(limit, chosen.Count));
		}
		return sorted.FindAll(r => chosen.Contains(r));
	}
	
	/// <summary>
	/// Answers score records: each as a collection of the query's keys (all, when it names none)
	/// with the user of its avatar.
	/// </summary>
	private void AddScores(List<JsonObject> records, JsonNode query, JsonArray users, JsonArray collections)
	{
		JsonArray keys = query["keys"] as JsonArray;
		foreach (JsonObject record in records)
		{
			JsonArray attributes = new JsonArray();
			foreach (JsonNode attribute in record["attributes"].AsArray())
				if (keys == null || keys.Count == 0 || keys.Any(k => (string)k == (string)attribute["name"]))
					attributes.Add(attribute.DeepClone());
			int avatar = (int)record["avatarId"];
			collections.Add(new JsonObject { ["avatarId"] = avatar, ["attributes"] = attributes });
			users.Add(UserJson(m_users.Find(u => u.AvatarId == avatar)));
		}
	}
}
