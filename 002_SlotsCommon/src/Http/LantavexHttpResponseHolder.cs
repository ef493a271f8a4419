using System.Collections.Generic;
using System.Linq;
using Core.Http;
using Slots.Common.Helpers;

namespace Slots.Common.Utils.Http
{
    public class LantavexHttpResponseHolder
    {
        private const int Capacity = 2;
        
        private readonly Queue<HttpResponse<string>> _responses = new Queue<HttpResponse<string>>(Capacity);


        private readonly string[] _ignoreList = new[]
        {
            "getAssetsBatchURL.php"
        };
        
        public void HoldResponse(HttpResponse<string> response)
        {
            if (!string.IsNullOrEmpty(response.Request.Url) && _ignoreList.Any(s => response.Request.Url.Contains(s)))
            {
                return;
            }
            
            using (_responses.LockTagged())
            {
                if (_responses.Count == Capacity && _responses.Count > 0)
                {
                    _responses.Dequeue();
                }
            
                _responses.Enqueue(response);
            }
        }

        public string GetLastResponse()
        {
            using (_responses.LockTagged())
            {
                return _responses.FirstOrDefault()?.ToString();
            }
        }

        public string GetLastResponses()
        {
            string res;
            using (_responses.LockTagged())
            {
                res = _responses.Count == 0 ? string.Empty : string.Join(global::System.Environment.NewLine, _responses);
            }

            return res;
        }
    }
}
