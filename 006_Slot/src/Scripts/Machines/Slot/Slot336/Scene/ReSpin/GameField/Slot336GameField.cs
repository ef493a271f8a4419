/*
 * Wraps one game field node, found lazily as "game_field_{type}", and drives its look by posting
 * named events to its state machine. Show returns it to the "default" state, while Win, Lose and
 * WinBigMeow post their own events. No state is kept beyond the lazy node.
 */
using System;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.GameField
{
    [UsedImplicitly]
    public class Slot336GameField : ISlot336GameField
    {
        #region Const

        private const string WinBigMeowState = "win_big_meow";

        #endregion
        
        #region Fields

        private readonly Lazy<ControlNode> _gameField;

        #endregion

        #region Properties

        /// <summary>
        /// The game field controller uses this as its dictionary key, so it must match the grid
        /// types that DisableGrid receives from the re-spin config.
        /// </summary>
        public string Type { get; set; }

        #endregion

        #region Constructor

        public Slot336GameField(string type, ISlotSceneProvider sceneProvider)
        {
            Type = type;
            _gameField = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>($"game_field_{type}"));
        }

        #endregion

        public void Win()
        {
            _gameField.Value.PostStateMachineEvent("win");
        }

        public void Lose()
        {
            _gameField.Value.PostStateMachineEvent("lose");
        }

        public void Show()
        {
            _gameField.Value.PostStateMachineEvent("default");
        }

        public void WinBigMeow()
        {
            _gameField.Value.PostStateMachineEvent(WinBigMeowState);
        }
    }
}
