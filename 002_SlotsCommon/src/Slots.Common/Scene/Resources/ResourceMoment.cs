namespace Slots.Common.Scene.Resources
{
    /// <summary>
    /// The moment (the screen) that a scene resource lives at; a resource marked NotUniquePerMoment with a moment
    /// may stand several times while that screen is shown.
    /// </summary>
    public enum ResourceMoment
    {
        GameScreen
    }
}
