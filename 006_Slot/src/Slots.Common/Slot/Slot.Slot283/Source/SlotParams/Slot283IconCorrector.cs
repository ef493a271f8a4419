/*
 * Returns a random element of the configured LowIcons list as a replacement icon; the index
 * argument is ignored.
 */
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283IconCorrector
    {
        private readonly Slot283SubstituteConfig _substituteConfig;

        public Slot283IconCorrector(Slot283SubstituteConfig substituteConfig)
        {
            _substituteConfig = substituteConfig;
        }

        public int CorrectionFunc(int index)
        {
            return _substituteConfig.LowIcons.RandomElement();
        }
    }
}
