/*
 * Swaps the reel strips the icon enumerator spins with when free spins start, using the regular
 * free-spin reels for general free spins and a dragon fake-reel set otherwise. On a bonus spin,
 * each request exit replaces icons on the win tapes with their dimmed counterparts from the
 * config. A deep copy of the view reels, taken when the free-spin round started, is kept aside.
 * When the bonus-to-end-free-spin transition fires, that copy is written back onto the
 * force-stopped reel entities and then discarded. Initialize must run before the bonus ends,
 * because the restore uses the drawable component index it caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Slot.Slot.Slot322.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Events;
using ReelsEngine.Components;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot322
{

	public class Slot322GameConfigIconEnumeratorComponent : GameConfigIconEnumeratorComponent
	{
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		/// <summary>
		/// Snapshot of the view reels from the spin that started a non-general free-spin round; an
		/// empty list means there is nothing to restore.
		/// </summary>
		private List<List<int>> _initialPreBonusWinTapes = new List<List<int>>();
		private readonly IConditionProvider _conditionProvider;
		private List<List<int>> _dragonBonusFakeReelsSet;
		private Slot322Config _config;
		private readonly IGameStateMachine<SpinResponse> _stm;
		private Index _drawableIndex;

		public Slot322GameConfigIconEnumeratorComponent(
			IConditionProvider conditionProvider,
			Slot322Config config,
			IGameStateMachine<SpinResponse> stm,
			IResponseProvider<SpinResponse> responseProvider) : base(null)
		{
			_conditionProvider = conditionProvider;
			_config = config;
			_stm = stm;
			_responseProvider = responseProvider;
		}

		public override void Initialize()
		{
			base.Initialize();
			_drawableIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
		}

		public override void Subscribe()
		{
			_stm.GetMakeRequest().ParamedExited += OnParamedExited;
			_stm.GetBonusToEndFreeSpin().Triggered += OnBonusPickFinished;

			base.Subscribe();
		}

		public override void Unsubscribe()
		{
			_stm.GetMakeRequest().ParamedExited -= OnParamedExited;
			_stm.GetBonusToEndFreeSpin().Triggered -= OnBonusPickFinished;

			base.Unsubscribe();
		}

		protected override void PrepareReels()
		{
			// The dragon set comes from DragonFakeReels and falls back to the static config's
			// spined reels when that is null.
			_dragonBonusFakeReelsSet = _reelsPreparer.PrepareReels(_config.DragonFakeReels ?? _config.DragonFakeReels ?? _gameConfig.StaticConfig.SpinedReels.Select(r => r.ToArray()).ToArray(), _slotParams);
			base.PrepareReels();
		}

		protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
		{
			// For a non-general round the view reels are deep-copied, inner lists included,
			// because ChangeIcons later overwrites the response's view reel lists in place.
			var isGeneralFreeSpin = _conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied();

			//Load initial prebonus wins to fix drawing after bonus.
			if (!isGeneralFreeSpin)
				_initialPreBonusWinTapes = CreateClone(spinResponse.ViewReels);

			_iconEnumerator.SetSpinedReels(isGeneralFreeSpin ? _freeSpinReels : _dragonBonusFakeReelsSet);

		}

		//End Bonus - set winlines to open state 
		private void OnBonusPickFinished(Event obj)
		{
			if (_conditionProvider.GetCondition<ICondition>("IsBonusSpin").IsSatisfied() && _initialPreBonusWinTapes.Any())
			{
				// Walks every cell of the current view reels and reads the snapshot at the same
				// reel and line, so both must have the same shape; a missing reel engine or entity
				// skips that cell.
				CurrentResponse.ViewReels.For((reels, reel, line) =>
				{
					var entity = MachineEnvironment.ReelEngine?.GetForceStopedEntity(reel, line);
					var icon = _initialPreBonusWinTapes[reel][line];
					entity?.Set(_drawableIndex, icon);
				});

				// Clearing means the restore runs at most once per snapshot, since the Any check
				// above fails afterwards.
				_initialPreBonusWinTapes.Clear();
			}
		}

		private void OnParamedExited(SpinResponse current, SpinResponse previous)
		{
			if (!_conditionProvider.GetCondition<ICondition>("IsBonusSpin").IsSatisfied())
				return;

			// Example: if DimmedIcons maps 3 to 13, every 3 on the view reels becomes 13 and icons
			// without an entry stay unchanged; only reels 0 to 4 are then pushed as win tapes.
			var changedIconsReels = ChangeIcons(current.ViewReels);
			for (var reel = 0; reel < 5; reel++)
				_iconEnumerator.SetWinTapes(reel, changedIconsReels[reel]);
		}

		private List<List<int>> ChangeIcons(List<List<int>> currentViewReels)
		{
			for (var i = 0; i < currentViewReels.Count; i++)
				for (var j = 0; j < currentViewReels[i].Count; j++)
				{
					var icon = currentViewReels[i][j];
					if (_config.DimmedIcons.ContainsKey(icon))
						currentViewReels[i][j] = _config.DimmedIcons[icon];
				}

			return currentViewReels;
		}

		private List<List<int>> CreateClone(List<List<int>> currentViewReels)
			=> currentViewReels.Select(x => x.ToList()).ToList();
	}

}
