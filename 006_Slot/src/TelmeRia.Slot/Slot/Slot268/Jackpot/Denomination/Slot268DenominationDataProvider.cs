using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.VellaTix.Services;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination
{
    /// <summary>
    /// 268's denomination bet (its id and its value over the lines): the denomination feature of the start game
    /// response, or of the free spin's response when it has its own, as VellaTix's provider (277's) gives them.
    /// </summary>
    public class Slot268DenominationDataProvider : VellaTixDenominationDataProvider
    {
        public Slot268DenominationDataProvider(
            IBetManagerProvider betManager,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> spinResponseProvider)
            : base(betManager, startGameResponseProvider, spinResponseProvider)
        {
        }
    }
}
