/*
 * Tracks sticky chip icons and fireworks during respins and drives the UI control that shows them.
 * It reads the current and previous spin responses, takes chip values from the values provider,
 * and records each shown chip's value in _storedIcons so that firework explosions can multiply
 * those values in place. Initialize subscribes to reel stops so fireworks appear as their reel
 * lands, and Dispose unsubscribes. The firework controls used by ShowFirework and ExplodeAsync are
 * created by PrepareFlyIcons, and UnstickIcons clears both the UI and the stored values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot253.Sticky;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
	internal class Slot269StickyIconsController : IStickyIconsController, ISlot269FireworksController
	{
		// game components
		private readonly IGameFieldModifier _modifier;
		private readonly Slot269BetManager _betManager;
		private readonly IMultiReelEngine _reelEngines;
		private readonly ISlot269ChipsConfig _chipsConfig;
		private readonly IChipsValuesProvider _valuesProvider;
		// local components
		private readonly ISlot269StickyUiControl _stickyControl;
		private readonly IFireworkPositionsCalculator _calculator;
		private readonly Slot269RespinWinStorageController _winController;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		// private state
		private readonly IDictionary<int, long> _storedIcons = new Dictionary<int, long>();

		public Slot269StickyIconsController(
			ISlot269StickyUiControl stickyControl,
			IResponseProvider<SpinResponse> responseProvider,
			IGameFieldModifier modifier,
			IChipsValuesProvider valuesProvider,
			IMultiReelEngine reelEngines,
			Slot269RespinWinStorageController winController,
			IFireworkPositionsCalculator calculator,
			Slot269BetManager betManager,
			ISlot269ChipsConfig chipsConfig)
		{
			_modifier = modifier;
			_calculator = calculator;
			_betManager = betManager;
			_reelEngines = reelEngines;
			_chipsConfig = chipsConfig;
			_stickyControl = stickyControl;
			_winController = winController;
			_valuesProvider = valuesProvider;
			_responseProvider = responseProvider;
		}

		public void Initialize()
		{
			_stickyControl.Initialize();
			_reelEngines.ReelStopped += ReelEnginesOnReelStopped;
		}

		public void PrepareFlyIcons()
		{
			_stickyControl.PrepareStickyIcons(GetFireworksPositions());
			// Force-finish case: respins just ran out (current count 0, previous above 0) and the
			// current response has no sticky indexes, so chips are filled in on every position
			// that was not already sticky.
			if (_responseProvider.Current.ReSpinCount == 0 && _responseProvider.Previous.ReSpinCount > 0 && _responseProvider.Current.StickyIndexes.IsNullOrEmpty())
			{
				PrepareIconsForForceFinish();
			}
		}

		private void PrepareIconsForForceFinish()
		{
			// Positions 0 to GreenChipsIds.Count - 1 are taken as all chip positions; e.g. a count
			// of 15 with previous sticky {2, 7} places chips on the other 13.
			var allRespinIcons = Enumerable.Range(0, _chipsConfig.GreenChipsIds.Count).ToList();
			var fixedChipIds = _responseProvider.Previous.StickyIndexes.ToList();
			var flyRespinIcons = allRespinIcons.Except(fixedChipIds).ToList();
			SetStickyIcons(_responseProvider.Current, flyRespinIcons);
		}

		private void ReelEnginesOnReelStopped(EngineInfo engine, int reel)
		{
			// Only fireworks on the reel that just stopped are shown, so each firework appears
			// once its own reel lands.
			foreach (var icon in _responseProvider.Current.FindIcons(_chipsConfig.FireworkIcons.Keys.ToArray())
				.Where(x => x.Reel == reel).ToList())
			{
				var mult = _chipsConfig.FireworkIcons[icon.DrawableIndex];
				var position = _calculator.GetPosition(icon.Reel, icon.Line);
				_stickyControl.ShowFirework(position, mult);
			}
		}

		public void ShowStickyIcons()
		{
			SetStickyIconsAnimated(_responseProvider.Current, _responseProvider.Previous);
		}

		public void RestoreStickyIcons()
		{
			SetStickyIcons(_responseProvider.Current, _responseProvider.Current.StickyIndexes);
		}

		public void UnstickIcons()
		{
			_stickyControl.ResetAll();
			_storedIcons.Clear();
		}

		private void SetStickyIcons(SpinResponse response, IList<int> positions)
		{
			var upIndexes = GetUpdatedChips();
			foreach (var pos in positions)
			{
				var updated = upIndexes.Contains(pos);
				var icon = response.GetIconByPosition(pos);
				var value = _valuesProvider.GetTotalValue(pos);
				var jackpot = _chipsConfig.GreenJackpotsIds.Contains(icon) || _chipsConfig.RedJackpotsIds.Contains(icon)
					? GetJackpotIdByPosition(pos)
					: -1;
				// These chips are never animated; "updated" is true when a dynamic icon with id
				// above 0 sits at the position.
				_stickyControl.SetStickyIcon(pos, value, false, _betManager.IsDefaultFeatureBet, jackpot, updated);
				// A value already stored is kept, so a chip already multiplied by a firework keeps
				// its multiplied value.
				if (!_storedIcons.ContainsKey(pos))
				{
					_storedIcons.Add(pos, value);
				}
			}
		}

		private void SetStickyIconsAnimated(SpinResponse current, SpinResponse previous)
		{
			// Only positions that became sticky since the previous response are shown, and
			// firework icons among them are skipped.
			var newIndexes = current.StickyIndexes.Except(previous.StickyIndexes).ToList();
			var chipsValues = _valuesProvider.GetChipValues();
			foreach (var pos in newIndexes)
			{
				var icon = current.GetIconByPosition(pos);
				if (_chipsConfig.FireworkIcons.Keys.Contains(icon))
				{
					continue;
				}

				// The per-chip value from GetChipValues is preferred, with the total value as
				// fallback.
				var value = chipsValues.ContainsKey(pos) ? chipsValues[pos] : _valuesProvider.GetTotalValue(pos);
				var jackpot = _chipsConfig.GreenJackpotsIds.Contains(icon) || _chipsConfig.RedJackpotsIds.Contains(icon)
					? GetJackpotIdByPosition(pos)
					: -1;
				_stickyControl.SetStickyIcon(pos, value, false, _betManager.IsDefaultFeatureBet, jackpot, false);
				if (!_storedIcons.ContainsKey(pos))
				{
					_storedIcons.Add(pos, value);
				}
			}

			// The landing sound plays once per call, not per chip; skipped firework positions
			// still count toward newIndexes.
			if (newIndexes.Count > 0)
			{
				_stickyControl.PlayLandingSound();
			}
		}

		/// <summary>
		/// The jackpot id is the offset from the first id of the icon's colour list, green checked
		/// first; e.g. green ids [20, 21, 22] and icon 22 give 2, a non-jackpot icon gives -1.
		/// </summary>
		private int GetJackpotIdByPosition(int position)
		{
			var icon = _responseProvider.Current.GetIconByPosition(position);

			if (!_chipsConfig.GreenJackpotsIds.Contains(icon) && !_chipsConfig.RedJackpotsIds.Contains(icon))
			{
				return -1;
			}

			var baseId = _chipsConfig.GreenJackpotsIds.Contains(icon)
				? _chipsConfig.GreenJackpotsIds.First()
				: _chipsConfig.RedJackpotsIds.First();
			return icon - baseId;
		}

		public async Task ShowExplosionsAsync(CancellationToken token)
		{
			// Fireworks explode one at a time; each is removed from the game field before its
			// animation, and cancellation is checked before and after every explosion.
			var fireworkIcons = _responseProvider.Current.FindIcons(_chipsConfig.FireworkIcons.Keys.ToArray());
			foreach (var icon in fireworkIcons)
			{
				token.ThrowIfCancellationRequested();
				var level = _chipsConfig.FireworkIcons[icon.DrawableIndex];
				var position = _calculator.GetPosition(icon.Reel, icon.Line);
				_modifier.RemoveIcon(icon.Reel, icon.Line);
				await _stickyControl.ExplodeAsync(position, level);
				token.ThrowIfCancellationRequested();
				// A level 0 firework explodes without changing any chip value.
				if (level > 0)
				{
					UpdateChipValues(position, level);
				}
			}
		}

		private void UpdateChipValues(int center, int multiplier)
		{
			var indexes = _calculator.GetAffectedPositions(center);
			var jacksAndScats = _chipsConfig.GreenJackpotsIds.Union(_chipsConfig.RedJackpotsIds).ToList();
			var jacksAndScatsPositions = _responseProvider.Current
				.FindIcons(jacksAndScats)
				.Select(x => _calculator.GetPosition(x.Reel, x.Line))
				.ToList();
			foreach (var index in indexes)
			{
				// Only positions holding a stored chip that is not a jackpot or scatter are
				// multiplied; empty positions are skipped.
				if (_storedIcons.ContainsKey(index) && !jacksAndScatsPositions.Contains(index))
				{
					// The value is multiplied by level + 1, so level 1 doubles 50 to 100, and a
					// later level 2 firework on the same chip makes it 300.
					var newValue = _storedIcons[index] * (multiplier + 1);
					_stickyControl.UpdateStickyIcon(index, newValue, _betManager.IsDefaultFeatureBet);
					_storedIcons[index] = newValue;
				}
			}

			// The update sound plays whenever any position is affected, even if none of them held
			// a chip.
			if (!indexes.IsNullOrEmpty())
			{
				_stickyControl.PlayUpdateSound();
			}
		}

		public AbstractIntervalAction GetWinAction()
		{
			// With no sticky indexes, all chip positions are used, matching the force-finish fill.
			var positions = _responseProvider.Current.StickyIndexes;
			if (positions.IsNullOrEmpty())
			{
				positions = Enumerable.Range(0, _chipsConfig.GreenChipsIds.Count).ToList();
			}

			var updatedIndexes = GetUpdatedChips();
			// The win counter restarts from the previous response's FreeSpinsAmount before the
			// chip total is added.
			_winController.ResetWin((long)_responseProvider.Previous.FreeSpinsAmount);
			var staticValue = 0L;
			var jacksAndScats = _chipsConfig.GreenJackpotsIds.Union(_chipsConfig.RedJackpotsIds).ToList();
			var actions = new List<AbstractIntervalAction>();
			// Sorting makes the per-chip actions follow ascending position order.
			positions.Sort();
			foreach (var pos in positions)
			{
				var updated = updatedIndexes.Contains(pos);
				var isJackpotOrScat = jacksAndScats.Contains(_responseProvider.Current.GetIconByPosition(pos));
				var jackpot = isJackpotOrScat ? GetJackpotIdByPosition(pos) : -1;
				actions.Add(_stickyControl.GetWinAction(pos, _betManager.IsDefaultFeatureBet, jackpot, updated));
				// Jackpot and scatter chips animate but add nothing here; other chips add their
				// total value from the provider, not the stored multiplied value.
				if (!isJackpotOrScat)
				{
					staticValue += _valuesProvider.GetTotalValue(pos);
				}
			}

			actions.Add(_stickyControl.GetWinSound(_betManager.IsDefaultFeatureBet));
			var update = _winController.GetUpdateAction(staticValue);
			// All chip animations and the win sound run in parallel, and the counter update runs
			// after they finish.
			return new SequenceInterval(new ParallelInterval(actions), update);
		}

		private IList<int> GetUpdatedChips()
		{
			// A chip counts as updated when its dynamic icon has an id above 0.
			return _responseProvider.Current.GetDynamicIcons().Where(x => x.id > 0).Select(x => x.position).ToList();
		}

		private IList<int> GetFireworksPositions()
		{
			return _responseProvider
				.Current
				.FindIcons(_chipsConfig.FireworkIcons.Keys.ToArray())
				.Select(x => _calculator.GetPosition(x.Reel, x.Line))
				.ToList();
		}

		public void Dispose()
		{
			_reelEngines.ReelStopped -= ReelEnginesOnReelStopped;
		}
	}
}
