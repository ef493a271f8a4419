/*
 * Fetches a font asset description, caches its font, and then builds a TTF text node inside a
 * container taken from the UI control. ProcessAsync stores the font DTO that PostProcess later
 * reads, so the two must run in that order. Unlike the sound processor, any failure in
 * ProcessAsync propagates to the caller. Styling comes from the DTO's config, which two private
 * helpers turn into layer parameters.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Assets;
using Slots.Common.Assets.Text;
using Slots.Common.Models.DynamicAssetsService.Dto;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder.Processors
{
    public class DynamicAssetTextProcessor<TUiControl> : DynamicAssetProcessorBase<TUiControl> where TUiControl : UiControl
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("DynamicAssetTextProcessor", null);
        
        private readonly IDynamicAssetsTextFacade _textFacade;
        private readonly Func<TUiControl, ContainerNode> _textHolderGetter;
        private readonly Action<TUiControl, TtfTextNode2> _textSetter;
        private readonly Action<TtfTextParameters> _parametersSetter;

        private DynamicAssetFontItemDto _fontDto;

        public DynamicAssetTextProcessor(IDynamicAssetsService assetsService,
            IDynamicAssetsTextFacade textFacade,
            Func<TUiControl, ContainerNode> textHolderGetter,
            Action<TUiControl, TtfTextNode2> textSetter,
            Action<TtfTextParameters> parametersSetter) : base(assetsService)
        {
            _textFacade = textFacade;
            _textHolderGetter = textHolderGetter;
            _textSetter = textSetter;
            _parametersSetter = parametersSetter;
        }

        public override async Task ProcessAsync(CancellationToken token)
        {
            // The helper receives AssetKey followed by FallBackAssetKey.
            _fontDto = await DynamicAssetsExtensions.TryForAssetKeysAsync(key => AssetsService.GetAssetFontItemAsync(key, AssetType, token),
                new[] {AssetKey, FallBackAssetKey}, token);

            var isCached = await _textFacade.TryCacheAssetIfNotAsync(_fontDto.Font, token);

            // An uncached font is reported as an InvalidOperationException with no message.
            if (!isCached)
                throw new InvalidOperationException();
        }

        public override void PostProcess(TUiControl uiControl)
        {
            var textContainer = _textHolderGetter(uiControl);

            // Font size is passed as 100. Layer styling comes from the DTO config and is null if
            // that config could not be read.
            var textParameters = new TtfTextParameters(_fontDto.Font, 100, GetParametersFromConfig());
            
            // The optional callback runs after the parameters are built and before the text node
            // is created.
            _parametersSetter?.Invoke(textParameters);
            
            var ttfText = _textFacade.CreateTextInContainer(textContainer, textParameters);

            _textSetter(uiControl, ttfText);
        }

        private TtfTextLayerParameters GetParametersFromConfig()
        {
            // Any exception while reading MainText or TextLayers, such as from a null Config, is
            // logged with the asset key and type and turned into a null result instead of failing
            // PostProcess.
            try
            {
                var mainTextParams = GetLayerParameters(_fontDto.Config.MainText);

                var textLayers = _fontDto.Config.TextLayers.Select(GetLayerParameters).ToList();

                return new TtfTextLayerParameters
                {
                    MainTextParams = mainTextParams,
                    Layers = textLayers
                };
            }
            catch (Exception e)
            {
                Log.Error($"[{AssetKey}][{AssetType}] Font configuration read failed", e);
                return null;
            }
        }

        private TtfTextLayerItemParameters GetLayerParameters(DynamicAssetFontLayerDto dto)
        {
            // A missing stroke offset becomes a zero vector; when present, X and Y are cast to
            // float.
            var offset = dto.StrokeOffset == null
                ? Vector2D.Zero
                : new Vector2D((float) dto.StrokeOffset.X, (float) dto.StrokeOffset.Y);

            // Exceptions raised here surface through the catch in GetParametersFromConfig, since
            // that is where every call to this method comes from.
            return new TtfTextLayerItemParameters(
                dto.LayerIndex, dto.Color.Color, dto.Color.Transparency, dto.Size,
                dto.StrokeType, offset, dto.StrokeRadius);
        }
    }
}
