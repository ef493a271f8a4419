/*
 * Switches from the single main slot to the active multi-engine slots after a scatter.
 * PrepareForFeatureSpin disables touch and arms a flag. The next OneTimeLineActionDone consumes
 * the flag, plays the scatter icon animation and sound on each active engine, then switches to
 * those engines and shows the fade mask. FreeSpins.Start resets the mask and switches back to
 * engine 0. Entering the MakeRequest state re-enables touch when the current response is a
 * scatter, so the flag and the touch area are the state these handlers share.
 */
namespace TelmeRia.Slot.Slot.Slot167.SlotSwitch {
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.MultiEngine.SlotSwitch;

    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;

    using Slots.Common;
    using Slots.Common.Utils;

    using Monosyne.Ext;

    using System.Collections.Generic;
    using Slots.Common.Utils.Machines;
    using Monosyne.Utils;
    using Monosyne.Actions;
    using TelmeRia.Core.ReelNetAPI;


    internal class Slot167ScatterSlotSwitcherComponent
        : ListenerSlotComponent,
          IListener<TelmeRia.Core.EventArgs.FreeSpins.Start>,
          IListener<Slot167Events.PrepareForFeatureSpin>,
          IListener<Slot167Events.OneTimeLineActionDone>
    {
        private const string FadeMaskObjectName = "fade_mask";
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private bool _isNextSpinFeatured;
        private ControlNode _fadeMask;
        private IMultiModeSlotSwitcher _slotSwitcher;
        private ActionLauncher _actionLauncher;


        public Slot167ScatterSlotSwitcherComponent
            (
             ITouchAreaProvider touchAreaProvider,
             IResponseProvider<SpinResponse> responseProvider,
             IGameStateMachine<SpinResponse> stateMachine
            )
        {
            _touchAreaProvider = touchAreaProvider;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
        }


        public override void Initialize()
        {
            base.Initialize();
            // Initialize builds the launcher and the switcher and finds the mask; Deinitialize
            // disposes the launcher.
            _actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);
            _slotSwitcher = CreateSlotSwitcher();
            _fadeMask = MachineEnvironment.SlotScene.BfSearch<ControlNode>(FadeMaskObjectName);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetMakeRequest().Entered += OnRequest;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entered -= OnRequest;
            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            _actionLauncher.Dispose();
            base.Deinitialize();
        }

        protected IMultiModeSlotSwitcher CreateSlotSwitcher()
        {
            // The cast requires a multi-engine environment; any other type throws
            // InvalidCastException.
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var switcher = new Slot167SlotSwitcher(environment.SlotScene, environment.MultiReelEngines);
            // Builds the slot activation controllers before the switcher is returned for use.
            switcher.Initialize();
            return switcher;
        }

        private void OnRequest()
        {
            if (_responseProvider.Current.IsScatter) {
                // Restores touch that PrepareForFeatureSpin disabled, once the next request begins
                // on a scatter response.
                _touchAreaProvider.TouchArea.Active = true;
            }
        }

        private AbstractIntervalAction GetIconsAnimation(IEnumerable<int> activeReelEngineIndexes)
        {
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var actions = new List<AbstractIntervalAction>();
            // Uses the first scatter icon id, and engine 0 for the animation, the sound and the
            // duration.
            var iconId = Slot167Constants.ScatterIconIds[0];
            var reelMappings = environment.ReelMappings;
            var engine = environment.MultiReelEngines.ReelEngines[0];
            var soundAnimDurationTime = engine.IconModel.Icon(iconId).GetAnimation("anim").DurationInMilliseconds;
            var sound = engine.IconModel.GetIconSound(iconId);
            actions.Add(new FuncIntervalAction(() => {
                sound.Play();
            }, true));
            // Each active engine's reel-mapping bounds give the X,Y of the stopped entity to
            // animate; the entity is looked up now, when the action is built.
            foreach (var index in activeReelEngineIndexes) {
                var bounds = reelMappings[index].Bounds;
                var entity = engine.GetStopedEntity((int)bounds.X, (int)bounds.Y);
                actions.Add(new FuncIntervalAction(() => {
                    engine.StartAnimation(entity);
                }, true));
            }
            // Adds a wait equal to the icon's "anim" duration alongside the instant sound and
            // animation starts.
            actions.Add(new EmptyIntervalAction(soundAnimDurationTime));
            return new ParallelInterval(actions);
        }

        public void Handle(Slot167Events.PrepareForFeatureSpin message)
        {
            _touchAreaProvider.TouchArea.Active = false;
            _isNextSpinFeatured = true;
        }

        public void Handle(Core.EventArgs.FreeSpins.Start message)
        {
            // Returns the mask to "default" and switches back to slot 0.
            _fadeMask.PostStateMachineEvent("default");
            _slotSwitcher.Switch(0);
        }

        public async void Handle(Slot167Events.OneTimeLineActionDone message)
        {
            // Only the first OneTimeLineActionDone after PrepareForFeatureSpin acts; the others
            // return at once.
            if (!_isNextSpinFeatured) {
                return;
            }

            // Cleared before the await, so a repeated message during the animation is ignored.
            _isNextSpinFeatured = false;
            var spinResponse = _responseProvider.Current;
            var activeIndexes = Slot167Helper.GetActiveEngineIndexes(spinResponse);
            await _actionLauncher.StartActionAsync(GetIconsAnimation(activeIndexes));
            // The switch and the fade mask follow only after the icon animation has completed.
            _slotSwitcher.Switch(activeIndexes);
            _fadeMask.PostStateMachineEvent("show");
        }
    }
}
