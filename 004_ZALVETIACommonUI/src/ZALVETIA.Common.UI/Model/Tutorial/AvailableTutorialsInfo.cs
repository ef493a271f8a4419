/*
 * Copies the server's available and in-process tutorial lists and answers whether a tutorial type
 * appears in either of them.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Tutorial;

namespace ZALVETIA.Common.UI.Model.Tutorial
{
    public class AvailableTutorialsInfo
    {
        private readonly IList<string> _availableTutorialsList;
        private readonly IList<string> _inProcessTutorialsList;

        public AvailableTutorialsInfo(AvailableTutorialsResponse response)
        {
            // ToList takes a snapshot, so later changes to the response sequences do not affect
            // the answers.
            _availableTutorialsList = response.Available.ToList();
            _inProcessTutorialsList = response.InProcess.ToList();
        }

        public bool IsTutorialAvailable(string tutorialType)
        {
            // A type counts as available when it is in either list; matching is exact,
            // case-sensitive string equality.
            return _availableTutorialsList.Contains(tutorialType) || _inProcessTutorialsList.Contains(tutorialType);
        }
    }
}
