/*
 * Adds an idle timer to mini-game plugins. Each time it fires, it asks the mini-game engine to
 * play a random idle animation on a random item that has not been selected yet.
 * CreateLoadingScreen creates the timer stopped, Start and Stop switch it on and off, and Dispose
 * stops it. After each firing the timer re-arms with a new random delay. A non-generic variant
 * fixes the response type, and another variant also loads a typed custom config for the sub-game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Core.Messaging;
using Monosyne;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;
using TelmeRia.Shared;
using MinigameEngine.Infrastructure.Messaging;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Minigame
{
	public abstract class MiniGamePluginWithIdleTimer<TBonusResponse> 
		: MiniGamePluginV3.MiniGamePluginV3<TBonusResponse>
		 where TBonusResponse : BonusLevelResponse
	{
		private readonly string[] _idleAnimationsIds;
		/// <summary>
		/// One Random instance supplies the delays, the animation choice and the item choice.
		/// </summary>
		private readonly System.Random _random = new System.Random();
		/// <summary>
		/// Starts as 0..itemsCount-1. Nothing here removes entries, and once the list is empty no
		/// idle message is sent.
		/// </summary>
		protected readonly List<int> _notSelectedItems;

		private GameTimer _idleTimer;

		/// <summary>
		/// Random.Next excludes its upper bound, so with these defaults each delay falls in
		/// 1000..2999.
		/// </summary>
		protected virtual int IdleAnimationMinInterval => 1000;
		protected virtual int IdleAnimationMaxInterval => 3000;

		protected MiniGamePluginWithIdleTimer(
			int subGameId,
			IGameService gameService,
			MinigameStartParams startParams,
			int itemsCount, SlotsGame game) : base(subGameId, gameService, startParams, game)
		{
			_notSelectedItems = new List<int>(Enumerable.Range(0, itemsCount));
			// This virtual call runs inside the base constructor, before any derived constructor
			// body. An override must therefore not rely on fields that a subclass sets in its own
			// constructor.
			_idleAnimationsIds = IdleAnimationsIds();
		}

        public override void CreateLoadingScreen()
        {
            base.CreateLoadingScreen();
            // Start and Stop use _idleTimer without a null check, so this (or CreateIdleTimer)
            // must run before either of them is called.
            CreateIdleTimer(SlotsGame);
        }

        protected void CreateIdleTimer(SlotsGame game)
        {
            _idleTimer = new GameTimer(_random.Next(IdleAnimationMinInterval, IdleAnimationMaxInterval), game.FramePulse,
                GameTimer.TimerMode.OneShot);
            _idleTimer.Elapsed += RunIdleAnimation;
            // Stopping right after creation means the first firing can only happen after Start.
            _idleTimer.Stop();
        }

        public override void Start()
        {
            base.Start();
            _idleTimer.Start();
        }

        public override void Stop()
        {
            base.Stop();
            _idleTimer.Stop();
        }

		public override void Dispose()
		{
			_idleTimer?.Stop();
			base.Dispose();
		}

		protected virtual void RunIdleAnimation()
		{
			// The timer is stopped first, so a disposed plugin leaves it stopped and never re-arms
			// it.
			_idleTimer.Stop();
			if (IsDisposed) return;

			ProceedIdleMessage();
			_idleTimer.Start();
			// Each cycle re-arms the timer with a newly drawn random delay rather than reusing the
			// first one.
			_idleTimer.ResetTo(_random.Next(IdleAnimationMinInterval, IdleAnimationMaxInterval));
		}

		protected virtual void ProceedIdleMessage()
        {
            // A skipped message still lets RunIdleAnimation re-arm the timer, so the check repeats
            // on every cycle.
            if (_notSelectedItems.Count == 0 || MiniGameEngine.IsBusy) return;

            RoundMessage message = new RoundMessage(MessageResult.Continue);
            // The result set in the constructor is replaced, so the engine receives IdleAnimation.
            message.Result = MessageResult.IdleAnimation;
            message.SetValue("AnimId", _idleAnimationsIds[_random.Next(0, _idleAnimationsIds.Length)]);
            // For example, with [0,2,5] and a random index of 1, IdleId is 2 and Picks is 3.
            message.SetValue("IdleId", _notSelectedItems[_random.Next(0, _notSelectedItems.Count)]);
            message.Picks = _notSelectedItems.Count;

            MiniGameEngine.ProceedMessage(message);
        }

        /// <summary>
        /// A null-safe way for subclasses to halt idle messages, for example once they no longer
        /// want any.
        /// </summary>
        protected void StopTimer()
        {
            _idleTimer?.Stop();
        }
        
        /// <summary>
        /// Overrides must return a non-empty array. Random.Next(0,0) returns 0, and indexing an
        /// empty array at 0 throws.
        /// </summary>
        protected virtual string[] IdleAnimationsIds()
        {
            return new[]
            {
                "jump",
                "wiggle"
            };
        }
	}

	/// <summary>
	/// Fixes the response type to BonusLevelResponse for plugins that need no derived response.
	/// </summary>
	public abstract class MiniGamePluginWithIdleTimer
		: MiniGamePluginWithIdleTimer<BonusLevelResponse>
	{
		protected MiniGamePluginWithIdleTimer(
			int subGameId,
			IGameService gameService,
			MinigameStartParams startParams,
			int itemsCount,
			SlotsGame game) : base(subGameId, gameService, startParams, itemsCount, game)
		{
		}
	}

	/// <summary>
	/// Variant that also exposes a custom config, created through the new() constraint when it has
	/// to be loaded.
	/// </summary>
	public abstract class MiniGamePluginWithIdleTimer<TBonusResponse, TCustomConfig> 
		: MiniGamePluginWithIdleTimer<TBonusResponse>
		 where TBonusResponse : BonusLevelResponse
		 where TCustomConfig : ICustomGameConfig, new()
	{
		protected TCustomConfig CustomConfig { get; }

		protected MiniGamePluginWithIdleTimer(
			int subGameId,
			IGameService gameService,
			MinigameStartParams startParams,
			int itemsCount,
			SlotsGame game) : base(subGameId, gameService, startParams, itemsCount, game)
		{
			var configManager = new SingleEngineConfigManager(game);
			// This is loaded once, after the base constructor has run, so an IdleAnimationsIds
			// override still sees CustomConfig as its default value.
			CustomConfig = configManager.LoadCustomConfig<TCustomConfig>(subGameId);
		}
	}
}
