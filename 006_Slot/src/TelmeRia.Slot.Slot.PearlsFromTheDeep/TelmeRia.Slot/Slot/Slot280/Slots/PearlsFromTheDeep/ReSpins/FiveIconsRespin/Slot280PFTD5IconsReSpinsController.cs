/*
 * Runs the five-icons respin on a single engine: the one at the game-zone win index within the
 * engine list for the current base game mode. Begin shows an info popup, dims the configured
 * icons, pre-sticks the base game icons and sets the respin mode. Recovery rebuilds the same
 * visual state from the start-game response without the popup, and it also activates the base game
 * and plays base game music. PreProcess and Process spin and stop only that one engine, and
 * Retrigger does nothing. End undoes the dimming and sticking, shows the select-game button and
 * broadcasts an End message.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.RespinsSlot.Info.Controllers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;


namespace TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.FiveIconsRespin
{
	class Slot280PFTD5IconsReSpinsController : Slot280ReSpinsControllerBase
	{
		private readonly Slot280SlotConfigurator _slotConfigurator;
		private readonly Slot280PFTDIconsDimmer _iconsDimmer;
		private readonly IReSpinsInfoController _reSpinsInfoController;
		private readonly ISlot280ModeStickyIconRendererController _stickyController;

		public Slot280PFTD5IconsReSpinsController(
			IFramePulse framePulse,
			ISpinStopFooter footer,
			ISlot280TotalWinAnimator totalWinAnimator,
			Slot280ReelCopier reelCopier,
			IEventAggregator eventAggregator,
			ISlot280SlotSwitcherController switcher,
			Slot280BaseGameModeHolder baseGameModeHolder,
			Slot280FreeSpinsModeHolder freeSpinsModeHolder,
			Slot280ReSpinsModeHolder reSpinsModeHolder,
			Slot280SelectGameController selectGameController,
			IResponseProvider<SpinResponse> responseProvider,
			IStartGameResponseProvider startGameResponseProvider,
			IReSpinsEndPopupController endPopupController,
			Slot280ReSpinsActionProvider actionProvider,
			Slot280JackpotController jackpotController,
			Slot280GameMusicController musicController,
			ISlotStateProvider slotStateProvider,
			Slot280SlotConfigurator slotConfigurator,
			Slot280PFTDIconsDimmer iconsDimmer,
			IReSpinsInfoController reSpinsInfoController,
			ISlot280ModeStickyIconRendererController stickyController) 
			: base(framePulse, footer, totalWinAnimator, reelCopier, eventAggregator, switcher, baseGameModeHolder, freeSpinsModeHolder, reSpinsModeHolder, selectGameController, responseProvider, startGameResponseProvider, endPopupController, actionProvider, jackpotController, musicController, slotStateProvider)
		{
			_slotConfigurator = slotConfigurator;
			_iconsDimmer = iconsDimmer;
			_reSpinsInfoController = reSpinsInfoController;
			_stickyController = stickyController;
		}

		protected override IEnumerable<Slot280GameMode> GetRespinModes()
		{
			// Yields an empty sequence, so this controller declares no respin modes through the
			// base-class hook.
			yield break;
		}

		public override async Task BeginAsync(CancellationToken token)
		{
			// Begin reads the live spin response; Recovery reads the start-game response instead.
			var spinResponse = _responseProvider.Current;

			var bgMode = _baseGameModeHolder.GetModeFromServerResponse(spinResponse);
			var rsMode = _reSpinsModeHolder.GetModeFromServerResponse(spinResponse);
			// Index of the winning game zone; here it tells the sticky controller which slot's
			// icons to pre-stick.
			int slotIndex = SpinResponseFeatureExtenstions.GetGameZoneWinIndexFeature(spinResponse).Index;

			// The popup is awaited first, so dimming, sticking and the mode change run only after
			// it completes.
			await _reSpinsInfoController.ShowPopupAsync(token).WithCancellation(token);

			_iconsDimmer.DimIcons();
			_stickyController.PreStickBaseGameIcons(bgMode, slotIndex);

			// The respin mode is assigned last, after the visuals are prepared.
			_reSpinsModeHolder.CurrentMode = rsMode;
		}

		public override Task RecoveryAsync(CancellationToken token)
		{
			var spinResponse = _startGameResponseProvider.Response.SpinResponse;

			var bgMode = _baseGameModeHolder.GetModeFromServerResponse(spinResponse);
			var rsMode = _reSpinsModeHolder.GetModeFromServerResponse(spinResponse);
			int slotIndex = SpinResponseFeatureExtenstions.GetGameZoneWinIndexFeature(spinResponse).Index;


			// Activates the base game, with the mode passed as both arguments, before sticking and
			// dimming, so those steps act on the base game layout.
			_switcher.ActivateBaseGame(bgMode, bgMode);

			_stickyController.PreStickBaseGameIcons(bgMode, slotIndex);

			// Here dimming follows sticking, the reverse of Begin. DimIcons picks its engine from
			// the live spin response provider, not from the start-game response read above.
			_iconsDimmer.DimIcons();
			_reSpinsModeHolder.CurrentMode = rsMode;

			_musicController.PlayBaseGameMusic();

			return Task.CompletedTask;
		}

		public override Task PreProcessAsync(CancellationToken token)
		{
			var spinResponse = _responseProvider.Current;

			var bgMode = _baseGameModeHolder.GetModeFromServerResponse(spinResponse);
			int slotIndex = SpinResponseFeatureExtenstions.GetGameZoneWinIndexFeature(spinResponse).Index;
			// Worked example: if the mode's engine list is [3, 4, 5] and the win index is 1,
			// engine 4 is spun.
			int engineIndex = _slotConfigurator.GetEngineIndexesByMode(bgMode)[slotIndex];

			return _actionProvider.SpinEngineAsync(engineIndex, token);
		}

		public override Task ProcessAsync(CancellationToken token)
		{
			var spinResponse = _responseProvider.Current;

			var bgMode = _baseGameModeHolder.GetModeFromServerResponse(spinResponse);
			int slotIndex = SpinResponseFeatureExtenstions.GetGameZoneWinIndexFeature(spinResponse).Index;
			// Same engine lookup as PreProcess, so the engine stopped here is the one spun there,
			// provided the response's mode and win index are unchanged.
			int engineIndex = _slotConfigurator.GetEngineIndexesByMode(bgMode)[slotIndex];
			
			return _actionProvider.StopEngineAsync(engineIndex, token);
		}

		public override Task RetriggerAsync(CancellationToken token)
		{
			// Five-icons respins have no retrigger handling; the task completes at once.
			return Task.CompletedTask;
		}

		public override Task EndAsync(CancellationToken token)
		{
			_iconsDimmer.UndimIcons();
			_stickyController.UnStickIcons();
			_selectGameController.SetSelectGameButtonVisible(true);

			// The send is not awaited, so EndAsync returns without waiting for the End message
			// handlers.
			_eventAggregator.SendMessageAsync<End>();

			// During autospins the music keeps playing; only manual play fades it out.
			if (!_slotStateProvider.IsAutospins)
			{
				_musicController.StopAllMusicWithFade();
			}

			return Task.CompletedTask;
		}
	}
}
