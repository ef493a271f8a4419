/*
 * Registers four named conditions about the latest spin response: whether a given reel or any reel
 * shows a wild icon, whether the rising-wild feature fired, and whether free spins have just
 * begun. Each condition is a lambda over the response provider and the regular config. It
 * therefore reads the response current at evaluation time, not the one present at registration.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Model;

namespace TelmeRia.Slot.Slot.Slot332.Conditions
{
    public class Slot332ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;
        private readonly Slot332RegularConfig _regularConfig;

        public Slot332ConditionRegistrar(IResponseProvider<Slot332MaasSpinModel> responseProvider, Slot332RegularConfig regularConfig)
        {
            _responseProvider = responseProvider;
            _regularConfig = regularConfig;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Takes a reel index and checks that reel's visible icons against WildIcons; with the
            // default config, a reel holding icon 19 gives true because 19 is in the wild list.
            var isAnyWildOnReel = new FuncCondition<int>(index => _responseProvider.Current.ViewReels[index]
                .Any(i => _regularConfig.WildIcons.Contains(i)));
            
            conditionProvider.RegisterCondition(Slot332ConditionConstants.IsAnyWildOnReel, isAnyWildOnReel);

            // True as soon as any reel has at least one icon from WildIcons; false when no reel
            // does.
            var isAnyWildOnReels = new FuncCondition(() =>
                _responseProvider.Current.ViewReels.Any(icons => icons.Any(i => _regularConfig.WildIcons.Contains(i))));
            
            conditionProvider.RegisterCondition(Slot332ConditionConstants.IsAnyWildOnReels, isAnyWildOnReels);

            var isRisingWildFeatureTriggered =
                new FuncCondition(() => _responseProvider.Current.RisingWildModel.IsTriggered);
            
            conditionProvider.RegisterCondition(Slot332ConditionConstants.IsRisingWildFeatureTriggered, isRisingWildFeatureTriggered);

            // True only on the first response that has free spins: the current count must be above
            // 0 and the previous response absent or at 0. Previous 0 with current 10 gives true;
            // previous 9 with current 8 gives false.
            var isFreeSpinsStart = new FuncCondition(() => _responseProvider.Current.CurrentFreeSpinCount > 0 &&
                                                           (_responseProvider.Previous == null || _responseProvider.Previous?.CurrentFreeSpinCount == 0));
            
            // This key is a literal string rather than one of the Slot332ConditionConstants, so
            // renaming those constants does not affect it.
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
        }
    }
}
