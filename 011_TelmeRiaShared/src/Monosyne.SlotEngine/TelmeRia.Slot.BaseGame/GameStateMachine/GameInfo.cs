/*
 * Carries the game sub-type id given at construction, which can also be set later.
 */
namespace TelmeRia.Slot.ReplaceWithCommonClasses
{
    public class GameInfo
    {
        public GameInfo(int gameSubTypeId)
        {
            this.gameSubTypeId = gameSubTypeId;
        }
        public int gameSubTypeId { get; set; }
    }
}
