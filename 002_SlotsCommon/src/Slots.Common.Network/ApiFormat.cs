namespace Slots.Common.Network
{
    /// <summary>
    /// The content types the server APIs send their request data in.
    /// </summary>
    public static class ApiFormat
    {
        public const string FormUrlEncodedX = "application/x-www-form-urlencoded";
    }
}
