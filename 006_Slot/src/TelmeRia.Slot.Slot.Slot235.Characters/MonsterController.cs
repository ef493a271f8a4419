/*
 * Drives the monster panel by posting state-machine events to nodes it looks up once in the
 * constructor: the panel, the animation, the reel effect, the name text and the info button.
 * StartHunt loads a per-stage monster scene into the holder, and EndHunt removes it again. Between
 * those two calls, SetTarget and SetNoTarget switch both the panel and the loaded monster node,
 * while the async Show methods await panel or effect transitions. Calls on the monster node use
 * null-conditional access, so outside a hunt they change only the panel and the name.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using VNode = Monosyne.Scene.V3.ControlNode;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Machines.Resources;
using Monosyne.Scene.V3.Utilities.Search;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class MonsterController
    {
        /// <summary>
        /// The stage number fills the placeholder, so stage 3 loads
        /// slot/monsters/level_3/scene.object.
        /// </summary>
        private const string MonstersObjectName = "slot/monsters/level_{0}/scene.object";
        /// <summary>
        /// Appended to panel event names for dragons, so show becomes show_dragon.
        /// </summary>
        private const string Dragon = "_dragon";

        private readonly IResourceFactory _factory;
        private readonly ButtonNode _button;

        private readonly VNode _nest;
        private readonly VNode _anim;
        private readonly VNode _reel;

        private readonly ContainerNode _holder;
        private readonly LayeredBitmap2TextNode _name;

        private VNode _monsters;

        public event Action InfoButtonClicked;

        public MonsterController(ContainerNode scene, IResourceFactory factory)
        {
            _factory = factory;

            _nest = scene.FindById<VNode>("monsters");
            _anim = _nest.FindById<VNode>("monster_anim");
            _holder = _nest.FindById<ContainerNode>("monster_holder");
            _name = _nest.FindById<LayeredBitmap2TextNode>("monster_name");
            _reel = scene.FindById<VNode>("monster_reel_effect");
            _button = scene.FindById<ButtonNode>("info_button");

            // Re-raises the button click as InfoButtonClicked; with no subscribers the click does
            // nothing.
            _button.Clicked += () =>
            {
                InfoButtonClicked?.Invoke();
            };
        }

        public void SetButtonEnable(bool enable)
        {
            // true posts up and false posts dis to the button's state machine.
            _button.PostStateMachineEvent(enable ? "up" : "dis");
        }

        public void StartHunt(int stage, bool restore)
        {
            _monsters = LoadMonsters(stage);
            // When restoring, the panel keeps its state; otherwise it goes to the static no-target
            // state.
            if (!restore) 
                SetNoTarget(false);
        }

        public void EndHunt()
        {
            _nest.PostStateMachineEvent("default");
            // After the loaded monster node is removed, clearing _monsters makes later target
            // calls skip it.
            _holder.RemoveAllChildren();
            _monsters = null;
        }

        public void SetTarget(Monster monster)
        {
            var panelMode = $"show{(monster.Dragon ? Dragon : string.Empty)}";
            _nest.PostStateMachineEvent(panelMode);

            // Selects the monster by id, so Id 4 posts monster_4.
            _monsters?.PostStateMachineEvent($"monster_{monster.Id}");
            _name.TextRenderer.Text = monster.Name;
        }

        public void SetNoTarget(bool isClean)
        {
            // isClean chooses the empty panel state and false chooses static; either way the name
            // text is cleared.
            _nest.PostStateMachineEvent(isClean ? "empty" : "static");

            _monsters?.PostStateMachineEvent("default");
            _name.TextRenderer.Text = string.Empty;
        }

        public Task ShowTargetEscapedAsync(bool isDragon)
        {
            var panelMode = $"hide{(isDragon ? Dragon : string.Empty)}";
            return _nest.PostStateMachineEventAsync(panelMode); 
        }

        public async Task ShowTargetDefeatedAsync(bool isDragon)
        {
            var panelMode = $"win{(isDragon ? Dragon : string.Empty)}";
            await _nest.PostStateMachineEventAsync(panelMode);
            // The name is cleared only after the win transition has finished.
            _name.TextRenderer.Text = string.Empty;
        }

        public async Task ShowMonsterAnimAsync(bool withAnim)
        {
            // The reel effect completes first, and the monster animation plays afterwards only
            // when withAnim is true.
            await _reel.PostStateMachineEventAsync("show");
            if(withAnim)
                await _anim.PostStateMachineEventAsync("on");
        }

        private VNode LoadMonsters(int stage)
        {
            var stagePath = string.Format(MonstersObjectName, stage);
            // The loaded resource is cast with as, so a node that is not a ControlNode yields
            // null.
            var node = _factory.Load<AbstractNode>(stagePath) as VNode;
            _holder.AddChild(node);
            return node;
        }
    }
}
