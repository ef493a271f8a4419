/*
 * Asks a matching endpoint for a messaging node. MatchAsync POSTs to the given URL with every
 * parameter sent as a request header, checks the status, reads and deserializes the body, and
 * requires a non-blank token, address and destination. Each failing stage first reports its own
 * error code to the observer and then rethrows. The outer handler passes cancellation and
 * MessagingMatchingException through unchanged and wraps every other exception in a
 * MessagingMatchingException with no response data.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Nucleus;

namespace Messaging.Matching
{
    public class MessagingMatchingApi : IMessagingMatchingApi
    {
        /// <summary>
        /// Called once per match, and the client it returns is disposed when the call ends.
        /// </summary>
        private readonly Func<HttpClient> _createClient;
        private readonly global::Nucleus.Serialization.IDtoFormatter _dtoFormatter;
        private readonly IMessagingMatchingApiObserver _observer;

        public MessagingMatchingApi(Func<HttpClient> createClient,
                                    global::Nucleus.Serialization.IDtoFormatter dtoFormatter,
                                    IMessagingMatchingApiObserver observer)
        {
            _createClient = createClient;
            _dtoFormatter = dtoFormatter;
            _observer = observer;
        }


        public async Task<MessagingMatchResponse> MatchAsync(string matchingUrl, 
                                                             Dictionary<string, string> parameters, 
                                                             CancellationToken cancellationToken)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, matchingUrl);
                foreach (var pair in parameters)
                    request.Headers.Add(pair.Key, pair.Value);

                string responseString;
                MessagingMatchResponse response;
                using (var client = _createClient())
                {
                    HttpResponseMessage httpResponseMessage;
                    try
                    {
                        httpResponseMessage = await client.SendAsync(request, cancellationToken).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        // Cancellation during the send is also reported as RequestFailed, but the
                        // outer catch rethrows it unwrapped.
                        _observer.Error(MessagingMatchingApiError.RequestFailed, null, e);
                        throw;
                    }
                    try
                    {
                        httpResponseMessage.EnsureSuccessStatusCode();
                    }
                    catch (Exception e)
                    {
                        // The status code's enum name, such as NotFound, travels as the observer
                        // message.
                        _observer.Error(MessagingMatchingApiError.NonSuccessStatusCode, httpResponseMessage.StatusCode.ToString(), e);
                        throw;
                    }
                    try
                    {
                        responseString = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        _observer.Error(MessagingMatchingApiError.ReadResponseFailed, null, e);
                        throw;
                    }
                    try
                    {
                        response = _dtoFormatter.Deserialize<MessagingMatchResponse>(responseString);
                    }
                    catch (global::Nucleus.Serialization.DtoFormatterException e)
                    {
                        // Only DtoFormatterException is reported here. Any other exception thrown
                        // during deserialization skips the observer and is wrapped by the outer
                        // catch.
                        _observer.Error(MessagingMatchingApiError.DeserializeFailed, responseString, e);
                        throw;
                    }
                    if (response == null || 
                        string.IsNullOrWhiteSpace(response.address) || 
                        string.IsNullOrWhiteSpace(response.destination) || 
                        string.IsNullOrWhiteSpace(response.token))
                    {
                        // Thrown as a MessagingMatchingException, so the outer catch passes it on
                        // with the raw string and the partly filled response intact.
                        _observer.Error(MessagingMatchingApiError.InvalidResponse, responseString);
                        throw new MessagingMatchingException("Invalid response", responseString, response, null);
                    }
                    return response;
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (MessagingMatchingException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Wrapped failures carry neither a response string nor a response; the cause is
                // kept as the inner exception.
                throw new MessagingMatchingException("Match node failed", null, null, e);
            }
        }
    }
}
