/*
 * Free-spins footer that follows game state machine events. It sets the starting multiplier when
 * free spins begin, shows a fire effect with the next multiplier after each free spin, and starts
 * the win animation when the reels stop. Subscriptions begin in Initialize and end in Dispose.
 * Sounds are played by position in the multiplier sound list: 0 for the fire effect, 1 after a
 * delay, and 2 for a win.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot78
{
	public class Slot78FooterWithMultiplier : FooterWithMultiplier
	{
		/// <summary>
		/// Delay passed to GameTimer.Wait before sound 1 plays.
		/// </summary>
		private const int HideMultiplierPanelSoundDelay = 1400;

		private IGameStateMachine<SpinResponse> _gameStateMachine;

		public Slot78FooterWithMultiplier(bool autoSpinEnabled, ContainerNode freeSpinsFooter, MultiplierSoundComponent soundComponent, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
			: base(autoSpinEnabled, freeSpinsFooter, soundComponent, new Slot78FooterWithMultiplierView(freeSpinsFooter), eventAggregator, faceliftFeatureChecker)
		{
		}

		/// <summary>
		/// Must be called after construction. Until then no handlers are attached.
		/// </summary>
		public void Initialize(IGameStateMachine<SpinResponse> gameStateMachine)
		{
			_gameStateMachine = gameStateMachine;
			SubscribeReels();
		}

		/// <summary>
		/// The null check makes this a no-op when Initialize has not supplied a state machine.
		/// </summary>
		protected void SubscribeReels()
		{
			if (_gameStateMachine != null)
			{
				_gameStateMachine.Scatter.ParamedEntered += OnStartFreeSpins;
				_gameStateMachine.FreeSpin.ParamedExited += OnFreeSpinParamedExited;
				_gameStateMachine.Stop.ParamedEntered += OnStopSlotParamedEntered;
				_gameStateMachine.BeginFreeSpins.ParamedEntered += OnBeginFreeSpins;
			}
		}

		protected void UnSubscribeReels()
		{
			if (_gameStateMachine != null)
			{
				_gameStateMachine.Scatter.ParamedEntered -= OnStartFreeSpins;
				_gameStateMachine.FreeSpin.ParamedExited -= OnFreeSpinParamedExited;
				_gameStateMachine.Stop.ParamedEntered -= OnStopSlotParamedEntered;
				_gameStateMachine.BeginFreeSpins.ParamedEntered -= OnBeginFreeSpins;
			}
		}

		/// <summary>
		/// Switches the footer into additional free spins mode before setting the starting
		/// multiplier.
		/// </summary>
		private void OnBeginFreeSpins(SpinResponse current, SpinResponse previous)
		{
			SetAdditionalFreeSpinsMode(true);
			SetInitMultiplierCount(current.IncreasingFreeSpinMultiplier);
		}

		private void OnStartFreeSpins(SpinResponse current, SpinResponse previous)
		{
			SetInitMultiplierCount(current.IncreasingFreeSpinMultiplier);
		}

		private void OnStopSlotParamedEntered(SpinResponse current, SpinResponse previous)
		{
			// Calls the base implementation directly, because this class overrides
			// StartWinAnimstion with an empty body. Other callers of the virtual method get no
			// animation.
			base.StartWinAnimstion(current.WinAmount, (long)current.FreeSpinsAmount);
		}

		private void OnFreeSpinParamedExited(SpinResponse current, SpinResponse previous)
		{
			// Shows the next multiplier. A response multiplier of 2 displays 3.
			StartSetMultiplierCountAnimation(current.IncreasingFreeSpinMultiplier + 1);
		}

		protected override void HideFreeSpinsFooter()
		{
			// Shows the regular footer and halts the view's running action before hiding the
			// free-spins panel.
			Utils.SetVisibility(_regularFooter.RootComponent, true);
			(_view as Slot78FooterWithMultiplierView)?.StopActionActivator();
			Utils.SetVisibility(_freeSpinsFooter, false);
		}

		/// <summary>
		/// Empty override; the multiplier is shown through StartSetMultiplierCountAnimation
		/// instead.
		/// </summary>
		protected override void SetMultiplierCount(long count)
		{
		}

		protected override void StartWinAnimstion(long win, long freeSpinsAmount)
		{
		}

		private void StartSetMultiplierCountAnimation(long count)
		{
			_view.MultiplierOnFire = count;
			_view.ShowFire();
			PlaySoundByIndex(0);
			PlayHideMultiplierPanelSound();
		}

		private void PlaySoundByIndex(int soundIndex)
		{
			// Indexes past the loaded sounds are ignored, since the component may load fewer than
			// four. Calling Stop before Play restarts a sound that is already playing.
			if (soundIndex < _soundComponent.MultiplierSounds.Count)
			{
				_soundComponent.MultiplierSounds[soundIndex].Stop();
				_soundComponent.MultiplierSounds[soundIndex].Play();
			}
		}

		/// <summary>
		/// Async void, so the caller does not wait for it. Sound 1 plays after the delay even if
		/// the footer state has changed in the meantime.
		/// </summary>
		private async void PlayHideMultiplierPanelSound()
		{
			await GameTimer.Wait(HideMultiplierPanelSoundDelay);
			PlaySoundByIndex(1);
		}

		protected override void PlayWinSound()
		{
			PlaySoundByIndex(2);
		}

		public override void Dispose()
		{
			// Handlers are detached before base disposal, so state machine events no longer reach
			// this footer.
			UnSubscribeReels();
			base.Dispose();
		}
	}
}
