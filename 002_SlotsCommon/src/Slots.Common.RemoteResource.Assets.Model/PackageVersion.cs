namespace Slots.Common.RemoteResource.Assets.Model
{
    /// <summary>
    /// One version of a remote assets package, as the assets map lists it.
    /// </summary>
    public class PackageVersion
    {
        public string Version;
        public int Size;
        public string Crc32;

        public override string ToString()
        {
            return string.Format("Version: {0}, Size: {1}, Crc32: {2}", Version, Size, Crc32);
        }
    }
}
