/*
 * Keeps the coin-value texts on sticky icons in line with the current bet. Initialize builds a
 * Slot155IconsValueProvider from the response pay table, registers with it the sticky and digit
 * sticky icons of the engines whose indexes were passed to the constructor, and hooks InitGame
 * entering. Subscribe adds a MakeRequest hook. Both handlers recompute the texts from the bet
 * manager's FeatureValue, the request handler only when ReSpinCount is zero, and the other public
 * methods forward to the provider.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Slot.Slot155 {
    internal class Slot155IconsCashComponent : SlotComponent {
        private readonly int[] _staticEngineIndexes;
        private GameFeatureManager _betManager;
        private Slot155IconsValueProvider _iconsValueProvider;

        /// <summary>
        /// Indexes into MultiReelEngines whose icon models get their sticky icons registered; an
        /// empty list registers none.
        /// </summary>
        public Slot155IconsCashComponent(params int[] staticEngineIndexes) {
            _staticEngineIndexes = staticEngineIndexes;
        }

        public override void Initialize() {
            base.Initialize();

            _betManager = MachineEnvironment.BetManager;
            _iconsValueProvider = new Slot155IconsValueProvider(MachineEnvironment.ResponseWrapper.
                GameResponse.payTable);

            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;

            ReadOnlyCollection<ReelEngine> multiReelEngines = environment.MultiReelEngines.ReelEngines;

            for (var i = 0; i < multiReelEngines.Count; i++) {
                // The provider ignores an id it already holds, so with several static engines only
                // the first engine's text nodes are kept for each id.
                if (_staticEngineIndexes.Contains(i)) {
                    for (var j = 0; j < Slot155Helper.RoseStickyIconsIds.Length; j++) {
                        _iconsValueProvider.RegisterIcon(environment.MultiIconModels[i],
                            Slot155Helper.AllStickyIconsIds[j]);
                    }

                    for (var j = 0; j < Slot155Helper.DigitStickyIcons.Length; j++) {
                        _iconsValueProvider.RegisterTextIcon(environment.MultiIconModels[i],
                            Slot155Helper.DigitStickyIcons[j]);
                    }
                }
            }

            // Attached in Initialize rather than in Subscribe; Unsubscribe detaches it along with
            // the MakeRequest handler.
            GameStateMachine.InitGame.ParamedEntering += InitGameOnParamedEntered;
        }

        private void InitGameOnParamedEntered(SpinResponse current, SpinResponse previous) {
            _iconsValueProvider.UpdateTexts(_betManager.FeatureValue);
        }

        public override void Subscribe() {
            base.Subscribe();

            GameStateMachine.MakeRequest.Entering += OnMakeRequest;
        }

        public override void Unsubscribe() {

            if (GameStateMachine != null) {
                GameStateMachine.InitGame.ParamedEntering -= InitGameOnParamedEntered;
                GameStateMachine.MakeRequest.Entering -= OnMakeRequest;
            }

            base.Unsubscribe();
        }

        private void OnMakeRequest() {
            // Texts keep their values during respins and are refreshed only on a request where
            // ReSpinCount is zero.
            if (CurrentResponse.ReSpinCount == 0) {
                _iconsValueProvider.UpdateTexts(_betManager.FeatureValue);
            }
        }

        public void UpdateIconTexts(int iconIdToSet, int iconIdFrom) {
            _iconsValueProvider.UpdateIconTexts(iconIdToSet, iconIdFrom);
        }

        public void SetIconNextStepDefaultText(int iconId, int iconIdFrom) {
            _iconsValueProvider.SetIconNextStepDefaultText(iconId, iconIdFrom);
        }

        public string GetIconPrice(int iconId) {
            return _iconsValueProvider.GetIconPrice(iconId);
        }
    }
}
