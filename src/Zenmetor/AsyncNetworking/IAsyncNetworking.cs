/*
 * Factory for every server request. Each method returns a request bound to its arguments; the
 * caller runs it with IRequest.Execute and reads its status and results afterwards. Most methods
 * need the executing user's identity, which a successful creation or login request supplies.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    public interface IAsyncNetworking
    {
        IUserCreationRequest CreateUserCreationRequest(string uniqueGameNick, string password);

        IUserLoginRequest CreateUserLoginRequest(string uniqueGameNick, string password);

        IReadSaveDataRequest CreateReadSaveDataRequest(IUserIdentity executingUser, string[] keys);

        IWriteSaveDataRequest CreateWriteSaveDataRequest(IUserIdentity executingUser, Dictionary<string, object> data);

        IReadAlienSaveDataRequest CreateReadAlienSaveDataRequest(IUserIdentity executingUser, IUserIdentity alien, string[] keys);

        IWriteAlienSaveDataRequest CreateWriteAlienSaveDataRequest(IUserIdentity executingUser, IUserIdentity alien, Dictionary<string, object> data);

        ISubmitScoresRequest CreateSubmitScoresRequest(IUserIdentity executingUser, ClientScoreRecord[] scores);

        IQueryUserScoresRequest CreateQueryUserScoresRequest(IUserIdentity executingUser, IUserIdentity[] users, string[] keys);

        /// <summary>
        /// The sort field and order are passed along with limit; the returned request pages through
        /// results with RequestPreviousPage and RequestNextPage.
        /// </summary>
        IQueryTopScoresRequest CreateQueryTopScoresRequest(IUserIdentity executingUser, string[] keys, string sortField, ScoreSortOrder sortOrder, int limit);

        /// <summary>
        /// Takes records placed relative to scoreRecord as pos chooses, for example Greater or
        /// Around.
        /// </summary>
        IQueryScoresAroundRequest CreateQueryScoresAroundRequest(IUserIdentity executingUser, string[] keys, string sortField, ScoreSortOrder order, IServerScoreRecord scoreRecord, int limit, ScoresAroundPlacement pos);

        ISendMessageRequest CreateSendMessageRequest(IUserIdentity executingUser, ClientMessage message);

        IReceiveMessagesRequest CreateReceiveMessagesRequest(IUserIdentity executingUser);

        IDismissMessagesRequest CreateDismissMessagesRequest(IUserIdentity executingUser, IServerMessage[] messages);

        IFindUserByNickRequest CreateFindUserByNickRequest(IUserIdentity executingUser, string uniqueGameNick);

        IGetFriendsRequest CreateGetFriendsRequest(IUserIdentity executingUser);

        IBreakFriendshipRequest CreateBreakFriendshipRequest(IUserIdentity executingUser, IUserIdentity friend);

        /// <summary>
        /// Returns an ISendMessageRequest, the same type that CreateSendMessageRequest returns.
        /// </summary>
        ISendMessageRequest CreateSendFriendshipInvitationRequest(IUserIdentity executingUser, IUserIdentity alien, string text);

        /// <summary>
        /// Takes the received invitation message itself, as a receive request returns it.
        /// </summary>
        IAcceptFriendshipInvitationRequest CreateAcceptFriendshipInvitationRequest(IUserIdentity executingUser, IServerMessage friendshipInvitation);

        IOutgoingFriendshipInvitationsRequest CreateOutgoingFriendshipInvitationsRequest(IUserIdentity executingUser);
    }
}
