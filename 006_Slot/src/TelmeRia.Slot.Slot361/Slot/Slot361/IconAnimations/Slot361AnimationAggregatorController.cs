/*
 * Works on scatter and jackpot icons as one group, sending stop, replace and unlock calls to both
 * icon controllers and the reel engines. ForceReplaceIcons changes reel symbols straight from the
 * current view reels. ReplaceAndPlayUnlockAsync first swaps the icons in both controllers and then
 * runs their unlock animations side by side.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Landing;
using TelmeRia.Slot.Slot.Slot361.Model;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.IconAnimations
{
    public class Slot361AnimationAggregatorController
    {
        private readonly Slot361ScatterAnimController _scatterAnimController;
        private readonly Slot361JackpotsAnimController _jackpotsAnimController;
        private readonly Slot361IconsConfig _iconsConfig;
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
        private readonly Slot361ReelEngineHelper _reelEngineHelper;
        private readonly ICondition _unlockScattersCondition;

        public Slot361AnimationAggregatorController(
            Slot361ScatterAnimController scatterAnimController,
            Slot361JackpotsAnimController jackpotsAnimController,
            Slot361IconsConfig iconsConfig,
            IResponseProvider<Slot361MaasSpinModel> maasSpinResponseProvider,
            Slot361ReelEngineHelper reelEngineHelper,
            IConditionProvider conditionProvider)
        {
            _scatterAnimController = scatterAnimController;
            _jackpotsAnimController = jackpotsAnimController;
            _iconsConfig = iconsConfig;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _reelEngineHelper = reelEngineHelper;
            // The "UnlockScatters" condition is fetched once here and checked again on every
            // ForceReplaceIcons call.
            _unlockScattersCondition = conditionProvider.GetCondition<ICondition>("UnlockScatters");
        }

        /// <summary>
        /// Does nothing unless the unlock condition holds. Otherwise every jackpot or scatter icon
        /// in the current view reels has its drawable index raised by 20, and that value is set on
        /// the engine for its reel and line.
        /// </summary>
        public void ForceReplaceIcons()
        {
            if (!_unlockScattersCondition.IsSatisfied())
            {
                return;
            }

            // Union drops duplicates, so an id that is in both lists is searched for only once.
            var icons = _iconsConfig.JackpotIcons.Union(_iconsConfig.ScatterIcons).ToList();
            var icons1 = _maasSpinResponseProvider.Current.ViewReels.Find(icons);

            foreach (var icon in icons1)
            {
                var reelEngine = _reelEngineHelper.GetEngine(icon.Reel, icon.Line);
                // This changes the found icon entry itself, then writes the shifted id into cell
                // (0,0) of that position's engine.
                icon.DrawableIndex += 20;
                reelEngine.ForceSetIconId(0, 0, icon.DrawableIndex);
            }
        }

        /// <summary>
        /// Stops the scatter controller first, then the jackpot controller, then every reel
        /// animation.
        /// </summary>
        public void StopAll()
        {
            _scatterAnimController.StopAll();
            _jackpotsAnimController.StopAll();
            _reelEngineHelper.StopAllAnimations();
        }

        /// <summary>
        /// Icons are replaced synchronously before either animation starts. The returned task ends
        /// when both unlock animations finish or when the token is cancelled.
        /// </summary>
        public Task ReplaceAndPlayUnlockAsync(CancellationToken token)
        {
            _scatterAnimController.ReplaceIcons(true);
            _jackpotsAnimController.ReplaceIcons(true);

            return TaskHelpers.WithCancellation(
                                                Task.WhenAll(
                                                             _scatterAnimController.PlayUnlockAnimAsync(token),
                                                             _jackpotsAnimController.PlayUnlockAnimAsync(token)),
                                                token);
        }
    }
}
