/*
 * Rewrites the current spin's visible reels when the response contains a transfer-icons feature.
 * Each cell holding the configured already-transformed icon id is replaced with the icon at the
 * same place in the feature's own grid. The previous response is not used.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.Slot264;

namespace TelmeRia.Slot.Slot.Slot264.ResponseProvider
{
    public class Slot264ResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly Slot264RespinsConfig _respinsConfig;

        public Slot264ResponseModifier(Slot264Config customConfig)
        {
            _respinsConfig = customConfig.Respins;
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            if (current.IsFeatureExists("TRANSFER_ICONS_ON_GAME_FIELD"))
            {
                // Only the first feature value is used; if the feature exists but carries no
                // values, First throws.
                var icons = current.GetFeatureValues<Slots.Common.API.Model.Machine.Features.TransferIconsFeature>(
                        "TRANSFER_ICONS_ON_GAME_FIELD").First()
                    .ViewReels;
                var reels = current.ViewReels;
                for (int i = 0; i < reels.Count; i++)
                {
                    for (int j = 0; j < reels[i].Count; j++)
                    {
                        // The feature grid is indexed the other way round, line first and then
                        // reel, so cell [2][1] reads icons[1][2].
                        if (reels[i][j] == _respinsConfig.AlreadyTrasformedIconId)
                            current.ViewReels[i][j] = icons[j][i];
                    }
                }
            }
        }
    }
}
