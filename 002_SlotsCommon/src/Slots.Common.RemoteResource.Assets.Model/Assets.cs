namespace Slots.Common.RemoteResource.Assets.Model
{
    /// <summary>
    /// The remote assets map: its version, the packages (each with its versions) and the groups (bundles) of packages.
    /// </summary>
    public class Assets
    {
        public string Version;
        public Package[] Packages;
        public Group[] Groups;
    }
}
