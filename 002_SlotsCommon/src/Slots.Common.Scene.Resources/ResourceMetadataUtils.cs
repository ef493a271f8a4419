/*
 * Builds scene metadata from the resource path attribute placed on a type. Every overload finds
 * the attribute through GetAttribute, which throws NoSceneResourceAttributeException when the type
 * has none. The attribute's path is then wrapped in an Unversioned SceneMetadata. Overloads
 * without a type argument look for SceneResourceAttribute.
 */
using System;
using System.Linq;
using System.Reflection;
using ContentSystem;
using ContentSystem.Models;
using ContentSystem.Scenes;
using Slots.Common.Utils;

namespace Slots.Common.Scene.Resources
{
    public class ResourceMetadataUtils : IResourceMetadataUtils
    {
        public SceneMetadata GetResourceMetadata(Type t, params object[] attributeValues)
        {
            return GetResourceMetadata<SceneResourceAttribute>(t, attributeValues);
        }

        public SceneMetadata GetResourceMetadata<TAttr>(Type t, params object[] attributeValues) where TAttr : ResourcePathAttribute
        {
            var attribute = GetAttribute<TAttr>(t);

            return new SceneMetadata(attribute.GetPath(attributeValues), SceneVersion.Unversioned);
        }

        public SceneMetadata GetResourceMetadataWithRatio(Type t, DeviceScreen deviceScreen, params object[] attributeValues)
        {
            return GetResourceMetadataWithRatio<SceneResourceAttribute>(t, deviceScreen, attributeValues);
        }

        public SceneMetadata GetResourceMetadataWithRatio<TAttr>(Type t, DeviceScreen deviceScreen, params object[] attributeValues) where TAttr : ResourcePathAttribute
        {
            var attribute = GetAttribute<TAttr>(t);

            return new SceneMetadata(attribute.GetPath(attributeValues), SceneVersion.Unversioned);
        }

        public string GetContentNodeKey<TAttr>(Type t, params object[] attributeValues) where TAttr : SceneResourceAttribute
        {
            // The key is the folder part of the attribute's path, as PathUtils.GetFolderPath
            // computes it.
            var metadata = GetResourceMetadata<TAttr>(t, attributeValues);
            return PathUtils.GetFolderPath(metadata.Path);
        }

        /// <summary>
        /// Being virtual, it can be replaced in a derived class, and that changes the lookup for
        /// every public method here.
        /// </summary>
        protected virtual TAttr GetAttribute<TAttr>(Type t) where TAttr : ResourcePathAttribute
        {
            var attributeType = typeof (TAttr);

            var ti = t.GetTypeInfo();

            // GetCustomAttributes with a type also returns attributes derived from that type, so a
            // SlotResourceAttribute satisfies a SceneResourceAttribute lookup; when several are
            // present, the first one returned is used.
            var attribute = (TAttr) ti.GetCustomAttributes(attributeType).FirstOrDefault();
            if (attribute == null)
            {
                throw new NoSceneResourceAttributeException($"Type \"{ti.Name}\" has no {typeof(TAttr).Name} defined");
            }

            return attribute;
        }
    }
}
