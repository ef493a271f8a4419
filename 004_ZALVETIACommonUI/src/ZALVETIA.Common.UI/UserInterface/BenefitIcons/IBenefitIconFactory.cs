using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BoostMode;
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.Model.StatusRacingMode;
using ZALVETIA.Common.Model.VipCounter;
using ZALVETIA.Common.Model.VipDailyBonus;
using ZALVETIA.Common.Model.VipLevelUp;
using ZALVETIA.Common.UserInterface.StatusRacing;
using ZALVETIA.Common.UserInterface.VipCounter;
using ZALVETIA.Common.UserInterface.VipDailyBonus;
using ZALVETIA.Common.UserInterface.VipLevelUp;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.BoostMode;
using Slots.Common.API.Model.RoomBoards;
using Slots.Common.StagesBase;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.BenefitIcons
{
    public interface IBenefitIconFactory
    {
        Task<Dictionary<BoostableFeature, T>> CreateFeatureDictionary<T>(
            BoostInfo boostInfo,
            ContainerNode iconsContainer,
            CancellationToken token)
            where T : UiControl, IBoostableFeatureIcon;
    }
}
