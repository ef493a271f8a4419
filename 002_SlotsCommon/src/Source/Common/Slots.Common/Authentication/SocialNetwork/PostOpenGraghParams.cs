/*
 * Bundles an action, a property name and a dictionary of story parameters. The fields cannot be
 * reassigned, but the contents of the dictionary can still change.
 */
using System.Collections.Generic;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class PostOpenGraghParams
    {
        public readonly string Action;
        public readonly Dictionary<string, string> StoryParams;
        public readonly string PropertyName;

        public PostOpenGraghParams(string action, string propertyName, Dictionary<string, string> storyParams)
        {
            Action = action;
            StoryParams = storyParams;
            PropertyName = propertyName;
        }
    }
}
