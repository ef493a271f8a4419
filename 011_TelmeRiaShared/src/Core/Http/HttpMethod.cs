namespace Core.Http
{
    /// <summary>
    /// The HTTP method of a request (an RPC address of the game's server APIs, a plain HTTP request).
    /// </summary>
    public enum HttpMethod
    {
        Get,
        Post,
        Put,
        Delete,
        Patch,

        // The name the older APIs give PUT
        eHttpPut = Put
    }
}
