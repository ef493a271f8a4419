/*
 * Feeds the reel icon enumerator with reel strips taken from the game config rather than from the
 * start-game response, and swaps those strips as free spins begin and end. ProcessEnvironment
 * caches the config, slot params and slot state and builds strips for regular, free and re-spin
 * modes. It then lets the base fetch the enumerator and call PrepareEnumerator, which fills the
 * start screen. Subscribe and Unsubscribe attach the swap handlers to slot state, so
 * ProcessEnvironment must run first for _slotState to be set.
 */
#nullable enable
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using Monosyne.Ext;

namespace TelmeRia.Slot.SlotCommon
{
	public class GameConfigIconEnumeratorComponent : IconEnumeratorComponent
	{
		protected List<List<int>> _regularSpinReels = null!;
		protected List<List<int>> _freeSpinReels = null!;
		protected List<List<int>> _reSpinReels = null!;
		/// <summary>
		/// Turns raw config strips into the reel lists handed to the enumerator; the constructor
		/// uses a default preparer when it gets null.
		/// </summary>
		protected readonly IConfigReelsPreparer _reelsPreparer;
		protected IGameConfig _gameConfig = null!;
		protected IGraphicsSlotParams _slotParams = null!;
		private SlotStateProvider _slotState = null!;

		private List<List<int>> _initialReels = null!;
		
		protected override List<List<int>> GetInitialReels => _initialReels;

		protected override List<List<int>> GetSpinedReels => StartGameResponse.TotalFreeSpins != 0
			? _freeSpinReels
			: _regularSpinReels;

		public GameConfigIconEnumeratorComponent(IConfigReelsPreparer? reelsPreparer = null)
		{
			_reelsPreparer = reelsPreparer ?? new DefaultConfigReelsPreparer();
		}

		public override void ProcessEnvironment()
		{
			_initialReels = _responseWrapper.REStartGameResponse.InitialReels;
			_gameConfig = MachineEnvironment.GameConfig;
			_slotParams = MachineEnvironment.SlotParams;
			_slotState = MachineEnvironment.SlotState;
			// Must come before base.ProcessEnvironment, because PrepareEnumerator reads the
			// prepared strips and _gameConfig.
			PrepareReels();
			base.ProcessEnvironment();
		}

		protected virtual void PrepareReels()
		{
			// Each mode falls back to the next more general config whose SpinedReels is not null.
			// Free spins fall back to regular, then static. Re-spins, whose config may itself be
			// null, fall back to free, regular, then static.
			_regularSpinReels = _reelsPreparer.PrepareReels(
				_gameConfig.RegularSpinConfig.SpinedReels ?? _gameConfig.StaticConfig.SpinedReels, _slotParams);
			_freeSpinReels = _reelsPreparer.PrepareReels(
				_gameConfig.FreeSpinConfig.SpinedReels ?? _gameConfig.RegularSpinConfig.SpinedReels ?? _gameConfig.StaticConfig.SpinedReels,
				_slotParams);
			_reSpinReels = _reelsPreparer.PrepareReels(
				_gameConfig.ReSpinConfig?.SpinedReels ?? _gameConfig.FreeSpinConfig.SpinedReels ??
				_gameConfig.RegularSpinConfig.SpinedReels ?? _gameConfig.StaticConfig.SpinedReels,
				_slotParams);
		}
		
		public override void Subscribe()
		{
			_slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
			_slotState.StopFreeSpins += OnStopFreeSpins;
		}
		
		public override void Unsubscribe()
		{
			_slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
			_slotState.StopFreeSpins -= OnStopFreeSpins;
		}

		protected virtual void OnStopFreeSpins(SpinResponse spinResponse)
		{
			_iconEnumerator.SetSpinedReels(_regularSpinReels);
		}

		protected virtual void OnStartGeneralFreeSpins(SpinResponse spinResponse)
		{
			_iconEnumerator.SetSpinedReels(_freeSpinReels);
		}

		protected override void PrepareEnumerator()
		{
			_initialReels = CreateInitialReels();
			// The spun strips depend on whether the start response reports free spins; the initial
			// reels are the ones just built.
			_iconEnumerator.SetSpinedReels(GetSpinedReels);
			_iconEnumerator.SetInitialReels(GetInitialReels);
		}
		
		private List<List<int>> CreateInitialReels()
		{
			var response = _responseWrapper.REStartGameResponse;
			// Uses free-spin icons when the game resumes inside free spins, otherwise regular-spin
			// icons.
			var iconsConfig = response.CurrentFreeSpins > 0
				? (ISpinConfig)_gameConfig.FreeSpinConfig
				: _gameConfig.RegularSpinConfig;

			// With no configured initial icons, the server's initial reels are shown unchanged.
			if (iconsConfig.InitialIcons.IsNullOrEmpty())
			{
				return _responseWrapper.REStartGameResponse.InitialReels;
			}
			
			// Keeps the shape of the server reels but fills every cell with a random configured
			// icon. For example, 5 reels of 3 rows with InitialIcons [4, 7] give 5 lists of 3
			// values, each 4 or 7. A new Random is made on each call, so results differ between
			// loads.
			var rnd = new System.Random();
			var initialReels = new List<List<int>>();
			foreach (var reel in response.InitialReels)
			{
				var symbols = new List<int>();

				for (int i = 0; i < reel.Count; i++)
				{
					int index = rnd.Next(iconsConfig.InitialIcons.Length);
					symbols.Add(iconsConfig.InitialIcons[index]);
				}

				initialReels.Add(symbols);
			}

			return initialReels;
		}
	}
}
