/*
 * Drives a ten-step ladder plus pepper, shine and flag animations and their sounds, by posting
 * state-machine events to nodes found once in Initialize. InitProgress rebuilds the whole look for
 * a value in one series of actions. IncrementProgress animates only the move into one new value.
 * Both finish with a sound action and skip animating when the shared cancellation token is set.
 * Every animation runs through one ActionLauncher, which is what Skip ends, and ResetProgress
 * stops the sound and returns the nodes to their idle states. Initialize must run before any other
 * member.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot112.ProgressPanel
{
    internal class Slot112ProgressPanelView : IProgressPanelView
    {
        private const string ChiliMeterName = "progresiveBonus";
        private const string SoundTemplate = "epic_streak_{0}";
        /// <summary>
        /// Sound ids stop here: InitProgress clamps higher values to this one.
        /// </summary>
        private const int LastChangeSoundStep = 7;
        private const string ProgressTemplateName = "ladder_{0}";
        private const string ProgressStepOn = "step_on";
        private const string ProgressStepOff = "step_off";
        /// <summary>
        /// Number of ladder nodes; also the value at which the gold glow and gold flag take over.
        /// </summary>
        private const int GoldJackpotStepsCount = 10;
        private const string SilverShineName = "silver_shine";
        private const string GoldShineName = "gold_shine";
        private const string BlinkShineState = "blink";
        private const string GlowShineState = "glow";

        /// <summary>
        /// With the next constant this splits values into bands: 6–7 blink silver, 8–9 blink gold
        /// with silver glowing, and 10 or more glow gold.
        /// </summary>
        private const int SilverShineStep = 6;
        private const int GoldShineStep = 8;

        private const string SilverFlagName = "silver_flag";
        private const string GoldFlagName = "gold_flag";

        private const int GoldJackpotFlagStep = 10;

        private const string PepperBlinkingName = "papper";
        private const string PepperStateSpeed1 = "speed_1";
        private const string PepperStateSpeed2 = "speed_2";

        /// <summary>
        /// Below this value the pepper plays speed_1 once and then goes static. From this value on
        /// it stays at speed_2.
        /// </summary>
        private const int PepperBlinkBecomeConstantStep = 5;
        
        private ActionLauncher _actionLauncher;
        private CancellationTokenSource _cancellationTokenSource;

        private AbstractNode _chillyMeter;

        /// <summary>
        /// Only increments to these values switch the playing sound; other increments keep the
        /// current one.
        /// </summary>
        private readonly List<int> _stepsForChangeSound = new List<int> {1, 3, 5, 7};
        /// <summary>
        /// Index i holds the node for ladder step i+1.
        /// </summary>
        private readonly ControlNode[] _progressiveSteps = new ControlNode[GoldJackpotStepsCount];

        private ControlNode _silverFlag;
        private ControlNode _goldFlag;

        private ControlNode _pepperBlinking;

        private ControlNode _silverShine;
        private ControlNode _goldShine;

        private AbstractNode _soundsScene;
        /// <summary>
        /// The last sound started; it is stopped when an increment switches sounds or on reset.
        /// </summary>
        private SoundPlayerNode _currentSound;

        public void Initialize(ProgressPanelViewParameters parameters)
        {
            _cancellationTokenSource = parameters.CancellationTokenSource;

            // The launcher runs every animation of this view on the frame pulse, so Skip can end
            // whichever is running.
            _actionLauncher = new ActionLauncher(parameters.FramePulse, null);

            _chillyMeter = parameters.GameScene.FindById<AbstractNode>(ChiliMeterName);

            for (int i = 0; i < GoldJackpotStepsCount; i++)
            {
                // Node names are one-based: i = 0 looks up ladder_1.
                string nodeName = string.Format(ProgressTemplateName, i + 1);
                // Steps and flags are searched only inside the meter node, while the pepper and
                // shines are looked up across the whole game scene.
                _progressiveSteps[i] = _chillyMeter.BfSearch<ControlNode>(nodeName);
            }

            _silverFlag = _chillyMeter.BfSearch<ControlNode>(SilverFlagName);
            _goldFlag = _chillyMeter.BfSearch<ControlNode>(GoldFlagName);

            _pepperBlinking = parameters.GameScene.FindById<ControlNode>(PepperBlinkingName);

            _silverShine = parameters.GameScene.FindById<ControlNode>(SilverShineName);
            _goldShine = parameters.GameScene.FindById<ControlNode>(GoldShineName);

            _soundsScene = parameters.SoundsScene;
        }

        /// <summary>
        /// This is async void, so callers cannot await it. It builds the full state for value as
        /// one series.
        /// </summary>
        public async void InitProgress(int value, int size, double coins)
        {
            // Zero progress just resets the view and lights nothing.
            if (value == 0)
            {
                ResetProgress();
                return;
            }

            List<AbstractIntervalAction> listActions = new List<AbstractIntervalAction>();
            
            // Lights steps 1 to value in order, capped at ten, and each waits for its step_on
            // state. For example, value 12 lights all ten.
            for (int i = 1; i <= value && i <= GoldJackpotStepsCount; i++)
            {
                int currentStep = i;

                listActions.Add(_progressiveSteps[currentStep - 1].PostStateMachineEventAndWait(ProgressStepOn));
            }

            // Exactly one branch fits any positive value (1–4, 5, 6–7, 8–9, 10 or more). For
            // example, value 8 blinks gold, glows silver and then waits for the silver flag
            // animation.
            if (value < PepperBlinkBecomeConstantStep)
            {
                listActions.Add(_pepperBlinking.PostStateMachineEventAndWait(PepperStateSpeed1));
                listActions.Add(new FuncIntervalAction(() =>
                {
                    _pepperBlinking.PostStateMachineEvent("static");
                }));
            }
            else if (value == PepperBlinkBecomeConstantStep)
            {
                listActions.Add(new FuncIntervalAction(() =>
                {
                    _pepperBlinking.PostStateMachineEvent(PepperStateSpeed2);
                }));
            }
            else if (value >= SilverShineStep && value < GoldShineStep)
            {
                listActions.Add(new FuncIntervalAction(() =>
                {
                    _silverShine.PostStateMachineEvent(BlinkShineState);
                    _pepperBlinking.PostStateMachineEvent(PepperStateSpeed2);
                }));
            }
            else if (value >= GoldShineStep && value < GoldJackpotStepsCount)
            {
                listActions.Add(new FuncIntervalAction(() =>
                {
                    _goldShine.PostStateMachineEvent(BlinkShineState);
                    _silverShine.PostStateMachineEvent(GlowShineState);
                    _pepperBlinking.PostStateMachineEvent(PepperStateSpeed2);
                }));

                listActions.Add(_silverFlag.PostStateMachineEventAndWait("anim"));
            }
            else if (value >= GoldJackpotStepsCount)
            {
                listActions.Add(new FuncIntervalAction(() =>
                {
                    _goldShine.PostStateMachineEvent(GlowShineState);
                    _pepperBlinking.PostStateMachineEvent(PepperStateSpeed2);
                }));

                listActions.Add(_goldFlag.PostStateMachineEventAndWait("anim"));
            }

            // The sound starts only after all visual steps in the series have finished.
            listActions.Add(InitSound(value));

            // When cancellation is requested, nothing animates and the awaited task is already
            // complete.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                await SetTaskSource();
            }
            else
            {
                await _actionLauncher.StartActionAsync(new SeriesAction(listActions));
            }
        }

        /// <summary>
        /// Expects value to be the new count, at least 1. Only the step for value is lit, so
        /// earlier steps keep whatever state they already have.
        /// </summary>
        public Task IncrementProgress(int value, int size, double coins, List<IconIndex> icons)
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // Above ten there is no ladder node. For example, value 11 adds only the sound action,
            // or a no-op.
            if (value <= GoldJackpotStepsCount)
            {
                actions.Add(_progressiveSteps[value - 1].PostStateMachineEventAndWait(ProgressStepOn));
            }

            if (value < PepperBlinkBecomeConstantStep)
            {
                actions.Add(_pepperBlinking.PostStateMachineEventAndWait(PepperStateSpeed1));
                actions.Add(new FuncIntervalAction(() =>
                {
                    _pepperBlinking.PostStateMachineEvent("static");
                }));
            }

            // Only the exact crossing values change shines or flags. Values 7 and 9 add just their
            // step and sound.
            switch (value)
            {
                case PepperBlinkBecomeConstantStep:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        _pepperBlinking.PostStateMachineEvent(PepperStateSpeed2);
                    }));
                    break;
                case SilverShineStep:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        _silverShine.PostStateMachineEvent(BlinkShineState);
                        _pepperBlinking.PostStateMachineEvent(PepperStateSpeed2);
                    }));
                    break;
                case GoldShineStep:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        _goldShine.PostStateMachineEvent(BlinkShineState);
                        _silverShine.PostStateMachineEvent(GlowShineState);
                    }));

                    actions.Add(_silverFlag.PostStateMachineEventAndWait("anim"));
                    break;
                // At ten the silver shine and flag return to default and idle before the gold flag
                // animates.
                case GoldJackpotFlagStep:
                    actions.Add(new FuncIntervalAction(() => 
                    {
                        _silverShine.PostStateMachineEvent("default");
                        _silverFlag.PostStateMachineEvent("idle");
                        _goldShine.PostStateMachineEvent(GlowShineState);
                    }));

                    actions.Add(_goldFlag.PostStateMachineEventAndWait("anim"));
                    break;
            }
            
            actions.Add(IncrementSound(value));

            // Returns an already completed task instead of animating when cancellation is
            // requested.
            return actions.Count > 0 && !_cancellationTokenSource.IsCancellationRequested ?
                _actionLauncher.StartActionsAsync(actions) :
                SetTaskSource();
        }

        private AbstractIntervalAction InitSound(int value)
        {
            // For example, value 9 plays the sound for id 7, and value 3 plays id 3.
            int soundId = value > LastChangeSoundStep ? LastChangeSoundStep : value;

            return new FuncIntervalAction(() =>
            {
                _currentSound = _soundsScene.FindSound(string.Format(SoundTemplate, soundId));
                _currentSound.Play();
            });
        }

        private AbstractIntervalAction IncrementSound(int value)
        {
            // A no-op action is returned for values not in the list, so callers can always append
            // one action. For example, value 3 stops the old sound and plays id 3, while value 4
            // keeps the current one.
            return _stepsForChangeSound.Contains(value) ?
                new FuncIntervalAction(() =>
                {
                    _currentSound?.Stop();

                    _currentSound = _soundsScene.FindSound(string.Format(SoundTemplate, value));
                    _currentSound.Play();
                }) :
                (AbstractIntervalAction) new EmptyIntervalAction();
        }

        /// <summary>
        /// Builds an already completed task, used as the result when nothing is animated.
        /// </summary>
        private static Task SetTaskSource()
        {
            var tsc = new TaskCompletionSource<object>();
            tsc.SetResult(null);

            return tsc.Task;
        }

        public void SetActive(bool isEnable)
        {
        }

        public void Skip()
        {
            // Ends the action the shared launcher is running, whether it came from init, increment
            // or reset.
            _actionLauncher.End();
        }

        public void ResetProgress()
        {
            // The sound stops at once, not as part of the reset action.
            if (_currentSound != null)
            {
                _currentSound.Stop();
                _currentSound = null;
            }

            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction> { new FuncIntervalAction(() =>
            {
                _goldFlag.PostStateMachineEvent("idle");
                _silverFlag.PostStateMachineEvent("idle");
                _silverShine.PostStateMachineEvent("default");
                _goldShine.PostStateMachineEvent("default");
            }) };

            // Steps are switched off only when the first step is not already in its default state.
            if (!PepperSectionsInDefaultState)
            {
                for (int i = 1; i <= GoldJackpotStepsCount; i++)
                {
                    // Copies the index so each lambda captures its own value; a lambda over the
                    // for-loop variable would see its final value.
                    int index = i - 1;
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        _progressiveSteps[index].PostStateMachineEvent(ProgressStepOff);
                    }));
                }
            }

            actions.Add(new FuncIntervalAction(() =>
            {
                _pepperBlinking.PostStateMachineEvent("static");
            }));

            // All reset events run in parallel, not one after another.
            ParallelInterval parallelAction = new ParallelInterval(actions);

            // The reset is started but not awaited, so ResetProgress returns before it finishes.
            if(!_cancellationTokenSource.IsCancellationRequested)
                _actionLauncher.StartActionAsync(parallelAction);
        }

        /// <summary>
        /// Judges the whole ladder by step 1 alone.
        /// </summary>
        public bool PepperSectionsInDefaultState =>
                _progressiveSteps[0].GetActiveStateId() == "default";
    }
}
