// Stand-in for the maker's ApiCommunication library: namespaces that callers import but whose types
// this version of the code no longer uses; each holds the small piece of the library that belongs there.
using System;
using System.Security.Cryptography;
using System.Text;

namespace ApiCommunication.Security
{
    // Signs request bodies (HMAC-SHA256, hex) for servers that check a request signature.
    public static class RequestSigner
    {
        public static string Sign(string content, string key)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
            {
                return Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(content ?? string.Empty))).ToLowerInvariant();
            }
        }
    }
}

namespace ApiCommunication.Http
{
    public static class ApiHeaders
    {
        public const string SessionToken = "sessionToken";
        public const string UserAgent = "User-Agent";
    }
}

namespace ApiCommunication.Amf
{
    public static class AmfContentType
    {
        public const string Value = "application/x-amf";
    }
}

namespace ApiCommunication.API
{
    public static class ApiVersion
    {
        public const int Current = 2;
    }
}

namespace ApiCommunication.GameLogic
{
    public enum GameLogicType { Regular, FreeSpins, Bonus }
}

namespace ApiCommunication.ContentCommon.Model
{
    public class ContentItemDto
    {
        public string id { get; set; }
        public string url { get; set; }
    }
}

namespace ApiCommunication.Sources.SlotNetwork.Network.Slot
{
    public static class SlotRpcMethods
    {
        public const string Spin = "spin";
        public const string StartGame = "startGame";
    }
}
