using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Maas.Services
{
    /// <summary>
    /// Adapts the Maas slot's response models to the old responses through the slot's registered providers:
    /// the start game model to the start game dto and that to the start game response, the spin model to the spin
    /// response. The last adapted ones are kept.
    /// </summary>
    public class MaasResponseAdapterService : IMaasResponseAdapterService
    {
        private readonly IProviderFactory _providerFactory;

        public Slots.Common.API.Model.Machine.StartGameResponse LastAdaptedStartGameDto { get; private set; }
        public StartGameResponse LastAdaptedStartGame { get; private set; }

        public SpinResponse LastAdaptedSpin { get; private set; }

        public MaasResponseAdapterService(IProviderFactory providerFactory)
        {
            _providerFactory = providerFactory;
        }

        public void AdaptStartGame<TFrom>(TFrom response)
        {
            LastAdaptedStartGameDto = _providerFactory
                .GetProvider<TFrom, Slots.Common.API.Model.Machine.StartGameResponse>().ConvertObject(response);
            LastAdaptedStartGame = _providerFactory
                .GetProvider<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>().ConvertObject(LastAdaptedStartGameDto);
        }

        public void AdaptSpin<TFrom>(TFrom response)
        {
            LastAdaptedSpin = _providerFactory.GetProvider<TFrom, SpinResponse>().ConvertObject(response);
        }
    }
}
