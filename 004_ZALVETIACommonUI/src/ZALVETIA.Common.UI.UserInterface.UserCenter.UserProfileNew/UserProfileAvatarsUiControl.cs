/*
 * Binds the avatar picker scene object, loaded from the SceneResource path on the class, to one
 * placeholder control, one hundred avatar buttons and a selection node, and lets callers push each
 * button into its "up" state. The constructor only hands the root node to the UiControl base, so
 * the node fields stay null until InitializeComponents looks each one up by its scene ID. Every
 * accessor and X…_Up method therefore needs that step to have run first. Button IDs run from x00
 * to x099 and match the field names one for one, the same shape ButtonsNamePattern produces.
 * Outside code reads the nodes through X00Placeholder and SelectAvatar and drives buttons through
 * the Up methods, whose event name equals States.Up.
 */
using System.Runtime.CompilerServices;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Core;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Containers;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Core;
using TelmeRia.Core;
namespace ZALVETIA.Common.UI.UserInterface.UserCenter.UserProfileNew
{
	/// <summary>
	/// 头像
	/// </summary>
	[SceneResource("UserProfile/ProfilePopup/avatars.object", AsyncStates.Normal)]
	public class UserProfileAvatarsUiControl : UiControl
	{
		#region 声明_x00Placeholder_x00_x01_x02_x03_x04_x05_x06_x07_x08_x09_x010_x011_x012_x013_x014_x015_x016_x017_x018_x019_x020_x021_x022_x023_x024_x025_x026_x027_x028_x029_x030_x031_x032_x033_x034_x035_x036_x037_x038_x039_x040_x041_x042_x043_x044_x045_x046_x047_x048_x049_x050_x051_x052_x053_x054_x055_x056_x057_x058_x059_x060_x061_x062_x063_x064_x065_x066_x067_x068_x069_x070_x071_x072_x073_x074_x075_x076_x077_x078_x079_x080_x081_x082_x083_x084_x085_x086_x087_x088_x089_x090_x091_x092_x093_x094_x095_x096_x097_x098_x099中
		/// <summary>
		/// Control found under the scene ID "x00Placeholder". It is held as a ControlNode but
		/// handed out through X00Placeholder as a ContainerNode, so that property relies on a
		/// ControlNode being assignable to a ContainerNode.
		/// </summary>
		protected ControlNode _x00Placeholder;
/// <summary>
/// One field per avatar button, each filled in InitializeComponents from the scene ID spelled like
/// the field without its underscore, for example _x07 from "x07" and _x042 from "x042". There are
/// one hundred of them, numbered 0 to 99 with "x0" in front, so the two-digit ones read x010 to
/// x099 rather than x10 to x99. A field, its ID and its Up method must be added or removed
/// together.
/// </summary>
protected ButtonNode _x00;
protected ButtonNode _x01;
protected ButtonNode _x02;
protected ButtonNode _x03;
protected ButtonNode _x04;
protected ButtonNode _x05;
protected ButtonNode _x06;
protected ButtonNode _x07;
protected ButtonNode _x08;
protected ButtonNode _x09;
protected ButtonNode _x010;
protected ButtonNode _x011;
protected ButtonNode _x012;
protected ButtonNode _x013;
protected ButtonNode _x014;
protected ButtonNode _x015;
protected ButtonNode _x016;
protected ButtonNode _x017;
protected ButtonNode _x018;
protected ButtonNode _x019;
protected ButtonNode _x020;
protected ButtonNode _x021;
protected ButtonNode _x022;
protected ButtonNode _x023;
protected ButtonNode _x024;
protected ButtonNode _x025;
protected ButtonNode _x026;
protected ButtonNode _x027;
protected ButtonNode _x028;
protected ButtonNode _x029;
protected ButtonNode _x030;
protected ButtonNode _x031;
protected ButtonNode _x032;
protected ButtonNode _x033;
protected ButtonNode _x034;
protected ButtonNode _x035;
protected ButtonNode _x036;
protected ButtonNode _x037;
protected ButtonNode _x038;
protected ButtonNode _x039;
protected ButtonNode _x040;
protected ButtonNode _x041;
protected ButtonNode _x042;
protected ButtonNode _x043;
protected ButtonNode _x044;
protected ButtonNode _x045;
protected ButtonNode _x046;
protected ButtonNode _x047;
protected ButtonNode _x048;
protected ButtonNode _x049;
protected ButtonNode _x050;
protected ButtonNode _x051;
protected ButtonNode _x052;
protected ButtonNode _x053;
protected ButtonNode _x054;
protected ButtonNode _x055;
protected ButtonNode _x056;
protected ButtonNode _x057;
protected ButtonNode _x058;
protected ButtonNode _x059;
protected ButtonNode _x060;
protected ButtonNode _x061;
protected ButtonNode _x062;
protected ButtonNode _x063;
protected ButtonNode _x064;
protected ButtonNode _x065;
protected ButtonNode _x066;
protected ButtonNode _x067;
protected ButtonNode _x068;
protected ButtonNode _x069;
protected ButtonNode _x070;
protected ButtonNode _x071;
protected ButtonNode _x072;
protected ButtonNode _x073;
protected ButtonNode _x074;
protected ButtonNode _x075;
protected ButtonNode _x076;
protected ButtonNode _x077;
protected ButtonNode _x078;
protected ButtonNode _x079;
protected ButtonNode _x080;
protected ButtonNode _x081;
protected ButtonNode _x082;
protected ButtonNode _x083;
protected ButtonNode _x084;
protected ButtonNode _x085;
protected ButtonNode _x086;
protected ButtonNode _x087;
protected ButtonNode _x088;
protected ButtonNode _x089;
protected ButtonNode _x090;
protected ButtonNode _x091;
protected ButtonNode _x092;
protected ButtonNode _x093;
protected ButtonNode _x094;
protected ButtonNode _x095;
protected ButtonNode _x096;
protected ButtonNode _x097;
protected ButtonNode _x098;
protected ButtonNode _x099;
		/// <summary>
		/// Returns the placeholder control typed as a container. The value is null until
		/// InitializeComponents has assigned the field.
		/// </summary>
		public ContainerNode X00Placeholder => _x00Placeholder;
		
