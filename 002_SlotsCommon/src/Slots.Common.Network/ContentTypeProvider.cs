namespace Slots.Common.Network
{
    /// <summary>
    /// The content types of requests to the game's servers: form data or JSON.
    /// </summary>
    public static class ContentTypeProvider
    {
        public const string UrlEncoded = "application/x-www-form-urlencoded";
        public const string Json = "application/json";
    }
}
