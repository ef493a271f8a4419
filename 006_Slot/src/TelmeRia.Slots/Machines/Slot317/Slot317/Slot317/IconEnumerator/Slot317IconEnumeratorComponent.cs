/*
 * Chooses, per engine index, the function that generates random icons. Engines of the regular mode
 * draw from the regular icon list. Engines of the respin mode always produce the empty icon.
 * Engines of the giant-reel respin mode draw from the bonus reel config's icon ids. The index
 * lists come from the switcher config at construction, and an index found in none of them falls
 * back to the base component's function.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext.Utils;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot317.IconEnumerator {
    
    internal class Slot317IconEnumeratorComponent : MultiEngineIconEnumeratorComponent {
        
        private readonly int _emptyIconId;
        
        private readonly IList<int> _regularIconsIds;
        
        private readonly Slot317BonusReelConfig _bonusReelConfig;
        
        private readonly IList<int> _regularEngineIndexes;
        
        private readonly IList<int> _respinEngineIndexes;
        
        private readonly IList<int> _bonusReelEngineIndexes;
        
        public Slot317IconEnumeratorComponent(
        int emptyIconId, 
        IList<int> regularIconsIds, 
        int regularSlotMode, 
        int reSpinsSlotMode, 
        int reSpinsGiantReelSlotMode, 
        Slot317BonusReelConfig bonusReelConfig, 
        ISlotSwitcherEngineConfig switcherConfig) {
            this._emptyIconId = emptyIconId;
            this._regularIconsIds = regularIconsIds;
            this._bonusReelConfig = bonusReelConfig;
            this._regularEngineIndexes = switcherConfig.GetModeEngineIndexes(regularSlotMode);
            this._respinEngineIndexes = switcherConfig.GetModeEngineIndexes(reSpinsSlotMode);
            this._bonusReelEngineIndexes = switcherConfig.GetModeEngineIndexes(reSpinsGiantReelSlotMode);
        }
        
        /// <summary>
        /// The checks run in this order, so an index listed under more than one mode gets the first
        /// matching mode's function.
        /// </summary>
        protected override Func<int, int> GetIconsRandomFunc(int index) {
            if (this._regularEngineIndexes.Contains(index)) {
                // The lambda ignores its int argument and makes a fresh random pick on every call.
                return x => _regularIconsIds.RandomElement();
            }
            if (this._respinEngineIndexes.Contains(index)) {
                return x => _emptyIconId;
            }
            if (this._bonusReelEngineIndexes.Contains(index)) {
                return x => _bonusReelConfig.IconsIds.RandomElement();
            }
            return base.GetIconsRandomFunc(index);
        }
    }
}
