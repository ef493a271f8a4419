namespace TelmeRia.Shared.Slot.DynamicAssets
{
    using TelmeRia.Core.Conditions;

    /// <summary>
    /// The slot's dynamic assets condition: off, as the slot's assets come with the app (SlotDynamicAssetsContext).
    /// </summary>
    public class SlotDynamicAssetsConditionRegistrar : IConditionRegistrar
    {
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            conditionProvider.RegisterCondition("IsDynamicAssetsEnabled", new FuncCondition(() => false));
        }
    }
}
