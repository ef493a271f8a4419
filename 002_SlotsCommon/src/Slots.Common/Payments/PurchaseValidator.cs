/*
 * Confirms a payment by posting the store's verification fields as a form to the payment callback
 * uri and reading a JSON reply. The payment counts as confirmed only when the reply has a service
 * object whose code is 0; any other shape gives false. Network errors, or a reply that is not a
 * JSON object, throw to the caller. One HttpClient is created per instance and released by
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Core.Http;
using Newtonsoft.Json.Linq;
using XLog;
using Slots.Common.Network;

namespace Slots.Common.Payments
{
    public class PurchaseValidator : IPurchaseValidator, IDisposable
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger(typeof(PurchaseValidator).Name);

        public static bool ConfirmPaymentShouldFail = false;

        private readonly IUriResolver _uriResolver;
        private readonly HttpClient _client;
        
        public PurchaseValidator(IUriResolver uriResolver, HttpClientFactory httpClientFactory)
        {
            _uriResolver = uriResolver;
            _client = httpClientFactory.Create();
        }

        public async Task<bool> ConfirmPayment(KeyValuePair<string, string>[] parameters)
        {
            // Every key and value is logged at debug level as a JSON-like string.
            Log.Debug(string.Format("ConfirmPayment: request = '{{{0}}}'", String.Join(",",
                parameters.Select(p => string.Format("\"{0}\":\"{1}\"", p.Key, p.Value)))));

            var content = new FormUrlEncodedContent(parameters);
            var response = await _client.PostAsync(_uriResolver.GetPaymentCallbackUri(), content);
            var responseBytes = await response.Content.ReadAsByteArrayAsync();
            // The body is decoded as UTF-8, and the HTTP status code is not checked; only the body
            // decides.
            var responseString = Encoding.UTF8.GetString(responseBytes, 0, responseBytes.Length);
            Log.Debug(string.Format("ConfirmPayment: response = '{0}'", responseString));

            var jObjRoot = JObject.Parse(responseString);

            // -1 stays when service or code is missing, so such replies count as not confirmed;
            // e.g. {"service":{"code":0}} gives true, while {"service":{"code":3}} or {} gives
            // false.
            int responseCode = -1;
            JToken resultObj;
            if(jObjRoot?.TryGetValue("service", out resultObj) == true && resultObj !=null)
            {
                jObjRoot = resultObj?.Value<JObject>();
                if (jObjRoot?.TryGetValue("code", out resultObj) == true && resultObj != null)
                {
                    responseCode = resultObj?.Value<int>() ?? -1;
                }
            }

            return responseCode == 0;
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
