namespace Slots.Common.Helpers.Json
{
    /// <summary>
    /// Media types of request bodies.
    /// </summary>
    public static class JsonProvider
    {
        public const string CONTENT_TYPE_FORM = "application/x-www-form-urlencoded";
        public const string CONTENT_TYPE_JSON = "application/json";
    }
}
