/*
 * Finds a scene object resource by its Id property using a depth-first search. Each top-level
 * object is checked first, then its children in order. A child is either an inline
 * SceneObjectResource or a string key that is resolved through the scene's Objects. The first
 * match wins, and null means no object has that id.
 */
using Monosyne.Resource.Scene.V2;

namespace Slots.Common.Utils
{
    public static class SceneResourceExtensions
    {
        public static SceneObjectResource Find(this SceneResource resource, string id)
        {
            foreach (var obj in resource.Objects.Values)
            {
                var res = ((SceneObjectResource)obj).Find(resource, id);
                if (res != null)
                    return res;
            }
            return null;
        }

        public static SceneObjectResource Find(this SceneObjectResource resource, SceneResource sceneResource, string id)
        {
            // A node is tested before its children, so a parent carrying the id is returned ahead
            // of any descendant with the same id.
            if ((resource.Properties != null)
                && resource.Properties.ContainsKey("Id")
                && ((string)resource.Properties["Id"] == id))
            {
                return resource;
            }
            if (resource.Children != null)
            {
                for (var i = 0; i < resource.Children.Length; i++)
                {
                    var res = resource.Children[i] is SceneObjectResource r
                        ? r.Find(sceneResource, id) 
                        : ((SceneObjectResource)sceneResource.Objects[(string)resource.Children[i]]).Find(sceneResource, id);
                    if (res != null)
                    {
                        return res;
                    }
                }
            }
            return null;
        }
    }
}
