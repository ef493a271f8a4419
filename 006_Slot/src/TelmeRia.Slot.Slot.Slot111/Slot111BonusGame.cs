/*
 * Holds three parts of this slot's game flow. A start-bonus component fills in progressive bonus
 * parameters. A tooltip component shows, raises or disables the "tooltip_progress" button as free
 * spins start, recover and end, and whenever a spin request begins. The reels game hooks the spin
 * state machine: it flags progressive results as bonus, picks a mystery symbol from the visible
 * reels, and clears win lines on one free-spin transition. It also holds back scatter handling for
 * mini game 2.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot57;
using Monosyne.Ext;
using ReelsEngine;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot111
{
    internal class Slot111StartBonusComponent : Components.ProgressiveStateMachineStartBonusComponent
    {
        public Slot111StartBonusComponent(Slots.Common.Slot.IGameService gameService, bool isClearScreen = true) : base(gameService, isClearScreen)
        {
        }

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            // Starts from the base parameters, then replaces the progressive bonus with one built
            // from this game's subtype id and 1, and sets the start round to 0.
            MinigameStartParams result = base.GetStartParams(isRestored, bonusId);
            result.ProgressiveBonus = new ProgressiveBonus(_gameInfo.gameSubTypeId, 1);
            result.StartRound = 0;

            return result;
        }
    }

    internal class Slot111TooltipComponent : Components.SlotComponent, IListener<Start>, IListener<Recovery>, IListener<End>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Scene.ISlotSceneProvider _sceneProvider;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>
            _stateMachine;

        private Monosyne.Scene.V3.Widgets.ButtonNode _tooltipButton;
        /// <summary>
        /// Set by a Recovery event; if that arrives before Initialize, the button is not shown
        /// there.
        /// </summary>
        private bool _freeSpinsRecovered;

        public Slot111TooltipComponent(IEventAggregator eventAggregator, 
            Scene.ISlotSceneProvider sceneProvider, 
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>
                stateMachine)
        {
            _eventAggregator = eventAggregator;
            _sceneProvider = sceneProvider;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetMakeRequest().Entering += OnSpin;
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();

            _stateMachine.GetMakeRequest().Entering -= OnSpin;
            _eventAggregator.RemoveListener(this);
        }

        public override void Initialize()
        {
            base.Initialize();

            _tooltipButton = _sceneProvider.SlotScene.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("tooltip_progress");
            if (!_freeSpinsRecovered)
            {
                _tooltipButton.PostStateMachineEvent("show");
            }
        }

        public void EnableTooltip(bool enable)
        {
            // Guards calls made before Initialize has found the button. Enabling posts "up" and
            // disabling posts "disable".
            if (_tooltipButton == null) return;
            string eventName = enable ? "up" : "disable";
            _tooltipButton.PostStateMachineEvent(eventName);
        }

        /// <summary>
        /// Runs each time the make-request state is entered and posts "up", the same event that
        /// enabling posts.
        /// </summary>
        private void OnSpin()
        {
            _tooltipButton.PostStateMachineEvent("up");
        }

        public void Handle(Start e)
        {
            EnableTooltip(false);
        }

        public void Handle(Recovery e)
        {
            _freeSpinsRecovered = true;
            EnableTooltip(false);
        }

        public void Handle(End e)
        {
            EnableTooltip(true);
        }
    }

    public class Slot111ReelsGame : NewReelsGame
    {
        private bool _pauseAutospins;
        private bool _isBonusCheckEnabled;
        private Slot111IconEnumerator _iconEnumerator;

        public Slot111ReelsGame(Core.BaseGame.Config.IGameConfig gameConfig) : base(gameConfig)
        {
            _maxReSpinsQuantity = 0;
        }

        protected override void CreateGameLogic()
        {
            // The bonus check is on only between MakeRequest.Entered and Stop.Exited. Entering
            // Stop in that window marks the response as bonus when its progressive states show a
            // progressive game; otherwise IsBonus is left unchanged.
            _gameStateMachine.Stop.Entered += () =>
            {
                if (_isBonusCheckEnabled && Slot111Helper.IsProgressiveGameReceived(_gameStateMachine.Stop.CurrentResponse.ProgressiveStates as List<ProgressiveState>))
                {
                    _gameStateMachine.Stop.CurrentResponse.IsBonus = true;
                }
            };
            _gameStateMachine.MakeRequest.Entered += () => _isBonusCheckEnabled = true;
            _gameStateMachine.Stop.Exited += () => _isBonusCheckEnabled = false;

            base.CreateGameLogic();

            _gameStateMachine.MakeRequest.Exited += () =>
            {
                // After each request the mystery symbol is taken from the new view reels. It is
                // reset to -1 on entering the next request, so it stays -1 while a request is in
                // flight.
                _iconEnumerator.MysterySymbol = GetMysterySymbol();
                // When this response has 0 current free spins and the previous one had exactly 1,
                // its win lines are replaced by an empty list.
                if (_gameStateMachine.MakeRequest.CurrentResponse != null && 
                    (_gameStateMachine.MakeRequest.CurrentResponse.CurrentFreeSpins == 0 && 
                     this.previousResponse != null &&
                     this.previousResponse.CurrentFreeSpins == 1))
                {
                    _gameStateMachine.MakeRequest.CurrentResponse.WinLines = new List<Core.ReelNetAPI.Model.Line>();
                }
            };
            _gameStateMachine.MakeRequest.Entered += () => _iconEnumerator.MysterySymbol = -1;
        }
    
        public override void StartGame(Core.BaseGame.GameEnvironment environment, Core.ReelNetAPI.StartGameResponse startGameResp)
        {
            base.StartGame(environment, startGameResp);
            // This is null if the environment's enumerator is of another type.
            _iconEnumerator = GameEnvironment.IconEnumerator as Slot111IconEnumerator;
        }

        /// <summary>
        /// Counts every visible icon except progressive icons and icon 1, then returns the icon
        /// with the highest count, which must be at least 2. Ties keep whichever icon was met first
        /// while enumerating the dictionary, and if no icon repeats the result is -1. For example,
        /// counts {3:2, 6:4} give 6, and all counts of 1 give -1.
        /// </summary>
        private int GetMysterySymbol()
        {
            Dictionary<int, int> symbolCounter = new Dictionary<int, int>();
            foreach (List<int> icons in _gameStateMachine.MakeRequest.CurrentResponse.ViewReels)
            {
                foreach (int icon in icons)
                {
                    if (Slot111Helper.IsProgressiveIcon(icon)) continue;
                    if (icon == 1) continue;

                    if (!symbolCounter.ContainsKey(icon))
                    {
                        symbolCounter.Add(icon, 1);
                    }
                    else
                    {
                        symbolCounter[icon] += 1;
                    }
                }
            }

            int max = 1;
            int symbol = -1;
            foreach (var item in symbolCounter)
            {
                if (item.Value > max)
                {
                    max = item.Value;
                    symbol = item.Key;
                }
            }

            return symbol;
        }
    
        protected override void DoAutoSpin()
        {
            // Autospins pass through only while _pauseAutospins is false.
            if (!_pauseAutospins)
            {
                base.DoAutoSpin();
            }
        }

        protected override bool IsScatterGame(TelmeRia.Core.ReelNetAPI.SpinResponse response)
        {
            // Responses with miniGameId 2 are never treated as scatter games, and
            // ScatterOnStartGame skips the base handling for that id as well.
            return base.IsScatterGame(response) && response.miniGameId != 2;
        }

        protected override void ScatterOnStartGame(int miniGameId)
        {
            if (miniGameId != 2)
            {
                base.ScatterOnStartGame(miniGameId);
            }
        }
    }
}
