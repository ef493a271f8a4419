using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot281
{
    /// <summary>
    /// 281's conditions beside 273's registrar: IsActiveFeatureBet holds at a feature bet above the lowest (the
    /// accumulators fill only then; the reverse of 273's MinimumFeatureBet). Written from the modules' registration;
    /// which conditions 281 added is a guess.
    /// </summary>
    internal class Slot281ConditionRegistrar : IConditionRegistrar
    {
        private readonly FeatureBetFeatureManager _featureBet;

        public Slot281ConditionRegistrar(FeatureBetFeatureManager featureBet)
        {
            _featureBet = featureBet;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            conditionProvider.RegisterCondition("IsActiveFeatureBet", new FuncCondition(() => _featureBet.FeatureBetId != 0));
        }
    }
}