		/// <summary>
		/// Composite format string that builds a button ID from its index with string.Format. Index
		/// 7 gives "x07", index 42 gives "x042" and index 99 gives "x099", the same IDs
		/// InitializeComponents looks up. Being a public instance field rather than a constant, it
		/// can be reassigned per control, which changes every ID built from it afterwards.
		/// </summary>
		public string ButtonsNamePattern = "x0{0}";
		#endregion
		/// <summary>
		/// Node found under the scene ID "SelectAvatar". It is held as a ControlNode but exposed
		/// only as the more general AbstractNode through SelectAvatar.
		/// </summary>
		protected ControlNode _selectAvatar;
        /// <summary>
        /// 选择的头像
        /// </summary>
        public AbstractNode SelectAvatar => _selectAvatar;
        /// <summary>
        /// Only passes the root node to UiControl. No node field is assigned here, so every field
        /// remains null until InitializeComponents runs.
        /// </summary>
        public UserProfileAvatarsUiControl(AbstractNode rootNode) : base(rootNode) { }
		
		/// <summary>
		/// Sends the "up" event to the state machine of button x00, and each X…_Up method below
		/// does the same for its own button only. The literal matches States.Up, so both must
		/// change together if the event is renamed. Calling any of these before
		/// InitializeComponents has set the field throws a NullReferenceException on the
		/// StateMachine access.
		/// </summary>
		public  void X00_Up() => _x00.StateMachine.SendEvent("up");

		public  void X01_Up() => _x01.StateMachine.SendEvent("up");

		public  void X02_Up() => _x02.StateMachine.SendEvent("up");

		public  void X03_Up() => _x03.StateMachine.SendEvent("up");

		public  void X04_Up() => _x04.StateMachine.SendEvent("up");

		public  void X05_Up() => _x05.StateMachine.SendEvent("up");

