namespace TelmeRia.Shared.Maas.Model
{
    // A Maas spin answer: where the next request goes and the user's balance after it.
    public interface IBaseMaasResponse : IRouteResponse, IUserBalanceResponse
    {
    }

    // A Maas start-game answer: the route of the first request and the user's balance (a route and balance response, as
    // the start's common decorators, SetNextRoute and UpdateSessionData, read it).
    public interface IStartGameRoutResponse : IRouteResponse, IUserBalanceResponse
    {
        string NextRoute { get; }
    }
}
