/*
 * Builds the custom challenge indicator screen and its info popup. Each method preloads the
 * dynamic assets for an asset id, creates the control through the UI control factory, then passes
 * the assets into it. The indicator path shows a global loading overlay only while its assets
 * preload. It also gives the screen a callback that requests a regular-size special item badge.
 */
using ZALVETIA.Common.Model;
using ZALVETIA.Common.Model.Challenges;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges;
using ZALVETIA.Common.UserInterface.Challenges.Custom;
using ZALVETIA.Common.UserInterface.Challenges.Custom.Assets;
using ZALVETIA.Common.UserInterface.Factory;
using ZALVETIA.Common.UserInterface.Overlay;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Challenges.Custom
{
	public class CustomChallengeScreenFactory : ScreenFactoryBase, ICustomChallengeScreenFactory
	{
		private readonly SlotsGame _game;
		private readonly IDynamicAssetsService _assetsService;
		private readonly IEventAggregator _eventAggregator;
		private readonly Func<IAlbumSpecialItemBadgeFactory> _badgeControllerFunc;

		public CustomChallengeScreenFactory(IUiControlFactory controlFactory, ILoadingOverlayController loadingOverlayManager,
			SlotsGame game, IDynamicAssetsService assetsService, IEventAggregator eventAggregator,
			Func<IAlbumSpecialItemBadgeFactory> badgeControllerFunc) :
			base(loadingOverlayManager, controlFactory)
		{
			_game = game;
			_assetsService = assetsService;
			_eventAggregator = eventAggregator;
			_badgeControllerFunc = badgeControllerFunc;
		}

		/// <summary>
		/// The overlay is disposed when preloading ends, even if PreloadAsync throws. If the
		/// factory returns null, Initialize is skipped and null is returned.
		/// </summary>
		public async Task<CustomChallengeIndicatorScreen> CustomChallengeIndicatorScreen(ChallengeInfo challengeInfo, IndicatorMode indicatorMode)
		{
			var assets = new CustomChallengeIndicatorAssets(_game, _assetsService);
			using (LoadingOverlayManager.ShowGlobalOverlay())
			{
				await assets.PreloadAsync(challengeInfo.AssetId);
			}
			
			var screen = await ControlFactory.CreateAndInitializeAsync<CustomChallengeIndicatorScreen>();
			screen?.Initialize(assets, null, challengeInfo, indicatorMode, _eventAggregator, GetAlbumSpecialItemBadge);
			return screen;
		}

		/// <summary>
		/// No loading overlay is shown here. Returns null when the preloaded assets have no
		/// ViewPrizes, so callers must handle a null popup.
		/// </summary>
		public async Task<CustomChallengeInfoPopup> CustomChallengeInfoPopup(long assetId)
		{
			var assets = new CustomChallengeInfoAssets(_game, _assetsService);
			await assets.PreloadAsync(assetId);

			if (assets.ViewPrizes == null)
			{
				return null;
			}
			
			var screen = await ControlFactory.CreateAndInitializeAsync<CustomChallengeInfoPopup>();
			screen.PostInitialize(assets);
			return screen;
		}
		
		/// <summary>
		/// The badge factory is resolved anew from the injected delegate on every call.
		/// </summary>
		private async Task<LayoutElementUiControl> GetAlbumSpecialItemBadge(CancellationToken token)
		{
			return await _badgeControllerFunc().GetSpecialItemAsync(SpecialItemBadgeSize.Regular, token);
		}		
	}
}
