/*
 * Builds a FooterSoundModel from dynamically loaded sounds instead of scene nodes. CreateAsync
 * starts one load for each footer sound type at once, keyed by the type's string form and tied to
 * the current stage's cancellation token. It waits for all the loads, then passes the results to
 * the model in the constructor's parameter order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.DynamicAssets;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Slot.DynamicAssets;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Footer.Sounds
{
    public class FooterSoundModelFactory : IFooterSoundModelFactory
    {
        private ICondition IsDynamicAssetsEnabled { get; }
        private readonly ISlotDynamicAssetsContext _assetsContext;
        private readonly IStageHolder _stageHolder;

        public FooterSoundModelFactory(IConditionProvider conditionProvider, ISlotDynamicAssetsContext assetsContext, IStageHolder stageHolder)
        {
            _assetsContext = assetsContext;
            _stageHolder = stageHolder;
            IsDynamicAssetsEnabled = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        public async Task<FooterSoundModel> CreateAsync(ContainerNode soundScene)
        {
            var footerSoundTypes = new[]
            {
                SlotDynamicAssetType.Increase,
                SlotDynamicAssetType.Decrease,
                SlotDynamicAssetType.SpinClick,
                SlotDynamicAssetType.StopClick,
                SlotDynamicAssetType.PaytableBackToGame,
                SlotDynamicAssetType.FreeSpinsClose,
                SlotDynamicAssetType.AutoSpinsMenu,
            };
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var footerSounds = footerSoundTypes.ToDictionary(i => i,
                i => _assetsContext.GetSoundAsync(i.String(), false, token));
            // If any load faults or is cancelled, awaiting WhenAll throws and no model is created.
            await Task.WhenAll(footerSounds.Values);

            var dynamicSounds = new Dictionary<SlotDynamicAssetType, SoundNode>();
            // Every task has completed by now, so these awaits only unwrap the results into a
            // dictionary keyed by type.
            foreach (var footerSound in footerSounds)
            {
                dynamicSounds[footerSound.Key] = await footerSound.Value;
            }

            // Each listed type is looked up here, so a type added to the array also needs a
            // constructor argument, and removing one makes its lookup throw KeyNotFoundException.
            return new FooterSoundModel(
                dynamicSounds[SlotDynamicAssetType.Increase],
                dynamicSounds[SlotDynamicAssetType.Decrease],
                dynamicSounds[SlotDynamicAssetType.SpinClick],
                dynamicSounds[SlotDynamicAssetType.StopClick],
                dynamicSounds[SlotDynamicAssetType.PaytableBackToGame],
                dynamicSounds[SlotDynamicAssetType.FreeSpinsClose],
                dynamicSounds[SlotDynamicAssetType.AutoSpinsMenu]
            );
        }
    }
}
