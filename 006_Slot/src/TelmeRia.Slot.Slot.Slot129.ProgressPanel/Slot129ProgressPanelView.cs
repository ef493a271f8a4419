/*
 * Slot129's progress panel, built on ProgressPanelViewWithBonus, supplying its own scene node
 * names, the prize node that collected items fly to, and dollar-formatted coin text. When a
 * progression icon is collected, the icon action plays the common start animation and swaps that
 * icon on the reel for a substitute id. It then removes the entities that carry the substitute
 * marker. The prize node's state machine goes to "win" when progress is added without filling the
 * panel. It goes back to "default" when that state's enter action finishes or when a bonus ends.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.Components;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using ReelsEngine.Paylines.Model;
using Monosyne.Math;
using Monosyne.Scene.V3;
using Monosyne.Entities;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;

namespace TelmeRia.Slot.Slot.Slot129.ProgressPanel
{
    class Slot129ProgressPanelView : ProgressPanelViewWithBonus
    {
        protected const string ProgressBallsName = "progressive_particles";

        /// <summary>
        /// Icon id that counts toward progression, and the id that replaces it on the reel once it
        /// is collected.
        /// </summary>
        protected readonly int _progressionIconId;
        protected readonly int _progressionSubstituteIconId;

        protected override AbstractNode TargetToFly => Prize;

        protected override bool IsNeedIndicatorAnimation => false;
        protected override string PrizeName => "castle";
        protected override string ValueTextName => "points_txt";
        protected override string CoinsTextName => "totalwin_txt";

        public Slot129ProgressPanelView(Slots.Common.IEventAggregator eventAggregator, int progressionIconId, int progressionSubstituteIconId)
            : base(eventAggregator)
        {
            _progressionIconId = progressionIconId;
            _progressionSubstituteIconId = progressionSubstituteIconId;
        }

        public override void Initialize(Components.ProgressPanel.ProgressPanelViewParameters parameters)
        {
            base.Initialize(parameters);
            // Requires the prize's state machine to have a state with id "win". When that state's
            // enter action is done, the prize returns to "default".
            Prize.StateMachine.FindStateById("win").EnterAction.Done += OnWinEnterActionDone;
        }

        protected override void InitializeProgressBalls(ContainerNode gameScene)
        {
            // Collects every ControlNode with the id "progressive_particles" found in the game
            // scene.
            ProgressBalls = gameScene.FindAllById<ControlNode>(ProgressBallsName).ToArray();
        }

        protected virtual void OnWinEnterActionDone()
        {
            Prize.PostStateMachineEvent("default");
        }

        protected override string ChangeCoinsView(double coins)
        {
            // Puts "$" in front of the comma-separated text produced by the extension.
            return "$" + coins.ToCommaSeparatedStringWithFractional();
        }

        protected override AbstractIntervalAction GetIconAction(Entity entity)
        {
            // Component indices are looked up each time the action is built, then used inside the
            // deferred step below.
            var drawIdx = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            var reelIdx = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var lineIdx = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);

            // Deferred, so the swap happens only after the start icon animation in the sequence
            // below. The entity's reel and line tell SubstituteEntity where to replace the
            // progression icon with its substitute. The drawable component is then set to the
            // substitute id so it matches the reel.
            var substituteEntity = new FuncIntervalAction(() =>
            {
                MachineEnvironment.ReelEngine.SubstituteEntity(entity.Get<int>(reelIdx), entity.Get<int>(lineIdx), _progressionIconId, _progressionSubstituteIconId, true);
                entity.Set(drawIdx, _progressionSubstituteIconId);
            });

            // Order: start animation, substitution, then removal of every entity matching
            // SubstituteSystem.SubstituteMarker.
            return new SequenceInterval(
                ProgressPanelHelper.GetStartIconAction(MachineEnvironment, entity),
                substituteEntity,
                new FuncIntervalAction(() => MachineEnvironment.ReelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker))
            );
        }

        protected override AbstractIntervalAction GetAdditionalAnimation(int value, int size, List<IconIndex> icons)
        {
            // Gives "win" only when progress is short of full and at least one icon was collected.
            // For example, value 3, size 5 and two icons post "win"; value 5 and size 5 give an
            // empty action, as does a null or empty list.
            if (value != size && icons?.Count > 0)
            {
                return new FuncIntervalAction(() => Prize.PostStateMachineEvent("win"));
            }

            return new EmptyIntervalAction();
        }

        public override void BonusFinished(int value, int size, double coins, List<IconIndex> icons)
        {
            // Runs through ActionLauncher without waiting. It sets the progress bar, value text
            // and coin text to the final values and returns the prize to "default".
            var bonusWinAction = new FuncIntervalAction(() =>
            {
                Progress.Numeric.SetValues(0, value, size + 1);
                SetValueText(value, size);
                SetCoinsText(coins);
                Prize.PostStateMachineEvent("default");
            });

            ActionLauncher.StartActionAsync(bonusWinAction);
        }

        public override void SetActive (bool isEnable)
        {
            // Only toggles the panel's visibility; the base implementation is not called.
            Panel.Visible = isEnable;
        }
    }
}
