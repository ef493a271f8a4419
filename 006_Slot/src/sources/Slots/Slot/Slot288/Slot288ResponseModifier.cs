/*
 * Rewrites the spin response in place before it is used. When the free-spins retrigger condition
 * holds, one configured icon is swapped for another on the main reels and on every sub-engine reel
 * set. When respins begin, each cell that holds the configured empty icon gets a random icon. That
 * icon is drawn from a pool built once in the constructor out of the fallen-icons config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;
using TelmeRia.Slot.Slot.Slot288.Config;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot288
{
    public class Slot288ResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot288FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot288RespinsConfig _respinsConfig;
        private readonly ISlot245FallenIconsConfig _fallenIconsConfig;
        private IList<int> _icons;
        private readonly ICondition _isFreeSpinsReTrigger;
        private readonly IsReSpinsStart<SpinResponse> _isBeginsRespins = new IsReSpinsStart<SpinResponse>();

        public Slot288ResponseModifier(IMultiEngineResponseHolder responseHolder, IConditionProvider conditionProvider,
           Slot288FreeSpinsConfig freeSpinsConfig,
           Slot288RespinsConfig respinsConfig, ISlot245FallenIconsConfig fallenIconsConfig)
        {
            _responseHolder = responseHolder;
            _freeSpinsConfig = freeSpinsConfig;
            _respinsConfig = respinsConfig;
            _fallenIconsConfig = fallenIconsConfig;

            // All id lists are concatenated without removing duplicates, so an id listed under two
            // keys is twice as likely to be drawn.
            _icons = _fallenIconsConfig.FallenIconsStateIds.Values.SelectMany(i => i).ToList();

            // Resolved once by key; IsSatisfied takes no arguments, so the condition reads game
            // state itself.
            _isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            var subViewReels = _responseHolder.SubViewReels;

            // The retrigger check takes no responses, while the respins check below is given
            // current and previous explicitly.
            if (_isFreeSpinsReTrigger.IsSatisfied())
            {
                current.ViewReels.ReplaceIcons(_freeSpinsConfig.IconToReplace, _freeSpinsConfig.IconForWhichReplace);
                ReplaceMultiEngineIcons(subViewReels, _freeSpinsConfig.IconToReplace,
                    _freeSpinsConfig.IconForWhichReplace);
            }

            if (_isBeginsRespins.IsSatisfied(current, previous))
            {
              // Find returns every position holding the empty icon, each with a Reel and a Line
              // index.
              var indexes = current.ViewReels.Find(_respinsConfig.EmptyIconId);
              
              foreach(var index in indexes)
              {
                // Each empty cell is drawn independently, so two cells in the same spin can get
                // the same icon.
                var icon = _icons.RandomElement();
                current.ViewReels[index.Reel][index.Line] = icon;
              }
            }
        }

        /// <summary>
        /// Each array element is one engine's reel grid, replaced in place the same way as the main
        /// ViewReels.
        /// </summary>
        private void ReplaceMultiEngineIcons(List<List<int>>[] viewReels, int iconToReplace, int iconForWhichReplace)
        {
            foreach(var vr in viewReels)
            {
                vr.ReplaceIcons(iconToReplace, iconForWhichReplace);
            }
        }
    }
}
