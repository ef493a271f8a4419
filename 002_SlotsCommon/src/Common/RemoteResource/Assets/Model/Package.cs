/*
 * Holds one package's id, flags, versions and localization; ToString shows only the id.
 */
namespace Slots.Common.RemoteResource.Assets.Model
{
    public class Package
    {
        public string Id;
        public PackageFlags Flags;
        public PackageVersion[] Versions;
        public string Localization;

        public override string ToString()
        {
            return string.Format("Id: {0}", Id);
        }
    }
}
