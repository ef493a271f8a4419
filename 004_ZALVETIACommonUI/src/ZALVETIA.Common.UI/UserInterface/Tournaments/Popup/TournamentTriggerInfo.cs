/*
 * Stores one trigger's name, score and description; a score of 0 is raised to 1 when the object is
 * built, and other values, including negatives, pass through unchanged.
 */
namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    public class TournamentTriggerInfo
    {
        public string TriggerName { get; set; }

        public long Score { get; set; }

        public string Description { get; set; }

        public TournamentTriggerInfo(string name, long score, string description)
        {
            TriggerName = name;

            // Only the constructor applies this floor, so the public setter can still store 0
            // later.
            if (score == 0)
            {
                score = 1;
            }

            Score = score;
            Description = description;
        }
    }
}
