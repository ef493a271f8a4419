// Stand-in for the maker's ApiCommunication library: where an RPC address puts the request's data
// (RpcAddress.DataInQuery reads it: the query placements go in the URL, the others in the body).
namespace ApiCommunication.Network
{
    public enum RequestPlacement
    {
        QueryString,
        Query,
        Url,
        URI,
        PostBody,
        Body,
        Content,
        Data,
        Header,
        // The user's request data, in the body
        REQ_USER = Body
    }
}
