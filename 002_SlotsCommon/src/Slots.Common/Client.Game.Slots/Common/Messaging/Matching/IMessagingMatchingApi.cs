/*
 * Declares one asynchronous matching call that sends string key-value parameters to a given
 * matching URL, returns a MessagingMatchResponse, and can be cancelled through a token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
namespace Messaging.Matching
{
    public interface IMessagingMatchingApi
    {
        Task<MessagingMatchResponse> MatchAsync(
            string matchingUrl,
            Dictionary<string, string> parameters,
            CancellationToken cancellationToken
        );
    }
}
