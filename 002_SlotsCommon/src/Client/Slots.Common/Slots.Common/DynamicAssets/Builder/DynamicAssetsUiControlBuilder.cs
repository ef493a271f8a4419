/*
 * Builds a UI control of type TUiControl whose images, text and sounds come from dynamic assets.
 * Callers chain WithAssetKey and WithFallBackAssetKey first, then one With call per asset. Each
 * such call creates a processor, hands it the keys current at that moment, and queues it.
 * BuildAsync runs every queued processor's loading step concurrently, then creates and initializes
 * the control through the factory. Last, it lets each processor write its loaded asset into the
 * control, in the order the processors were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Assets;
using Slots.Common.Assets.Sound;
using Slots.Common.Assets.Text;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace Slots.Common.DynamicAssets.Builder
{
    public class DynamicAssetsUiControlBuilder<TUiControl> where TUiControl : UiControl
    {
        private string _assetKey;
        private string _fallBackAssetKey;
        
        private readonly IDynamicAssetsService _assetsService;
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IDynamicAssetsTextFacade _textFacade;
        private readonly IDynamicAssetsSoundFacade _soundFacade;
        /// <summary>
        /// One entry per With call, in call order; calling the same method twice queues two
        /// processors.
        /// </summary>
        private readonly IList<IDynamicAssetsUiBuilderProcessor<TUiControl>> _processors = new List<IDynamicAssetsUiBuilderProcessor<TUiControl>>();

        public DynamicAssetsUiControlBuilder(
            IDynamicAssetsService assetsService, 
            IUiControlFactory uiControlFactory,
            IDynamicAssetsTextFacade textFacade, 
            IDynamicAssetsSoundFacade soundFacade)
        {
            _assetsService = assetsService;
            _uiControlFactory = uiControlFactory;
            _textFacade = textFacade;
            _soundFacade = soundFacade;
        }

        /// <summary>
        /// Only processors added after this call see the new key, because each With method copies
        /// the keys at the moment it runs.
        /// </summary>
        public DynamicAssetsUiControlBuilder<TUiControl> WithAssetKey(string assetKey)
        {
            _assetKey = assetKey;
            return this;
        }
        
        public DynamicAssetsUiControlBuilder<TUiControl> WithFallBackAssetKey(string fallBackKey)
        {
            _fallBackAssetKey = fallBackKey;
            return this;
        }

        public DynamicAssetsUiControlBuilder<TUiControl> WithImage(string assetType, string itemGroup, string itemKey, Action<TUiControl, SpriteNode> imageSetter)
        {
            var processor = new Processors.DynamicAssetsImageProcessor<TUiControl>(_assetsService, imageSetter);
            processor.SetAssetsServiceDetails(_assetKey, _fallBackAssetKey, assetType, itemGroup, itemKey);
            _processors.Add(processor);
            return this;
        }
        
        public DynamicAssetsUiControlBuilder<TUiControl> WithImages(string assetType, string itemGroup, string itemKeyFormat, 
            int fromPage, int toPage, Action<TUiControl, IDictionary<int, SpriteNode>> imageSetter)
        {
            // The page range is inclusive: fromPage 2 and toPage 4 give a count of 4 - 2 + 1 = 3,
            // so indices 2, 3 and 4 are loaded.
            var processor = new Processors.DynamicAssetImageListProcessor<TUiControl>(_assetsService, fromPage, toPage - fromPage + 1, imageSetter);
            processor.SetAssetsServiceDetails(_assetKey, _fallBackAssetKey, assetType, itemGroup, itemKeyFormat);
            _processors.Add(processor);
            return this;
        }
        
        public DynamicAssetsUiControlBuilder<TUiControl> WithText(string assetType, Func<TUiControl, ContainerNode> textHolderGetter, Action<TUiControl, TtfTextNode2> textSetter, Action<TtfTextParameters> parametersSetter = null)
        {
            var processor = new Processors.DynamicAssetTextProcessor<TUiControl>(_assetsService, _textFacade, textHolderGetter, textSetter, parametersSetter);
            // Text uses an empty item group and the fixed item name "ttf"; sounds below use "ogg"
            // in the same way.
            processor.SetAssetsServiceDetails(_assetKey, _fallBackAssetKey, assetType, string.Empty, "ttf");
            _processors.Add(processor);
            return this;
        }
        
        public DynamicAssetsUiControlBuilder<TUiControl> WithSound(string assetType, Action<TUiControl, SoundNode> soundSetter, bool isRequired = false, bool isLooped = false)
        {
            var processor = new Processors.DynamicAssetSoundProcessor<TUiControl>(_assetsService, _soundFacade, soundSetter, isRequired, isLooped);
            processor.SetAssetsServiceDetails(_assetKey, _fallBackAssetKey, assetType, string.Empty, "ogg");
            _processors.Add(processor);
            return this;
        }
        
        public async Task<TUiControl> BuildAsync(CancellationToken token)
        {
            // All loads run at once and must finish before the control is created, since
            // PostProcess needs a control instance to write into.
            await Task.WhenAll(_processors.Select(i => i.ProcessAsync(token))).WithCancellation(token);

            var control = await _uiControlFactory.CreateAndInitializeAsync<TUiControl>(token);
            _processors.ForEach(i => i.PostProcess(control));
            
            return control;
        }

        public async Task<TRequestedControl> BuildRequestedAsync<TRequestedControl>(CancellationToken token) where TRequestedControl : class
        {
            // The `as` cast yields null instead of throwing when the built control is not a
            // TRequestedControl.
            return await BuildAsync(token) as TRequestedControl;
        }
    }
}
