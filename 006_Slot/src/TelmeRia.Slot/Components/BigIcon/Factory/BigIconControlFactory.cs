using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using TelmeRia.Slot.Components.BigIcon.Control;

namespace TelmeRia.Slot.Components.BigIcon.Factory
{
    /// <summary>
    /// The machine's big icon: the icon's prefab for its size (<see cref="BigIconUiControl"/>), put at its top-left cell
    /// of the reels (the reels config's symbol size). A machine that has its own factory registers it after BigIconModule.
    /// </summary>
    public class BigIconControlFactory : IBigIconControlFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelsConfig _reelsConfig;

        public BigIconControlFactory(ISlotUiControlFactory controlFactory, IReelsConfig reelsConfig)
        {
            _controlFactory = controlFactory;
            _reelsConfig = reelsConfig;
        }

        public async Task<IBigIconUiControl> CreateAsync(BigIconDto data, CancellationToken token)
        {
            var control = await _controlFactory.CreateAndInitializeAsync<BigIconUiControl>(token, data.Id, data.Size.Height, data.Size.Width);
            var symbolSize = _reelsConfig.SymbolSize;
            control.Node.TransformModel.Position = new Vector2D(symbolSize.X * data.Position.X, symbolSize.Y * data.Position.Y);
            return control;
        }
    }
}
