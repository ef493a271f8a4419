/*
 * Wraps another spin-response modifier. While the IsReSpinsFeature condition holds, it only shifts
 * non-empty icon ids by 20 and returns. Otherwise, when the response carries dynamic icons, it
 * caches the grid and then runs the wrapped modifier.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.ResponseCache;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot348.ResponseModifier
{
    internal class Slot348ReverseDynamicIconModifierDecorator<TResponse> : IResponseModifier<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IResponseModifier<SpinResponse> _dynamicIconModifier;
        private readonly Slot348ResponseCache _responseCache;
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly ICondition _isReSpinsFeature;

        public Slot348ReverseDynamicIconModifierDecorator(IResponseModifier<SpinResponse> dynamicIconModifier, 
            IConditionProvider conditionProvider, ISlot348IconsConfig iconsConfig, Slot348ResponseCache responseCache)
        {
            _dynamicIconModifier = dynamicIconModifier;
            _iconsConfig = iconsConfig;
            _responseCache = responseCache;
            _isReSpinsFeature = conditionProvider.GetCondition<ICondition>("IsReSpinsFeature");
        }

        public void Modify(TResponse current, TResponse previous)
        {
            if (_isReSpinsFeature.IsSatisfied())
            {
                // The callback gets the reel, line and icon id and writes back into the same cell;
                // for example, id 3 becomes 23 unless 3 is ReSpinEmptyIconId.
                current.ViewReels.Foreach((r, l, i) =>
                {
                    if (i != _iconsConfig.ReSpinEmptyIconId)
                    {
                        current.ViewReels[r][l] = i + 20;
                    }
                });
                return;
            }
            
            if (current.GetDynamicIcons().Count != 0)
            {
                // Copied before the wrapped modifier runs, so the cache holds the grid as
                // received; spins without dynamic icons leave the earlier copy in place.
                _responseCache.ViewReelsDeepCopy(current.ViewReels);
                _dynamicIconModifier.Modify(current, previous);
            }
        }
    }
}
