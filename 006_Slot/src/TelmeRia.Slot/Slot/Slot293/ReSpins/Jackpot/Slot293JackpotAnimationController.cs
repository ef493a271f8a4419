using TelmeRia.Slot.Slot.Slot253.Respin;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    public class Slot293JackpotAnimationController
    {
        /// <summary>
        /// Fixed count of line frames hidden by ResetAnimations, independent of the slot params.
        /// </summary>
        private const int LineCount = 3;
        /// <summary>
        /// Levels equal the filled line count minus one, so level 2 is reached with three filled
        /// lines.
        /// </summary>
        private const int GrandJackpotId = 2;
        
        private const int JackpotAnimationDelay = 3000;
        private const int GrandJackpotAnimationDelay = 1400;

        private readonly IFramePulse _pulse;
        private readonly IRespinLightsController _lights;
        private readonly IJackpotFrameController _frameController;
        private readonly Slot293ReadyJackpotProvider _readyJackpot;

        public Slot293JackpotAnimationController(IJackpotFrameController frameController,
            Slot293ReadyJackpotProvider readyJackpot, IRespinLightsController lights, IFramePulse pulse)
        {
            _frameController = frameController;
            _readyJackpot = readyJackpot;
            _lights = lights;
            _pulse = pulse;
        }

        public async Task UpdateJackpotAnimationsAsync(bool isRestore, CancellationToken token)
        {
            _lights.ShowLights();
            var info = _readyJackpot.GetReadyJackpots();

           
            // A level of -1 means no line is filled, so only the lights are updated.
            if (info.JackpotId < 0) return;
            if (isRestore)
            {
                await AnimateSingleJackpotAsync(info, true, token);
            }
            else
            {
                var previousInfo = _readyJackpot.GetReadyJackpots(false);
                // Only a rise in level animates. For example, previous 0 and current 2 play level
                // 1 and then level 2. A previous level of -1 starts the loop at level 0.
                if (info.JackpotId <= previousInfo.JackpotId) return;

                for (var level = previousInfo.JackpotId + 1; level <= info.JackpotId; level++)
                {
                    // Each step shows only the first level+1 filled lines, so one more line frame
                    // appears per level.
                    var ids = info.LinesIds.Take(level +1).ToList();
                    var tmpInfo = new Slot293ReadyJackpotsInfo(level, ids, true);
                    await AnimateSingleJackpotAsync(tmpInfo, false, token);
                }
            }
        }

        private async Task AnimateSingleJackpotAsync(Slot293ReadyJackpotsInfo info, bool isRestore, CancellationToken token)
        {
            // On restore nothing counts as new, so every frame goes straight to its loop state.
            var isNew = !isRestore && info.IsNew;

            if (info.JackpotId == GrandJackpotId)
            {
                // Clears the lights and line frames 0 to 2 before the single grand frame is shown.
                ResetAnimations();
                await _frameController.LoadFramesAsync(0, GrandJackpotId, token);
                _frameController.Show(0, GrandJackpotId, false);
                await GameTimer.Wait(GrandJackpotAnimationDelay, _pulse, token);
            }
            else
            {
                foreach (var linesId in info.LinesIds)
                {
                    await _frameController.LoadFramesAsync(linesId, info.JackpotId, token);
                    _frameController.Show(linesId, info.JackpotId, isNew);
                    // Only the first line shown in a call gets the new (text) state; the rest go
                    // straight to loop.
                    isNew = false;
                }

                await GameTimer.Wait(JackpotAnimationDelay, _pulse, token);
            }
        }

        public void ResetAnimations()
        {
            _lights.HideLights();
            for (var i = 0; i < LineCount; i++)
            {
                _frameController.Hide(i);
            }
        }

        public void Unload()
        {
            _frameController.Unload();
        }
    }
}
