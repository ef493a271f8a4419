/*
 * Builds icons for boostable features asynchronously inside a given container and returns them
 * keyed by BoostableFeature.
 */
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BoostMode;
using ZALVETIA.Common.Model.BoostMode.Model;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.BoostMode;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.BenefitIcons
{
    public interface IBenefitIconFactory
    {
        /// <summary>
        /// T must be both a UiControl and an IBoostableFeatureIcon, and the CancellationToken is
        /// passed through to creation.
        /// </summary>
        Task<Dictionary<BoostableFeature, T>> CreateFeatureDictionary<T>(
            BoostInfo boostInfo,
            ContainerNode iconsContainer,
            CancellationToken token)
            where T : UiControl, IBoostableFeatureIcon;
    }
}