		public  void X06_Up() => _x06.StateMachine.SendEvent("up");

		public  void X07_Up() => _x07.StateMachine.SendEvent("up");

		public  void X08_Up() => _x08.StateMachine.SendEvent("up");

		public  void X09_Up() => _x09.StateMachine.SendEvent("up");

		public  void X010_Up() => _x010.StateMachine.SendEvent("up");

		public  void X011_Up() => _x011.StateMachine.SendEvent("up");

		public  void X012_Up() => _x012.StateMachine.SendEvent("up");

		public  void X013_Up() => _x013.StateMachine.SendEvent("up");

		public  void X014_Up() => _x014.StateMachine.SendEvent("up");

		public  void X015_Up() => _x015.StateMachine.SendEvent("up");

		public  void X016_Up() => _x016.StateMachine.SendEvent("up");

		public  void X017_Up() => _x017.StateMachine.SendEvent("up");

		public  void X018_Up() => _x018.StateMachine.SendEvent("up");

		public  void X019_Up() => _x019.StateMachine.SendEvent("up");

		public  void X020_Up() => _x020.StateMachine.SendEvent("up");

		public  void X021_Up() => _x021.StateMachine.SendEvent("up");

		public  void X022_Up() => _x022.StateMachine.SendEvent("up");

		public  void X023_Up() => _x023.StateMachine.SendEvent("up");

		public  void X024_Up() => _x024.StateMachine.SendEvent("up");

		public  void X025_Up() => _x025.StateMachine.SendEvent("up");

		public  void X026_Up() => _x026.StateMachine.SendEvent("up");

		public  void X027_Up() => _x027.StateMachine.SendEvent("up");

		public  void X028_Up() => _x028.StateMachine.SendEvent("up");

		public  void X029_Up() => _x029.StateMachine.SendEvent("up");

		public  void X030_Up() => _x030.StateMachine.SendEvent("up");

		public  void X031_Up() => _x031.StateMachine.SendEvent("up");

		public  void X032_Up() => _x032.StateMachine.SendEvent("up");

		public  void X033_Up() => _x033.StateMachine.SendEvent("up");

		public  void X034_Up() => _x034.StateMachine.SendEvent("up");

		public  void X035_Up() => _x035.StateMachine.SendEvent("up");

		public  void X036_Up() => _x036.StateMachine.SendEvent("up");

		public  void X037_Up() => _x037.StateMachine.SendEvent("up");

		public  void X038_Up() => _x038.StateMachine.SendEvent("up");

		public  void X039_Up() => _x039.StateMachine.SendEvent("up");

		public  void X040_Up() => _x040.StateMachine.SendEvent("up");

		public  void X041_Up() => _x041.StateMachine.SendEvent("up");

		public  void X042_Up() => _x042.StateMachine.SendEvent("up");

		public  void X043_Up() => _x043.StateMachine.SendEvent("up");

		public  void X044_Up() => _x044.StateMachine.SendEvent("up");

		public  void X045_Up() => _x045.StateMachine.SendEvent("up");

		public  void X046_Up() => _x046.StateMachine.SendEvent("up");

		public  void X047_Up() => _x047.StateMachine.SendEvent("up");

		public  void X048_Up() => _x048.StateMachine.SendEvent("up");

		public  void X049_Up() => _x049.StateMachine.SendEvent("up");

		/// <summary>
		/// Midway through the range the pattern is unchanged: X050_Up reaches only _x050, the
		/// button found under "x050". No Up method touches a second button, reads a state back or
		/// returns a value.
		/// </summary>
		public  void X050_Up() => _x050.StateMachine.SendEvent("up");

		public  void X051_Up() => _x051.StateMachine.SendEvent("up");

		public  void X052_Up() => _x052.StateMachine.SendEvent("up");

		public  void X053_Up() => _x053.StateMachine.SendEvent("up");

		public  void X054_Up() => _x054.StateMachine.SendEvent("up");

		public  void X055_Up() => _x055.StateMachine.SendEvent("up");

		public  void X056_Up() => _x056.StateMachine.SendEvent("up");

