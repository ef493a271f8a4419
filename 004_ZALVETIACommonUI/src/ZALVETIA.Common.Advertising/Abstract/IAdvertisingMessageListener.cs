namespace ZALVETIA.Common.Advertising.Abstract
{
    /// <summary>Listens to the messages of the advertising SDK of a platform.</summary>
    public interface IAdvertisingMessageListener
    {
    }
}
