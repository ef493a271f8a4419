/*
 * Scatter-pay component that animates scatter icons through per-row states of a state-machine
 * holder node. While each overlay plays, the stopped reel icon underneath is hidden.
 * ClearResources makes every scatter icon from the current scatter response visible again before
 * the base cleanup, undoing the hiding done in BuildIconActions. BuildScatterLineAnimation adds a
 * line animation only for paying scatters outside auto spins.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3SequenceScatterPayComponent : SequenceScatterPayComponent
    {
        public Slot3SequenceScatterPayComponent(
            Shared.Slot.ScatterGame.ScatterType scatterType,
            ISlotSceneProvider slotSceneProvider,
            IEventAggregator eventAggregator,
            IStageHolder stageHolder)
            :
            base(
                scatterType,
                slotSceneProvider,
                eventAggregator,
                stageHolder)
        {
        }

        protected override void ClearResources()
        {
            // With no game state machine there is no scatter response to read. Nothing is made
            // visible, and the base cleanup is skipped as well.
            if (GameStateMachine == null)
            {
                return;
            }

            // Find with the scatter icon id gives reel and line positions. The stopped entity at
            // each position is shown again.
            GameStateMachine
                .Scatter.CurrentResponse.ViewReels
                .Find(new List<int>() { ScatterType.IconId })
                .ForEach(i =>
                {
                    var iconEntity = MachineEnvironment.ReelEngine.GetStopedEntity(i.Reel, i.Line);

                    MachineEnvironment.ReelEngine.SetVisible(iconEntity, true);
                });

            base.ClearResources();
        }

        protected override AbstractIntervalAction BuildIconActions(
            ControlNode stmHolder, int reel, int line, int scatterId)
        {
            var scatterState = string.Format(
                "scatter_{0}", line);
            var stateById = stmHolder.StateMachine.FindStateById(scatterState);
            // The duration of the state's enter action is read up front and used as the wait time,
            // so the sequence lasts as long as that state's animation.
            var result = stateById.EnterAction;

            // The "anim" event is posted right away, while the action is being built, not when the
            // returned sequence runs.
            stmHolder.PostStateMachineEvent("anim");

            return new SequenceInterval(
                new FuncIntervalAction(() =>
                {
                    var iconEntity = MachineEnvironment.ReelEngine.GetStopedEntity(reel, line);

                    MachineEnvironment.ReelEngine.SetVisible(iconEntity, false);
                }),
                new FuncIntervalAction(() => stmHolder.PostStateMachineEvent(scatterState)),
                new EmptyIntervalAction(result.DurationInMilliseconds)
                );
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // Only a scatter of type "PAYING" outside auto spins gets the Slot3ScatterLineAction.
            // Other scatter types, non-scatter responses and auto spins all get a zero-duration
            // action.
            if (response.IsScatter &&
                response.ScatterType == "PAYING" &&
                !_slotState.IsAutospins)
            {
                // The regular sound model supplies both the win sound and the start-spin sound.
                // The scatter icon indexes come from the slot params.
                return new Slot3ScatterLineAction(
                    MachineEnvironment.ReelEngine,

                    response.ViewReels,

                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,

                    GetRegularSpinConfig(),
                    "repeated",

                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex));
            }

            return new EmptyIntervalAction(0);
        }
    }
}