		public  void X057_Up() => _x057.StateMachine.SendEvent("up");

		public  void X058_Up() => _x058.StateMachine.SendEvent("up");

		public  void X059_Up() => _x059.StateMachine.SendEvent("up");

		public  void X060_Up() => _x060.StateMachine.SendEvent("up");

		public  void X061_Up() => _x061.StateMachine.SendEvent("up");

		public  void X062_Up() => _x062.StateMachine.SendEvent("up");

		public  void X063_Up() => _x063.StateMachine.SendEvent("up");

		public  void X064_Up() => _x064.StateMachine.SendEvent("up");

		public  void X065_Up() => _x065.StateMachine.SendEvent("up");

		public  void X066_Up() => _x066.StateMachine.SendEvent("up");

		public  void X067_Up() => _x067.StateMachine.SendEvent("up");

		public  void X068_Up() => _x068.StateMachine.SendEvent("up");

		public  void X069_Up() => _x069.StateMachine.SendEvent("up");

		public  void X070_Up() => _x070.StateMachine.SendEvent("up");

		public  void X071_Up() => _x071.StateMachine.SendEvent("up");

		public  void X072_Up() => _x072.StateMachine.SendEvent("up");

		public  void X073_Up() => _x073.StateMachine.SendEvent("up");

		public  void X074_Up() => _x074.StateMachine.SendEvent("up");

		public  void X075_Up() => _x075.StateMachine.SendEvent("up");

		public  void X076_Up() => _x076.StateMachine.SendEvent("up");

		public  void X077_Up() => _x077.StateMachine.SendEvent("up");

		public  void X078_Up() => _x078.StateMachine.SendEvent("up");

		public  void X079_Up() => _x079.StateMachine.SendEvent("up");

		public  void X080_Up() => _x080.StateMachine.SendEvent("up");

		public  void X081_Up() => _x081.StateMachine.SendEvent("up");

		public  void X082_Up() => _x082.StateMachine.SendEvent("up");

		public  void X083_Up() => _x083.StateMachine.SendEvent("up");

		public  void X084_Up() => _x084.StateMachine.SendEvent("up");

		public  void X085_Up() => _x085.StateMachine.SendEvent("up");

		public  void X086_Up() => _x086.StateMachine.SendEvent("up");

		public  void X087_Up() => _x087.StateMachine.SendEvent("up");

		public  void X088_Up() => _x088.StateMachine.SendEvent("up");

		public  void X089_Up() => _x089.StateMachine.SendEvent("up");

		public  void X090_Up() => _x090.StateMachine.SendEvent("up");

		public  void X091_Up() => _x091.StateMachine.SendEvent("up");

		public  void X092_Up() => _x092.StateMachine.SendEvent("up");

		public  void X093_Up() => _x093.StateMachine.SendEvent("up");

		public  void X094_Up() => _x094.StateMachine.SendEvent("up");

		public  void X095_Up() => _x095.StateMachine.SendEvent("up");

		public  void X096_Up() => _x096.StateMachine.SendEvent("up");

		public  void X097_Up() => _x097.StateMachine.SendEvent("up");

		public  void X098_Up() => _x098.StateMachine.SendEvent("up");

