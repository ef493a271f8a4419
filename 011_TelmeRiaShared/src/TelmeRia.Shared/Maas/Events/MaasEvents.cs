namespace TelmeRia.Shared.Maas.Events
{
    public class MaasEvents
    {
        // A Maas response of type T arrived.
        public class MaasResponseReceived<T>
        {
            public T Response { get; }
            public MaasResponseReceived(T response) { Response = response; }
        }
    }
}
