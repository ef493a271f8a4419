/*
 * Owns the scene objects for sticky chips and fireworks: one green chip, red chip and firework
 * control per position, each created on first use under the coin holder for that position and
 * cached in a dictionary. Initialize must run first; it captures the stage cancellation token and
 * finds the stub, holder and sound nodes. Position p indexes the p-th node found by
 * FindAllByPattern in _coinHolders and _stubs, so positions must lie within those lists. The
 * premium flag selects red chips, otherwise green. ResetAll, also run by Dispose, switches stubs
 * off, removes holder children and forgets every cached control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot269.Respin;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
	internal class Slot269StickyIconsUiControl : ISlot269StickyUiControl, IDisposable
	{
		private const string HolderPattern = "holder_{0}";
		private const string StubPattern = "stub_{0}";
		private readonly IStageHolder _stage;
		private readonly ISlotSceneProvider _scene;
		private readonly ISlotUiControlFactory _factory;
		private readonly IDictionary<int, Slot269ChipUiControlBase> _redChips = new Dictionary<int, Slot269ChipUiControlBase>();
		private readonly IDictionary<int, Slot269ChipUiControlBase> _greenChips = new Dictionary<int, Slot269ChipUiControlBase>();
		private readonly IDictionary<int, Slot269FireworkUiControl> _fireworks = new Dictionary<int, Slot269FireworkUiControl>();
		private SoundPlayerNode _landingSound;
		private SoundPlayerNode _greenWinSound;
		private SoundPlayerNode _redWinSound;
		private SoundPlayerNode _updateSound;
		private List<ContainerNode> _coinHolders;
		private IList<ControlNode> _stubs;
		private CancellationToken _sct;

		public Slot269StickyIconsUiControl(ISlotSceneProvider scene, ISlotUiControlFactory factory, IStageHolder stage)
		{
			_stage = stage;
			_scene = scene;
			_factory = factory;
		}

		public void Initialize()
		{
			_sct = _stage.CurrentStage.StageCancellationToken;
			_stubs = _scene.SlotScene.FindAllByPattern<ControlNode>(StubPattern).ToList();
			_coinHolders = _scene.SlotScene.FindAllByPattern<ContainerNode>(HolderPattern).ToList();
			_landingSound = _scene.SoundScene.FindById<AbstractNode>("icon_landing_20_sound").ExtractSound();
			_greenWinSound = _scene.SoundScene.FindById<AbstractNode>("scatter_win_green").ExtractSound();
			_redWinSound = _scene.SoundScene.FindById<AbstractNode>("scatter_win_red").ExtractSound();
			_updateSound = _scene.SoundScene.FindById<AbstractNode>("prize_update").ExtractSound();
		}

		/// <summary>
		/// Creates at most one chip per position in the given dictionary; on cancellation the
		/// position stays absent, so callers recheck the dictionary after awaiting.
		/// </summary>
		private async Task CreateChipAsync<T>(int position, IDictionary<int, Slot269ChipUiControlBase> container) where T : Slot269ChipUiControlBase
		{
			if (container.ContainsKey(position))
			{
				return;
			}

			try
			{
				var chip = await _factory.CreateAndInitializeAsync<T>(_coinHolders[position], _sct);
				container.Add(position, chip);
			}
			catch (OperationCanceledException)
			{

			}
		}

		/// <summary>
		/// Async void, so callers cannot await it; fireworks are created one after another, and
		/// ShowFirework for a position not yet created does nothing.
		/// </summary>
		public async void PrepareStickyIcons(IList<int> positions)
		{
			foreach (var p in positions)
			{
				await CreateFireworkAsync(p);
			}
		}

		public async void SetStickyIcon(int position, double value, bool animated, bool premium, int jackpot, bool updated)
		{
			// Once the stage is cancelled no chips are created or shown.
			if (_sct.IsCancellationRequested)
			{
				return;
			}

			if (premium)
			{
				await CreateChipAsync<Slot269RedChipUiControl>(position, _redChips);
				// The chip can still be missing here if its creation was cancelled.
				if (!_redChips.ContainsKey(position))
				{
					return;
				}

				// The value text is set before Show so the chip appears with its value.
				SetRedChipText(position, value);
				_redChips[position].Show(animated, jackpot, updated);
			}
			else
			{
				await CreateChipAsync<Slot269GreenChipUiControl>(position, _greenChips);
				if (!_greenChips.ContainsKey(position))
				{
					return;
				}

				SetGreenChipText(position, value);
				_greenChips[position].Show(animated, jackpot, updated);
			}

			// The stub is switched on only after a chip was actually shown.
			_stubs[position].PostStateMachineEvent("on");
		}

		/// <summary>
		/// Only chips already created are changed; a position without a chip of the given colour is
		/// ignored.
		/// </summary>
		public void UpdateStickyIcon(int position, double value, bool premium)
		{
			if (premium)
			{
				SetRedChipText(position, value);
				if (_redChips.ContainsKey(position))
				{
					_redChips[position].Update();
				}
			}
			else
			{
				SetGreenChipText(position, value);
				if (_greenChips.ContainsKey(position))
				{
					_greenChips[position].Update();
				}
			}
		}

		private async Task CreateFireworkAsync(int position)
		{
			if (_fireworks.ContainsKey(position))
			{
				return;
			}

			try
			{
				var firework = await _factory.CreateAndInitializeAsync<Slot269FireworkUiControl>(_coinHolders[position], _sct);
				_fireworks.Add(position, firework);
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Ignored until the firework for this position has been created.
		/// </summary>
		public void ShowFirework(int position, int level)
		{
			if (!_fireworks.ContainsKey(position))
			{
				return;
			}

			_fireworks[position].Show(level);
			_stubs[position].PostStateMachineEvent("on");
		}

		public AbstractIntervalAction GetWinAction(int position, bool premium, int jackpotId, bool updated)
		{
			// A missing chip yields an EmptyIntervalAction of length 0, so the caller's parallel
			// win action still gets one entry per position.
			if (premium && _redChips.ContainsKey(position))
			{
				return _redChips[position].GetWinAction(jackpotId, updated);
			}

			return !premium && _greenChips.ContainsKey(position)
				? _greenChips[position].GetWinAction(jackpotId, updated)
				: new EmptyIntervalAction(0);
		}

		public AbstractIntervalAction GetWinSound(bool premium)
		{
			// The win sound matches the chip colour chosen by the premium flag.
			return premium
				? new FuncIntervalAction(() => _redWinSound.Play(), true)
				: new FuncIntervalAction(() => _greenWinSound.Play(), true);
		}

		public void UnstickIcon(int position, bool premium)
		{
			if (premium)
			{
				if (_redChips.ContainsKey(position))
				{
					_redChips[position].Hide();
				}
			}
			else
			{
				if (_greenChips.ContainsKey(position))
				{
					_greenChips[position].Hide();
				}
			}
		}

		public async Task ExplodeAsync(int position, int level)
		{
			// After the win animation the firework is hidden and its stub switched off, but it
			// stays cached in _fireworks.
			if (_sct.IsCancellationRequested || !_fireworks.ContainsKey(position))
			{
				return;
			}

			await _fireworks[position].WinAsync(level);
			_fireworks[position].Hide();
			_stubs[position].PostStateMachineEvent("off");
		}

		private void SetGreenChipText(int position, double value)
		{
			if (_greenChips.ContainsKey(position) && _greenChips[position] != null)
			{
				_greenChips[position].SetCoinValue(value);
			}
		}

		private void SetRedChipText(int position, double value)
		{
			if (_redChips.ContainsKey(position) && _redChips[position] != null)
			{
				_redChips[position].SetCoinValue(value);
			}
		}

		public void PlayLandingSound()
		{
			_landingSound.Play();
		}

		public void PlayUpdateSound()
		{
			_updateSound.Play();
		}

		public void ResetAll()
		{
			// Before Initialize the node lists are null, so ResetAll does nothing.
			if (_stubs == null || _coinHolders == null)
			{
				return;
			}

			foreach (var stub in _stubs)
			{
				stub.PostStateMachineEvent("off");
			}

			foreach (var holder in _coinHolders)
			{
				// Holder children are removed and the dictionaries cleared, so later calls create
				// fresh controls.
				holder.RemoveAllChildren(ComponentRemoveMode.RemoveNull);
			}

			_fireworks.Clear();
			_greenChips.Clear();
			_redChips.Clear();
		}

		public void Dispose()
		{
			ResetAll();
		}
	}
}
