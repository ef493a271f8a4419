/*
 * Searches a scene resource's object tree depth first for the object whose "Id" property equals
 * the given string, returning the first match or null.
 */
using Monosyne.Resource.Scene.V2;

namespace BrivaRix.Common.Utils
{
	public static class SceneResourceExtensions
	{
		public static SceneObjectResource Find(this SceneResource resource, string id)
		{
			// Each top-level object starts its own search, and the first subtree holding a match
			// wins.
			foreach (var r in resource.Objects.Values)
			{
				SceneObjectResource found = ((SceneObjectResource) r).Find(resource, id);
				if (found != null)
					return found;
			}

			return null;
		}

		public static SceneObjectResource Find(this SceneObjectResource resource, SceneResource sceneResource, string id)
		{
			if (resource.Properties != null
				&& resource.Properties.ContainsKey("Id")
				&& (string) resource.Properties["Id"] == id)
				return resource;

			if (resource.Children != null)
				for (var i = 0; i < resource.Children.Length; i++)
				{
					// A child is either an inline object or a string key that is looked up in the
					// scene's Objects dictionary.
					SceneObjectResource found =
						(resource.Children[i] is SceneObjectResource
							? (SceneObjectResource) resource.Children[i]
							: (SceneObjectResource) sceneResource.Objects[(string) resource.Children[i]]).Find(sceneResource, id);
					if (found != null)
						return found;
				}

			return null;
		}
	}
}
