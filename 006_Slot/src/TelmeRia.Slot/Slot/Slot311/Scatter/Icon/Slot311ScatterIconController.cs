/*
 * Handles slot 311's plain scatter icons, the ones whose type is Slot311ScatterIconTypes.Scatter.
 * ProcessAsync plays a revealed icon step by step: sound, the reel animation on the icon's cell,
 * the substitution, then a delay from the config. A caller awaiting each icon in turn therefore
 * gets them one after another. Process does only the substitution, with no sound, animation or
 * wait.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>
    /// A scatter icon of slot 311 revealed: its sound and animation play, then the icon that its config maps it to
    /// stands in its place (as the additional scatter's controller does).
    /// </summary>
    public class Slot311ScatterIconController : ISlot290FeatureController
    {
        private readonly Slot311ScatterIconsConfig _scatterIconsConfig;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly ISubstituteLogic _substituteLogic;
        private readonly IReelEngine _reelEngine;

        public string Type => Slot311ScatterIconTypes.Scatter;

        public Slot311ScatterIconController(
            Slot311ScatterIconsConfig scatterIconsConfig,
            ISubstituteLogic substituteLogic,
            IReelEngine reelEngine,
            ISlot290SoundPlayer soundPlayer)
        {
            _scatterIconsConfig = scatterIconsConfig;
            _substituteLogic = substituteLogic;
            _reelEngine = reelEngine;
            _soundPlayer = soundPlayer;
        }

        public async Task ProcessAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            _soundPlayer.PlaySound();
            // Awaited, so the substitute replaces the icon only after its animation ends. The icon
            // index is built from the cell's X and Y and the trigger icon id.
            await _reelEngine.StartAnimationAsync(new IconIndex(data.IconPosition.X, data.IconPosition.Y, data.TriggerIconId, true), "anim");
            Process(data);
            // Waits the configured delay before returning; cancelling the token ends the wait
            // early.
            await GameTimer.Wait(_scatterIconsConfig.IconsAnimationSequenceDelay, null, token);
        }

        public void Process(Slot290IconFeatureDto data)
        {
            // When the trigger icon id has no mapping, nothing is substituted and the revealed
            // icon stays.
            if (_scatterIconsConfig.IconSubstituteMappings.TryGetValue(data.TriggerIconId, out var substitute))
            {
                _substituteLogic.SubstituteIcon(data.IconPosition.X, data.IconPosition.Y, substitute);
            }
        }
    }
}
