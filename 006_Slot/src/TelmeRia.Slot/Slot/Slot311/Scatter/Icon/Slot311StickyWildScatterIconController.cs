/*
 * Handles slot 311's sticky wild scatters, the ones whose type is
 * Slot311ScatterIconTypes.StickyWildScatter. ProcessAsync plays the sound and the reel animation,
 * then substitutes the icon. If the holder has no wild at that cell, it creates one, places it
 * with Slot311StickyWilds.Place, plays its win and then sets it to wild. It waits the configured
 * delay before returning. Process does the same work at once, without sound, animation, the win or
 * the delay. Either path fills the holder type that the remove component clears when free spins
 * end.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using Monosyne;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>
    /// A sticky wild scatter of slot 311 revealed: its sound and animation play, the icon its config maps it to stands
    /// in its place, and a sticky wild (Slot311StickyWildControl) is left over its cell: it plays its win, then stays
    /// as a wild until the free spins end.
    /// </summary>
    public class Slot311StickyWildScatterIconController : ISlot290FeatureController
    {
        private readonly Slot311ScatterIconsConfig _scatterIconsConfig;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly ISubstituteLogic _substituteLogic;
        private readonly IReelEngine _reelEngine;
        /// <summary>
        /// Tracks the sticky wilds by reel position. Exist decides whether a cell already has one.
        /// </summary>
        private readonly Slot290IconHolder<Slot311StickyWildControl> _holder;
        private readonly ISlotUiControlFactory _controlFactory;

        public string Type => Slot311ScatterIconTypes.StickyWildScatter;

        public Slot311StickyWildScatterIconController(
            Slot311ScatterIconsConfig scatterIconsConfig,
            ISubstituteLogic substituteLogic,
            IReelEngine reelEngine,
            Slot290IconHolder<Slot311StickyWildControl> holder,
            ISlotUiControlFactory controlFactory,
            ISlot290SoundPlayer soundPlayer)
        {
            _scatterIconsConfig = scatterIconsConfig;
            _substituteLogic = substituteLogic;
            _reelEngine = reelEngine;
            _holder = holder;
            _controlFactory = controlFactory;
            _soundPlayer = soundPlayer;
        }

        public async Task ProcessAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            _soundPlayer.PlaySound();
            await _reelEngine.StartAnimationAsync(new IconIndex(data.IconPosition.X, data.IconPosition.Y, data.TriggerIconId, true), "anim");
            Substitute(data);
            // A second sticky wild scatter on a cell that already holds a wild only gets the
            // substitution, so no cell gets two wild controls.
            if (!_holder.Exist(data.IconPosition))
            {
                // Created asynchronously with the token, so cancelling during creation stops the
                // flow before the wild is placed.
                var wild = await _controlFactory.CreateAndInitializeAsync<Slot311StickyWildControl>(token);
                Slot311StickyWilds.Place(_reelEngine, _holder, data.IconPosition, wild);
                // The win state is awaited before the wild state is posted, so the win plays out
                // first.
                await wild.SetWinAsync(token);
                wild.SetWild();
            }

            await GameTimer.Wait(_scatterIconsConfig.IconsAnimationSequenceDelay, null, token);
        }

        /// <summary>
        /// The synchronous path uses CreateAndInitialize and posts the wild state directly,
        /// skipping the win.
        /// </summary>
        public void Process(Slot290IconFeatureDto data)
        {
            Substitute(data);
            if (!_holder.Exist(data.IconPosition))
            {
                var wild = _controlFactory.CreateAndInitialize<Slot311StickyWildControl>();
                Slot311StickyWilds.Place(_reelEngine, _holder, data.IconPosition, wild);
                wild.SetWild();
            }
        }

        /// <summary>
        /// Shared by both paths. When the trigger icon id has no mapping, the icon is left as it
        /// is, but the sticky wild is still placed.
        /// </summary>
        private void Substitute(Slot290IconFeatureDto data)
        {
            if (_scatterIconsConfig.IconSubstituteMappings.TryGetValue(data.TriggerIconId, out var substitute))
            {
                _substituteLogic.SubstituteIcon(data.IconPosition.X, data.IconPosition.Y, substitute);
            }
        }
    }
}
