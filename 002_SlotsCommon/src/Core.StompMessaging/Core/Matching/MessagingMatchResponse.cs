/*
 * Matching reply DTO; MessagingMatchingApi rejects it unless all three fields are non-blank.
 */
namespace Messaging.Matching
{
    public class MessagingMatchResponse
    {
        public string token;
        public string address;
        public string destination;
    }
}
