namespace Slots.Common.Scene.Resources
{
    public enum AsyncStates
    {
        No,
        Yes
    }
}
