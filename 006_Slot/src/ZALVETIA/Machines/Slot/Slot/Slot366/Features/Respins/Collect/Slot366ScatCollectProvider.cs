/*
 * Supplies the green-respin scat model from the current spin response or, when there is none, from
 * the start-game response. If the chosen response has no GreenReSpins, a new
 * Slot366CollectScatModel is returned instead, so callers never get null from that property.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect
{
    using TelmeRia.Core.ReelNetAPI;
    using Slot366.Model.ReSpin;
    using Slot366.Model.Spin;
    using Slot366.Model.StartGame;

    public class Slot366ScatCollectProvider : ISlot366ScatCollectProvider
    {
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;

        public Slot366ScatCollectProvider(IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,
                                          IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }
        public Slot366CollectScatModel GetScats() => _spinResponseProvider.Current != null
            ? _spinResponseProvider.Current.GreenReSpins ?? new Slot366CollectScatModel()
            : _startGameResponseProvider.Current.GreenReSpins ?? new Slot366CollectScatModel();
    }
}
