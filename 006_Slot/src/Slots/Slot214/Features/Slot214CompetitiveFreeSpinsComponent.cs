/*
 * Runs a competition between two sides, Sherlock and Irene. Each side has points and spins, read
 * from progress values 8 to 11 of every response. The component keeps the four values, shows them
 * on text counters, and sets each side's visual state. After a spin in free-spin mode 1 or 2, Run
 * compares the new values with the previous response. It animates point increases and spin-count
 * changes, and in mode 2 it flies particles from the dynamic icons. On the switch from mode 1 to
 * mode 2, the side with more points starts its spins, and a tie goes to Sherlock. The controller
 * owns the scene nodes and an ActionLauncher. It is built and initialized in Initialize and
 * disposed with the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot214.Moving;
using TelmeRia.Slot.Slot.Slot214.Progress;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal class Slot214CompetitiveFreeSpinsComponent : ListenerSlotComponent, IRunnerComponent,
        IListener<Start>
    {
        /// <summary>
        /// Progress ids looked up in each response through GetProgressValue.
        /// </summary>
        private const int SherlockPointsId = 8;
        private const int SherlockSpinsId = 10;
        private const int IrenePointsId = 9;
        private const int IreneSpinsId = 11;

        private readonly Slot214Config _slotConfig;

        private Slot214CompetitiveFreeSpinsController _controller;

        private int _sherlockPoints;
        private int _sherlockSpins;
        private int _irenePoints;
        private int _ireneSpins;
        
        public Slot214CompetitiveFreeSpinsComponent(Slot214Config slotConfig)
        {
            _slotConfig = slotConfig;
        }

        public override void Initialize()
        {
            base.Initialize();

            var scene = MachineEnvironment.SlotScene.FindById<AbstractNode>(Slot214Constants.SherlockSpinsSceneId);
            _controller = new Slot214CompetitiveFreeSpinsController(scene, _slotConfig.FlyAnimationDuration);
            _controller.Initialize();
            // Shows the start-game state before any spin, including the side states when the game
            // resumes in mode 2.
            InitializeValues(StartGameResponse);
        }

        private void InitializeValues(SpinResponse response)
        {
            UpdateValues(response);
            ShowCurrentValues();
            SetSideStates(response.freeSpinModeId);
        }

        private void UpdateValues(SpinResponse response)
        {
            _sherlockPoints = response.GetProgressValue(SherlockPointsId);
            _sherlockSpins = response.GetProgressValue(SherlockSpinsId);
            _irenePoints = response.GetProgressValue(IrenePointsId);
            _ireneSpins = response.GetProgressValue(IreneSpinsId);
        }

        private void ShowCurrentValues()
        {
            _controller.SetHerPoint(_irenePoints);
            _controller.SetHisPoint(_sherlockPoints);
            _controller.SetSpinsCount(_sherlockSpins, _ireneSpins);
        }

        private void SetSideStates(int mode)
        {
            // In mode 2 the leader is idle and the other side is dimmed. With equal points, for
            // example 3 and 3, Sherlock is idle and Irene is dimmed.
            if (mode == 2)
            {
                var isHisWin = _sherlockPoints >= _irenePoints;
                _controller.SetHisSideState(isHisWin ? SideState.Idle : SideState.Dimmed);
                _controller.SetHerSideState(!isHisWin ? SideState.Idle : SideState.Dimmed);
            }
            else
            {
                _controller.SetHisSideState(SideState.Static);
                _controller.SetHerSideState(SideState.Static);
            }
        }

        /// <summary>
        /// Modes other than 1 and 2 leave the awaiter untouched and the counters unchanged.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            var currentMode = CurrentResponse.freeSpinModeId;
            if (currentMode == 1 || currentMode == 2)
            {
                awaiter.AddRef();

                // Fields are updated first, so ShowAnimationsAsync compares new values against
                // PreviousResponse. ShowCurrentValues then rewrites every counter, which also
                // covers values that dropped.
                UpdateValues(CurrentResponse);
                await ShowAnimationsAsync(currentMode);
                ShowCurrentValues();

                awaiter.Release();
            }
        }

        private async Task ShowAnimationsAsync(int mode)
        {
            // Only a rise in points is animated, and each animation is awaited in turn: Sherlock
            // first, then Irene, then spins.
            if (_sherlockPoints > PreviousResponse.GetProgressValue(SherlockPointsId))
            {
                await _controller.UpdateHisPointAsync(_sherlockPoints);
            }
            if (_irenePoints > PreviousResponse.GetProgressValue(IrenePointsId))
            {
                await _controller.UpdateHerPointAsync(_irenePoints);
            }
            // A change on either side, up or down, runs one shared spins animation that writes
            // both counts.
            if (_sherlockSpins != PreviousResponse.GetProgressValue(SherlockSpinsId)
                || _ireneSpins != PreviousResponse.GetProgressValue(IreneSpinsId))
            {
                await _controller.UpdateSpinsCountAsync(_sherlockSpins, _ireneSpins);
            }

            var dynamicIcons = CurrentResponse.GetDynamicIcons();
            if (mode == 2 && !dynamicIcons.IsNullOrEmpty())
            {
                // Each dynamic icon is paired with a matching icon found for id 23 in the current
                // response.
                var icons = CurrentResponse.FindIcons(new[] {23});
                var collisions = dynamicIcons.Select(x => GetCrossIcon(icons, x.position, 10)).ToList();
                await _controller.ShowCollidesAsync(collisions);
                // Sent without awaiting, after the collision flights have finished.
                MachineEnvironment.EventAggregator.SendMessageAsync(new UpdateCount(
                    CurrentResponse.FreeSpins.Count, CurrentResponse.TotalFreeSpins));
            }

            // Runs only on the first spin after moving from mode 1 to mode 2.
            if (mode == 2 && PreviousResponse.freeSpinModeId == 1)
            {
                if (_sherlockPoints >= _irenePoints)
                    await _controller.StartHisSpinsAsync(_sherlockSpins);
                else
                    await _controller.StartHerSpinsAsync(_ireneSpins);
            }
        }

        /// <summary>
        /// On a match at the same reel and line, the found icon is removed, so it pairs with at
        /// most one dynamic icon. A match returns IsAnimated true; otherwise the result is false.
        /// </summary>
        private IconIndex GetCrossIcon(IList<IconIndex> collides, int position, int reelCount)
        {
            var reel = position % reelCount;
            var line = position / reelCount;
            var collideIcon = collides.FirstOrDefault(x => x.Line == line && x.Reel == reel);

            if (collideIcon != null)
            {
                // Mutates the list passed in, which is the list built once in ShowAnimationsAsync
                // for all dynamic icons.
                collides.Remove(collideIcon);
                return new IconIndex(reel, line, 0, true);
            }

            return new IconIndex(reel, line, 0, false);
        }

        /// <summary>
        /// Entering mode 1 reloads the values and puts both sides into the static state.
        /// </summary>
        public void Handle(Start message)
        {
            if (message.FreeSpinModeId == 1)
            {
                UpdateValues(CurrentResponse);
                ShowCurrentValues();
                _controller.SetHisSideState(SideState.Static);
                _controller.SetHerSideState(SideState.Static);
            }
        }

        /// <summary>
        /// Disposing the controller stops its ActionLauncher before the base component is disposed.
        /// </summary>
        public override void Dispose()
        {
            _controller.Dispose();
            base.Dispose();
        }
    }

    internal class Slot214CompetitiveFreeSpinsController : IDisposable
    {
        private readonly AbstractNode _scene;
        private readonly int _flyDuration;

        private List<AbstractNode> _startHolders;

        private AbstractTextRendererNode _sherlockPointsCounter;
        private AbstractTextRendererNode _sherlockSpinsCounter;
        private AbstractTextRendererNode _irenePointsCounter;
        private AbstractTextRendererNode _ireneSpinsCounter;

        private readonly List<AbstractNode> _crossHolders = new List<AbstractNode>();
        private AbstractNode _flyHolder;
        private AbstractNode _particle;
        private AbstractNode _hisSide;
        private AbstractNode _herSide;
        private ActionLauncher _actionLauncher;

        private const string StartHolderPattern = "start_holder_{0}";
        private const string CrossHolderPattern = "cross_holder_{0}";

        public Slot214CompetitiveFreeSpinsController(AbstractNode scene, int flyDuration)
        {
            _scene = scene;
            _flyDuration = flyDuration;
        }

        public void Initialize()
        {
            _sherlockPointsCounter = _scene.FindById<AbstractTextRendererNode>("sherlock_points");
            _sherlockSpinsCounter = _scene.FindById<AbstractTextRendererNode>("sherlock_spins");
            _irenePointsCounter = _scene.FindById<AbstractTextRendererNode>("irene_points");
            _ireneSpinsCounter = _scene.FindById<AbstractTextRendererNode>("irene_spins");

            _startHolders = _scene.FindAllByPattern<AbstractNode>(StartHolderPattern);
            _flyHolder = _scene.FindById<AbstractNode>("fly_holder");

            // Looks up exactly 15 cross holders, cross_holder_0 to cross_holder_14, by id.
            for (var i = 0; i < 15; i++)
                _crossHolders.Add(_scene.FindById(string.Format(CrossHolderPattern, i)));

            _particle = _scene.FindById<AbstractNode>("particles_fs");

            _hisSide = _scene.FindById<AbstractNode>("side_0");
            _herSide = _scene.FindById<AbstractNode>("side_1");

            // Actions run on the frame pulse of this scene node.
            _actionLauncher = new ActionLauncher(_scene.GetFramePulse());
        }

        public void SetHisSideState(SideState state)
        {
            switch (state)
            {
                case SideState.Static:
                    _hisSide.PostStateMachineEvent("static");
                    break;

                case SideState.Dimmed:
                    _hisSide.PostStateMachineEvent("dimmed");
                    break;

                case SideState.Idle:
                    _hisSide.PostStateMachineEvent("idle");
                    break;

                // Any other value falls back to "static", as in SetHerSideState.
                default:
                    _hisSide.PostStateMachineEvent("static");
                    break;
            }
        }

        public void SetHerSideState(SideState state)
        {
            switch (state)
            {
                case SideState.Static:
                    _herSide.PostStateMachineEvent("static");
                    break;

                case SideState.Dimmed:
                    _herSide.PostStateMachineEvent("dimmed");
                    break;

                case SideState.Idle:
                    _herSide.PostStateMachineEvent("idle");
                    break;

                default:
                    _herSide.PostStateMachineEvent("static");
                    break;
            }
        }

        public void SetHisPoint(int points)
        {
            _sherlockPointsCounter.TextRenderer.Text = points.ToString();
        }

        public void SetHerPoint(int points)
        {
            _irenePointsCounter.TextRenderer.Text = points.ToString();
        }

        /// <summary>
        /// Waits for the "win" animation, then writes the new points and returns the side to
        /// static.
        /// </summary>
        public async Task UpdateHisPointAsync(int points)
        {
            await _hisSide.PostStateMachineEventAsync("win");
            _sherlockPointsCounter.TextRenderer.Text = points.ToString();
            
            SetHisSideState(SideState.Static);
        }

        public async Task UpdateHerPointAsync(int points)
        {
            await _herSide.PostStateMachineEventAsync("win");
            _irenePointsCounter.TextRenderer.Text = points.ToString();
            
            SetHerSideState(SideState.Static);
        }

        /// <summary>
        /// Writes the count at once and returns the task of the "big_win" animation.
        /// </summary>
        public Task StartHisSpinsAsync(int spins)
        {
            _sherlockSpinsCounter.TextRenderer.Text = spins.ToString();
            return _hisSide.PostStateMachineEventAsync("big_win");
        }
        
        public Task StartHerSpinsAsync(int spins)
        {
            _ireneSpinsCounter.TextRenderer.Text = spins.ToString();
            return _herSide.PostStateMachineEventAsync("big_win");
        }

        public void SetSpinsCount(int hisSpins, int herSpins)
        {
            _ireneSpinsCounter.TextRenderer.Text = herSpins.ToString();
            _sherlockSpinsCounter.TextRenderer.Text = hisSpins.ToString();
        }

        /// <summary>
        /// Her side's animation is fire-and-forget, so the returned task follows only his side's
        /// "anim".
        /// </summary>
        public Task UpdateSpinsCountAsync(int hisSpins, int herSpins)
        {
            _ireneSpinsCounter.TextRenderer.Text = herSpins.ToString();
            _sherlockSpinsCounter.TextRenderer.Text = hisSpins.ToString();

            _herSide.PostStateMachineEvent("anim");

            return _hisSide.PostStateMachineEventAsync("anim");
        }

        /// <summary>
        /// Builds one fly action per icon and returns the launcher's task, which the component
        /// awaits before sending UpdateCount.
        /// </summary>
        public Task ShowCollidesAsync(IList<IconIndex> icons)
        {
            var actions = new List<AbstractIntervalAction>();

            foreach (var icon in icons)
                actions.Add(GetFlyBallAction(icon, _particle));

            return _actionLauncher.StartActionsAsync(actions);
        }

        private AbstractIntervalAction GetFlyBallAction(IconIndex icon, AbstractNode particle)
        {
            var index = icon.Line * 5 + icon.Reel;
            var start = icon.IsAnimated ? _startHolders[index] : _crossHolders[index];
            var flyAction = new Slot214FlyAction(particle, start, _flyHolder, _flyDuration);

            // Switches the shared particle to "anim", flies it from the start holder to the fly
            // holder, and then sets it back to "default".
            return new SequenceInterval(GetParticleState(particle, true), flyAction, GetParticleState(particle, false));
        }

        private AbstractIntervalAction GetParticleState(AbstractNode particle, bool enable)
        {
            return new FuncIntervalAction(() => particle.PostStateMachineEvent(enable ? "anim" : "default"), true);
        }

        public void Dispose()
        {
            _actionLauncher.Dispose();
        }
    }

    /// <summary>
    /// Registers the two wild conditions under the keys defined in Slot214Constants.
    /// </summary>
    public class Slot214ConditionRegistrar : IConditionRegistrar
    {
        public void RegisterConditions(IConditionProvider provider)
        {
            provider.RegisterCondition(Slot214Constants.RandomWildActive, new Slot214RandomWildCondition());
            provider.RegisterCondition(Slot214Constants.WalkingWildActive, new Slot214WalkingWildCondition());
        }
    }
}
