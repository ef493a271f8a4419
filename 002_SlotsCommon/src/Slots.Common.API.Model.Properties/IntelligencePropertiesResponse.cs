namespace Slots.Common.API.Model.Properties
{
    /// <summary>
    /// The intelligence properties server's answer for the asked property keys
    /// (IIntelligencePropertiesApi.GetIntelligencePropertiesAsync).
    /// </summary>
    public class IntelligencePropertiesResponse
    {
    }
}
