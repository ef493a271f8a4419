/*
 * Holds fixed application values: game type, name, fade amount and default game id.
 */
namespace Slots.Common.Constants
{
    public class ApplicationConstants
    {
        public const string GAME_TYPE = "8";
        public const string NAME = "Wild Luck Casino";
        public const float FADE = 0.85f;

        public const int DEFAULT_GAME_ID = 15;
    }
}
