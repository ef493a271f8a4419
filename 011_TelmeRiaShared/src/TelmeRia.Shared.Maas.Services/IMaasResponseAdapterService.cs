/*
 * Adapts start-game and spin responses from any source type TFrom and exposes the latest adapted
 * results through read-only properties.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Maas.Services
{
    public interface IMaasResponseAdapterService
    {
        /// <summary>
        /// Fully qualified to tell this StartGameResponse apart from the unqualified one on the
        /// next line.
        /// </summary>
        Slots.Common.API.Model.Machine.StartGameResponse LastAdaptedStartGameDto { get; }
        StartGameResponse LastAdaptedStartGame { get; }

        SpinResponse LastAdaptedSpin { get; }

        void AdaptStartGame<TFrom>(TFrom response);

        void AdaptSpin<TFrom>(TFrom response);
    }
}
