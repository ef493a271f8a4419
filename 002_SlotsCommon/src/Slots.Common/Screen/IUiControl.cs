namespace Slots.Common.Screen
{
    /// <summary>What a UI control is, for interfaces of controls.</summary>
    public interface IUiControl
    {
    }
}
