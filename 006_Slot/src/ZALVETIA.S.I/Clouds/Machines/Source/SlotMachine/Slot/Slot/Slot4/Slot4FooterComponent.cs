/*
 * Adds per-line selection buttons to the footer, found in the game scene by id, and keeps them in
 * step with the selected line count and the bet manager's allowed maximum. Load must run first,
 * because Initialize uses the environment and the Slot4Footer cast taken there. Initialize reads
 * the counts, registers the buttons and subscribes to level changes, which Unload undoes. A button
 * press only sends a LinesSetPressed request. The buttons are redrawn when a LinesChanged message
 * or a level change arrives.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Events;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot4
{
   public class Slot4FooterComponent : FooterWithGameStateMachine
   {
      /// <summary>
      /// Currently selected line count, taken from the bet manager at Initialize and then from each
      /// LinesChanged message.
      /// </summary>
      private int _lastLinesCount;
      /// <summary>
      /// Highest line count the bet manager allows now, refreshed on each user level change.
      /// </summary>
      private int _avalableLinesCount;
      /// <summary>
      /// Total lines in the line model; it bounds the button id search.
      /// </summary>
      private int _maxLinesCount;

      private GameFeatureManager _featureManager;
      private GameEnvironment _environment;
      private Slot4Footer _slot4Footer;
      private readonly List<WidgetNode> _lineButtons = new List<WidgetNode>();

      public Slot4FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory,
         IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker,
         ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
      {
      }

      public override void Load(LoadContext context)
      {
         base.Load(context);
         _environment = context.GameEnvironment;
         // The as-cast gives null for any footer that is not a Slot4Footer; CreateFooter below
         // builds a Slot4Footer.
         _slot4Footer = _footer as Slot4Footer;
      }

      public override void Initialize()
      {
         base.Initialize();
         _avalableLinesCount = MachineEnvironment.BetManager.MaxLinesCount;
         _lastLinesCount = MachineEnvironment.BetManager.LinesCount;
         _maxLinesCount = _environment.LineModel.LineCount;
         InitLineButtons();
         SubscribeForUserLevelChanges();
      }

      protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
      {
         return PostConstructionFactory.Create(() => new Slot4Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker), footerScene);
      }

      private void InitLineButtons()
      {
         string lineButtonName = "line_btn_";

         // Ids line_btn_0 through line_btn_N are tried, N inclusive, and absent ids are skipped.
         // List position therefore differs from the id number when a gap exists. For example, with
         // no line_btn_0, line_btn_1 sits at index 0 and requests 1 line.
         for (int i = 0; i <= _maxLinesCount; i++)
         {
            string btnName = lineButtonName + i;
            var button = MachineEnvironment.GameScene.FindById<AbstractButtonNode>(btnName);
            if(button == null)
               continue;
            _slot4Footer.RegisterLineButton(button);
            _lineButtons.Add(button);
            // Only the touch-up phase triggers a line request.
            button.TouchEvent += (o, e) => e.FilterEvent<UpEvent>(() => LineBtnOnTouchUp(o, e));
         }

         _slot4Footer.UpdateLineButtons(_lastLinesCount, _avalableLinesCount);
      }

      public override void Handle(LinesChanged message)
      {
         base.Handle(message);
         // The message count is cast to int before the buttons are redrawn.
         _lastLinesCount = (int) message.Count;
         _slot4Footer.UpdateLineButtons(_lastLinesCount, _avalableLinesCount);
      }

      private void SubscribeForUserLevelChanges()
      {
         _featureManager = MachineEnvironment.BetManager;
         _gameSession.LevelChanged += GameSessionOnLevelChanged;
      }

      private void GameSessionOnLevelChanged(int level)
      {
         // The level argument is ignored; the new maximum is read back from the bet manager.
         _avalableLinesCount = _featureManager.MaxLinesCount;
         _slot4Footer.UpdateLineButtons(_lastLinesCount, _avalableLinesCount);
      }

      private void LineBtnOnTouchUp(WidgetNode btn, AbstractTouchEvent e)
      {
         // The button's position in the registration list, plus one, is the requested line count.
         int buttonIndex = _lineButtons.IndexOf((ButtonNode) btn);
         var linesToSet = buttonIndex + 1;
         
         // Sent asynchronously; the displayed count changes only when the resulting LinesChanged
         // message is handled.
         MachineEnvironment.EventAggregator.SendMessageAsync(new LinesSetPressed(linesToSet));
      }

      public override void Unload(LoadContext context)
      {
         // The null check lets Unload run even if the session was never set.
         if (_gameSession != null)
         {
            _gameSession.LevelChanged -= GameSessionOnLevelChanged;
         }
         _featureManager = null;
         base.Unload(context);
      }
   }
}
