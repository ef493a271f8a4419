/*
 * Picks server paths for reading and updating cheat states. Reads choose between a preprod path
 * and a current stage path, next to the settable UseCurrentStageForReadingCheatStates flag.
 */
namespace Slots.Common.Machines
{
    public interface IMachineCheatServiceController
    {
        bool UseCurrentStageForReadingCheatStates { get; set; }

        string GetServerPathForRead(string preProdPath, string currentStagePath);
        string GetServerPathForUpdate(string stageBasePath, string servicePath);
    }
}
