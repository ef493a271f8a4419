namespace TelmeRia.Shared.Slot.ReponseModifiers
{
    /// <summary>Leaves any response as it is (for a slot that modifies one kind of answer and not the other).</summary>
    public class NullResponseModifier : IResponseModifier<object>
    {
        public void Modify(object current, object previous)
        {
        }
    }
}
