namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// The envelope the social network server wraps its answers in.
    /// </summary>
    public class PsnResponse<T>
    {
        public T Result { get; set; }
    }
}
