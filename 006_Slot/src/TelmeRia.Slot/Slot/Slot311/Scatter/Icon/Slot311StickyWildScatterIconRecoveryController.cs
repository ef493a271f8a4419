using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using Slots.Common.Machines.Resources;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>
    /// A sticky wild that stood on the reels when the game stopped (the recovery's icon): it is put back over its cell
    /// as a wild, with no sound or win.
    /// </summary>
    public class Slot311StickyWildScatterIconRecoveryController : ISlot290FeatureController
    {
        private readonly IReelEngine _reelEngine;
        private readonly Slot290IconHolder<Slot311StickyWildControl> _holder;
        private readonly ISlotUiControlFactory _controlFactory;

        public string Type => Slot311ScatterIconTypes.StickyWildScatterRecovery;

        public Slot311StickyWildScatterIconRecoveryController(IReelEngine reelEngine,
            Slot290IconHolder<Slot311StickyWildControl> holder, ISlotUiControlFactory controlFactory)
        {
            _reelEngine = reelEngine;
            _holder = holder;
            _controlFactory = controlFactory;
        }

        public Task ProcessAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            Process(data);
            return Task.CompletedTask;
        }

        public void Process(Slot290IconFeatureDto data)
        {
            if (_holder.Exist(data.IconPosition))
            {
                return;
            }

            var wild = _controlFactory.CreateAndInitialize<Slot311StickyWildControl>();
            Slot311StickyWilds.Place(_reelEngine, _holder, data.IconPosition, wild);
            wild.SetWild();
        }
    }

    internal static class Slot311StickyWilds
    {
        /// <summary>Puts a sticky wild over the cell of the reels at the position (one symbol a cell, as 290's sticky icons).</summary>
        public static void Place(IReelEngine reelEngine, Slot290IconHolder<Slot311StickyWildControl> holder, Point position, Slot311StickyWildControl wild)
        {
            var symbolSize = reelEngine.ReelConfig.SymbolSize;
            wild.TransformModel.Position = new Vector2D(symbolSize.X * position.X, symbolSize.Y * position.Y);
            holder.AddIcon(position, wild);
        }
    }
}
