/*
 * Resolves a sound URL for a dynamic asset, makes sure the sound is cached, and later builds a
 * SoundNode for a UI control. ProcessAsync must finish first, since it fills the URL that
 * PostProcess uses. A failure is rethrown only when the sound is required; otherwise it is
 * recorded and PostProcess skips the control.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Assets;
using Slots.Common.Assets.Sound;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder.Processors
{
    public class DynamicAssetSoundProcessor<TUiControl> : DynamicAssetProcessorBase<TUiControl> where TUiControl : UiControl
    {
        private string _soundUrl;

        private readonly IDynamicAssetsSoundFacade _soundFacade;
        private readonly Action<TUiControl, SoundNode> _postProcess;

        private readonly bool _isRequired;
        private readonly bool _isLooped;

        private bool _isException;
        private SoundNode _sound;

        public DynamicAssetSoundProcessor(IDynamicAssetsService assetsService, IDynamicAssetsSoundFacade soundFacade,
            Action<TUiControl, SoundNode> postProcess, bool isRequired, bool isLooped = false)
            : base(assetsService)
        {
            _soundFacade = soundFacade;
            _postProcess = postProcess;
            _isRequired = isRequired;
            _isLooped = isLooped;
        }

        public override async Task ProcessAsync(CancellationToken token)
        {
            try
            {
                // AssetKey is passed to the helper ahead of FallBackAssetKey.
                _soundUrl = await DynamicAssetsExtensions.TryForAssetKeysAsync(key => AssetsService.GetAssetItemSoundUrlAsync(key, AssetType, token),
                    new[] {AssetKey, FallBackAssetKey}, token);
                
                var isCached = await _soundFacade.TryCacheAssetIfNotAsync(_soundUrl, token);

                // A failed cache becomes an exception, so it takes the same required or optional
                // path as a failed lookup.
                if (!isCached)
                    throw new InvalidOperationException();
            }
            catch (Exception)
            {
                _isException = true;
                // Errors for optional sounds are swallowed; for required ones the bare rethrow
                // keeps the original stack trace.
                if (_isRequired)
                    throw;
            }
        }

        public override void PostProcess(TUiControl uiControl)
        {
            // An optional sound that failed gets no SoundNode, and the callback is not invoked.
            if (_isException && !_isRequired)
            {
                return;
            }
            
            _sound = _soundFacade.CreateSound(_soundUrl, _isLooped);
            
            _postProcess(uiControl, _sound);
        }
    }
}