		/// <summary>
		/// Last of the hundred Up methods. There is no shared method taking an index, so a caller
		/// holding an index must choose the matching method itself; for example, index 99 maps to
		/// X099_Up and to the ID "x099".
		/// </summary>
		public  void X099_Up() => _x099.StateMachine.SendEvent("up");

#region 初始化自动化生成代码
		/// <summary>
		/// Fills every node field from _sceneObject by scene ID. The placeholder is found first,
		/// then buttons x00 to x099 in ascending order, then SelectAvatar. This is the only place
		/// in the class where those fields are assigned.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Each lookup is typed by its generic argument: the placeholder and SelectAvatar as
			// ControlNode, the avatar buttons as ButtonNode. The scene library's FindById decides
			// what happens for an ID absent from avatars.object.
			_x00Placeholder = _sceneObject.FindById<ControlNode>("x00Placeholder");
_x00 = _sceneObject.FindById<ButtonNode>("x00");
_x01 = _sceneObject.FindById<ButtonNode>("x01");
_x02 = _sceneObject.FindById<ButtonNode>("x02");
_x03 = _sceneObject.FindById<ButtonNode>("x03");
_x04 = _sceneObject.FindById<ButtonNode>("x04");
_x05 = _sceneObject.FindById<ButtonNode>("x05");
_x06 = _sceneObject.FindById<ButtonNode>("x06");
_x07 = _sceneObject.FindById<ButtonNode>("x07");
_x08 = _sceneObject.FindById<ButtonNode>("x08");
_x09 = _sceneObject.FindById<ButtonNode>("x09");
// From the eleventh button on, the IDs keep the "0" after "x", so index 10 is "x010", not "x10". A
// node renamed in the scene file must be renamed in this string and in the field list together.
_x010 = _sceneObject.FindById<ButtonNode>("x010");
_x011 = _sceneObject.FindById<ButtonNode>("x011");
_x012 = _sceneObject.FindById<ButtonNode>("x012");
_x013 = _sceneObject.FindById<ButtonNode>("x013");
_x014 = _sceneObject.FindById<ButtonNode>("x014");
_x015 = _sceneObject.FindById<ButtonNode>("x015");
_x016 = _sceneObject.FindById<ButtonNode>("x016");
_x017 = _sceneObject.FindById<ButtonNode>("x017");
_x018 = _sceneObject.FindById<ButtonNode>("x018");
_x019 = _sceneObject.FindById<ButtonNode>("x019");
_x020 = _sceneObject.FindById<ButtonNode>("x020");
_x021 = _sceneObject.FindById<ButtonNode>("x021");
_x022 = _sceneObject.FindById<ButtonNode>("x022");
_x023 = _sceneObject.FindById<ButtonNode>("x023");
_x024 = _sceneObject.FindById<ButtonNode>("x024");
_x025 = _sceneObject.FindById<ButtonNode>("x025");
_x026 = _sceneObject.FindById<ButtonNode>("x026");
_x027 = _sceneObject.FindById<ButtonNode>("x027");
_x028 = _sceneObject.FindById<ButtonNode>("x028");
_x029 = _sceneObject.FindById<ButtonNode>("x029");
_x030 = _sceneObject.FindById<ButtonNode>("x030");
_x031 = _sceneObject.FindById<ButtonNode>("x031");
_x032 = _sceneObject.FindById<ButtonNode>("x032");
_x033 = _sceneObject.FindById<ButtonNode>("x033");
_x034 = _sceneObject.FindById<ButtonNode>("x034");
_x035 = _sceneObject.FindById<ButtonNode>("x035");
_x036 = _sceneObject.FindById<ButtonNode>("x036");
_x037 = _sceneObject.FindById<ButtonNode>("x037");
_x038 = _sceneObject.FindById<ButtonNode>("x038");
_x039 = _sceneObject.FindById<ButtonNode>("x039");
_x040 = _sceneObject.FindById<ButtonNode>("x040");
_x041 = _sceneObject.FindById<ButtonNode>("x041");
_x042 = _sceneObject.FindById<ButtonNode>("x042");
_x043 = _sceneObject.FindById<ButtonNode>("x043");
_x044 = _sceneObject.FindById<ButtonNode>("x044");
_x045 = _sceneObject.FindById<ButtonNode>("x045");
_x046 = _sceneObject.FindById<ButtonNode>("x046");
_x047 = _sceneObject.FindById<ButtonNode>("x047");
_x048 = _sceneObject.FindById<ButtonNode>("x048");
_x049 = _sceneObject.FindById<ButtonNode>("x049");
// The lookups are independent of one another, so their order among the buttons does not matter.
// Only their position before the base call does.
_x050 = _sceneObject.FindById<ButtonNode>("x050");
_x051 = _sceneObject.FindById<ButtonNode>("x051");
_x052 = _sceneObject.FindById<ButtonNode>("x052");
_x053 = _sceneObject.FindById<ButtonNode>("x053");
_x054 = _sceneObject.FindById<ButtonNode>("x054");
_x055 = _sceneObject.FindById<ButtonNode>("x055");
_x056 = _sceneObject.FindById<ButtonNode>("x056");
_x057 = _sceneObject.FindById<ButtonNode>("x057");
_x058 = _sceneObject.FindById<ButtonNode>("x058");
_x059 = _sceneObject.FindById<ButtonNode>("x059");
_x060 = _sceneObject.FindById<ButtonNode>("x060");
_x061 = _sceneObject.FindById<ButtonNode>("x061");
_x062 = _sceneObject.FindById<ButtonNode>("x062");
_x063 = _sceneObject.FindById<ButtonNode>("x063");
_x064 = _sceneObject.FindById<ButtonNode>("x064");
_x065 = _sceneObject.FindById<ButtonNode>("x065");
_x066 = _sceneObject.FindById<ButtonNode>("x066");
_x067 = _sceneObject.FindById<ButtonNode>("x067");
_x068 = _sceneObject.FindById<ButtonNode>("x068");
_x069 = _sceneObject.FindById<ButtonNode>("x069");
_x070 = _sceneObject.FindById<ButtonNode>("x070");
_x071 = _sceneObject.FindById<ButtonNode>("x071");
_x072 = _sceneObject.FindById<ButtonNode>("x072");
_x073 = _sceneObject.FindById<ButtonNode>("x073");
_x074 = _sceneObject.FindById<ButtonNode>("x074");
_x075 = _sceneObject.FindById<ButtonNode>("x075");
_x076 = _sceneObject.FindById<ButtonNode>("x076");
_x077 = _sceneObject.FindById<ButtonNode>("x077");
_x078 = _sceneObject.FindById<ButtonNode>("x078");
_x079 = _sceneObject.FindById<ButtonNode>("x079");
_x080 = _sceneObject.FindById<ButtonNode>("x080");
_x081 = _sceneObject.FindById<ButtonNode>("x081");
_x082 = _sceneObject.FindById<ButtonNode>("x082");
_x083 = _sceneObject.FindById<ButtonNode>("x083");
_x084 = _sceneObject.FindById<ButtonNode>("x084");
_x085 = _sceneObject.FindById<ButtonNode>("x085");
_x086 = _sceneObject.FindById<ButtonNode>("x086");
_x087 = _sceneObject.FindById<ButtonNode>("x087");
_x088 = _sceneObject.FindById<ButtonNode>("x088");
_x089 = _sceneObject.FindById<ButtonNode>("x089");
_x090 = _sceneObject.FindById<ButtonNode>("x090");
_x091 = _sceneObject.FindById<ButtonNode>("x091");
_x092 = _sceneObject.FindById<ButtonNode>("x092");
_x093 = _sceneObject.FindById<ButtonNode>("x093");
_x094 = _sceneObject.FindById<ButtonNode>("x094");
_x095 = _sceneObject.FindById<ButtonNode>("x095");
_x096 = _sceneObject.FindById<ButtonNode>("x096");
_x097 = _sceneObject.FindById<ButtonNode>("x097");
_x098 = _sceneObject.FindById<ButtonNode>("x098");
_x099 = _sceneObject.FindById<ButtonNode>("x099");
			// Looked up after the buttons. It is the only node here exposed through a property
			// typed as AbstractNode.
			_selectAvatar = _sceneObject.FindById<ControlNode>("SelectAvatar");
			// Runs last, so whatever the base initialization does happens after all of this
			// class's node fields have been assigned.
			base.InitializeComponents();
		}
#endregion
		#region 状态列表
		/// <summary>
		/// Names of the state machine events this control uses. Up holds the same string that every
		/// X…_Up method passes to SendEvent.
		/// </summary>
		public static class States
		{
			/// <summary>
			/// The only event the shown methods send. Each avatar button's state machine must
			/// accept it for the Up methods to have an effect.
			/// </summary>
			public const string Up = "up";
		}
#endregion
	}
}
