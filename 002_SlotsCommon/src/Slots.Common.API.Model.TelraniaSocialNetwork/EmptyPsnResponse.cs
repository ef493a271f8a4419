namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// The answer of the social network server's calls that return no data (confirm, decline, request, remove friend).
    /// </summary>
    public class EmptyPsnResponse
    {
    }
}
