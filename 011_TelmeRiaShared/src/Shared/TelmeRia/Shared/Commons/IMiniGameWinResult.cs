/*
 * Identifies a mini-game win by an integer Id and a Name.
 */
namespace TelmeRia.Minigame
{
    public interface IMiniGameWinResult
    {
        int Id { get; }
        string Name { get; }
    }
}
