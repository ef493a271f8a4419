using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot409
{
    /// <summary>
    /// Slot409 resource name convention
    /// </summary>
    public class Slot409ResourceNameConvention : MultiEngineResourceNameConvention
    {
        /// <inheritdoc />
        public override string LineConfigFile => "slot/lines.json";

        /// <inheritdoc />
        public override string LinesHolderName => "lines_holder";
    }
}
