/*
 * Holds two lists of tutorial names: those available and those in progress.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Tutorial
{
    public class AvailableTutorialsResponse
    {
        public IEnumerable<string> Available { get; set; }
        public IEnumerable<string> InProcess { get; set; }
    }
}
