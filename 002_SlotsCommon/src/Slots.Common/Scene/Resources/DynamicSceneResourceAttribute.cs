namespace Slots.Common.Scene.Resources
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// A scene resource whose path has parts in braces, e.g. "Icons/icon{Small}.object": the values given when the
    /// control is created fill them in order; a part with no value keeps the default written in the braces.
    /// </summary>
    public class DynamicSceneResourceAttribute : SceneResourceAttribute
    {
        private static readonly Regex Part = new Regex("\\{([^}]*)\\}");

        public DynamicSceneResourceAttribute(string resourcePath, AsyncStates asyncStates = AsyncStates.No)
            : base(resourcePath, asyncStates)
        {
        }

        public override string GetBasePath()
        {
            return Part.Replace(ResourcePath, m => m.Groups[1].Value);
        }

        public override string GetPath(params object[] attributeValues)
        {
            var index = 0;
            return Part.Replace(ResourcePath, m =>
            {
                var value = attributeValues != null && index < attributeValues.Length ? attributeValues[index] : null;
                index++;
                return value?.ToString() ?? m.Groups[1].Value;
            });
        }
    }
}
