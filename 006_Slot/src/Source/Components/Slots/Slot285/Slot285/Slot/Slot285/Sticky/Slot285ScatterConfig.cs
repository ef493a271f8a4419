/*
 * Supplies the empty icon id and the scatter icon map used by the sticky icon controller.
 */
namespace TelmeRia.Slot.Slot.Slot285.Sticky
{
    using System.Collections.Generic;

    public class Slot285ScatterConfig
    {
        public int EmptyIcon => 0;

        /// <summary>
        /// Keys are the scatter ids searched for on the view reels. On restore the value is
        /// written, so 19 becomes 20.
        /// </summary>
        public IDictionary<int, int> ScatterIconMap = new Dictionary<int, int>
                                                      {
                                                          { 1, 19 },
                                                          { 19, 20 },
                                                          { 20, 21 },
                                                          { 21, 22 }
                                                      };
    }
}
