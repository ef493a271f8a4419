/*
 * Registers the named spin-mode conditions for Slot305, built from the current and previous
 * SpinResponse. Free-spin and respin flags are combined with a five-icon respin check. A respin
 * with five sticky icons and a respin count of one, on either the current or the previous
 * response, is therefore not counted as a respin mode. The four ...Mode conditions are arranged so
 * that exactly one of base, free spins, respins and giant-reel respins holds for any response
 * pair.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

using System.Linq;

namespace TelmeRia.Slot.Slot.Slot305.Conditions
{
    internal class Slot305ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private const int FiveIconsStickyCount = 5;
        private const int FiveIconsRespinsCount = 1;

        public Slot305ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();

            var isReSpins = new IsReSpins<SpinResponse>();
            var isReRespinsStart = new IsReSpinsStart<SpinResponse>();
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();

            var is5IconsRespinFeatureActive = new ResponseFuncCondition<SpinResponse>((current, previous) =>
            {
                return Is5IconsRespin(current);
            });

            var is5IconsRespinFeaturePrevious = new ResponseFuncCondition<SpinResponse>((current, previous) =>
            {
                return Is5IconsRespin(previous);
            });

            var is5IconsRespinFeatureEnd = new ResponseFuncCondition<SpinResponse>((current, previous) =>
            {
                return !Is5IconsRespin(current) && Is5IconsRespin(previous);
            });

            var isRegularSpins = isFreeSpins.Or(isFreeSpinsEnd);
            // Respin flags count only when neither the current nor the previous response is a
            // five-icon respin. For example, a previous response with 5 sticky icons and
            // ReSpinCount 1 makes this false even while respins continue.
            var isRespins = isReSpins.Or(isReSpinsEnd).And(is5IconsRespinFeatureActive.Or(is5IconsRespinFeaturePrevious).GetInverted());

            var isFreeSpinsCondition = isRegularSpins.And(isRespins.GetInverted());
            // Registered as IsBaseGameMode. It is true only when neither the free-spin combination
            // nor the respin combination holds.
            var isRespinsCondition = isFreeSpinsCondition.GetInverted().And(isRespins.GetInverted());

            provider.RegisterCondition("IsBaseGameMode", isRespinsCondition.ToResponseCondition());
            provider.RegisterCondition("IsFreeSpinsMode", isFreeSpinsCondition.ToResponseCondition());
            provider.RegisterCondition("IsReSpinsMode", isRespins.And(isFreeSpins.GetInverted()).ToResponseCondition());

            // Respins while free spins are active go to the giant-reel mode, and IsReSpinsMode
            // above takes the rest, so the two never overlap.
            provider.RegisterCondition("IsReSpinsGiantReelMode", isRespins.And(isFreeSpins).ToResponseCondition());

            provider.RegisterCondition("IsFreeSpinsActive", isFreeSpins.ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("IsFreeSpins", isFreeSpinsCondition.ToWrappedShortCondition(_responseProvider));

            var isFreeSpinsReTriggerActive = new ResponseFuncCondition<SpinResponse>((c, p) =>
            {
                // A retrigger needs a previous response with free spins and a current count not
                // lower than the previous one. A count of 3 then 5 is true, 3 then 2 is false, and
                // a missing previous response is false.
                return p != null && p.FreeSpins.Count > 0 && c.FreeSpins.Count >= p.FreeSpins.Count;
            });
            provider.RegisterCondition("IsFreeSpinsReTriggerActive", isFreeSpinsReTriggerActive);

            provider.RegisterCondition("IsFreeSpinsAndReSpinsEnd", isFreeSpinsEnd.And(isReSpinsEnd).ToResponseCondition());
            
            provider.RegisterCondition("Is5IconsRespinFeatureActive", is5IconsRespinFeatureActive.ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("Is5IconsRespinFeatureEnd", is5IconsRespinFeatureEnd.ToWrappedShortCondition(_responseProvider));
            // Built from the raw free-spin and respin flags, not from the local isRegularSpins,
            // which means free spins are active or ending.
            provider.RegisterCondition("IsRegularSpins", isFreeSpins.GetInverted().And(isReSpins.GetInverted()).ToWrappedShortCondition(_responseProvider));
        }

        private bool Is5IconsRespin(SpinResponse response)
        {
            // A missing response, such as an absent previous one, counts as not a five-icon
            // respin.
            if (response == null)
            {
                return false;
            }
            var isFiveIconSticky = response.FromStickyIndexes(response.ViewReels.Count).Count == FiveIconsStickyCount;
            var isFiveIconsRespin = response.ReSpinCount == FiveIconsRespinsCount;

            return isFiveIconSticky && isFiveIconsRespin;
        }
    }
}
