/*
 * Builds a pet's accessory collection from the direct children of a root node. It takes the
 * textured mesh and skinned mesh nodes whose mesh name matches the accessory pattern, wraps each
 * in a PetAccessoryNode and groups them by the number parsed from the name. Several nodes can
 * share one id, and no children gives an empty dictionary.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon
{
    public class PetAccessoryFactory
    {
        /// <summary>
        /// Case-insensitive. For a mesh named accessories/Accessory12_hat, the captured group is
        /// 12.
        /// </summary>
        private static readonly Regex AccessoryIdRegex = new Regex("^accessories/accessory([0-9]+)_", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public static PetAccessoriesCollection Create(ControlNode accessoriesRootNode)
        {
            return new PetAccessoriesCollection(accessoriesRootNode.Children
                .OfType<TexturedMeshNode>().Where(x => IsAccessoryNode(x.MeshName)).Select(x => new PetAccessoryNode(GetAccessoryId(x.MeshName), x))
                .Union(accessoriesRootNode.Children.OfType<TexturedSkinnerNode>().Where(x => IsAccessoryNode(x.MeshName)).Select(x => new PetAccessoryNode(GetAccessoryId(x.MeshName), x)))
                .GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.AsEnumerable()));
        }

        private static bool IsAccessoryNode(string meshName) => AccessoryIdRegex.IsMatch(meshName);

        private static int GetAccessoryId(string meshName)
        {
            var match = AccessoryIdRegex.Match(meshName);
            if (match.Success)
            {
                // The Where filter has already matched the name, so TryParse fails only on a digit
                // run too large for an int, which reaches the throw.
                if (int.TryParse(match.Groups[1].Value, out int accessoryId))
                {
                    return accessoryId;
                }
            }

            throw new System.InvalidOperationException($"Can't get accessory id from {nameof(meshName)}={meshName}");
        }
    }
}
