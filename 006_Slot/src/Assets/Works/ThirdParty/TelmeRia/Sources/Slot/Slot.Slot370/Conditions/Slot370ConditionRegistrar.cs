/*
 * Builds the game's named conditions and registers them with a condition provider, so other
 * components can look them up by string. Most conditions are closures over response providers.
 * They read Current and Previous each time they are evaluated, not when they are registered, so
 * one registration follows every later spin. Spin responses decide most modes. The start-game
 * model decides the restore cases, the spin model decides the wheel flag, and the extra-win
 * provider gates the extra-win display. Apart from IS_NOT_FREE_SPIN_MODE, the closures dereference
 * Current without a null check, so they expect a response to be present when evaluated.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot370.Api;
using System.Runtime.ExceptionServices;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Shared.Popups.ExtraWin.Conditions;


namespace TelmeRia.Slot.Slot.Slot370.Conditions
{
   public class Slot370ConditionRegistrar : IConditionRegistrar
   {
      private readonly IResponseProvider<SpinResponse> _responseProvider;
      private readonly IResponseProvider<Slot370MaasSpinModel> _slotSpinResponseProvider;
      private readonly IResponseProvider<Slot370MaasStartGameModel> _slotStartResponseProvider;
      private readonly IExtraWinDataProvider _extraWinProvider;
      private readonly ISlotStateProvider _slotStateProvider;

      public Slot370ConditionRegistrar(
         IResponseProvider<SpinResponse> responseProvider,
         IResponseProvider<Slot370MaasSpinModel> slotSpinResponseProvider,
         IResponseProvider<Slot370MaasStartGameModel> slotStartResponseProvider,
         IExtraWinDataProvider extraWinProvider,
         ISlotStateProvider slotStateProvider)

      {
         _responseProvider = responseProvider;
         _slotSpinResponseProvider = slotSpinResponseProvider;
         _slotStartResponseProvider = slotStartResponseProvider;
         _extraWinProvider = extraWinProvider;
         _slotStateProvider = slotStateProvider;


      }

      public virtual void RegisterConditions(IConditionProvider conditionProvider)
      {
         var isScatter = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
         var isFreeSpins = new IsFreeSpins<SpinResponse>();
         var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
         var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
         var isRespins = new IsReSpins<SpinResponse>();
         var isRegularSpin = new IsRegularSpin<SpinResponse>(isFreeSpins, isRespins);
         // True only when the spin is neither free spins nor respins and the start-game response
         // carries no mini-game info, for example a plain base spin with no wheel to restore.
         var showStartPopup = isFreeSpins
            .Or(isRespins)
            .Or(new FuncCondition(() => _slotStartResponseProvider.Current.MiniGameInfo != null).WrapForResponse<SpinResponse>())
            .GetInverted()
            .Reduce(c => c, _ => null);


        var isExtraWin = new IsExtraWin(_extraWinProvider);
            conditionProvider.RegisterCondition(
            "IS_FREE_SPIN_RETRIGGER", new FuncCondition(() =>
            {
               // After a spin, a retrigger means free spins were not just beginning and the total
               // grew, for example from 10 to 15. On the first response after start game there is
               // no Previous, so the start-game total is used as the baseline instead.
               return _responseProvider.Previous != null
                  ? !_responseProvider.Current.FreeSpins.IsBegin &&
                    _responseProvider.Current.TotalFreeSpins > _responseProvider.Previous.TotalFreeSpins
                  : _responseProvider.Current.TotalFreeSpins > _slotStartResponseProvider.Current.TotalFreeSpinAmount &&
                    !_responseProvider.Current.FreeSpins.IsBegin;
            }));
         conditionProvider.RegisterCondition("IsScatter",isScatter);
         conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpin
            .ToWrappedShortCondition(_responseProvider));
         conditionProvider.RegisterCondition("IS_BASE_GAME_MODE",
            isRegularSpin.ToResponseCondition());
         conditionProvider.RegisterCondition("IS_FREE_SPIN_MODE", isFreeSpins);
         // The same free-spin condition is also registered unwrapped above as IS_FREE_SPIN_MODE;
         // only this name is bound to the spin response provider.
         conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.WrapWithProvider(_responseProvider));
         conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart.WrapWithProvider(_responseProvider));
         conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd.WrapWithProvider(_responseProvider));
         conditionProvider.RegisterCondition("PlayWinLinesOnRestoreCondition", new FuncCondition(() =>
         {
            // No Previous (a restore) gives true. If free spins were just triggered (previous
            // count 0 and previous total 0, current count above 0), it gives false. Otherwise it
            // is true only inside free spins whose total did not change: previous 10 and current
            // 10 gives true, 10 to 15 gives false, and base spins with total 0 give false.
            return _responseProvider.Previous != null
               ?
               _responseProvider.Previous.FreeSpins.Count == 0 && _responseProvider.Current.FreeSpins.Count > 0 &&
               _responseProvider.Previous.TotalFreeSpins == 0
               ? false
               : _responseProvider.Current.TotalFreeSpins > 0 &&
                 _responseProvider.Previous.TotalFreeSpins == _responseProvider.Current.TotalFreeSpins
               : true;
         }));
         conditionProvider.RegisterCondition("IS_WHEEL_GAME_RESTORE",
            new FuncCondition(() => { return _slotStartResponseProvider.Current.MiniGameInfo != null; }));
         conditionProvider.RegisterCondition("IS_WHEEL_GAME_RESTORE_IN_FREE_SPINS",
            new FuncCondition(() =>
            {
               // All three must hold, so a restored wheel outside free spins only satisfies
               // IS_WHEEL_GAME_RESTORE.
               return _slotStartResponseProvider.Current.MiniGameInfo != null &&
                      _responseProvider.Current.FreeSpins.Count > 0 &&
                      _responseProvider.Current.TotalFreeSpins > 0;
            }));
         var showExtraWin = isExtraWin.And(new FuncCondition(() =>
         {
            // Если бесплатные спины закончились и начались обычные спины - экстра вин не показываем
            if (_responseProvider.Current.FreeSpins.Count == 0 && _responseProvider.Current.TotalFreeSpins > 0)
            {
               return false;
            }

            return true;
         }));
         conditionProvider.RegisterCondition("Wheel_Extra_Win", showExtraWin);
         // The property pattern matches a response with zero free spins left and a zero total, so
         // a finished free-spin round (count 0, total above 0) does not count as "not free spin
         // mode".
         conditionProvider.RegisterCondition("IS_NOT_FREE_SPIN_MODE", new FuncCondition(() =>
            _responseProvider.Current == null ||
            _responseProvider.Current.FreeSpins.IsBegin ||
            _responseProvider.Current is {FreeSpins: {Count: 0}, TotalFreeSpins: 0}));
         conditionProvider.RegisterCondition("IS_IN_FREE_SPINS",
            new FuncCondition(() =>
            (_responseProvider.Current.CurrentFreeSpins > 0 || _responseProvider.Current.TotalFreeSpins > 0) &&
            !(_responseProvider.Current.CurrentFreeSpins == _responseProvider.Current.TotalFreeSpins)));
         conditionProvider.RegisterCondition("START_FS_POPUP",
            new FuncCondition(() => _responseProvider.Current.FreeSpins.IsBegin));
         conditionProvider.RegisterCondition("IS_START_GAME",
            new FuncCondition(() => _responseProvider.Previous == null));
         // Unlike the other conditions, this one reads the game-specific spin model rather than
         // the shared spin response.
         conditionProvider.RegisterCondition("IS_WHEEL_GAME",
            new FuncCondition(() => _slotSpinResponseProvider.Current.IsBonusWheel));
         conditionProvider.RegisterCondition("RESTORE_WIN_LINES",
            new FuncCondition(() => _responseProvider.Previous == null && _responseProvider.Current.WinLines.Count > 0));

         // Read from the start-game model, so it reflects the state at game start: free spins
         // counted down to zero with a positive total, and the server's next route being the bonus
         // game. The background component uses this condition to keep the free-spin look.
         conditionProvider.RegisterCondition("IS_FREE_SPIN_END_WHEEL_GAME",
            new FuncCondition(() => _slotStartResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount == 0
                                    && _slotStartResponseProvider.Current.FreeSpins.TotalFreeSpinAmount > 0
                                    && _slotStartResponseProvider.Current.NextRoute == "playBonusGame"));
         // This is the same test that suppresses Wheel_Extra_Win.
         conditionProvider.RegisterCondition("IS_FREE_SPIN_END",
            new FuncCondition(() =>
               _responseProvider.Current.FreeSpins.Count == 0 && _responseProvider.Current.TotalFreeSpins > 0));

         conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);
      }
   }
}
