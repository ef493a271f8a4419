/*
 * Creates builders that share this factory's asset service, control factory, text facade and sound
 * facade, so callers supply only the control type and the main asset key. Each Create call returns
 * a new builder with its own processor list.
 */
using Slots.Common.API;
using Slots.Common.Assets.Sound;
using Slots.Common.Assets.Text;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder
{
    public class DynamicAssetsUiControlBuilderFactory
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IDynamicAssetsTextFacade _textFacade;
        private readonly IDynamicAssetsSoundFacade _soundFacade;

        public DynamicAssetsUiControlBuilderFactory(IDynamicAssetsService assetsService, IUiControlFactory uiControlFactory, IDynamicAssetsTextFacade textFacade, IDynamicAssetsSoundFacade soundFacade)
        {
            _assetsService = assetsService;
            _uiControlFactory = uiControlFactory;
            _textFacade = textFacade;
            _soundFacade = soundFacade;
        }

        public DynamicAssetsUiControlBuilder<TUiControl> Create<TUiControl>(string assetKey) where TUiControl : UiControl
        {
            // The asset key is set before any With call can run, so every processor added later
            // receives it.
            return new DynamicAssetsUiControlBuilder<TUiControl>(_assetsService, _uiControlFactory, _textFacade, _soundFacade).WithAssetKey(assetKey);
        }
    }
}
