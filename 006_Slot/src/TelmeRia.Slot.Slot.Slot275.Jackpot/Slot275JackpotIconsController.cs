/*
 * Loops the animations of the jackpot icons on the stopped reels. StartAnimations finds the icons
 * in the current response and builds one animation-start action per icon. It groups these into a
 * parallel set, wraps it in Repeat with count 0 and runs it on the frame pulse under a new
 * cancellation source. StopAnimations stops all reel animations and cancels that source.
 */
using System.Collections.Generic;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot275.Config;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    internal class Slot275JackpotIconsController : ISlot275JackpotIconsController
    {
        private readonly IFramePulse _pulse;
        private readonly IReelEngine _engine;
        private readonly Slot275IconsConfig _config;
        private readonly IResponseProvider<SpinResponse> _response;
        private CancellationTokenSource _token;

        public Slot275JackpotIconsController(IReelEngine engine, IResponseProvider<SpinResponse> response, Slot275IconsConfig config, IFramePulse pulse)
        {
            _pulse = pulse;
            _engine = engine;
            _config = config;
            _response = response;
        }

        public void StartAnimations()
        {
            var indices = _response.Current.FindIcons(_config.AllJackpotIcons);
            // With no jackpot icons nothing runs and the stored source is left unchanged.
            if (indices.IsNullOrEmpty())
                return;

            var actions = new List<AbstractIntervalAction>();

            foreach (var index in indices)
            {
                // The entity is captured now, so every repeat animates the same stopped entity.
                var entity = _engine.GetStopedEntity(index.Reel, index.Line);
                var action = new FuncIntervalAction(() => _engine.StartAnimation(entity), true);
                actions.Add(action);
            }

            var repeat = new Repeat(new ParallelInterval(actions), 0);
            // The field is replaced on each call, and StopAnimations cancels only the source from
            // the latest call.
            _token = new CancellationTokenSource();
            // Not awaited; the method returns while the loop keeps running on the pulse.
            _pulse.StartActionAsync(repeat, _token.Token);
        }

        public void StopAnimations()
        {
            _engine.StopAllAnimations();
            // Null-conditional, so a stop before any start only stops the reel animations.
            _token?.Cancel();
        }
    }
}
