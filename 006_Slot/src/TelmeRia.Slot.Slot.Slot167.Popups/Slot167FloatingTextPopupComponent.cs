/*
 * On a scatter response, plays the "totalFreespins_mc" popup with a counter that climbs from 1 to
 * the number of free spins won, along with a counter sound. Run holds the awaiter for the whole
 * sequence. ShowPopupAsync shows the popup, waits, counts on the frame pulse, waits again, and
 * returns the popup to "default". GetFreeSpinsCount derives the target number from the current and
 * previous responses.
 */
namespace TelmeRia.Slot.Slot.Slot167.Popups {
    using TelmeRia.Core;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Components;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Scene;

    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;

    using Slots.Common;
    using Slots.Common.Utils;
    using Slots.Common.Utils.Machines;

    using System.Threading.Tasks;


    class Slot167FloatingTextPopupComponent
        : Slot167BaseFreeSpinsPopupComponent,
          IRunnerComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFramePulse _framePulse;
        private const int FsCountStartValue = 1;
        private ActionLauncher _actionLauncher;
        private BitmapTextNode _spinCountText;
        private SoundPlayerNode _countSound;

        protected override string PopupSceneObjectName => "totalFreespins_mc";


        public Slot167FloatingTextPopupComponent
            (
             IResponseProvider<SpinResponse> responseProvider,
             IFramePulse framePulse,
             ISlotSceneProvider slotSceneProvider
            )
            : base(slotSceneProvider)
        {
            _responseProvider = responseProvider;
            _framePulse = framePulse;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The launcher runs interval actions on the frame pulse, so Initialize must run before
            // Run.
            _actionLauncher = new ActionLauncher(_framePulse);
            _spinCountText = SlotSceneProvider.SlotScene.BfSearch<BitmapTextNode>("freespin_text");
            _countSound = SlotSceneProvider.SoundScene.BfSearch<ControlNode>("feature_counter_sound").GetSound();
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            if (_responseProvider.Current.IsScatter) {
                awaiter.AddRef();
                await ShowPopupAsync();
                awaiter.Release();
            }
        }

        protected override async Task ShowPopupAsync()
        {
            var sequence = new InterpolateIntervalAction<int>()
                .WithParameters(1300, FsCountStartValue, GetFreeSpinsCount(), MathHelper.LinearInterpolation);
            // Each interpolated value is written to the text node as it changes.
            sequence.ValueChange += x => {
                _spinCountText.TextRenderer.Text = x.ToString();
            };
            // Resets the text to the start value before the popup appears.
            _spinCountText.TextRenderer.Text = FsCountStartValue.ToString();
            PopupSceneObject.PostStateMachineEvent("show");
            // Waits 1 s, starts the sound, counts for 1300 ms, waits 1 s, then awaits the return
            // to "default".
            await Task.Delay(1000);
            _countSound.Play();
            await _actionLauncher.StartActionAsync(sequence);
            await Task.Delay(1000);
            await PopupSceneObject.PostStateMachineEventAsync("default");
        }

        private int GetFreeSpinsCount()
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;
            int fsCount = 0;
            // A missing previous response counts as zero free spins.
            int previousCount = previous?.FreeSpins.Count ?? 0;
            int diff = current.FreeSpins.Count - previousCount;
            // Only an increase of more than one counts. For example, previous 2 and current 12
            // give diff 10, or 11 if TotalFreeSpins is above 12. An increase of 0 or 1 returns 0.
            if (diff > 1) {
                fsCount = current.TotalFreeSpins > current.FreeSpins.Count ? diff + 1 : diff;
            }

            return fsCount;
        }
    }
}
