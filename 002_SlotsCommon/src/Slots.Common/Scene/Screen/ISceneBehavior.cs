namespace Slots.Common.Screen
{
    using System;
    using Monosyne.Scene.V3;

    /// <summary>
    /// declaration of additional scene behaviors like scene timeout, scene with advert block (with timeout)
    /// should be attached directly to UiControl (or other scene stack elements)
    /// </summary>
    public interface ISceneBehavior : IDisposable
    {
        void AttachTo(ContainerNode node);
    }
}
