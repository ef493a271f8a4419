/*
 * Resolves SceneMetadata for a type from its resource attributes, matched by attribute values and
 * optionally for a DeviceScreen's ratio, and returns a content node key for a type.
 */
namespace Slots.Common.Scene.Resources
{
    using System;
    using ContentSystem.Scenes;
    using Utils;

    public interface IResourceMetadataUtils
    {
        string GetContentNodeKey<TAttr>(Type t, params object[] attributeValues)
            where TAttr : SceneResourceAttribute;

        SceneMetadata GetResourceMetadata(Type t, params object[] attributeValues);

        /// <summary>
        /// The generic overloads take TAttr as a ResourcePathAttribute subtype, while
        /// GetContentNodeKey takes a SceneResourceAttribute subtype instead.
        /// </summary>
        SceneMetadata GetResourceMetadata<TAttr>(Type t, params object[] attributeValues)
            where TAttr : ResourcePathAttribute;

        SceneMetadata GetResourceMetadataWithRatio(Type t, DeviceScreen deviceScreen, params object[] attributeValues);

        SceneMetadata GetResourceMetadataWithRatio<TAttr>(Type t, DeviceScreen deviceScreen, params object[] attributeValues)
            where TAttr : ResourcePathAttribute;
    }
}
