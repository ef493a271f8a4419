/*
 * Wraps one double value under a lowercase property name.
 */
namespace Slots.Common.API.Model.Machine.Features
{
    public class FreeSpinsInfo
    {
        public double value { get; set; }
    }
}
