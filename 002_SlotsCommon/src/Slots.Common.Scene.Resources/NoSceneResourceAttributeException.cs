using System;

namespace Slots.Common.Scene.Resources
{
    /// <summary>A type asked for its scene resource has no resource attribute of the kind asked.</summary>
    public class NoSceneResourceAttributeException : Exception
    {
        public NoSceneResourceAttributeException(string message) : base(message)
        {
        }
    }
}
