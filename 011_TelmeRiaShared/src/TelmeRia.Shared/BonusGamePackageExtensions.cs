using Slots.Common.Machines;

namespace TelmeRia.Shared
{
    /// <summary>The content packages of a bonus (mini) game: its own (game{id}) and its common one (game{id}_common).</summary>
    public static class BonusGamePackageExtensions
    {
        private const string GamePattern = "game{0}";
        private const string GameCommonPattern = "game{0}_common";

        public static string GetPackageName(this IBonusGame bonusGame)
        {
            return string.Format(GamePattern, bonusGame.SubGameId);
        }

        public static string GetGameCommonPacakgeName(this IBonusGame bonusGame)
        {
            return string.Format(GameCommonPattern, bonusGame.SubGameId);
        }
    }
}
