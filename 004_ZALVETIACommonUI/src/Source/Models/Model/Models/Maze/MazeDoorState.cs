/*
 * States of a maze door: closed, empty, or holding coins, a reward, a multiplier or the next room.
 */
namespace ZALVETIA.Common.UI.Model.Maze
{
    public enum MazeDoorState
    {
        Closed,
        Empty,
        Coins,
        Reward,
        Multiplier,
        NextRoom
    }
}
