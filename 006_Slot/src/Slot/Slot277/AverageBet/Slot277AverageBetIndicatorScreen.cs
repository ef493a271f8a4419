/*
 * Wraps the scene nodes of the super wheel indicator: a button, the indicator node under it, and
 * an activation sound. All three are found lazily by id on first use, so the constructor looks up
 * nothing. State changes are sent to the indicator as state-machine events, and the class keeps
 * its own record of whether it last enabled or disabled it. The sound and the win animation run as
 * tasks bound to a cancellation token supplied by the caller.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot277.AverageBet
{
    public class Slot277AverageBetIndicatorScreen
    {
        #region Constants

        private const string SuperWheelButtonId = "btn_super_wheel";
        private const string SuperWheelIndicatorId = "super_wheel_indicator";

        #endregion

        #region Fields

        private readonly Lazy<ButtonNode>  _superWheelButton;
        private readonly Lazy<AbstractNode>  _superWheelIndicator;
        private readonly Lazy<SoundNode>  _indicatorActivateSound;
        private readonly IFramePulse _framePulse;
        private readonly IStageHolder _stageHolder;

        #endregion

        #region Events

        /// <summary>
        /// Forwards handlers to the button's Clicked event, so adding or removing a handler forces
        /// the button lookup.
        /// </summary>
        public event Action OnIndicatorClicked
        {
            add => _superWheelButton.Value.Clicked += value;
            remove => _superWheelButton.Value.Clicked -= value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reflects the last EnableIndicator or DisableIndicator call, not the node's own state; it
        /// is false until one of them is called.
        /// </summary>
        public bool IsIndicatorEnabled { get; private set; }

        #endregion

        #region Constructor

        public Slot277AverageBetIndicatorScreen(ISlotSceneProvider slotSceneProvider, IFramePulse framePulse, IStageHolder stageHolder)
        {
            _framePulse = framePulse;
            _stageHolder = stageHolder;

            _superWheelButton = new Lazy<ButtonNode>(() => slotSceneProvider.SlotScene.FindById<ButtonNode>(SuperWheelButtonId));
            // Searched under the button rather than the whole scene, so resolving the indicator
            // also resolves the button.
            _superWheelIndicator = new Lazy<AbstractNode>(() => _superWheelButton.Value.FindById<AbstractNode>(SuperWheelIndicatorId));
            // Takes the first SoundNode child of the wheel_activation node in the sound scene, or
            // null if that node has none.
            _indicatorActivateSound = new Lazy<SoundNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>("wheel_activation").Children.OfType<SoundNode>().FirstOrDefault());
        }

        #endregion

        #region Public Methods

        public void EnableIndicator()
        {
            _superWheelIndicator.Value.PostStateMachineEvent("enable");
            IsIndicatorEnabled = true;
        }

        public void DisableIndicator()
        {
            _superWheelIndicator.Value.PostStateMachineEvent("disable");
            IsIndicatorEnabled = false;
        }

        public Task PlayActivateSoundAsync(CancellationToken token)
        {
            // Runs the sound's play animation through the frame pulse, bound to the given token.
            return _framePulse.StartActionAsync(_indicatorActivateSound.Value.GetPlaySoundAnimation(), token);
        }

        public Task IndicatorWinAnimationAsync(CancellationToken token)
        {
            // The task returned for the win event is also wrapped with WithCancellation on the
            // same token.
            return _superWheelIndicator.Value.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        #endregion
    }
}
