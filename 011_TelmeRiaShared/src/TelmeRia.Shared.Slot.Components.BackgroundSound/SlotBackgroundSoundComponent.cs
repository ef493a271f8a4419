/*
 * Starts the current stage's background music once base async initialization completes, and stops
 * it on Dispose before base disposal. The stage is read again at each point, so the stop goes to
 * whichever stage is current at disposal time.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Components.BackgroundSound
{
    using TelmeRia.Slot.Common.Infra;
    using System.Threading.Tasks;
    using Slots.Common;
    using Slots.Common.Scene;
    using Slots.Common.StagesBase;
    using Slots.Common.Utils;
    using TelmeRia.Core.ReelNetAPI;

    public class SlotBackgroundSoundComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;

        public SlotBackgroundSoundComponent(IStageHolder stageHolder)
        {
            _stageHolder = stageHolder;
        }

        public override async Task InitializeAsync(System.Threading.CancellationToken token)
        {
            await base.InitializeAsync(token);

            // This runs only after the awaited base initialization has finished.
            _stageHolder.CurrentStage.BackgroundSound.PlayMusic();
        }
       
        public override void Dispose()
        {
            _stageHolder.CurrentStage.BackgroundSound.StopMusic();

            base.Dispose();
        }
    }
}
