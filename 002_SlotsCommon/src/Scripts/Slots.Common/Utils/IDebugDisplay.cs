/*
 * Debug overlay contract with a settable mode plus SwitchMode, debug and help lines, added text
 * lines, a running-log toggle and an Update taking GameTime.
 */
namespace Slots.Common.Utils
{
    using System.Collections.Generic;

    using Monosyne;

    public interface IDebugDisplay
    {
        DebugDisplayMode DebugDisplayMode { get; set; }

        IReadOnlyList<DebugLine> GetDebugLines();

        void SetHelpLines(IReadOnlyList<DebugLine> helpLines);
        void AddLine(string line);

        bool ShowRunningLog { get; set; }

        void Update(GameTime time);

        void SwitchMode();
    }
}
