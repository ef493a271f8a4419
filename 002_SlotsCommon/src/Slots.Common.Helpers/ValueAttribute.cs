namespace Slots.Common.Helpers
{
    /// <summary>
    /// The wire value of an enum member: Monosyne.Ext's [Value] under the name these callers use,
    /// so that the engine's Value()/ParseValuedEnum read it too.
    /// </summary>
    public sealed class ValueAttribute : Monosyne.Ext.ValueAttribute
    {
        public ValueAttribute(string value) : base(value)
        {
        }
    }
}
