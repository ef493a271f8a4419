/*
 * Builds Slot167BigIconControl instances for one engine. It creates each control from the icon's
 * id and size, places it on the reel grid, and picks its play animation from the current spin
 * response.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components.BigIcon.Control;
using TelmeRia.Slot.Components.BigIcon.Factory;
using Monosyne;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot167.BigIcon
{
    public class Slot167BigIconControlFactory : IBigIconControlFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly int _engineIndex;

        public Slot167BigIconControlFactory(
            ISlotUiControlFactory controlFactory,
            IResponseProvider<SpinResponse> responseProvider,
            IMultiReelsConfigs reelsConfigs,
            int engineIndex)
        {
            _controlFactory = controlFactory;
            _responseProvider = responseProvider;
            _reelsConfigs = reelsConfigs;
            _engineIndex = engineIndex;
        }

        public async Task<IBigIconUiControl> CreateAsync(
            TelmeRia.Slot.Components.BigIcon.BigIconDto data,
            CancellationToken token)
        {
            var control = await _controlFactory
                .CreateAndInitializeAsync<Slot167BigIconControl>(
                    token,
                    data.Id,
                    data.Size.Height,
                    data.Size.Width);

            // The position is the grid cell scaled by that engine's symbol size. A symbol size of
            // (200, 150) and a position of (2, 1) give (400, 150).
            var symbolSize = _reelsConfigs.ReelsConfigs[_engineIndex].SymbolSize;
            // Flattens every reel of the current view and checks whether any cell holds the value
            // 2.
            var anyJack = _responseProvider.Current.ViewReels.SelectMany(i => i)
                .Any(i => i == 2);
            control.Node.TransformModel.Position = new Vector2D(
                symbolSize.X * data.Position.X,
                symbolSize.Y * data.Position.Y);

            // If that value appears anywhere, the control plays "play2"; otherwise it plays
            // "play1".
            control.SetPlayAnimationNumber(anyJack ? 2 : 1);
            return control;
        }
    }
}
