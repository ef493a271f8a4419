/*
 * Drives one chest's step display directly from a spin response. ParseProgressiveStates turns the
 * progressive entry into a step and a win flag. SetChestStep, GetWinAnimation, GetUpdateAnimation
 * and ResetChest then read the steps that Initialize built from the scene, so Initialize must run
 * first. Step activation and reset animations run on the chest's own ActionActivator rather than
 * being returned to the caller. Coin flights are delegated to the flying-object activator passed
 * in.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot125;
using Monosyne.Actions;
using Monosyne.Actions.Aligment;
using Monosyne.Actions.Interval;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot237.ProgressiveChests
{

    internal class Slot237Chest : ISlotChest
    {
        private readonly int _progressiveId;
        private readonly ActionActivator _actionActivator;
        protected int _currentStep;
        protected int _prevStep;
        protected bool _isChestWin;
        protected readonly List<IChestStep> _steps = new List<IChestStep>();
        private readonly AbstractNode _chestHolder;
        private Slot125FlyingObjectActivatorBase _flyingObjectActivator;

        public int ChestId { get; }
        public int WildId { get; }

        protected virtual int DelayBeforeSubstitute => 200;

        protected virtual string ChestSceneName => $"chest_{ChestId}";

        public Slot237Chest(AbstractNode chestHolder, Slot125FlyingObjectActivatorBase flyingObjectActivator,
            int chestId, int progressiveId, int wildId)
        {
            _chestHolder = chestHolder;
            _progressiveId = progressiveId;
            // This activator runs on the game's frame pulse, separately from any sequence the
            // caller builds.
            _actionActivator = new ActionActivator(chestHolder.Game.FramePulse, null);
            _flyingObjectActivator = flyingObjectActivator;
            ChestId = chestId;
            WildId = wildId;
        }

        public void Initialize()
        {
            // The chest container is named chest_{ChestId}, and its step_0, step_1… children are
            // added in index order.
            var scene = _chestHolder.FindById<ControlNode>(ChestSceneName);
            var stepNodes = scene.FindAllByPattern<AbstractNode>(StepPattern);

            for (int i = 0; i < stepNodes.Count; i++)
            {
                _steps.Add(GetChestStep(scene, i));
            }
        }

        protected virtual IChestStep GetChestStep(ControlNode scene, int stepIndex)
        {
            var result = new Slot237ChestStep(scene, stepIndex);
            result.Initialize();
            return result;
        }

        public virtual int GetSubstituteDelay()
        {
            return DelayBeforeSubstitute;
        }

        public void ParseProgressiveStates(SpinResponse response)
        {
            var state = response.GetProgressiveState(_progressiveId);
            var currentProgress = state.currentProgress;

            // The win is judged on the raw progress before zeroing. With size 5 and progress 5,
            // _isChestWin is true and the new step becomes 0 in the same parse.
            _isChestWin = currentProgress >= state.progressiveSize;

            if (_isChestWin)
            {
                currentProgress = 0;
            }

            // The previous step is kept so that a win animation can still play on the step that
            // was full before the reset to zero.
            _prevStep = _currentStep;
            _currentStep = currentProgress;
        }

        private const string StepPattern = "step_{0}";

        /// <summary>
        /// On a win, activation is skipped here. The empty action returned lets callers sequence
        /// past this call at once, since any activation runs on the chest's own activator.
        /// </summary>
        public virtual AbstractIntervalAction SetChestStep(bool action = false)
        {
            if (!_isChestWin)
            {
                ExecuteAction(_steps[_currentStep].ActivateAction);
            }

            return new EmptyIntervalAction(0);
        }

        public AbstractIntervalAction GetWinAnimation()
        {
            if (_isChestWin)
            {
                // The win belongs to the step held before this parse, because _currentStep has
                // already been zeroed.
                return _steps[_prevStep].WinAction;
            }
            else
            {
                return new EmptyIntervalAction(0);
            }
        }

        public virtual AbstractIntervalAction GetUpdateAnimation()
        {
            return _steps[_currentStep].UpdateAnimation;
        }

        public virtual void ResetChest()
        {
            // Resets the previously shown step and then activates the current one. Both indices
            // are then set to zero whatever the last parse produced.
            ExecuteAction(new SequenceInterval(_steps[_prevStep].ResetAction, _steps[_currentStep].ActivateAction));
            _prevStep = _currentStep = 0;
        }

        protected void ExecuteAction(AbstractAction action)
        {
            // Stopping first keeps an earlier chest action from running on alongside the new one.
            _actionActivator.Stop();
            _actionActivator.Action = action;
            _actionActivator.Start();
        }

        public void StartFlying(int reelIndex, int lineIndex, Action onFlyEnded = null)
        {
            // onFlyEnded is passed through so callers can learn when the flight has finished.
            _flyingObjectActivator.StartFlying(0, reelIndex, lineIndex, null, onFlyEnded);
        }
    }
}
