/*
 * Quests indicator constants: a count limit, two durations in milliseconds, and five state name
 * strings.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
    public static class QuestsIndicatorConstants
    {
        /// <summary>
        /// As const values these are compiled into callers, so changing one means rebuilding those
        /// callers.
        /// </summary>
        public const int MaxQuestIndicatorCount = 4;
        /// <summary>
        /// 4000 ms is 4 seconds, and the 7000 ms below is 7 seconds.
        /// </summary>
        public const int ToasterOpenMilliseconds = 4000;
        public const int ShowClaimableDailyQuestLobbyIndicatorMilliseconds = 7000;

        public const string ToasterIntroState = "toasterIntro";
        public const string ToasterOutroState = "toasterOutro";
        public const string ToasterCtaOldState = "goQuestsBtn";
        public const string ToasterCtaNewOneBtnState = "oneBtn";
        public const string ToasterCtaNewTwoBtnState = "twoBtn";
    }
}
