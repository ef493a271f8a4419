/*
 * Goal state of a board: its initial value, remaining points, and a multiplier.
 */
namespace Slots.Common.API.Model.BoardGame
{
    public class BoardGameGoalResponse
    {
        public long BoardId { get; set; }
        public int InitialValue { get; set; }
        public int RemainingPoints { get; set; }
        public GoalMultiplier Multiplier { get; set; }
    }

    /// <summary>
    /// Active tells whether the multiplier applies, next to its duration and its factor as a
    /// double.
    /// </summary>
    public class GoalMultiplier
    {
        public bool Active { get; set; }
        public long Duration { get; set; }
        public double Multiplier { get; set; }
    }
}
