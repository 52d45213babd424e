/*
 * Runs the networking client against an in-process server on a free loopback port. A new server is
 * started for each test and stopped in Dispose. The first test walks alice and bob through
 * accounts, their own and each other's save data, scores with paging, messages and the whole
 * friendship cycle. The second covers failure codes, a composite request whose step fails, a reply
 * of another protocol version, a stopped server, a server that never answers, and cancellation.
 * Every request is created, executed and then polled from the test thread through Run, Wait and
 * Ok, because requests complete on a thread of their own.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Zenmetor.AsyncNetworking;
using Zenmetor.AsyncNetworking.GServe;

namespace Game.Tests;

using Xunit;

public class GServeTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this field, the constructor and Dispose
	/// bracket each test with its own server.
	/// </summary>
	private GServeServer m_server = new GServeServer();
	private string m_url;
	
	public GServeTests()
	{
		m_url = "http://127.0.0.1:" + m_server.Start(0);
	}
	
	public void Dispose()
	{
		m_server.Stop();
	}
	
	[Fact]
	public void TwoUsersKeepSaveDataScoresMessagesAndFriends()
	{
		// Each user gets a separate client, and each client keeps its own friendshipStatuses,
		// which is why the two sides are checked on different objects.
		GServeAsyncNetworking one = Client(m_url);
		GServeAsyncNetworking two = Client(m_url);
		Ok(one.CreateUserCreationRequest("alice", "pw-a"));
		Ok(two.CreateUserCreationRequest("bob", "pw-b"));
		IUserIdentity alice = Ok(one.CreateUserLoginRequest("alice", "pw-a")).userIdentity;
		IUserIdentity bob = Ok(two.CreateUserLoginRequest("bob", "pw-b")).userIdentity;
		Assert.Equal("bob", bob.uniqueGameNick);
		
		// A second write reads the mutation that the first one left and changes only its keys.
		Ok(one.CreateWriteSaveDataRequest(alice, Data("level", 3, "name", "Alice")));
		Ok(one.CreateWriteSaveDataRequest(alice, Data("level", 4)));
		Assert.Equal(Data("level", 4, "name", "Alice"), Ok(one.CreateReadSaveDataRequest(alice, new string[] { "level", "name" })).data);
		// alice writes into bob's data. Reading with the key gift returns only that key, while bob
		// reading his own data with null keys gets everything, lives included.
		Ok(one.CreateWriteAlienSaveDataRequest(alice, bob, Data("gift", "medkit", "lives", 2L)));
		Assert.Equal(Data("gift", "medkit"), Ok(one.CreateReadAlienSaveDataRequest(alice, bob, new string[] { "gift" })).data);
		Assert.Equal(Data("gift", "medkit", "lives", 2L), Ok(two.CreateReadSaveDataRequest(bob, null)).data);
		
		Ok(one.CreateSubmitScoresRequest(alice, new ClientScoreRecord[] { new ClientScoreRecord(alice, Data("score", 1200, "kills", 30)) }));
		Ok(two.CreateSubmitScoresRequest(bob, new ClientScoreRecord[] { new ClientScoreRecord(bob, Data("score", 900, "kills", 41)) }));
		// Asking for kills alone returns only that key of bob's record, not his score.
		IServerScoreRecord[] scores = Ok(one.CreateQueryUserScoresRequest(alice, new IUserIdentity[] { bob }, new string[] { "kills" })).scores;
		Assert.Equal("bob", Nicks(scores));
		Assert.Equal(Data("kills", 41), scores[0].data);
		// Page size 1 in descending score order: alice (1200) is on the first page and bob (900)
		// on the next. RequestPreviousPage returns to alice.
		IQueryTopScoresRequest top = Ok(one.CreateQueryTopScoresRequest(alice, null, "score", ScoreSortOrder.Descending, 1));
		Assert.Equal("alice", Nicks(top.scores));
		// Page requests run asynchronously like any other request, hence the Wait before the
		// scores are read again.
		top.RequestNextPage();
		Assert.Equal("bob", Nicks(Wait(top).scores));
		IServerScoreRecord bobsRecord = top.scores[0];
		top.RequestPreviousPage();
		Assert.Equal("alice", Nicks(Wait(top).scores));
		// Around bob's record in descending order, Greater gives alice with the higher score, and
		// GreaterAndEquals adds bob himself. Less is empty because nobody scored below 900.
		Assert.Equal("alice", Nicks(Ok(one.CreateQueryScoresAroundRequest(alice, null, "score", ScoreSortOrder.Descending, bobsRecord, 5, ScoresAroundPlacement.Greater)).scores));
		Assert.Equal("alice bob", Nicks(Ok(one.CreateQueryScoresAroundRequest(alice, null, "score", ScoreSortOrder.Descending, bobsRecord, 5, ScoresAroundPlacement.GreaterAndEquals)).scores));
		Assert.Equal("", Nicks(Ok(one.CreateQueryScoresAroundRequest(alice, null, "score", ScoreSortOrder.Descending, bobsRecord, 5, ScoresAroundPlacement.Less)).scores));
		
		ClientMessage hello = new ClientMessage();
		hello.recipient = new IUserIdentity[] { bob };
		hello.data = new DictionaryMessageData { dictionary = Data("text", "hi", "count", 7) };
		Ok(one.CreateSendMessageRequest(alice, hello));
		// bob's client gets alice's message with its dictionary intact. Dismissing it empties the
		// inbox.
		IServerMessage[] messages = Ok(two.CreateReceiveMessagesRequest(bob)).messages;
		Assert.Equal("alice", Assert.Single(messages).sender.uniqueGameNick);
		Assert.Equal(Data("text", "hi", "count", 7), ((DictionaryMessageData)messages[0].data).dictionary);
		Ok(two.CreateDismissMessagesRequest(bob, messages));
		Assert.Empty(Ok(two.CreateReceiveMessagesRequest(bob)).messages);
		
		IUserIdentity found = Ok(one.CreateFindUserByNickRequest(alice, "bob")).user;
		// The invitation shows up both as alice's outgoing invitation and as a message in bob's
		// inbox. Each client updates its own status map from its side.
		Ok(one.CreateSendFriendshipInvitationRequest(alice, found, "wingman?"));
		OutgoingFriendshipInvitation invitation = Assert.Single(Ok(one.CreateOutgoingFriendshipInvitationsRequest(alice)).invitations);
		Assert.Equal("bob", invitation.alien.uniqueGameNick);
		Assert.Equal("wingman?", invitation.data.text);
		Assert.Equal(FriendStatus.OutgoingRequestPending, one.friendshipStatuses[(UserIdentity)bob]);
		IServerMessage received = Assert.Single(Ok(two.CreateReceiveMessagesRequest(bob)).messages);
		Assert.Equal("wingman?", ((IFriendshipInvitationMessageData)received.data).text);
		Assert.Equal(FriendStatus.IncomingRequestPending, two.friendshipStatuses[(UserIdentity)alice]);
		// Accepting clears the pending invitation and its message, and makes each user the other's
		// only friend.
		Ok(two.CreateAcceptFriendshipInvitationRequest(bob, received));
		Assert.Equal(FriendStatus.Friends, two.friendshipStatuses[(UserIdentity)alice]);
		Assert.Equal("bob", Nicks(Ok(one.CreateGetFriendsRequest(alice)).friends));
		Assert.Equal("alice", Nicks(Ok(two.CreateGetFriendsRequest(bob)).friends));
		Assert.Empty(Ok(one.CreateOutgoingFriendshipInvitationsRequest(alice)).invitations);
		Assert.Empty(Ok(two.CreateReceiveMessagesRequest(bob)).messages);
		
		// Breaking the friendship from alice's side empties both friend lists and sets alice's
		// status for bob back to NotFriends.
		Ok(one.CreateBreakFriendshipRequest(alice, found));
		Assert.Equal(FriendStatus.NotFriends, one.friendshipStatuses[(UserIdentity)bob]);
		Assert.Empty(Ok(one.CreateGetFriendsRequest(alice)).friends);
		Assert.Empty(Ok(two.CreateGetFriendsRequest(bob)).friends);
	}
	
	[Fact]
	public void FailuresAndCancellationsAreReported()
	{
		GServeAsyncNetworking net = Client(m_url);
		Ok(net.CreateUserCreationRequest("carol", "pw"));
		// A second account with the same nick fails with the user-exists code, whatever the
		// password.
		Failed(UserCreationRequest.USER_EXISTS_FAILURE_CODE_STRING, net.CreateUserCreationRequest("carol", "other"));
		// A composite request hears that its step failed.
		UserIdentity nobody = new UserIdentity("dave", "pw", 9, 1009);
		Assert.Equal(RequestStatus.Failed, Run(net.CreateSendFriendshipInvitationRequest(nobody, nobody, "hi")).status);
		
		// A response of another protocol version is discarded unread.
		LaterLoginRequest later = Run(new LaterLoginRequest(net));
		Assert.Equal(RequestStatus.Success, later.status);
		Assert.Null(later.userIdentity);
		
		// A listener that accepts connections but never reads or writes plays a server that never
		// answers. Port 0 picks a free one.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		string silentUrl = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
		try
		{
			// Nobody listens once the server has stopped.
			m_server.Stop();
			// With nothing listening, the connection fails and is reported under the general
			// failure code.
			Failed(Request.GENERAL_FAILURE_CODE_STRING, net.CreateUserLoginRequest("carol", "pw"));
			
			// The silent server takes the request and never answers, until it is cancelled.
			IUserLoginRequest login = Client(silentUrl).CreateUserLoginRequest("carol", "pw");
			login.Execute();
			// Execute returns at once and leaves the request InProgress, because no response ever
			// comes.
			Assert.Equal(RequestStatus.InProgress, login.status);
			login.Cancel();
			// Wait gives the request's own thread time to reach Cancelled.
			Assert.Equal(RequestStatus.Cancelled, Wait(login).status);
		}
		finally
		{
			// Stopping the listener in finally releases its port even when an assert fails.
			silent.Stop();
		}
		
		// Cancelled before it runs, a request that then fails reads as cancelled, not failed.
		IUserLoginRequest early = Client("not a url").CreateUserLoginRequest("carol", "pw");
		early.Cancel();
		Assert.Equal(RequestStatus.Cancelled, Run(early).status);
		// The same malformed address without a cancel fails with the general code. So the
		// Cancelled status above hides a failure underneath.
		Failed(Request.GENERAL_FAILURE_CODE_STRING, Client("not a url").CreateUserLoginRequest("carol", "pw"));
	}
	
	/// <summary>
	/// Sends protocol version 2 in its messages. Otherwise it is an ordinary login for carol.
	/// </summary>
	private class LaterLoginRequest : UserLoginRequest
	{
		public LaterLoginRequest(GServeAsyncNetworking net) : base(net, "carol", "pw") { }
		protected override int messageProtocolVersion { get { return 2; } }
	}
	
	private static GServeAsyncNetworking Client(string url)
	{
		// Each client gets a new random install id, so each one counts as a separate installation.
		return new GServeAsyncNetworking(url, "sniper", "1.0", GServeAsyncNetworking.INSTALL_ID_TYPE_UUID, Guid.NewGuid().ToString(),
			GServeAsyncNetworking.DEFAULT_COUNTRY, "en", GServeAsyncNetworking.PLATFORM_ANDROID, GServeAsyncNetworking.AUTHORITY_GAME_CENTER);
	}
	
	/// <summary>
	/// Requests finish on a thread of their own: wait (10 s at most) until this one has.
	/// </summary>
	private static T Wait<T>(T request) where T : IRequest
	{
		// The 10 s deadline makes a hung request fail the test's asserts instead of blocking
		// forever.
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		// Created counts as unfinished too, so Wait also covers a request whose thread has not
		// started yet.
		while ((request.status == RequestStatus.Created || request.status == RequestStatus.InProgress) && DateTime.UtcNow < end)
			Thread.Sleep(5);
		return request;
	}
	
	private static T Run<T>(T request) where T : IRequest
	{
		request.Execute();
		return Wait(request);
	}
	
	private static T Ok<T>(T request) where T : IRequest
	{
		Run(request);
		// The assert message carries the status, code and details, so a failure shows why it
		// happened.
		Assert.True(request.status == RequestStatus.Success, request.status + " " + request.failureCode + " " + request.failureDetails);
		return request;
	}
	
	private static void Failed(string failureCode, IRequest request)
	{
		Run(request);
		Assert.Equal(RequestStatus.Failed, request.status);
		Assert.Equal(failureCode, request.failureCode);
	}
	
	/// <summary>
	/// Takes alternating keys and values. An odd count throws an IndexOutOfRangeException at
	/// pairs[i + 1].
	/// </summary>
	private static Dictionary<string, object> Data(params object[] pairs)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		for (int i = 0; i < pairs.Length; i += 2)
			data[(string)pairs[i]] = pairs[i + 1];
		return data;
	}
	
	private static string Nicks(IServerScoreRecord[] scores)
	{
		// Space-joined nicks make the order visible in a single string compare. An empty array
		// gives "".
		return string.Join(" ", Array.ConvertAll(scores, s => s.userIdentity.uniqueGameNick));
	}
	
	private static string Nicks(IUserIdentity[] users)
	{
		return string.Join(" ", Array.ConvertAll(users, u => u.uniqueGameNick));
	}
}
