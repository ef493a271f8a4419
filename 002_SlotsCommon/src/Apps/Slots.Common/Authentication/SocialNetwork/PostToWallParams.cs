/*
 * Holds the fields of a wall post and converts them into a dictionary keyed by post attribute
 * names.
 */
using System.Collections.Generic;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class PostToWallParams
    {
        public string PictureUrl { get; set; }
        public string Description { get; set; }
        public string LinkUrl { get; set; }
        public string Title { get; set; }
        public string Caption { get; set; }
        public string Action { get; set; }
        public string Ref { get; set; }

        public Dictionary<string, object> ToDictionary()
        {
            var postAttributes = new Dictionary<string, object>();
            // Title is sent under "name" and Action under "actions". These six keys are always
            // added, even when their value is null.
            postAttributes["link"] = LinkUrl;
            postAttributes["picture"] = PictureUrl;
            postAttributes["name"] = Title;
            postAttributes["caption"] = Caption;
            postAttributes["actions"] = Action;
            postAttributes["ref"] = Ref;
            // Only the description is left out when it is null or empty.
            if (!string.IsNullOrEmpty(Description))
                postAttributes["description"] = Description;

            return postAttributes;
        }
    }
}
