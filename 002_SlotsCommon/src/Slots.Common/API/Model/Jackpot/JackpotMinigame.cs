/*
 * Describes a minigame as named, versioned steps. Each step holds numbered options carrying a
 * type, label, colour code and value, plus a nullable prize, so an option may have no prize at
 * all.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotMinigame
    {
        public string mini_game_name;
        public string version;
        public JackpotMinigameStep[] steps;
    }

    public class JackpotMinigameStep
    {
        public int step_number;
        public JackpotMinigameOption[] options;
    }

    public class JackpotMinigameOption
    {
        public long option_id;
        public int option_number;
        public string type;
        public string label;
        public string color_code;
        public double value;
        public double? prize;
    }
}
