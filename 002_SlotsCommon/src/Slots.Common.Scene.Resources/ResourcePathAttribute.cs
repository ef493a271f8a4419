/*
 * Attributes that name where a type's scene resource lives; SceneResourceAttribute keeps one fixed
 * path and returns it from both GetBasePath and GetPath, whatever values are passed.
 */
namespace Slots.Common.Scene.Resources
{
    using System;
    using System.Text.RegularExpressions;

    public abstract class ResourcePathAttribute : Attribute
    {
        public abstract string GetBasePath();
        public abstract string GetPath(params object[] attributeValues);
    }

    public class SceneResourceAttribute : ResourcePathAttribute
    {
        public string ResourcePath { get; set; }

        public AsyncStates LoadingType { get; set; }

        public SceneResourceAttribute()
        {
        }

        public SceneResourceAttribute(string resourcePath, AsyncStates asyncStates = AsyncStates.No)
        {
            LoadingType = asyncStates;
            // Strips a leading "game", its digits and a slash, so "game12/lobby/main" becomes
            // "lobby/main"; setting ResourcePath through the property skips this step.
            ResourcePath = Regex.Replace(resourcePath, "^game\\d+/", string.Empty);
        }

        public override string GetBasePath()
        {
            return ResourcePath;
        }

        public override string GetPath(params object[] attributeValues)
        {
            return ResourcePath;
        }
    }
}
