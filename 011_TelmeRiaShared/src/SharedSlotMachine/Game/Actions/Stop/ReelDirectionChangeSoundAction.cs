/*
 * Plays a sound once, at the next reel direction change after the action runs. Running subscribes
 * a handler to the engine's ReelDirectionChange event, and the handler removes itself before
 * playing.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class ReelDirectionChangeSoundAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly SoundPlayerNode _sound;

        internal ReelDirectionChangeSoundAction(IReelEngine engine, SoundPlayerNode sound)
        {
            _engine = engine;
            _sound = sound;
        }

        protected override AbstractIntervalAction Build()
        {
            Action<int> OnReelDirectionChange = null;
            // The delegate is declared null first so the lambda can refer to itself when
            // unsubscribing. The reel argument is ignored, so a direction change on any reel
            // triggers it.
            OnReelDirectionChange = OnReelDirectionChange = (reel) =>
            {
                _engine.ReelDirectionChange -= OnReelDirectionChange;
                _sound?.Play();
            };
            return new FuncIntervalAction(() =>
            {
                _engine.ReelDirectionChange += OnReelDirectionChange;
            }, true);
        }
    }
}
