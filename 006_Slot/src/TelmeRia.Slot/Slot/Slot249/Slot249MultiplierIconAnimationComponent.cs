using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot249
{
    /// <summary>
    /// Plays the win animation of the multiplier icons that a winning spin of slot 249 stopped on, before the total win
    /// is counted (the builder runs it before TotalWinAnimationComponentNew). The multiplier icons are those above 128,
    /// which land on the fifth reel (the module's "ScaleAbove128" landing icons); their animation's name, "win", is a
    /// guess.
    /// </summary>
    internal class Slot249MultiplierIconAnimationComponent : SlotComponent, IRunnerComponent
    {
        private const int MultiplierIconsAbove = 128;
        private const string WinAnimation = "win";

        public async void Run(Awaiter<bool> awaiter)
        {
            var response = CurrentResponse;
            if (response == null || response.WinAmount <= 0)
                return;

            var reelEngine = MachineEnvironment.ReelEngine;
            var animations = new List<Task>();
            for (int reel = 0; reel < response.ViewReels.Count; reel++)
            {
                for (int line = 0; line < response.ViewReels[reel].Count; line++)
                {
                    if (response.ViewReels[reel][line] <= MultiplierIconsAbove)
                        continue;

                    var entity = reelEngine.GetForceStopedEntity(reel, line);
                    if (entity != null)
                        animations.Add(reelEngine.StartAnimationAsync(entity, WinAnimation, CancellationToken.None));
                }
            }

            if (animations.Count == 0)
                return;

            awaiter.AddRef();
            await Task.WhenAll(animations);
            awaiter.Release();
        }
    }
}
