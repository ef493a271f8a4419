/*
 * Plays a stop sound on every reel direction change until the whole slot stops. Running subscribes
 * one handler to ReelDirectionChange and another to SlotsStoped; the SlotsStoped handler removes
 * both.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class ReelStopSoundAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly SoundPlayerNode _sounds;

        internal ReelStopSoundAction(IReelEngine engine, SoundPlayerNode sound)
        {
            _engine = engine;
            _sounds = sound;
        }

        protected override AbstractIntervalAction Build()
        {
            var onReelStop = new Action<int>(reel =>
            {
                // Stop followed by Play restarts the sound on each direction change.
                _sounds?.Stop();
                _sounds?.Play();
            });
            Action onSlotStop = null;
            // Declared null first so the lambda can unsubscribe itself. Without these removals,
            // the handlers would stay attached to the engine after the slot stops.
            onSlotStop = () =>
            {
                _engine.ReelDirectionChange -= onReelStop;
                _engine.SlotsStoped -= onSlotStop;
            };

            return new FuncIntervalAction(() =>
            {
                _engine.ReelDirectionChange += onReelStop;
                _engine.SlotsStoped += onSlotStop;

            }, true);
        }
    }
}
