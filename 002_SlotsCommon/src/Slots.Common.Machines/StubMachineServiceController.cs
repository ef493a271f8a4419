
/*
 * Fixed implementation of the cheat service controller. Reads always return the pre-production
 * path whatever the current-stage path or flag, and updates join the base and service paths.
 */
namespace Slots.Common.Machines
{
    public class StubMachineServiceController : IMachineCheatServiceController
    {
        public bool UseCurrentStageForReadingCheatStates { get; set; }

        public string GetServerPathForRead(string preProdPath, string currentStagePath)
        {
            return preProdPath;
        }

        public string GetServerPathForUpdate(string stageBasePath, string servicePath)
        {
            // Plain concatenation with no separator: "a/" plus "b" gives "a/b", but "a" plus "b"
            // gives "ab", so any slash must come from the inputs.
            return stageBasePath + servicePath;
        }
    }
}
