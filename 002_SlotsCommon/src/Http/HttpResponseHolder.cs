/*
 * Static facade that forwards holding and reading of recent HTTP responses to the instance in
 * Current.
 */
using Core.Http;

namespace Slots.Common.Utils.Http
{
    public class HttpResponseHolder
    {
        /// <summary>
        /// Public and assignable, so every static call goes to whichever instance the field holds
        /// at that moment.
        /// </summary>
        public static LantavexHttpResponseHolder Current = new LantavexHttpResponseHolder();

        public static void HoldResponse(HttpResponse<string> response)
        {
            Current.HoldResponse(response);
        }

        public static string GetLastResponse()
        {
            return Current.GetLastResponse();
        }

        public static string GetLastResponses()
        {
            return Current.GetLastResponses();
        }
    }
}
