/*
 * Response body of the XBlast progress request, which maps the JSON array progressInfo to
 * ProgressInfoList.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.XBlast.Api.Response
{
    public class GetXBlastProgressInfoResponse
    {
        [JsonProperty("progressInfo")]
        public XBlastGameProgressInfo[] ProgressInfoList { get; set; }
    }
}
