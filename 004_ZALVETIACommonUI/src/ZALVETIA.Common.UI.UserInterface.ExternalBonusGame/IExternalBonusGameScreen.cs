using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame
{
    /// <summary>
    /// The screen of an external bonus game: a popup that closes when the game is over.
    /// </summary>
    public interface IExternalBonusGameScreen : IPopupV3<ExternalBonusGameScreenResult>
    {
    }
}
