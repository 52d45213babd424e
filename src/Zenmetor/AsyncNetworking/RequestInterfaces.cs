/*
 * Result contracts for each kind of request, all built on IRequest. Requests with no result add
 * nothing; the others expose the data read from the server once the request succeeds.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    public interface IAcceptFriendshipInvitationRequest : IRequest
    {
    }

    public interface IBreakFriendshipRequest : IRequest
    {
    }

    public interface IDismissMessagesRequest : IRequest
    {
    }

    public interface IFindUserByNickRequest : IRequest
    {
        /// <summary>
        /// The GServe request sets this from the first matching user and leaves it null otherwise.
        /// </summary>
        IUserIdentity user { get; }
    }

    public interface IGetFriendsRequest : IRequest
    {
        /// <summary>
        /// The GServe request returns an empty array, not null, when the friend collection is
        /// absent.
        /// </summary>
        IUserIdentity[] friends { get; }
    }

    public interface IOutgoingFriendshipInvitationsRequest : IRequest
    {
        OutgoingFriendshipInvitation[] invitations { get; }
    }

    public interface IQueryScoresAroundRequest : IRequest
    {
        IServerScoreRecord[] scores { get; }
    }

    public interface IQueryTopScoresRequest : IRequest
    {
        IServerScoreRecord[] scores { get; }

        /// <summary>
        /// Paging exists only on the top-scores request; the user and around queries return a
        /// single set.
        /// </summary>
        void RequestPreviousPage();

        void RequestNextPage();
    }

    public interface IQueryUserScoresRequest : IRequest
    {
        IServerScoreRecord[] scores { get; }
    }

    public interface IReadAlienSaveDataRequest : IRequest
    {
        Dictionary<string, object> data { get; }
    }

    public interface IReadSaveDataRequest : IRequest
    {
        Dictionary<string, object> data { get; }
    }

    public interface IReceiveMessagesRequest : IRequest
    {
        /// <summary>
        /// Passing these to CreateDismissMessagesRequest acknowledges them.
        /// </summary>
        IServerMessage[] messages { get; }
    }

    public interface ISendMessageRequest : IRequest
    {
    }

    public interface ISubmitScoresRequest : IRequest
    {
    }

    public interface IUserCreationRequest : IRequest
    {
        IUserIdentity userIdentity { get; }
    }

    public interface IUserLoginRequest : IRequest
    {
        IUserIdentity userIdentity { get; }
    }

    public interface IWriteAlienSaveDataRequest : IRequest
    {
    }

    public interface IWriteSaveDataRequest : IRequest
    {
    }
}
