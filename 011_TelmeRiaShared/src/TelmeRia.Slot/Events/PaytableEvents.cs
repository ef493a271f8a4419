/*
 * Two data-less messages marking the paytable as opened or closed. Only their types carry meaning.
 */
namespace TelmeRia.Slot.Events
{
    namespace PaytableEvents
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
