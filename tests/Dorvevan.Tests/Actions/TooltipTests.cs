using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions;
using Xunit;
using static Dorvevan.Tests.Characters.World;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Actions
{
    public class TooltipTests
    {
        public TooltipTests()
        {
            // keys come back untranslated, so the texts show which keys were composed
            typeof(NullLocalizer).Assembly.GetType("Vellezo.Dorvevan.Interface.Localization.TranslationLocator").GetMethod("Provide", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new NullLocalizer() });
        }

        private static PointerEventData Pointer() => new PointerEventData(EventSystem.current);

        private static CombatTooltipContainer Container()
        {
            return Make<CombatTooltipContainer>(c => c
                .Set("txtTitle", c.gameObject.AddComponent<Text>())
                .Set("txtContent", new GameObject("content").AddComponent<Text>()));
        }

        [Fact]
        public void HoveringANonActionShowsItsTooltipAfterTheDelayAndHidesItOnExit()
        {
            var container = Container();
            var status = Make<CombatNonActionWithTooltip>(s => s
                .Set("tooltipName", "tooltip.stance")
                .Set("tooltipMakerFactory", Asset<SimpleTooltipMakerFactory>("Factory")
                    .Set("tooltipData", Asset<SimpleTooltipData>("Data").Set("content", "tooltip.stance.content")))
                .Set("tooltipTriggerFactory", Asset<TooltipTriggerFactory>("Triggers").Set("hoverDelay", 0.2f))
                .Set("tooltipContainer", container)
                .Set("tooltipColorant", Asset<CombatTooltipColorant>("Colorant")));
            container.gameObject.SetActive(false);
            var trigger = status.GetComponent<HoverTooltipTrigger>();

            trigger.OnPointerEnter(Pointer());
            Frames.Step(2);
            Assert.False(container.gameObject.activeSelf);
            Frames.Step(4);

            Assert.True(container.gameObject.activeSelf);
            Assert.Equal("tooltip.stance", ((Text)container.Get("txtTitle")).text);
            Assert.Equal("tooltip.stance.content", ((Text)container.Get("txtContent")).text);

            trigger.OnPointerExit(Pointer());
            Assert.False(container.gameObject.activeSelf);
        }

        [Fact]
        public void TooltipGeneratorPublishesItsMessageOnHoverAndRestoresTheMainText()
        {
            var output = Make<TextTooltipOutput>(o => o
                .Set("txtTooltipContainer", o.gameObject.AddComponent<Text>())
                .Set("mainText", "tooltip.main"));
            var group = Make<TooltipGeneratorGroup>(g => g.Set("tooltipOutput", output));
            HoverTooltipTrigger hover = null;
            PressTooltipTrigger press = null;
            Make<TooltipGenerator>(g =>
            {
                hover = g.gameObject.AddComponent<HoverTooltipTrigger>();
                press = new GameObject("press").AddComponent<PressTooltipTrigger>();
                g.Set("tooltipGeneratorGroup", group).Set("tooltipMessage", "tooltip.fatigue")
                    .Set("hoverTrigger", hover).Set("pressTrigger", press);
            });
            var text = (Text)output.Get("txtTooltipContainer");
            Assert.Equal("tooltip.main", text.text);

            hover.OnPointerEnter(Pointer());
            Frames.Step();
            Assert.Equal("tooltip.fatigue", text.text);

            hover.OnPointerExit(Pointer());
            Assert.Equal("tooltip.main", text.text);
        }

        [Fact]
        public void PressTriggerOpensTheActionTooltipWhileHeld()
        {
            var container = Container();
            var action = Asset<CloseInActionType>("CloseIn").Set("description", "action.closein")
                .Set("tooltipData", Asset<SimpleTooltipData>("Data").Set("content", "action.closein.content"));
            var trigger = Make<PressTooltipTrigger>();
            new CombatTooltipOpener(container, action.MakeTooltipMaker()).SetTrigger(trigger);

            trigger.OnPointerDown(Pointer());
            Assert.True(container.gameObject.activeSelf);
            Assert.Equal("action.closein", ((Text)container.Get("txtTitle")).text);
            Assert.Equal("action.closein.content", ((Text)container.Get("txtContent")).text);

            trigger.OnPointerUp(Pointer());
            Assert.False(container.gameObject.activeSelf);
        }
    }
}
