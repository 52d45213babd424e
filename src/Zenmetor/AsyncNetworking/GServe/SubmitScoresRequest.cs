namespace Zenmetor.AsyncNetworking.GServe
{
    public partial class SubmitScoresRequest : Request, IRequest, ISubmitScoresRequest
    {
        /// <summary>
        /// Scores are supplied to the factory as ClientScoreRecord[].
        /// </summary>
        private UserIdentity _executingUser;
    }
}
