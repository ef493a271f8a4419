/*
 * Sets up the stop-to-scatter transition for a sequential scatter payout. When the current scatter
 * response is not "PAYING", it falls back to the base line animation. Otherwise it requests the
 * scatter result, plays the start and background sounds, and shows each scatter icon found on the
 * view reels one after another with its own win. It then credits the total and resumes the game
 * state machine. Spawned icons are kept in `_scatterAnimObjectList`, and their count also selects
 * which entry of `PossibleWins` each icon shows.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Actions.Lines.Animations
{
    class SequenceScatterPayComponent : ScatterAnimationComponent
    {
        protected readonly ScatterGame.ScatterType ScatterType;

        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slots.Common.StagesBase.IStageHolder _stageHolder;
        /// <summary>
        /// Optional dark overlay; every use goes through `?.`, so a scene without it still works.
        /// </summary>
        private ControlNode _scatterDark;

        /// <summary>
        /// Holds every icon added to `scatter_holder` during a payout; it is emptied after the
        /// payout and on dispose.
        /// </summary>
        private readonly List<AbstractNode> _scatterAnimObjectList = new List<AbstractNode>();

        /// <summary>
        /// Written by each scatter request; a null result makes `OnStartScatter` skip the payout.
        /// </summary>
        private ScatterResponse _scatterResponse;

        public SequenceScatterPayComponent(ScatterGame.ScatterType scatterType, ISlotSceneProvider slotSceneProvider, IEventAggregator eventAggregator, Slots.Common.StagesBase.IStageHolder stageHolder)
        {
            ScatterType = scatterType;
            _slotSceneProvider = slotSceneProvider;
            _eventAggregator = eventAggregator;
            _stageHolder = stageHolder;
        }

        public override void Dispose()
        {
            base.Dispose();

            ClearResources();
        }

        protected virtual void ClearResources()
        {
            foreach (var scatterAnimObject in _scatterAnimObjectList)
                ((ContainerNode)scatterAnimObject.Parent).RemoveChild(scatterAnimObject, ComponentRemoveMode.Dispose);

            _scatterAnimObjectList.Clear();
        }

        public override void Initialize()
        {
            base.Initialize();

            _scatterDark = _slotSceneProvider.SlotScene.FindById<ControlNode>("scatter_dark");

            var scatterStartSoundCore = _slotSceneProvider.SoundScene.FindById<SoundPlayerNode>("scatter_start");
            var scatterBgSoundCore = _slotSceneProvider.SoundScene.FindById<SoundPlayerNode>("scatter_bg");

            // Zero-length placeholders keep the sequences the same shape when a sound node is
            // missing from the sound scene.
            AbstractIntervalAction scatterStartSoundAction = new EmptyIntervalAction(0);
            AbstractIntervalAction scatterBgSoundAction = new EmptyIntervalAction(0);
            AbstractIntervalAction stopScatterBgSoundAction = new EmptyIntervalAction(0);

            if (scatterStartSoundCore != null) scatterStartSoundAction = new PlaySoundAction(scatterStartSoundCore);
            if (scatterBgSoundCore != null) scatterBgSoundAction = new PlaySoundAction(scatterBgSoundCore);
            if (scatterBgSoundCore != null) stopScatterBgSoundAction = new StopSoundAction(scatterBgSoundCore);

            var scatterAction = new LazyAction(() =>
            {
                if(GameStateMachine.Scatter.CurrentResponse.ScatterType != "PAYING")
                {
                    return BuildScatterLineAnimation(GameStateMachine.Scatter.CurrentResponse);
                }

                // The request is tied to the current stage's cancellation token.
                var sendScatterRequestAction = new LazyTaskAction(SendScatterRequestAsync, _stageHolder.CurrentStage.StageCancellationToken);

                var doScatterAction = new LazyAction(OnStartScatter);

                return new SequenceInterval(
                    sendScatterRequestAction,
                    scatterStartSoundAction,
                    scatterBgSoundAction,
                    doScatterAction
                );
            });

            // Order matters: the looped start-spin sound is stopped first, then the scatter runs,
            // and only then is the background sound stopped.
            GameStateMachine.StopToScatter.TransitionAction = new LazyAction(() =>
            {
                return new SequenceInterval
                    (
                        new StopSoundAction(GetRegularSoundModel().GetStartSpinSound()),
                        scatterAction,
                        stopScatterBgSoundAction
                    );
            });
        }

        private async System.Threading.Tasks.Task SendScatterRequestAsync(System.Threading.CancellationToken token)
        {
            _scatterResponse = await MachineEnvironment.DoScatterRequestAsync(0);
        }

        private AbstractIntervalAction OnStartScatter()
        {
            // With no response, the scatter flag is cleared and the state machine resumes without
            // showing any icons.
            if (_scatterResponse == null)
            {
                return new FuncIntervalAction(() =>
                {
                    GameStateMachine.Scatter.CurrentResponse.IsScatter = false;
                    GameStateMachine.Resume();

                    _eventAggregator.SendMessageAsync<SlotEvents.ScatterIsFinished>();

                }, true);
            }

            _scatterDark?.StateMachine.SendEvent(new ParamEvent<string>("show"));

            _eventAggregator.SendMessage<SlotEvents.ScatterInResult>();
            _eventAggregator.SendMessage(new SlotEvents.ScatterIsStarted(ScatterType));

            var viewReels = GameStateMachine.Scatter.CurrentResponse.ViewReels;

            var scatterActions = new List<AbstractIntervalAction>();
            long totalWin = 0;

            var iconIds = new[] { ScatterType.IconId };

            foreach (var iconIndex in viewReels.Find(iconIds))
            {
                scatterActions.Add(GetScatterAction(iconIndex.Reel, iconIndex.Line));
                // Called after `GetScatterAction` has added the icon, so the count matches this
                // icon's position in `PossibleWins`.
                totalWin += GetScatterWin();
            }

            // Runs after every icon action and receives the summed win.
            scatterActions.Add(new FuncIntervalAction(() => OnScatterFinished(totalWin), true));

            return new SequenceInterval(scatterActions.ToArray());
        }

        private AbstractIntervalAction GetScatterAction(int reel, int line)
        {
            var scatterAssetName = $"slot/scatter_{ScatterType.IconId}.object";
            var scatterIcon = MachineEnvironment.ResourceFactory.Load<AbstractNode>(scatterAssetName);

            var stmHolder = scatterIcon.FindById<ControlNode>("scatter_states");
            var scatterWin = scatterIcon.FindById<BitmapTextNode>("scatter_win");

            scatterIcon.TransformModel.Position = new Vector2D(MachineEnvironment.ReelConfig.SymbolSize.X * reel, MachineEnvironment.ReelConfig.SymbolSize.Y * line);
            _slotSceneProvider.SlotScene.FindById<ContainerNode>("scatter_holder").AddChild(scatterIcon);
            _scatterAnimObjectList.Add(scatterIcon);

            var currentWin = GetScatterWin();
            scatterWin.TextLineRenderer.Text = currentWin.ToCommaSeparatedString();

            return BuildIconActions(stmHolder, reel, line, ScatterType.IconId);
        }

        /// <summary>
        /// Relies on the icon having just been added: the third icon reads `PossibleWins[2]`, and
        /// calling this with an empty list reads index -1.
        /// </summary>
        private long GetScatterWin() => _scatterResponse.PossibleWins[_scatterAnimObjectList.Count - 1];
        

        private void OnScatterFinished(long totalWin)
        {
            // Passed along with the end-of-scatter message.
            var awaiter = new Awaiter();

            _eventAggregator.SendMessage(new SlotEvents.UpdateUserBalance(totalWin));
            _eventAggregator.SendMessage(new SlotEvents.EndScatterGame(totalWin, ScatterType.IconId, awaiter));
            _scatterDark?.PostStateMachineEvent("default");
            // Icons are removed before the game resumes, so the next spin starts with an empty
            // holder.
            ClearResources();

            GameStateMachine.Resume();
            _eventAggregator.SendMessageAsync<SlotEvents.ScatterIsFinished>();
        }

        /// <summary>
        /// Plays the icon's `scatter_{line}` state, waits its enter duration, plays the icon sound
        /// and the "anim" state, then holds "cycle" for 2000 ms before stopping the sound.
        /// Subclasses can override it; the states "scatter_{line}" and "anim" must exist in
        /// `stmHolder`.
        /// </summary>
        protected virtual AbstractIntervalAction BuildIconActions(ControlNode stmHolder, int reel, int line, int scatterId)
        {
            var scatterState = $"scatter_{line}";

            var scatterAction = stmHolder.StateMachine.FindStateById(scatterState).EnterAction;
            var animAction = stmHolder.StateMachine.FindStateById("anim").EnterAction;

            return new SequenceInterval(
                new FuncIntervalAction(() => stmHolder.PostStateMachineEvent(scatterState), true),
                new EmptyIntervalAction(scatterAction.DurationInMilliseconds),
                new PlaySoundAction(MachineEnvironment.IconModel.GetIconSound(ScatterType.IconId)),
                new FuncIntervalAction(() => stmHolder.PostStateMachineEvent("anim"), true),
                new EmptyIntervalAction(animAction.DurationInMilliseconds),
                new FuncIntervalAction(() => stmHolder.PostStateMachineEvent("cycle"), true),
                new EmptyIntervalAction(2000),
                new StopSoundAction(MachineEnvironment.IconModel.GetIconSound(ScatterType.IconId))
            );
        }
    }
}
