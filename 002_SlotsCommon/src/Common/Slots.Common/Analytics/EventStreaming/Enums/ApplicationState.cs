/*
 * Tells whether the application is in Game or Lobby; buy-action payment events take it as a
 * parameter.
 */
namespace Slots.Common.Analytics.EventStreaming.Enums
{
    public enum ApplicationState
    {
        Game,
        Lobby,
    }
}
