namespace TelmeRia.Shared.Maas.Model
{
    // A Maas spin answer: where the next request goes and the user's balance after it.
    public interface IBaseMaasResponse : IRouteResponse, IUserBalanceResponse
    {
    }

    // A Maas start-game answer: the route of the first request.
    public interface IStartGameRoutResponse
    {
        string NextRoute { get; }
    }
}
