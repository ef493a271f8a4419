namespace Slots.Common.API.Model.Properties
{
    /// <summary>
    /// The properties request of the intelligence properties server: the keys of the properties asked.
    /// </summary>
    public class IntelligencePropertiesRequest
    {
        public string[] propertyKeys;
    }
}
