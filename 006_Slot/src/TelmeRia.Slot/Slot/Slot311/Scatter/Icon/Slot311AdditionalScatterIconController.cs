/*
 * Plays the reveal of an additional-scatter icon. It finds the dynamic icon that the current spin
 * response reports at the feature's cell, shows its value on the trigger icon as "+value" and
 * plays "anim". It then swaps the cell to a mapped icon and waits a configured delay. A cell with
 * no matching dynamic icon gets no sound, text, animation or delay.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using Monosyne;
using Slots.Common.API.Model.Machine;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    public class Slot311AdditionalScatterIconController : ISlot290FeatureController
    {
        private readonly Slot311ScatterIconsConfig _scatterIconsConfig;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISubstituteLogic _substituteLogic;
        private readonly IReelEngine _reelEngine;

        public string Type => "AdditionalScatter";

        public Slot311AdditionalScatterIconController(
            Slot311ScatterIconsConfig scatterIconsConfig,
            IResponseProvider<SpinResponse> responseProvider,
            ISubstituteLogic substituteLogic,
            IReelEngine reelEngine,
            ISlot290SoundPlayer soundPlayer)
        {
            _scatterIconsConfig = scatterIconsConfig;
            _responseProvider = responseProvider;
            _substituteLogic = substituteLogic;
            _reelEngine = reelEngine;
            _soundPlayer = soundPlayer;
        }

        public async Task ProcessAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            // Turns column X and row Y into a row-major cell index: with 5 reels, X=2 and Y=1 give
            // 1*5+2 = 7, which must match the position field of the response's dynamic icons.
            var position = data.IconPosition.Y * _reelEngine.ReelConfig.ReelCount + data.IconPosition.X;
            var dynamicIcon = _responseProvider.Current.GetDynamicIcons().FirstOrDefault(d => d.position == position);
            if (dynamicIcon != null)
            {
                _soundPlayer.PlaySound();
                // The trigger icon's "fs_txt" node is rewritten before the animation starts, so
                // the value is already set while it plays.
                _reelEngine.IconModel.Icon(data.TriggerIconId, true).FindById<BitmapTextNode>("fs_txt").TextRenderer.Text = $"+{dynamicIcon.value}";
                await _reelEngine.StartAnimationAsync(new IconIndex(data.IconPosition.X, data.IconPosition.Y, data.TriggerIconId, true), "anim");
                // dynamicIcon.value is the key into AdditionamScattersSubstituteMappings, and the
                // replacement is applied only after the animation has been awaited.
                _substituteLogic.SubstituteIcon(data.IconPosition.X, data.IconPosition.Y,
                    _scatterIconsConfig.AdditionamScattersSubstituteMappings[dynamicIcon.value]);
                // The token is passed only to this pause between icons and not to the animation.
                await GameTimer.Wait(_scatterIconsConfig.IconsAnimationSequenceDelay, null, token);
            }
        }

        public void Process(Slot290IconFeatureDto data)
        {
            
        }
    }
}
