using System.Globalization;

namespace Slots.Common.API.Model.Machine
{
    public static class ProgressiveCheckpointExtensions
    {
        /// <summary>The checkpoint's value (the server sends it as text) as a number.</summary>
        public static double ValueAsDouble(this ProgressiveCheckpoint checkpoint)
        {
            return double.Parse(checkpoint.value, CultureInfo.InvariantCulture);
        }
    }
}
