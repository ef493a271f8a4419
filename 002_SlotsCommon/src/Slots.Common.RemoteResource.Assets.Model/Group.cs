namespace Slots.Common.RemoteResource.Assets.Model
{
    /// <summary>
    /// A group of remote assets packages (by package id) that form one bundle.
    /// </summary>
    public class Group
    {
        public string Id;
        public string[] Packages;

        public override string ToString()
        {
            return string.Format("Id: {0}", Id);
        }
    }
}
