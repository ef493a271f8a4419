/*
 * Stops the first reel in the re-spins trigger spin and, when the nudging data asks for it, nudges
 * that reel after a character animation. DoWorkAsync switches the footer to its busy-stop state
 * and runs the built action on the frame pulse. The action adds the reel stop sound, one
 * single-reel stop sequence for reel 0 and a fading stop sound. GetSingleReelAction fills in the
 * single-reel sequence when the builder invokes the callback.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.Config.Character;
using TelmeRia.Slot.Slot.Slot290.Config.Nudging;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Nudging;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290ReSpinsTriggerStopWorker : IWorker
    {
        /// <summary>
        /// Only this reel is stopped here, and its nudging data is read by this index.
        /// </summary>
        private const int ReelIndex = 0;

        private readonly IFramePulse _framePulse;
        
        private readonly Slot290CharacterController _characterController;
        private readonly Slot290CharacterConfig _characterConfig;
        private readonly Slot290NudgingDataProvider _nudgingDataProvider;
        private readonly Slot290NudgingConfig _nudgingConfig;
        private readonly ISpinStopFooter _footer;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot290ReSpinsTriggerStopWorker(
            Slot290CharacterController characterController, Slot290CharacterConfig characterConfig,
            Slot290NudgingDataProvider nudgingDataProvider, Slot290NudgingConfig nudgingConfig,
            ISpinStopFooter footer, IReelEngine reelEngine, IReelSoundModel soundModel,
            IResponseProvider<SpinResponse> responseProvider,
            IFramePulse framePulse)
        {
            _characterController = characterController;
            _characterConfig = characterConfig;
            _nudgingDataProvider = nudgingDataProvider;
            _nudgingConfig = nudgingConfig;
            _footer = footer;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The footer switches before the action starts, so it already shows busy-stop while
            // the reel stops.
            _footer.ToBusyStop();
            return _framePulse.StartActionSafeAsync(GetAction(token), token);
        }

        private AbstractIntervalAction GetAction(CancellationToken token)
        {
            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Unlockable)
                .AddReelStopSound()
                .AddSingleReelStopAction(
                    ReelIndex,
                    (rb, i) =>
                    {
                        GetSingleReelAction(rb, i, token);
                    },
                    BuildType.Unlockable)
                .AddFadeSlotStopSound()
                .Build();
        }
        
        private void GetSingleReelAction(SingleReelStopActionBuilder rb, int index, CancellationToken token)
        {
            // The cast throws InvalidCastException if the engine's icon enumerator does not
            // support dynamic nudging.
            var controller = (IDynamicNudgingIconEnumerator) _reelEngine.IconEnumerator;
            var nudgingData = _nudgingDataProvider.GetReelNudgingData(ReelIndex);
            // The variation is picked once per build, so its state and delay stay fixed for the
            // whole sequence.
            var characterData = GetCharacterNudgingVariation(nudgingData);
            
            // The sequence stops the reel on the response column, waits, applies the fixed nudging
            // delay, plays the character animation and the character delay, nudges, then clears
            // the nudged win indexes. The three conditional steps run only for a non-zero offset.
            // The character delay is added unconditionally, so a zero offset still waits for it.
            rb.AddReelStop(_responseProvider.Current.ViewReels[index])
                .AddWaitReelStop()
                .AddDelay(_nudgingConfig.NudgingDelay)
                .AddCustomIf(
                    new FuncIntervalAction(
                        () =>
                        {
                            _characterController.ProcessCharacter(characterData.State);
                        }), 
                    () => nudgingData.Offset != 0)
                .AddDelay(characterData.Delay)
                .AddReelNudgingIf(
                    index,
                    nudgingData.Offset,
                    nudgingData.WinTape,
                    nudgingData.Velocity,
                    () => nudgingData.Offset != 0,
                    token)
                .AddCustomIf(
                    new FuncIntervalAction(controller.ClearNudgedWinIndexes),
                    () => nudgingData.Offset != 0);
        }

        /// <summary>
        /// A negative vertical velocity picks a random entry from the up list; zero or positive
        /// picks one from the down list.
        /// </summary>
        private Slot290CharacterNudgingVariation GetCharacterNudgingVariation(Slot290NudgingData nudgingData)
        {
            if (nudgingData.Velocity.Y < 0)
            {
                return _characterConfig.NudgingUpStateDelay.RandomElement();
            }
            
            return _characterConfig.NudgingDownStateDelay.RandomElement();
        }
    }
}
