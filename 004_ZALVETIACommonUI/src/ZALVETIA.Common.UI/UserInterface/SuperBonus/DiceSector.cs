using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// The dice of a super bonus wheel sector and its states: shown after a small or a big delay, and hidden.
    /// </summary>
    public class DiceSector
    {
        public DiceSector(ControlNode dice, string smallDelayState, string hideState, string bigDelayState)
        {
            Dice = dice;
            SmallDelayState = smallDelayState;
            HideState = hideState;
            BigDelayState = bigDelayState;
        }

        public ControlNode Dice { get; }
        public string SmallDelayState { get; }
        public string HideState { get; }
        public string BigDelayState { get; }
    }
}
