namespace TelmeRia.Slot.Events
{
    public class PaytableEvents
    {
        public class PaytableIsOpened
        {
            public PaytableIsOpened()
            { }
        }

        public class PaytableIsClosed
        {
            public PaytableIsClosed()
            { }
        }
    }
}
