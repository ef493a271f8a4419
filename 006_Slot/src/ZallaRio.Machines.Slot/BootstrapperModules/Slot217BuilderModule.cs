using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Features.Rollups;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.CommonComponents.Spin;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.SymbolTaming.Settings;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Options;
using TelmeRia.Slot.Slot.Slot118.Features.Rollups;
using TelmeRia.Slot.Slot.Slot118.FreeSpins;
using TelmeRia.Slot.Slot.Slot118.MetaGame;
using TelmeRia.Slot.Slot.Slot118.MetaGame.States;
using TelmeRia.Slot.Slot.Slot118.Options;
using TelmeRia.Slot.Slot.Slot118.PrizeState;
using TelmeRia.Slot.Slot.Slot118.SymbolTaming;
using TelmeRia.Slot.Slot.Slot118.SymbolTaming.ActionsHandling;
using TelmeRia.Slot.Slot.Slot118.SymbolTaming.Animations;
using TelmeRia.Slot.Slot.Slot118.SymbolTaming.IconModel;
using TelmeRia.Slot.Slot.Slot118.SymbolTaming.Winning;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot155.Animations;
using TelmeRia.Slot.Slot.Slot196;
using TelmeRia.Slot.Slot.Slot196.BigWin;
using TelmeRia.Slot.Slot.Slot196.FastCash;
using TelmeRia.Slot.Slot.Slot196.MainWheel;
using TelmeRia.Slot.Slot.Slot196.RandomWild;
using TelmeRia.Slot.Slot.Slot203.Landing;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.UI.Keyboard;
using TelmeRia.Slot.Utils.Activator;
using Slots.Common.Core;
using Slots.Common.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot217BuilderModule : Slot118BuilderModule
    {
        protected override int SubGameId => 217;
    }
}
