namespace ZALVETIA.Common.Model.Test.ServiceFeatureChecker
{
    /// <summary>One service feature in the (dev) feature checker list: its number, its name, whether it is on,
    /// and whether the server holds another state for it.</summary>
    public class ServiceFeatureModel
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public bool IsChangedStatus { get; set; }
    }
}
