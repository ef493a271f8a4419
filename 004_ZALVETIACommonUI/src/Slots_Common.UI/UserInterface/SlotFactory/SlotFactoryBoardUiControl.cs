/*
 * Binds a board scene object of 28 cells to typed fields. The cells are laid out as seven columns
 * a to g over four rows 1 to 4. Each cell's nodes are wrapped in a SlotFactoryBoardSpot, and each
 * spot gets a callback that raises one SpotClicked event carrying that cell's index.
 * InitializeComponents looks up every cell, its holder, its button and its hoverItems node, plus
 * the movable item nodes. OnInitialize then builds the index-to-spot map from those fields, so the
 * lookups must already have run. Callers read spots through BoardSpots and drive per-cell visuals
 * through one-line shortcuts that send string events to scene state machines; disposing the
 * control disposes every spot.
 */
using System;
using System.Collections.Generic;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Components;
using Monosyne;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.SlotFactory
{
    /// <summary>
    /// The attribute names the scene resource this control is bound to; every id passed to FindById
    /// in InitializeComponents refers to a node inside that object.
    /// </summary>
    [SceneResource("SlotFactory/MainScreen/board.object")]
    public class SlotFactoryBoardUiControl : UiControl
    {
        /// <summary>
        /// Event names that the shortcut methods send to scene state machines. The strings are
        /// passed through unchanged, so they have to match the event names defined in the scene
        /// object.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// Default, Correct and Wrong are sent only to the per-cell hoverItems nodes.
            /// </summary>
            public const string Default = "default";
            public const string Correct = "correct";
            public const string Wrong = "wrong";
            /// <summary>
            /// Up is sent only to the per-cell buttons, through their state machines.
            /// </summary>
            public const string Up = "up";
            /// <summary>
            /// Hide and Show are sent only to the movableItemStates node.
            /// </summary>
            public const string Hide = "hide";
            public const string Show = "show";
        }

        /// <summary>
        /// Maps a cell index from 0 to 27 to its spot. The map is filled row by row: index = (row -
        /// 1) * 7 + column, with column a = 0 through g = 6. For example, d3 gives 2 * 7 + 3 = 17.
        /// The map stays null until OnInitialize runs.
        /// </summary>
        Dictionary<int, SlotFactoryBoardSpot> _spotPositions;

        /// <summary>
        /// Raised with a cell index by the callback each spot receives in OnInitialize. The
        /// null-conditional invoke means the callback does nothing when there are no subscribers.
        /// </summary>
        public event Action<int> SpotClicked;

        #region Scene hierarchy cache
        /// <summary>
        /// Exposes the boardPlaceholder node, found at the scene root, typed as ContainerNode for
        /// callers.
        /// </summary>
        public ContainerNode BoardHolder => _boardPlaceholder;

        /// <summary>
        /// Read-only view of the same dictionary, so callers can look spots up by index but cannot
        /// add, remove or replace them. Like the dictionary, it is null before OnInitialize.
        /// </summary>
        public IReadOnlyDictionary<int, SlotFactoryBoardSpot> BoardSpots => _spotPositions;

        /// <summary>
        /// Every node field below is assigned only in InitializeComponents. They are protected, so
        /// a subclass can reach the same nodes without searching again.
        /// </summary>
        protected ControlNode _boardPlaceholder;
        protected ControlNode _boardGridStates;
        /// <summary>
        /// One render-states node per cell, named by column letter and row number. Each one is the
        /// parent searched for that cell's holder, button and hoverItems, so all 28 must be found
        /// before those lookups.
        /// </summary>
        protected RenderStatesNode _a1;
        protected RenderStatesNode _b1;
        protected RenderStatesNode _c1;
        protected RenderStatesNode _d1;
        protected RenderStatesNode _e1;
        protected RenderStatesNode _f1;
        protected RenderStatesNode _g1;
        protected RenderStatesNode _a2;
        protected RenderStatesNode _b2;
        protected RenderStatesNode _c2;
        protected RenderStatesNode _d2;
        protected RenderStatesNode _e2;
        protected RenderStatesNode _f2;
        protected RenderStatesNode _g2;
        protected RenderStatesNode _a3;
        protected RenderStatesNode _b3;
        protected RenderStatesNode _c3;
        protected RenderStatesNode _d3;
        protected RenderStatesNode _e3;
        protected RenderStatesNode _f3;
        protected RenderStatesNode _g3;
        protected RenderStatesNode _a4;
        protected RenderStatesNode _b4;
        protected RenderStatesNode _c4;
        protected RenderStatesNode _d4;
        protected RenderStatesNode _e4;
        protected RenderStatesNode _f4;
        protected RenderStatesNode _g4;
        /// <summary>
        /// Parent of movableItemHolder; the Hide and Show shortcuts send their events to this
        /// node's state machine.
        /// </summary>
        protected ControlNode _movableItemStates;
        /// <summary>
        /// Holder and button pairs, each found inside its own cell node and passed together to that
        /// cell's SlotFactoryBoardSpot in OnInitialize.
        /// </summary>
        protected ContainerNode _holder_A1;
        protected ButtonNode _buttonA1;
        protected ContainerNode _holder_B1;
        protected ButtonNode _buttonB1;
        protected ContainerNode _holder_C1;
        protected ButtonNode _buttonC1;
        protected ContainerNode _holder_D1;
        protected ButtonNode _buttonD1;
        protected ContainerNode _holder_E1;
        protected ButtonNode _buttonE1;
        protected ContainerNode _holder_F1;
        protected ButtonNode _buttonF1;
        protected ContainerNode _holder_G1;
        protected ButtonNode _buttonG1;
        protected ContainerNode _holder_A2;
        protected ButtonNode _buttonA2;
        protected ContainerNode _holder_B2;
        protected ButtonNode _buttonB2;
        protected ContainerNode _holder_C2;
        protected ButtonNode _buttonC2;
        protected ContainerNode _holder_D2;
        protected ButtonNode _buttonD2;
        protected ContainerNode _holder_E2;
        protected ButtonNode _buttonE2;
        protected ContainerNode _holder_F2;
        protected ButtonNode _buttonF2;
        protected ContainerNode _holder_G2;
        protected ButtonNode _buttonG2;
        protected ContainerNode _holder_A3;
        protected ButtonNode _buttonA3;
        protected ContainerNode _holder_B3;
        protected ButtonNode _buttonB3;
        protected ContainerNode _holder_C3;
        protected ButtonNode _buttonC3;
        protected ContainerNode _holder_D3;
        protected ButtonNode _buttonD3;
        protected ContainerNode _holder_E3;
        protected ButtonNode _buttonE3;
        protected ContainerNode _holder_F3;
        protected ButtonNode _buttonF3;
        protected ContainerNode _holder_G3;
        protected ButtonNode _buttonG3;
        protected ContainerNode _holder_A4;
        protected ButtonNode _buttonA4;
        protected ContainerNode _holder_B4;
        protected ButtonNode _buttonB4;
        protected ContainerNode _holder_C4;
        protected ButtonNode _buttonC4;
        protected ContainerNode _holder_D4;
        protected ButtonNode _buttonD4;
        protected ContainerNode _holder_E4;
        protected ButtonNode _buttonE4;
        protected ContainerNode _holder_F4;
        protected ButtonNode _buttonF4;
        protected ContainerNode _holder_G4;
        protected ButtonNode _buttonG4;
        /// <summary>
        /// Looked up under movableItemStates rather than under any cell.
        /// </summary>
        protected ContainerNode _movableItemHolder;
        /// <summary>
        /// One hoverItems node per cell. Every cell uses the same child id, so these are told apart
        /// only by the cell they were found under. The Default, Correct and Wrong shortcuts target
        /// them.
        /// </summary>
        protected ControlNode _a1hoverItems;
        protected ControlNode _b1hoverItems;
        protected ControlNode _c1hoverItems;
        protected ControlNode _d1hoverItems;
        protected ControlNode _e1hoverItems;
        protected ControlNode _f1hoverItems;
        protected ControlNode _g1hoverItems;
        protected ControlNode _a2hoverItems;
        protected ControlNode _b2hoverItems;
        protected ControlNode _c2hoverItems;
        protected ControlNode _d2hoverItems;
        protected ControlNode _e2hoverItems;
        protected ControlNode _f2hoverItems;
        protected ControlNode _g2hoverItems;
        protected ControlNode _a3hoverItems;
        protected ControlNode _b3hoverItems;
        protected ControlNode _c3hoverItems;
        protected ControlNode _d3hoverItems;
        protected ControlNode _e3hoverItems;
        protected ControlNode _f3hoverItems;
        protected ControlNode _g3hoverItems;
        protected ControlNode _a4hoverItems;
        protected ControlNode _b4hoverItems;
        protected ControlNode _c4hoverItems;
        protected ControlNode _d4hoverItems;
        protected ControlNode _e4hoverItems;
        protected ControlNode _f4hoverItems;
        protected ControlNode _g4hoverItems;
        #endregion

        #region Constructors
        /// <summary>
        /// Only passes the root node to the UiControl base; no node lookups or spot creation happen
        /// here.
        /// </summary>
        public SlotFactoryBoardUiControl(AbstractNode rootNode) : base(rootNode)
        { }
        #endregion

        #region UI Initialization, Updating, Disposing
        /// <summary>
        /// Builds the index-to-spot map from nodes cached by InitializeComponents, so every cell
        /// field must already be set when this runs. The base initialization is called first.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Indices run row by row: 0 to 6 are a1 to g1, 7 to 13 are a2 to g2, 14 to 20 are a3
            // to g3, and 21 to 27 are a4 to g4. Each lambda captures a literal constant, not a
            // shared loop variable, so the d3 spot always reports 17 whenever it fires. Changing a
            // key or constant here changes what SpotClicked subscribers receive for that cell.
            _spotPositions = new Dictionary<int, SlotFactoryBoardSpot>
            {
                { 0, new SlotFactoryBoardSpot(_a1, _buttonA1, _holder_A1, _a1hoverItems, () => SpotClicked?.Invoke(0))},
                { 1, new SlotFactoryBoardSpot(_b1, _buttonB1, _holder_B1, _b1hoverItems, () => SpotClicked?.Invoke(1))},
                { 2, new SlotFactoryBoardSpot(_c1, _buttonC1, _holder_C1, _c1hoverItems, () => SpotClicked?.Invoke(2))},
                { 3, new SlotFactoryBoardSpot(_d1, _buttonD1, _holder_D1, _d1hoverItems, () => SpotClicked?.Invoke(3))},
                { 4, new SlotFactoryBoardSpot(_e1, _buttonE1, _holder_E1, _e1hoverItems, () => SpotClicked?.Invoke(4))},
                { 5, new SlotFactoryBoardSpot(_f1, _buttonF1, _holder_F1, _f1hoverItems, () => SpotClicked?.Invoke(5))},
                { 6, new SlotFactoryBoardSpot(_g1, _buttonG1, _holder_G1, _g1hoverItems, () => SpotClicked?.Invoke(6))},
                { 7, new SlotFactoryBoardSpot(_a2, _buttonA2, _holder_A2, _a2hoverItems, () => SpotClicked?.Invoke(7))},
                { 8, new SlotFactoryBoardSpot(_b2, _buttonB2, _holder_B2, _b2hoverItems, () => SpotClicked?.Invoke(8))},
                { 9, new SlotFactoryBoardSpot(_c2, _buttonC2, _holder_C2, _c2hoverItems, () => SpotClicked?.Invoke(9))},
                { 10, new SlotFactoryBoardSpot(_d2, _buttonD2, _holder_D2, _d2hoverItems, () => SpotClicked?.Invoke(10))},
                { 11, new SlotFactoryBoardSpot(_e2, _buttonE2, _holder_E2, _e2hoverItems, () => SpotClicked?.Invoke(11))},
                { 12, new SlotFactoryBoardSpot(_f2, _buttonF2, _holder_F2, _f2hoverItems, () => SpotClicked?.Invoke(12))},
                { 13, new SlotFactoryBoardSpot(_g2, _buttonG2, _holder_G2, _g2hoverItems, () => SpotClicked?.Invoke(13))},
                { 14, new SlotFactoryBoardSpot(_a3, _buttonA3, _holder_A3, _a3hoverItems, () => SpotClicked?.Invoke(14))},
                { 15, new SlotFactoryBoardSpot(_b3, _buttonB3, _holder_B3, _b3hoverItems, () => SpotClicked?.Invoke(15))},
                { 16, new SlotFactoryBoardSpot(_c3, _buttonC3, _holder_C3, _c3hoverItems, () => SpotClicked?.Invoke(16))},
                { 17, new SlotFactoryBoardSpot(_d3, _buttonD3, _holder_D3, _d3hoverItems, () => SpotClicked?.Invoke(17))},
                { 18, new SlotFactoryBoardSpot(_e3, _buttonE3, _holder_E3, _e3hoverItems, () => SpotClicked?.Invoke(18))},
                { 19, new SlotFactoryBoardSpot(_f3, _buttonF3, _holder_F3, _f3hoverItems, () => SpotClicked?.Invoke(19))},
                { 20, new SlotFactoryBoardSpot(_g3, _buttonG3, _holder_G3, _g3hoverItems, () => SpotClicked?.Invoke(20))},
                { 21, new SlotFactoryBoardSpot(_a4, _buttonA4, _holder_A4, _a4hoverItems, () => SpotClicked?.Invoke(21))},
                { 22, new SlotFactoryBoardSpot(_b4, _buttonB4, _holder_B4, _b4hoverItems, () => SpotClicked?.Invoke(22))},
                { 23, new SlotFactoryBoardSpot(_c4, _buttonC4, _holder_C4, _c4hoverItems, () => SpotClicked?.Invoke(23))},
                { 24, new SlotFactoryBoardSpot(_d4, _buttonD4, _holder_D4, _d4hoverItems, () => SpotClicked?.Invoke(24))},
                { 25, new SlotFactoryBoardSpot(_e4, _buttonE4, _holder_E4, _e4hoverItems, () => SpotClicked?.Invoke(25))},
                { 26, new SlotFactoryBoardSpot(_f4, _buttonF4, _holder_F4, _f4hoverItems, () => SpotClicked?.Invoke(26))},
                { 27, new SlotFactoryBoardSpot(_g4, _buttonG4, _holder_G4, _g4hoverItems, () => SpotClicked?.Invoke(27))}
            };
        }

        /// <summary>
        /// With disposing true, every spot is disposed before the base class disposal runs. With
        /// disposing false, only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the spots in the dictionary's value order; the nodes themselves are not
                // disposed here.
                _spotPositions.Values.ForEach(spot => spot.Dispose());
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Scene FSM shortcuts
        /// <summary>
        /// Each cell has four shortcuts, all with the same shape. Three send Default, Correct or
        /// Wrong to the cell's hoverItems state machine, and one sends Up to its button's state
        /// machine. They return nothing and do not touch the spot map.
        /// </summary>
        public void A1hoverItems_Default() => _a1hoverItems.StateMachine.SendEvent(States.Default);

        public void A1hoverItems_Correct() => _a1hoverItems.StateMachine.SendEvent(States.Correct);

        public void A1hoverItems_Wrong() => _a1hoverItems.StateMachine.SendEvent(States.Wrong);

        /// <summary>
        /// The button field is cast to ControlNode to reach its StateMachine; the same cast is
        /// repeated in every ButtonX_Up below.
        /// </summary>
        public void ButtonA1_Up() => ((ControlNode)_buttonA1).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// B1 is spot index 1. The cells of the first row continue in column order through G1,
        /// index 6.
        /// </summary>
        public void B1hoverItems_Default() => _b1hoverItems.StateMachine.SendEvent(States.Default);

        public void B1hoverItems_Correct() => _b1hoverItems.StateMachine.SendEvent(States.Correct);

        public void B1hoverItems_Wrong() => _b1hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonB1_Up() => ((ControlNode)_buttonB1).StateMachine.SendEvent(States.Up);

        public void C1hoverItems_Default() => _c1hoverItems.StateMachine.SendEvent(States.Default);

        public void C1hoverItems_Correct() => _c1hoverItems.StateMachine.SendEvent(States.Correct);

        public void C1hoverItems_Wrong() => _c1hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonC1_Up() => ((ControlNode)_buttonC1).StateMachine.SendEvent(States.Up);

        public void D1hoverItems_Default() => _d1hoverItems.StateMachine.SendEvent(States.Default);

        public void D1hoverItems_Correct() => _d1hoverItems.StateMachine.SendEvent(States.Correct);

        public void D1hoverItems_Wrong() => _d1hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonD1_Up() => ((ControlNode)_buttonD1).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// E1 is spot index 4, matching the key its spot gets in OnInitialize.
        /// </summary>
        public void E1hoverItems_Default() => _e1hoverItems.StateMachine.SendEvent(States.Default);

        public void E1hoverItems_Correct() => _e1hoverItems.StateMachine.SendEvent(States.Correct);

        public void E1hoverItems_Wrong() => _e1hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonE1_Up() => ((ControlNode)_buttonE1).StateMachine.SendEvent(States.Up);

        public void F1hoverItems_Default() => _f1hoverItems.StateMachine.SendEvent(States.Default);

        public void F1hoverItems_Correct() => _f1hoverItems.StateMachine.SendEvent(States.Correct);

        public void F1hoverItems_Wrong() => _f1hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonF1_Up() => ((ControlNode)_buttonF1).StateMachine.SendEvent(States.Up);

        public void G1hoverItems_Default() => _g1hoverItems.StateMachine.SendEvent(States.Default);

        public void G1hoverItems_Correct() => _g1hoverItems.StateMachine.SendEvent(States.Correct);

        public void G1hoverItems_Wrong() => _g1hoverItems.StateMachine.SendEvent(States.Wrong);

        /// <summary>
        /// Last cell of the first row, spot index 6.
        /// </summary>
        public void ButtonG1_Up() => ((ControlNode)_buttonG1).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// Second row, a2 to g2, which are spot indices 7 to 13 in OnInitialize; A2 is 7.
        /// </summary>
        public void A2hoverItems_Default() => _a2hoverItems.StateMachine.SendEvent(States.Default);

        public void A2hoverItems_Correct() => _a2hoverItems.StateMachine.SendEvent(States.Correct);

        public void A2hoverItems_Wrong() => _a2hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonA2_Up() => ((ControlNode)_buttonA2).StateMachine.SendEvent(States.Up);

        public void B2hoverItems_Default() => _b2hoverItems.StateMachine.SendEvent(States.Default);

        public void B2hoverItems_Correct() => _b2hoverItems.StateMachine.SendEvent(States.Correct);

        public void B2hoverItems_Wrong() => _b2hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonB2_Up() => ((ControlNode)_buttonB2).StateMachine.SendEvent(States.Up);

        public void C2hoverItems_Default() => _c2hoverItems.StateMachine.SendEvent(States.Default);

        public void C2hoverItems_Correct() => _c2hoverItems.StateMachine.SendEvent(States.Correct);

        public void C2hoverItems_Wrong() => _c2hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonC2_Up() => ((ControlNode)_buttonC2).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// D2 is spot index 10: (2 - 1) * 7 + 3.
        /// </summary>
        public void D2hoverItems_Default() => _d2hoverItems.StateMachine.SendEvent(States.Default);

        public void D2hoverItems_Correct() => _d2hoverItems.StateMachine.SendEvent(States.Correct);

        public void D2hoverItems_Wrong() => _d2hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonD2_Up() => ((ControlNode)_buttonD2).StateMachine.SendEvent(States.Up);

        public void E2hoverItems_Default() => _e2hoverItems.StateMachine.SendEvent(States.Default);

        public void E2hoverItems_Correct() => _e2hoverItems.StateMachine.SendEvent(States.Correct);

        public void E2hoverItems_Wrong() => _e2hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonE2_Up() => ((ControlNode)_buttonE2).StateMachine.SendEvent(States.Up);

        public void F2hoverItems_Default() => _f2hoverItems.StateMachine.SendEvent(States.Default);

        public void F2hoverItems_Correct() => _f2hoverItems.StateMachine.SendEvent(States.Correct);

        public void F2hoverItems_Wrong() => _f2hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonF2_Up() => ((ControlNode)_buttonF2).StateMachine.SendEvent(States.Up);

        public void G2hoverItems_Default() => _g2hoverItems.StateMachine.SendEvent(States.Default);

        public void G2hoverItems_Correct() => _g2hoverItems.StateMachine.SendEvent(States.Correct);

        public void G2hoverItems_Wrong() => _g2hoverItems.StateMachine.SendEvent(States.Wrong);

        /// <summary>
        /// Last cell of the second row, spot index 13.
        /// </summary>
        public void ButtonG2_Up() => ((ControlNode)_buttonG2).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// Third row, a3 to g3, which are spot indices 14 to 20; A3 is 14.
        /// </summary>
        public void A3hoverItems_Default() => _a3hoverItems.StateMachine.SendEvent(States.Default);

        public void A3hoverItems_Correct() => _a3hoverItems.StateMachine.SendEvent(States.Correct);

        public void A3hoverItems_Wrong() => _a3hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonA3_Up() => ((ControlNode)_buttonA3).StateMachine.SendEvent(States.Up);

        public void B3hoverItems_Default() => _b3hoverItems.StateMachine.SendEvent(States.Default);

        public void B3hoverItems_Correct() => _b3hoverItems.StateMachine.SendEvent(States.Correct);

        public void B3hoverItems_Wrong() => _b3hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonB3_Up() => ((ControlNode)_buttonB3).StateMachine.SendEvent(States.Up);

        public void C3hoverItems_Default() => _c3hoverItems.StateMachine.SendEvent(States.Default);

        public void C3hoverItems_Correct() => _c3hoverItems.StateMachine.SendEvent(States.Correct);

        public void C3hoverItems_Wrong() => _c3hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonC3_Up() => ((ControlNode)_buttonC3).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// D3 is spot index 17, the same cell used in the index examples above.
        /// </summary>
        public void D3hoverItems_Default() => _d3hoverItems.StateMachine.SendEvent(States.Default);

        public void D3hoverItems_Correct() => _d3hoverItems.StateMachine.SendEvent(States.Correct);

        public void D3hoverItems_Wrong() => _d3hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonD3_Up() => ((ControlNode)_buttonD3).StateMachine.SendEvent(States.Up);

        public void E3hoverItems_Default() => _e3hoverItems.StateMachine.SendEvent(States.Default);

        public void E3hoverItems_Correct() => _e3hoverItems.StateMachine.SendEvent(States.Correct);

        public void E3hoverItems_Wrong() => _e3hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonE3_Up() => ((ControlNode)_buttonE3).StateMachine.SendEvent(States.Up);

        public void F3hoverItems_Default() => _f3hoverItems.StateMachine.SendEvent(States.Default);

        public void F3hoverItems_Correct() => _f3hoverItems.StateMachine.SendEvent(States.Correct);

        public void F3hoverItems_Wrong() => _f3hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonF3_Up() => ((ControlNode)_buttonF3).StateMachine.SendEvent(States.Up);

        public void G3hoverItems_Default() => _g3hoverItems.StateMachine.SendEvent(States.Default);

        public void G3hoverItems_Correct() => _g3hoverItems.StateMachine.SendEvent(States.Correct);

        public void G3hoverItems_Wrong() => _g3hoverItems.StateMachine.SendEvent(States.Wrong);

        /// <summary>
        /// Last cell of the third row, spot index 20.
        /// </summary>
        public void ButtonG3_Up() => ((ControlNode)_buttonG3).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// Fourth row, a4 to g4, which are spot indices 21 to 27; A4 is 21.
        /// </summary>
        public void A4hoverItems_Default() => _a4hoverItems.StateMachine.SendEvent(States.Default);

        public void A4hoverItems_Correct() => _a4hoverItems.StateMachine.SendEvent(States.Correct);

        public void A4hoverItems_Wrong() => _a4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonA4_Up() => ((ControlNode)_buttonA4).StateMachine.SendEvent(States.Up);

        public void B4hoverItems_Default() => _b4hoverItems.StateMachine.SendEvent(States.Default);

        public void B4hoverItems_Correct() => _b4hoverItems.StateMachine.SendEvent(States.Correct);

        public void B4hoverItems_Wrong() => _b4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonB4_Up() => ((ControlNode)_buttonB4).StateMachine.SendEvent(States.Up);

        public void C4hoverItems_Default() => _c4hoverItems.StateMachine.SendEvent(States.Default);

        public void C4hoverItems_Correct() => _c4hoverItems.StateMachine.SendEvent(States.Correct);

        public void C4hoverItems_Wrong() => _c4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonC4_Up() => ((ControlNode)_buttonC4).StateMachine.SendEvent(States.Up);

        public void D4hoverItems_Default() => _d4hoverItems.StateMachine.SendEvent(States.Default);

        public void D4hoverItems_Correct() => _d4hoverItems.StateMachine.SendEvent(States.Correct);

        public void D4hoverItems_Wrong() => _d4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonD4_Up() => ((ControlNode)_buttonD4).StateMachine.SendEvent(States.Up);

        public void E4hoverItems_Default() => _e4hoverItems.StateMachine.SendEvent(States.Default);

        public void E4hoverItems_Correct() => _e4hoverItems.StateMachine.SendEvent(States.Correct);

        public void E4hoverItems_Wrong() => _e4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonE4_Up() => ((ControlNode)_buttonE4).StateMachine.SendEvent(States.Up);

        public void F4hoverItems_Default() => _f4hoverItems.StateMachine.SendEvent(States.Default);

        public void F4hoverItems_Correct() => _f4hoverItems.StateMachine.SendEvent(States.Correct);

        public void F4hoverItems_Wrong() => _f4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonF4_Up() => ((ControlNode)_buttonF4).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// G4 is the last cell on the board, spot index 27: (4 - 1) * 7 + 6.
        /// </summary>
        public void G4hoverItems_Default() => _g4hoverItems.StateMachine.SendEvent(States.Default);

        public void G4hoverItems_Correct() => _g4hoverItems.StateMachine.SendEvent(States.Correct);

        public void G4hoverItems_Wrong() => _g4hoverItems.StateMachine.SendEvent(States.Wrong);

        public void ButtonG4_Up() => ((ControlNode)_buttonG4).StateMachine.SendEvent(States.Up);

        /// <summary>
        /// Hide and Show target the single movableItemStates node, not a cell; that node is the
        /// parent of movableItemHolder.
        /// </summary>
        public void MovableItemStates_Hide() => _movableItemStates.StateMachine.SendEvent(States.Hide);

        public void MovableItemStates_Show() => _movableItemStates.StateMachine.SendEvent(States.Show);

        #endregion

        #region Scene Hierarchy
        /// <summary>
        /// Resolves every cached node by id, parents before children. boardPlaceholder and
        /// boardGridStates come from the scene root. The 28 cells and movableItemStates come from
        /// boardGridStates. Then each cell's holder, button and hoverItems are found under that
        /// cell.
        /// </summary>
        protected override void InitializeComponents()
        {
            _boardPlaceholder = _sceneObject.FindById<ControlNode>("boardPlaceholder");
            _boardGridStates = _sceneObject.FindById<ControlNode>("boardGridStates");
            // The cell fields are assigned first because every later cell-level lookup calls
            // FindById on them.
            _a1 = _boardGridStates.FindById<RenderStatesNode>("a1");
            _b1 = _boardGridStates.FindById<RenderStatesNode>("b1");
            _c1 = _boardGridStates.FindById<RenderStatesNode>("c1");
            _d1 = _boardGridStates.FindById<RenderStatesNode>("d1");
            _e1 = _boardGridStates.FindById<RenderStatesNode>("e1");
            _f1 = _boardGridStates.FindById<RenderStatesNode>("f1");
            _g1 = _boardGridStates.FindById<RenderStatesNode>("g1");
            _a2 = _boardGridStates.FindById<RenderStatesNode>("a2");
            _b2 = _boardGridStates.FindById<RenderStatesNode>("b2");
            _c2 = _boardGridStates.FindById<RenderStatesNode>("c2");
            _d2 = _boardGridStates.FindById<RenderStatesNode>("d2");
            _e2 = _boardGridStates.FindById<RenderStatesNode>("e2");
            _f2 = _boardGridStates.FindById<RenderStatesNode>("f2");
            _g2 = _boardGridStates.FindById<RenderStatesNode>("g2");
            _a3 = _boardGridStates.FindById<RenderStatesNode>("a3");
            _b3 = _boardGridStates.FindById<RenderStatesNode>("b3");
            _c3 = _boardGridStates.FindById<RenderStatesNode>("c3");
            _d3 = _boardGridStates.FindById<RenderStatesNode>("d3");
            _e3 = _boardGridStates.FindById<RenderStatesNode>("e3");
            _f3 = _boardGridStates.FindById<RenderStatesNode>("f3");
            _g3 = _boardGridStates.FindById<RenderStatesNode>("g3");
            _a4 = _boardGridStates.FindById<RenderStatesNode>("a4");
            _b4 = _boardGridStates.FindById<RenderStatesNode>("b4");
            _c4 = _boardGridStates.FindById<RenderStatesNode>("c4");
            _d4 = _boardGridStates.FindById<RenderStatesNode>("d4");
            _e4 = _boardGridStates.FindById<RenderStatesNode>("e4");
            _f4 = _boardGridStates.FindById<RenderStatesNode>("f4");
            _g4 = _boardGridStates.FindById<RenderStatesNode>("g4");
            // movableItemStates sits under boardGridStates beside the cells, and it must be
            // assigned before movableItemHolder is looked up below.
            _movableItemStates = _boardGridStates.FindById<ControlNode>("movableItemStates");
            // Holder and button ids carry the cell name, so under d3 the lookups are holder_D3 and
            // buttonD3. That cell becomes spot 17.
            _holder_A1 = _a1.FindById<ContainerNode>("holder_A1");
            _buttonA1 = _a1.FindById<ButtonNode>("buttonA1");
            _holder_B1 = _b1.FindById<ContainerNode>("holder_B1");
            _buttonB1 = _b1.FindById<ButtonNode>("buttonB1");
            _holder_C1 = _c1.FindById<ContainerNode>("holder_C1");
            _buttonC1 = _c1.FindById<ButtonNode>("buttonC1");
            _holder_D1 = _d1.FindById<ContainerNode>("holder_D1");
            _buttonD1 = _d1.FindById<ButtonNode>("buttonD1");
            _holder_E1 = _e1.FindById<ContainerNode>("holder_E1");
            _buttonE1 = _e1.FindById<ButtonNode>("buttonE1");
            _holder_F1 = _f1.FindById<ContainerNode>("holder_F1");
            _buttonF1 = _f1.FindById<ButtonNode>("buttonF1");
            _holder_G1 = _g1.FindById<ContainerNode>("holder_G1");
            _buttonG1 = _g1.FindById<ButtonNode>("buttonG1");
            _holder_A2 = _a2.FindById<ContainerNode>("holder_A2");
            _buttonA2 = _a2.FindById<ButtonNode>("buttonA2");
            _holder_B2 = _b2.FindById<ContainerNode>("holder_B2");
            _buttonB2 = _b2.FindById<ButtonNode>("buttonB2");
            _holder_C2 = _c2.FindById<ContainerNode>("holder_C2");
            _buttonC2 = _c2.FindById<ButtonNode>("buttonC2");
            _holder_D2 = _d2.FindById<ContainerNode>("holder_D2");
            _buttonD2 = _d2.FindById<ButtonNode>("buttonD2");
            _holder_E2 = _e2.FindById<ContainerNode>("holder_E2");
            _buttonE2 = _e2.FindById<ButtonNode>("buttonE2");
            _holder_F2 = _f2.FindById<ContainerNode>("holder_F2");
            _buttonF2 = _f2.FindById<ButtonNode>("buttonF2");
            _holder_G2 = _g2.FindById<ContainerNode>("holder_G2");
            _buttonG2 = _g2.FindById<ButtonNode>("buttonG2");
            _holder_A3 = _a3.FindById<ContainerNode>("holder_A3");
            _buttonA3 = _a3.FindById<ButtonNode>("buttonA3");
            _holder_B3 = _b3.FindById<ContainerNode>("holder_B3");
            _buttonB3 = _b3.FindById<ButtonNode>("buttonB3");
            _holder_C3 = _c3.FindById<ContainerNode>("holder_C3");
            _buttonC3 = _c3.FindById<ButtonNode>("buttonC3");
            _holder_D3 = _d3.FindById<ContainerNode>("holder_D3");
            _buttonD3 = _d3.FindById<ButtonNode>("buttonD3");
            _holder_E3 = _e3.FindById<ContainerNode>("holder_E3");
            _buttonE3 = _e3.FindById<ButtonNode>("buttonE3");
            _holder_F3 = _f3.FindById<ContainerNode>("holder_F3");
            _buttonF3 = _f3.FindById<ButtonNode>("buttonF3");
            _holder_G3 = _g3.FindById<ContainerNode>("holder_G3");
            _buttonG3 = _g3.FindById<ButtonNode>("buttonG3");
            _holder_A4 = _a4.FindById<ContainerNode>("holder_A4");
            _buttonA4 = _a4.FindById<ButtonNode>("buttonA4");
            _holder_B4 = _b4.FindById<ContainerNode>("holder_B4");
            _buttonB4 = _b4.FindById<ButtonNode>("buttonB4");
            _holder_C4 = _c4.FindById<ContainerNode>("holder_C4");
            _buttonC4 = _c4.FindById<ButtonNode>("buttonC4");
            _holder_D4 = _d4.FindById<ContainerNode>("holder_D4");
            _buttonD4 = _d4.FindById<ButtonNode>("buttonD4");
            _holder_E4 = _e4.FindById<ContainerNode>("holder_E4");
            _buttonE4 = _e4.FindById<ButtonNode>("buttonE4");
            _holder_F4 = _f4.FindById<ContainerNode>("holder_F4");
            _buttonF4 = _f4.FindById<ButtonNode>("buttonF4");
            _holder_G4 = _g4.FindById<ContainerNode>("holder_G4");
            _buttonG4 = _g4.FindById<ButtonNode>("buttonG4");
            // Found under movableItemStates, which is why that node is assigned earlier in this
            // method.
            _movableItemHolder = _movableItemStates.FindById<ContainerNode>("movableItemHolder");
            // hoverItems is the same id in every cell, so each search is scoped to one cell node.
            // A search from the scene root would not say which cell a match belongs to.
            _a1hoverItems = _a1.FindById<ControlNode>("hoverItems");
            _b1hoverItems = _b1.FindById<ControlNode>("hoverItems");
            _c1hoverItems = _c1.FindById<ControlNode>("hoverItems");
            _d1hoverItems = _d1.FindById<ControlNode>("hoverItems");
            _e1hoverItems = _e1.FindById<ControlNode>("hoverItems");
            _f1hoverItems = _f1.FindById<ControlNode>("hoverItems");
            _g1hoverItems = _g1.FindById<ControlNode>("hoverItems");
            _a2hoverItems = _a2.FindById<ControlNode>("hoverItems");
            _b2hoverItems = _b2.FindById<ControlNode>("hoverItems");
            _c2hoverItems = _c2.FindById<ControlNode>("hoverItems");
            _d2hoverItems = _d2.FindById<ControlNode>("hoverItems");
            _e2hoverItems = _e2.FindById<ControlNode>("hoverItems");
            _f2hoverItems = _f2.FindById<ControlNode>("hoverItems");
            _g2hoverItems = _g2.FindById<ControlNode>("hoverItems");
            _a3hoverItems = _a3.FindById<ControlNode>("hoverItems");
            _b3hoverItems = _b3.FindById<ControlNode>("hoverItems");
            _c3hoverItems = _c3.FindById<ControlNode>("hoverItems");
            _d3hoverItems = _d3.FindById<ControlNode>("hoverItems");
            _e3hoverItems = _e3.FindById<ControlNode>("hoverItems");
            _f3hoverItems = _f3.FindById<ControlNode>("hoverItems");
            _g3hoverItems = _g3.FindById<ControlNode>("hoverItems");
            _a4hoverItems = _a4.FindById<ControlNode>("hoverItems");
            _b4hoverItems = _b4.FindById<ControlNode>("hoverItems");
            _c4hoverItems = _c4.FindById<ControlNode>("hoverItems");
            _d4hoverItems = _d4.FindById<ControlNode>("hoverItems");
            _e4hoverItems = _e4.FindById<ControlNode>("hoverItems");
            _f4hoverItems = _f4.FindById<ControlNode>("hoverItems");
            _g4hoverItems = _g4.FindById<ControlNode>("hoverItems");

            // The base component initialization runs only after all local lookups have been made.
            base.InitializeComponents();
        }
        #endregion
    }
}
