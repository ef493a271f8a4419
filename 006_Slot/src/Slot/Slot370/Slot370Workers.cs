/*
 * Holds the string names of the Slot370 workers, one constant per worker. Some values come from
 * nameof and others are literals, but every value equals its constant's name. Renaming a
 * nameof-based constant also changes its value, while renaming a literal-based one does not.
 */
using Monosyne.Utils;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    /// <summary>
    /// These values are plain string keys, so any code that looks up a worker by one of them must
    /// use exactly the same text.
    /// </summary>
    public class Slot370Workers
    {
        public const string Process_Wheel_Bonus = nameof(Process_Wheel_Bonus);
        public const string Process_Wheel_Win = nameof(Process_Wheel_Win);
        public const string Slot370_Popup_ExtraWin_ProcessWin = nameof(Slot370_Popup_ExtraWin_ProcessWin);
        public const string Immediately_Stop = nameof(Immediately_Stop);
        public const string Win_Lines_Animation_Worker = nameof(Win_Lines_Animation_Worker);
        /// <summary>
        /// These literal values match their constant names by hand, so changing one side alone
        /// breaks that match.
        /// </summary>
        public const string COMPOSITE_END_FREE_SPINS_WORKER = "COMPOSITE_END_FREE_SPINS_WORKER";
        public const string SLOT_STOP_WORKER = "SLOT_STOP_WORKER";
        public const string FREE_SPINS_RECOVERY_WORKER = "FREE_SPINS_RECOVERY_WORKER";
        public const string SLOT_STOP_REGULAR = "SLOT_STOP_REGULAR";
        public const string INIT_TO_IDLE = "INIT_TO_IDLE";
        public const string SLOT_STOP_FS = "SLOT_STOP_FS";
        public const string FLY_WORKER = "FLY_WORKER";
        public const string END_FREE_SPINS_WORKER = "END_FREE_SPINS_WORKER";
        public const string SLOT_INIT_WORKER = "SLOT_INIT_WORKER";
        public const string UpdateFooterWinWorker = "UpdateFooterWinWorker";
        public const string Stop_Background_Sound_Worker = nameof(Stop_Background_Sound_Worker);
        public const string Change_Background_To_BaseGame_Worker = nameof(Change_Background_To_BaseGame_Worker);
        public const string Change_Background_To_Free_Spin_Worker = nameof(Change_Background_To_Free_Spin_Worker);
        public const string Extra_Free_Spins_Counter_Worker = nameof(Extra_Free_Spins_Counter_Worker);
        public const string Free_Spins_Recover_Progress_Wheel_Update_Worker = "Free_Spins_Recover_Progress_Wheel_Update_Worker";
    }
}
