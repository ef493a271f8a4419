/*
 * Builds and registers the named conditions that decide which free-spin mode, jackpot state and
 * mode transition apply to the current spin. The conditions read two sources: the slot switcher's
 * `CurrentMode`, and the current and previous `SpinResponse` held by the response provider. Mode
 * ids 1 to 7 are private constants here, and each "FreeSpins…" key built by `CreateCondition` is
 * looked up by that exact string when the reel mappings are defined. `RegisterConditions` must run
 * before any of these keys are fetched from the provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot286
{
    public class Slot286ConditionRegistrar : IConditionRegistrar
    {
        protected readonly ISlotSwitcher SlotSwitcher;

        private const int FreeSpin4X5Mode = 1;
        private const int FreeSpin6X5Mode = 2;
        private const int FreeSpin4X5ProgressionMode = 3;
        private const int FreeSpin6X5MamaPapa = 4;
        private const int FreeSpin4X5MamaBaby = 5;
        private const int FreeSpin6X5PapaBaby = 6;
        private const int FreeSpin6X5Goldy = 7;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot286ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, ISlotSwitcher slotSwitcher)
        {
            _responseProvider = responseProvider;
            SlotSwitcher = slotSwitcher;
        }

        /// <summary>
        /// Builds the condition for one free-spin mode from two parts: a check of the mode ids of
        /// the current and previous responses, and a check that the current response is in free
        /// spins or at their end. The mode check stays true for the spin on which the mode changes
        /// away, so the old mode is still matched on that spin. For example, with `freeSpinMode` 1,
        /// a previous id of 1 and a current id of 4 gives true through the second branch. A current
        /// id of 0 gives false. With no previous response, only the current id is compared.
        /// </summary>
        protected IResponseCondition<SpinResponse> CreateCondition(int freeSpinMode)
        {
            var cur = new IsFreeSpins<SpinResponse>().Or(new IsFreeSpinsEnd<SpinResponse>());
            var prev = new ResponseFuncCondition<SpinResponse>(
                (c, p) => p != null
                          ? (c.freeSpinModeId == p.freeSpinModeId && c.freeSpinModeId == freeSpinMode)
                            || (c.freeSpinModeId != p.freeSpinModeId && p.freeSpinModeId == freeSpinMode && c.freeSpinModeId > 0)
                          : c.freeSpinModeId == freeSpinMode
            );

            return new CompositeResponseCondition<SpinResponse>(false, prev, cur);
        }

        /// <summary>
        /// True only when a previous response exists and the switcher mode, the previous mode id
        /// and the current mode id are all 1, or are all 4. Any other mode, or a change between
        /// responses, gives false.
        /// </summary>
        private bool IsModeExtraSpinSpins(SpinResponse current, SpinResponse previous)
        {
            return previous != null
                   && ((SlotSwitcher.CurrentMode == FreeSpin4X5Mode
                        && previous.freeSpinModeId == FreeSpin4X5Mode
                        && current.freeSpinModeId == FreeSpin4X5Mode)
                       || (SlotSwitcher.CurrentMode == FreeSpin6X5MamaPapa
                           && previous.freeSpinModeId == FreeSpin6X5MamaPapa
                           && current.freeSpinModeId == FreeSpin6X5MamaPapa)
                  );
        }

        /// <summary>
        /// Modes 1, 4, 5 and 7 count as multiplier modes; the test uses the switcher mode, not the
        /// response.
        /// </summary>
        private bool IsOneOfMultiplier()
        {
            return SlotSwitcher.CurrentMode is FreeSpin4X5Mode
                                               or FreeSpin6X5MamaPapa
                                               or FreeSpin4X5MamaBaby
                                               or FreeSpin6X5Goldy;
        }

        public virtual void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Reads the switcher on each evaluation, so the result follows mode switches rather
            // than being fixed at registration.
            var isRegularSpins = new FuncCondition(() => SlotSwitcher.CurrentMode == ISlotSwitcher.RegularSpin);

            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            // "IsFreeSpins" is the exact inverse of "IsRegularSpins", so any non-regular switcher
            // mode counts as free spins.
            conditionProvider.RegisterCondition("IsFreeSpins", isRegularSpins.GetInverted());

            conditionProvider.RegisterCondition("FreeSpins4x5" , CreateCondition(FreeSpin4X5Mode));
            conditionProvider.RegisterCondition("FreeSpins6x5" , CreateCondition(FreeSpin6X5Mode));
            conditionProvider.RegisterCondition("FreeSpins4x5Progression", CreateCondition(FreeSpin4X5ProgressionMode));
            conditionProvider.RegisterCondition("FreeSpins4x5FreeSpins6x5", CreateCondition(FreeSpin6X5MamaPapa));
            conditionProvider.RegisterCondition("FreeSpins4x5FreeSpins4x5Progression", CreateCondition(FreeSpin4X5MamaBaby));
            conditionProvider.RegisterCondition("FreeSpins6x5FreeSpins4x5Progression", CreateCondition(FreeSpin6X5PapaBaby));
            conditionProvider.RegisterCondition("FreeSpins4x5FreeSpins6x5FreeSpins4x5Progression", CreateCondition(FreeSpin6X5Goldy));

            // Requires at least one entry in the current response's `FreeSpins`; the previous
            // response is ignored. It is ANDed into every "IsFreeSpins…" condition below.
            var positiveNegative = new ResponseFuncCondition<SpinResponse>((c, p) => c.FreeSpins.Count > 0);

            var isFs4X5 = new IsFreeSpinModeId<SpinResponse>(FreeSpin4X5Mode);
            var isFs6X5 = new IsFreeSpinModeId<SpinResponse>(FreeSpin6X5Mode);
            var isFs4X5Progression = new IsFreeSpinModeId<SpinResponse>(FreeSpin4X5ProgressionMode);
            // Despite the variable name, this tests mode id 4, the same constant used for
            // "FreeSpins4x5FreeSpins6x5".
            var isFs4X5MamaPapa = new IsFreeSpinModeId<SpinResponse>(FreeSpin6X5MamaPapa);
            var isFs4X5MamaBaby = new IsFreeSpinModeId<SpinResponse>(FreeSpin4X5MamaBaby);
            var isFs6X5PapaBaby = new IsFreeSpinModeId<SpinResponse>(FreeSpin6X5PapaBaby);
            var isFs6X5PapaMamaBaby = new IsFreeSpinModeId<SpinResponse>(FreeSpin6X5Goldy);

            // Each of these pairs one mode id with a non-empty `FreeSpins` list, converts the
            // result to a response condition and binds it to `_responseProvider`.
            conditionProvider.RegisterCondition("IsFreeSpins4x5",
                (isFs4X5 & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            conditionProvider.RegisterCondition("IsFreeSpins6x5",
                (isFs6X5 & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            conditionProvider.RegisterCondition("IsFreeSpins4x5Progression",
                (isFs4X5Progression & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            conditionProvider.RegisterCondition("IsFreeSpins6x5MamaPapa",
                (isFs4X5MamaPapa & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            conditionProvider.RegisterCondition("IsFreeSpins4x5MamaBaby",
                (isFs4X5MamaBaby & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            conditionProvider.RegisterCondition("IsFreeSpins6x5PapaBaby",
                (isFs6X5PapaBaby & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            conditionProvider.RegisterCondition("IsFreeSpins6x5PapaMamaBaby",
                (isFs6X5PapaMamaBaby & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            // Regular spins plus modes 1, 3 and 5, taken from the switcher.
            conditionProvider.RegisterCondition("IsOneOf4x5Types", new FuncCondition(() =>
                SlotSwitcher.CurrentMode == ISlotSwitcher.RegularSpin || SlotSwitcher.CurrentMode == FreeSpin4X5Mode || SlotSwitcher.CurrentMode == FreeSpin4X5ProgressionMode || SlotSwitcher.CurrentMode == FreeSpin4X5MamaBaby));

            conditionProvider.RegisterCondition("IsOneOfMultiplier", new FuncCondition(IsOneOfMultiplier));

            // Matches any of modes 3, 5, 6 and 7; the cast types the start of the `|` chain as the
            // interface.
            var isFsPapaMamaBaby = isFs4X5Progression as ICondition<SpinResponse, SpinResponse>
                                   | isFs4X5MamaBaby
                                   | isFs6X5PapaBaby
                                   | isFs6X5PapaMamaBaby;

            conditionProvider.RegisterCondition("IsOneOfJackpotProgression",
                (isFsPapaMamaBaby & positiveNegative).ToResponseCondition()
                    .WrapWithProvider(_responseProvider)
            );

            // True only when a previous response exists, the state has at least one checkpoint and
            // `currentProgress` is above zero. Null checkpoints make `?.Count > 0` false, so the
            // result is false.
            conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state =>
            {
                if (_responseProvider.Previous != null)
                {
                    if (state.checkpoints?.Count > 0)
                        return state.currentProgress > 0;
                }

                return false;
            }));

            conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));

            // Unlike "IsFreeSpins", this reads the current response's mode id instead of the
            // switcher.
            conditionProvider.RegisterCondition("IsAnyFreeSpins", new FuncCondition(
                () => _responseProvider.Current.freeSpinModeId > 0));

            // Kept in a variable because it is both registered directly and inverted inside
            // "IsChangingMode".
            var modeChangedCondition = new ResponseFuncCondition<SpinResponse>(
                (c, p) => IsModeExtraSpinSpins(c, p)).WrapWithProvider(_responseProvider);

            conditionProvider.RegisterCondition("IsModeExtraSpins", modeChangedCondition);

            // A scatter on the current response counts as a mode change unless "IsModeExtraSpins"
            // holds. For example, a scatter while the switcher, previous and current ids are all 1
            // gives false.
            conditionProvider.RegisterCondition("IsChangingMode", new ResponseFuncCondition<SpinResponse>(
                (c, p) => c != null && c.IsScatter).WrapWithProvider(_responseProvider).And(modeChangedCondition.GetInverted()));
        }
    }
}
