/*
 * Slot 140 progress panel view built on the slot 129 view. Initialize caches the fly target, coin
 * texts and sounds. IncrementProgress builds one action sequence. It sets the coin text, then
 * handles the icons in batches no larger than the ball count: each batch animates its icons, flies
 * balls to the target, plays sounds and updates the value text. It ends by setting the numeric
 * progress, stopping the flight sounds and, when the panel is full, playing the full sound and the
 * prize's "big_win" state. BonusFinished sets the final values in one idle action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot129.ProgressPanel;
using ReelsEngine.Components;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot140
{
    internal class Slot140ProgressPanelView : Slot129ProgressPanelView
    {
        private const string FlyTargetName = "pearl_center";
        /// <summary>
        /// Times in milliseconds: a ball starts flying WaitFlyingItemTime after its batch begins
        /// and flies for FlyingItemDuration, so the prize "win" fires 800 + 333 = 1133 ms into a
        /// batch.
        /// </summary>
        private const int FlyingItemDuration = 333;
        private const int WaitFlyingItemTime = 800;

        private AbstractNode _flyTarget;
        private SoundPlayerNode _progressiveAddSound;
        private SoundPlayerNode _progressiveFullSound;
        private SoundPlayerNode _startFlyingObjectSound;
        private SoundPlayerNode _flyingObjectSound;

        private IReadOnlyList<BitmapTextNode> _coinsTxtList;

        protected override string PrizeName => "chest";

        /// <summary>
        /// GetFlyBallAction moves every ball to this node, which Initialize looks up in the game
        /// scene.
        /// </summary>
        protected override AbstractNode TargetToFly => _flyTarget;

        public Slot140ProgressPanelView(
            IEventAggregator eventAggregator,
            int progressionIconId,
            int progressionSubstituteIconId) : base(
            eventAggregator,
            progressionIconId,
            progressionSubstituteIconId)
        {
        }

        public override void Initialize(ProgressPanelViewParameters parameters)
        {
            base.Initialize(parameters);

            _flyTarget = parameters.GameScene.FindById<AbstractNode>(FlyTargetName);
            // Every panel node with the base's coins text id is collected, so SetCoinsText updates
            // all of them together.
            _coinsTxtList = Panel.FindAllById<BitmapTextNode>(CoinsTextName);
            _progressiveAddSound = parameters.SoundsScene.FindById<AbstractNode>("progr_add").GetSound();
            _progressiveFullSound = parameters.SoundsScene.FindById<AbstractNode>("progr_full").GetSound();
            _startFlyingObjectSound = parameters.SoundsScene.FindById<AbstractNode>("pearl_fly").GetSound();
            _flyingObjectSound = parameters.SoundsScene.FindById<AbstractNode>("pearl_hit").GetSound();
        }

        protected override void InitializeProgressBalls(ContainerNode gameScene)
        {
            // Climbs to the root of the first node with the balls id, then collects every
            // ControlNode below it with that same id, so all balls share one id.
            var container = gameScene.FindById<AbstractNode>(ProgressBallsName).Root;
            ProgressBalls = container.FindAllById<ControlNode>(ProgressBallsName).ToArray();
        }

        /// <summary>
        /// The null-conditional leaves the call doing nothing before Initialize has filled the
        /// list.
        /// </summary>
        protected override void SetCoinsText(double coins) =>
            _coinsTxtList?.ForEach(txt => txt.TextRenderer.Text = ChangeCoinsView(coins));

        /// <summary>
        /// Returns a task that finishes when the whole sequence built here has run; value and size
        /// are the progress after the increment and the panel's capacity.
        /// </summary>
        public override Task IncrementProgress(
            int value,
            int size,
            double coins,
            List<IconIndex> icons)
        {
            var incrementActions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() => SetCoinsText(coins)) {ExecuteInIdle = true}
            };

            // offset walks through icons across batches; with 3 balls and 7 icons the batches hold
            // 3, 3 and 1 icons.
            var offset = 0;
            while (icons != null && offset < icons.Count)
            {
                // The popup-opened message is queued once, ahead of the first batch only.
                if (offset == 0)
                {
                    incrementActions.Add(new FuncIntervalAction(() =>
                        _eventAggregator.SendMessageAsync(new SlotEvents.PopupIsOpened())) {ExecuteInIdle = true});
                }

                var actions = new List<AbstractIntervalAction>();
                // i starts again at 0 for each batch, so the same balls are reused by the next
                // batch.
                for (var i = 0; i < ProgressBalls.Length && offset < icons.Count; i++, offset++)
                {
                    var icon = icons[offset];
                    var progressBall = ProgressBalls[i];
                    actions.Add(GetFlyBallAction(icon, progressBall));
                }

                if (actions.Count > 0)
                {
                    actions.Add(GetStartFlyingSoundsAction());
                    actions.Add(new SequenceInterval(new EmptyIntervalAction(WaitFlyingItemTime + FlyingItemDuration),
                        new FuncIntervalAction(() =>
                    {
                        // The prize plays "win" only when this increment does not fill the panel;
                        // the full case plays "big_win" after the loop.
                        if (value != size)
                        {
                            Prize.PostStateMachineEvent("win");
                            _progressiveAddSound.Play();
                        }
                    })
                    { ExecuteInIdle = true }));
                }

                // Progress reached after this batch: with value 10 and 7 icons, offset 3 gives 6
                // and offset 7 gives 10, so the text ends on value.
                var step = value - icons.Count + offset;
                // A batch's actions run in parallel, and the next batch starts only after this one
                // has finished.
                incrementActions.Add(new ParallelInterval(actions));
                incrementActions.Add(new FuncIntervalAction(() => SetValueText(step, size)) {ExecuteInIdle = true});
            }

            // The numeric bar gets size + 1 as its upper bound, and its value is set to the final
            // value once all batches have finished.
            incrementActions.Add(new FuncIntervalAction(() => Progress.Numeric.SetValues(0, value, size + 1))
            { ExecuteInIdle = true});

            // The flight sounds are stopped after the last batch has finished.
            incrementActions.Add(GetStopFlyingObjectsSoundsAction());

            if (value == size)
            {
                incrementActions.Add(new FuncIntervalAction(() => _progressiveFullSound.Play())
                { ExecuteInIdle = true});
                incrementActions.Add(Prize.PostStateMachineEventAndWait("big_win"));
            }

            return ActionLauncher.StartActionsAsync(incrementActions);
        }

        protected override AbstractIntervalAction GetFlyBallAction(
            IconIndex icon,
            ControlNode progressBall)
        {
            // Looks up the entity stopped at the icon's reel and line; with none found, the
            // zero-length action below lets the batch go on without this ball.
            var entity = MachineEnvironment.ReelEngine.GetStopedEntity(icon.Reel, icon.Line);

            if (entity != null)
            {
                // The icon animation runs in parallel with the wait, so the ball appears as the
                // icon's animation plays.
                var icoonAction = GetIconAction(entity);

                return new ParallelInterval(
                    icoonAction,
                    new SequenceInterval(
                        new EmptyIntervalAction(WaitFlyingItemTime),
                        new FuncIntervalAction(
                            () =>
                            {
                                // The ball is placed on the icon's middle only after the wait, and
                                // then shown before it moves.
                                progressBall.TransformModel.Position = MachineEnvironment.ReelEngine.GetIconMiddlePosition(entity);
                                progressBall.PostStateMachineEvent("show");
                            }) {ExecuteInIdle = true},
                        new MoveToObject(progressBall, TargetToFly)
                        {
                            DurationInMilliseconds = FlyingItemDuration
                        }.WithInterpolateFunction(Vector2D.LinearInterpolation),
                        new FuncIntervalAction(() => progressBall.PostStateMachineEvent("default"))
                        {
                            ExecuteInIdle = true
                        }));
            }

            // Zero-length placeholder returned when no stopped entity was found.
            return new EmptyIntervalAction(0f);
        }

        protected override AbstractIntervalAction GetIconAction(Monosyne.Entities.Entity entity)
        {
            // The wait length comes from the base animation (empty name) of the progression icon's
            // drawable, while the entity itself is animated under the same empty name.
            var drawable = MachineEnvironment.IconModel.Icon(_progressionIconId, true);
            var baseAnimation = drawable.GetAnimation(string.Empty);
            var duration = baseAnimation.DurationInMilliseconds;

            // Index of the drawable-index component, looked up once and used by the last action to
            // change the entity's symbol.
            var drawIdx = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            return new SequenceInterval(
                new FuncIntervalAction(() =>
                    {
                        MachineEnvironment.ReelEngine.StartAnimation(entity, string.Empty);
                    })
                    {ExecuteInIdle = true},
                new EmptyIntervalAction(duration),
                new FuncIntervalAction(() =>
                    {
                        MachineEnvironment.ReelEngine.StopAnimation(entity, string.Empty);
                    })
                    {ExecuteInIdle = true},
                new FuncIntervalAction(() => { entity.Set(drawIdx, _progressionSubstituteIconId); })
                    {ExecuteInIdle = true}
            );
        }

        /// <summary>
        /// Sets bar, value text, coin text and prize state in one idle action; the task from
        /// StartActionAsync is not kept, so the caller does not wait for it.
        /// </summary>
        public override void BonusFinished(int value, int size, double coins, List<IconIndex> icons)
        {
            var action = new FuncIntervalAction(() =>
            {
                Progress.Numeric.SetValues(0, value, size + 1);
                SetValueText(value, size);
                SetCoinsText(coins);
                // Restarting the prize state machine sets the prize back to its starting state for
                // the next round of progress.
                Prize.StateMachine.Restart();
            }) {ExecuteInIdle = true};

            ActionLauncher.StartActionAsync(action);
        }

        /// <summary>
        /// Starts the launch sound, then the flight sound 100 ms later.
        /// </summary>
        private AbstractIntervalAction GetStartFlyingSoundsAction()
        {
            return new SequenceInterval(
                new FuncIntervalAction(() => _startFlyingObjectSound.Play()) { ExecuteInIdle = true },
                new EmptyIntervalAction(100),
                new FuncIntervalAction(() => _flyingObjectSound.Play()) { ExecuteInIdle = true }
            );
        }

        /// <summary>
        /// Stops both flight sounds in the same idle action.
        /// </summary>
        private AbstractIntervalAction GetStopFlyingObjectsSoundsAction()
        {
            return new FuncIntervalAction(
                () =>
                {
                    _startFlyingObjectSound.Stop();
                    _flyingObjectSound.Stop();
                }) {ExecuteInIdle = true };
        }  
    }
}
