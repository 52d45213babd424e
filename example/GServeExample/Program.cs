/*
 * Runs a fixed script of calls through the client library against one server. Two clients,
 * differing only in their device string, create two users, log them in, and then exercise save
 * data, scores, messages, user search and friendships. Each step goes through Run, or through
 * Finish alone, and prints one line. Each step returns its request, so later steps can read
 * identities, score records and messages from earlier results. A failed step prints its failure
 * code and details, and the script carries on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zenmetor.AsyncNetworking;
using Zenmetor.AsyncNetworking.GServe;

/// <summary>
/// Runs the online client's requests in turn, for two new users on two devices, against the
/// GServe server at the URL given, and prints each request's status and result.
/// </summary>
public static class GServeExample
{
	public static int Main(string[] args)
	{
		// Takes exactly one argument, the server URL; any other count prints the usage line and
		// exits with code 1.
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: GServeExample SERVER_URL   (e.g. http://127.0.0.1:8650)");
			return 1;
		}
		// New nicks on every run, so that the example can run again against the same server.
		string tag = (DateTime.UtcNow.Ticks / 10000 % 1000000).ToString();
		GServeAsyncNetworking one = Client(args[0], "device-1");
		GServeAsyncNetworking two = Client(args[0], "device-2");
		
		// The tag is the UTC clock in milliseconds (Ticks / 10000) modulo 1,000,000, so it runs
		// from 0 to 999999 and repeats about every 16.7 minutes. For example, Ticks
		// 638000000123456789 give 63800000012345 ms, and modulo 1,000,000 that is 12345.
		Run("create alice" + tag, one.CreateUserCreationRequest("alice" + tag, "pw-a"), r => Nick(r.userIdentity));
		Run("create bob" + tag, two.CreateUserCreationRequest("bob" + tag, "pw-b"), r => Nick(r.userIdentity));
		// Repeats the first nick with another password, so the printed status shows how the server
		// answers a nick that is already taken.
		Run("create alice" + tag + " again", one.CreateUserCreationRequest("alice" + tag, "pw-x"), r => Nick(r.userIdentity));
		// The identities read from these two logins serve as executing or target users in nearly
		// every later request.
		IUserIdentity alice = Run("login alice" + tag, one.CreateUserLoginRequest("alice" + tag, "pw-a"), r => Nick(r.userIdentity)).userIdentity;
		IUserIdentity bob = Run("login bob" + tag, two.CreateUserLoginRequest("bob" + tag, "pw-b"), r => Nick(r.userIdentity)).userIdentity;
		
		// Steps with nothing worth printing pass a formatter that returns an empty string.
		Run("alice writes her save data", one.CreateWriteSaveDataRequest(alice, Data("level", 3, "name", "Alice")), r => "");
		Run("alice reads her save data", one.CreateReadSaveDataRequest(alice, new string[] { "level", "name" }), r => Text(r.data));
		Run("alice writes bob's save data", one.CreateWriteAlienSaveDataRequest(alice, bob, Data("gift", "medkit")), r => "");
		Run("alice reads bob's save data", one.CreateReadAlienSaveDataRequest(alice, bob, null), r => Text(r.data));
		Run("bob reads his save data", two.CreateReadSaveDataRequest(bob, null), r => Text(r.data));
		
		Run("alice submits scores", one.CreateSubmitScoresRequest(alice, new ClientScoreRecord[] { new ClientScoreRecord(alice, Data("score", 1200, "kills", 30)) }), r => "");
		Run("bob submits scores", two.CreateSubmitScoresRequest(bob, new ClientScoreRecord[] { new ClientScoreRecord(bob, Data("score", 900, "kills", 41)) }), r => "");
		Run("scores of alice and bob", one.CreateQueryUserScoresRequest(alice, new IUserIdentity[] { alice, bob }, new string[] { "kills" }), r => Text(r.scores));
		IQueryTopScoresRequest top = Run("top score", one.CreateQueryTopScoresRequest(alice, null, "score", ScoreSortOrder.Descending, 1), r => Text(r.scores));
		// RequestNextPage is followed by Finish rather than Run, so Execute is not called again;
		// Finish only waits for the status to settle and then prints the new page.
		top.RequestNextPage();
		Finish("top score, next page", top, r => Text(r.scores));
		// The first record of the page just fetched anchors the around query below; an empty page
		// makes this index throw IndexOutOfRangeException.
		IServerScoreRecord bobsRecord = top.scores[0];
		Run("scores above bob's", one.CreateQueryScoresAroundRequest(alice, null, "score", ScoreSortOrder.Descending, bobsRecord, 5, ScoresAroundPlacement.Greater), r => Text(r.scores));
		
		ClientMessage hello = new ClientMessage();
		hello.recipient = new IUserIdentity[] { bob };
		hello.data = new DictionaryMessageData { dictionary = Data("text", "hello bob") };
		Run("alice sends bob a message", one.CreateSendMessageRequest(alice, hello), r => "");
		IReceiveMessagesRequest received = Run("bob receives messages", two.CreateReceiveMessagesRequest(bob), r => Text(r.messages));
		// Dismisses exactly the messages returned by the previous receive; the receive after it
		// prints whatever remains.
		Run("bob dismisses them", two.CreateDismissMessagesRequest(bob, received.messages), r => "");
		Run("bob receives messages", two.CreateReceiveMessagesRequest(bob), r => Text(r.messages));
		
		IUserIdentity found = Run("alice finds bob" + tag, one.CreateFindUserByNickRequest(alice, "bob" + tag), r => Nick(r.user)).user;
		// This nick was never created; Nick prints a dash for the null user.
		Run("alice finds nobody" + tag, one.CreateFindUserByNickRequest(alice, "nobody" + tag), r => Nick(r.user));
		Run("alice invites bob", one.CreateSendFriendshipInvitationRequest(alice, found, "be my wingman"), r => "");
		Run("alice's outgoing invitations", one.CreateOutgoingFriendshipInvitationsRequest(alice), r => string.Join(", ", Array.ConvertAll(r.invitations, i => Nick(i.alien) + " \"" + i.data.text + "\"")));
		// The accept below treats the first received message as the invitation; if nothing
		// arrived, the index throws IndexOutOfRangeException.
		received = Run("bob receives messages", two.CreateReceiveMessagesRequest(bob), r => Text(r.messages));
		// The accepting request sets the sender's entry in friendshipStatuses to Friends only on
		// success, so the entry is read inside the success formatter.
		Run("bob accepts the invitation", two.CreateAcceptFriendshipInvitationRequest(bob, received.messages[0]), r => two.friendshipStatuses[(UserIdentity)received.messages[0].sender].ToString());
		Run("alice's friends", one.CreateGetFriendsRequest(alice), r => Text(r.friends));
		Run("bob's friends", two.CreateGetFriendsRequest(bob), r => Text(r.friends));
		Run("alice breaks with bob", one.CreateBreakFriendshipRequest(alice, bob), r => "");
		Run("bob's friends", two.CreateGetFriendsRequest(bob), r => Text(r.friends));
		return 0;
	}
	
	private static GServeAsyncNetworking Client(string url, string device)
	{
		return new GServeAsyncNetworking(url, "sniper", "1.0", GServeAsyncNetworking.INSTALL_ID_TYPE_UUID, device,
			GServeAsyncNetworking.DEFAULT_COUNTRY, "en", GServeAsyncNetworking.PLATFORM_ANDROID, GServeAsyncNetworking.AUTHORITY_GAME_CENTER);
	}
	
	/// <summary>
	/// Starts the request and hands it to Finish; the type parameter keeps the concrete request
	/// type, so callers read result fields without casting.
	/// </summary>
	private static T Run<T>(string what, T request, Func<T, string> result) where T : IRequest
	{
		request.Execute();
		return Finish(what, request, result);
	}
	
	/// <summary>
	/// Requests run on their own: wait until this one has finished, then print it.
	/// </summary>
	private static T Finish<T>(string what, T request, Func<T, string> result) where T : IRequest
	{
		// Polls every 10 ms on the calling thread; a request that never leaves Created or
		// InProgress keeps this loop running forever.
		while (request.status == RequestStatus.Created || request.status == RequestStatus.InProgress)
			Thread.Sleep(10);
		// TrimEnd removes the trailing space left by an empty formatter result, so "x: Success "
		// prints as "x: Success".
		if (request.status == RequestStatus.Success)
			Console.WriteLine((what + ": Success " + result(request)).TrimEnd());
		else
			Console.WriteLine(what + ": " + request.status + " " + request.failureCode + " (" + request.failureDetails + ")");
		return request;
	}
	
	private static Dictionary<string, object> Data(params object[] pairs)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		// Reads the arguments as key, value, key, value: Data("score", 1200, "kills", 30) gives
		// {score=1200, kills=30}. A repeated key keeps its last value. An odd count throws
		// IndexOutOfRangeException, and a non-string key throws InvalidCastException.
		for (int i = 0; i < pairs.Length; i += 2)
			data[(string)pairs[i]] = pairs[i + 1];
		return data;
	}
	
	private static string Nick(IUserIdentity user)
	{
		return user == null ? "-" : user.uniqueGameNick;
	}
	
	private static string Text(Dictionary<string, object> data)
	{
		List<string> entries = new List<string>();
		// Entries appear in the dictionary's enumeration order; a null dictionary throws
		// NullReferenceException here.
		foreach (KeyValuePair<string, object> entry in data)
			entries.Add(entry.Key + "=" + entry.Value);
		return "{" + string.Join(", ", entries) + "}";
	}
	
	private static string Text(IServerScoreRecord[] scores)
	{
		return string.Join(" ", Array.ConvertAll(scores, s => Nick(s.userIdentity) + Text(s.data)));
	}
	
	private static string Text(IServerMessage[] messages)
	{
		// Invitations print their text; any other payload is cast to DictionaryMessageData, so a
		// different data type throws InvalidCastException.
		return messages.Length + " message(s) " + string.Join(" ", Array.ConvertAll(messages, m => "from " + Nick(m.sender) + ": "
			+ (m.data is IFriendshipInvitationMessageData ? "invitation \"" + ((IFriendshipInvitationMessageData)m.data).text + "\"" : Text(((DictionaryMessageData)m.data).dictionary))));
	}
	
	private static string Text(IUserIdentity[] users)
	{
		return "[" + string.Join(", ", Array.ConvertAll(users, Nick)) + "]";
	}
}
