/*
 * Read-only contracts for the networking layer. Users are known by a unique nick, messages carry a
 * sender and data, and score records carry a user and a key-value map. Enums set the score sort
 * order and which records to take around a given score.
 */
using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking
{
    /// <summary>
    /// Invitation data adds the text it was sent with.
    /// </summary>
    public interface IFriendshipInvitationMessageData : IMessageData
    {
        string text { get; }
    }

    /// <summary>
    /// The data that a message carries: a DictionaryMessageData or a friendship invitation.
    /// </summary>
    public interface IMessageData
    {
    }

    public interface IServerMessage
    {
        IUserIdentity sender { get; }

        IMessageData data { get; }
    }

    public interface IServerScoreRecord
    {
        IUserIdentity userIdentity { get; }

        Dictionary<string, object> data { get; }
    }

    public interface IUserIdentity
    {
        string uniqueGameNick { get; }
    }

    public enum ScoreSortOrder
    {
        Ascending = 0,
        Descending = 1,
    }

    /// <summary>
    /// Chooses the records relative to a given score: above it, below it, with or without equal
    /// scores, or on both sides.
    /// </summary>
    public enum ScoresAroundPlacement
    {
        Greater = 0,
        GreaterAndEquals = 1,
        Less = 2,
        LessAndEquals = 3,
        Around = 4,
    }
}
