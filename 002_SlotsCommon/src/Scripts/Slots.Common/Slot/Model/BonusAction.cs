namespace Slots.Common.Slot.Model
{
    using Monosyne.Ext;

    /// <summary>
    /// This class describes bonus actions.
    /// </summary>
    public enum BonusAction
    {
        [Value("START_BONUS_GAME")] BonusGameStart,

        [Value("BONUS_ACTION_PROCESS")] BonusGameChoose,

        [Value("GET_SPIN_MINI_GAME_WIN")] MiniGameWin,

        [Value("BONUS_GAME_RESTORE_IGNORED")] CancelBonusRestore,

        [Value("REPLAY_BONUS_GAME")] ReplayBonusGame,

        // The names the mini game plugins give the start and the choice
        [Value("START_BONUS_GAME")] Start = BonusGameStart,

        [Value("BONUS_ACTION_PROCESS")] Choose = BonusGameChoose,

        [Value("BONUS_ACTION_PROCESS")] MakeChoice = BonusGameChoose,

        [Value("BONUS_ACTION_PROCESS")] Roll = BonusGameChoose,

        [Value("BONUS_ACTION_PROCESS")] PICKED = BonusGameChoose
    }
}
