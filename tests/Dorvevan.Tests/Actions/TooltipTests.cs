/*
 * Exercises the tooltip interface by calling the pointer handlers of hover and press triggers
 * directly, stepping frames so that delayed showing can happen, and then reading back the texts
 * and visibility of the container or output. The constructor installs a NullLocalizer, so every
 * expected string is a localization key. Fixtures are built with World.Make and Asset, their
 * serialized fields are filled by Set before use, and private fields are read back with Get.
 * Visibility is judged by the activeSelf of the container's own object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Host;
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
            ProvideLocalizer(new NullLocalizer());
        }

        /// <summary>
        /// A fresh event for each handler call, with its position and button left at their
        /// defaults.
        /// </summary>
        private static PointerEventData Pointer() => new PointerEventData(EventSystem.current);

        /// <summary>
        /// The title text sits on the container's own object and the content text on a separate
        /// object, so only the container object's activeSelf stands for the tooltip being shown.
        /// </summary>
        private static CombatTooltipContainer Container()
        {
            return Make<CombatTooltipContainer>(c => c
                .Set("txtTitle", c.gameObject.AddComponent<Text>())
                .Set("txtContent", new GameObject("content").AddComponent<Text>()));
        }

        /// <summary>
        /// With a hover delay of 0.2, two steps after entering still leave the container hidden and
        /// four more show it, while exiting hides it at once without a step.
        /// </summary>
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
                .Set("tooltipColorant", FirstScene.Colorant));
            // The container starts hidden, so afterwards activeSelf reflects only what the trigger
            // did.
            container.gameObject.SetActive(false);
            // The trigger is looked up on the status object, where making the status with the
            // trigger factory put it.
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

        /// <summary>
        /// Moving the pointer after two steps restarts the countdown. Three further steps, five
        /// since entering, still leave the container hidden, and six more show it.
        /// </summary>
        [Fact]
        public void MovingThePointerOverTheElementRestartsTheTooltipDelay()
        {
            // Start at the origin, so that the later move to (10, 0, 0) is a real change of
            // position.
            Input.mousePosition = Vector3.zero;
            var container = Container();
            container.gameObject.SetActive(false);
            // AddTooltipTrigger returns the trigger it attached to the new object, which is cast
            // to a HoverTooltipTrigger below because a hover delay is set.
            var trigger = Asset<TooltipTriggerFactory>("Triggers").Set("hoverDelay", 0.2f).AddTooltipTrigger(new GameObject("status"));
            // The opener links the trigger to the container, and the null maker supplies no text
            // because this test checks only visibility.
            new CombatTooltipOpener(container, new NullCombatTooltipMaker()).SetTrigger(trigger);
            var hover = (HoverTooltipTrigger)trigger;

            hover.OnPointerEnter(Pointer());
            Frames.Step(2);
            Input.mousePosition = new Vector3(10f, 0f, 0f);
            Frames.Step(3);
            Assert.False(container.gameObject.activeSelf);

            Frames.Step(6);
            Assert.True(container.gameObject.activeSelf);
            hover.OnPointerExit(Pointer());
            // The pointer position is put back because later tests read the same shared value.
            Input.mousePosition = Vector3.zero;
        }

        /// <summary>
        /// A generator in a group writes its message to the group's output while hovered, and the
        /// output's main text returns on exit.
        /// </summary>
        [Fact]
        public void TooltipGeneratorPublishesItsMessageOnHoverAndRestoresTheMainText()
        {
            var output = Make<TextTooltipOutput>(o => o
                .Set("txtTooltipContainer", o.gameObject.AddComponent<Text>())
                .Set("mainText", "tooltip.main"));
            var group = Make<TooltipGeneratorGroup>(g => g.Set("tooltipOutput", output));
            HoverTooltipTrigger hover = null;
            PressTooltipTrigger press = null;
            // Both triggers are created and assigned inside the set-up callback, so the generator
            // already holds them once it is made.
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
            // No hover delay is set on this trigger, so a single step is enough for the message to
            // appear.
            Frames.Step();
            Assert.Equal("tooltip.fatigue", text.text);

            hover.OnPointerExit(Pointer());
            Assert.Equal("tooltip.main", text.text);
        }

        /// <summary>
        /// A press trigger has no delay: pointer down shows the action's tooltip immediately and
        /// pointer up hides it again.
        /// </summary>
        [Fact]
        public void PressTriggerOpensTheActionTooltipWhileHeld()
        {
            var container = Container();
            var action = FirstScene.CloseIn();
            var trigger = Make<PressTooltipTrigger>();
            new CombatTooltipOpener(container, action.MakeTooltipMaker()).SetTrigger(trigger);

            trigger.OnPointerDown(Pointer());
            Assert.True(container.gameObject.activeSelf);
            // The close-in action's title is its key, and its content is the same key followed by
            // ".tooltip".
            Assert.Equal("ACTION_CLOSE_IN", ((Text)container.Get("txtTitle")).text);
            Assert.Equal("ACTION_CLOSE_IN.tooltip", ((Text)container.Get("txtContent")).text);

            trigger.OnPointerUp(Pointer());
            Assert.False(container.gameObject.activeSelf);
        }

        /// <summary>
        /// Multiplier 1 gives "20-30" and multiplier 2 gives "40-60", so the helper's stance loss
        /// multiplier scales both ends of the range before it fills the [VALUE] placeholder, while
        /// [STAT] takes the damaged stat name.
        /// </summary>
        [Theory]
        [InlineData(1f, "20-30")]
        [InlineData(2f, "40-60")]
        public void SubActionTooltipShowsTheStanceLossScaledBySubActionAndTheFatigueCost(float multiplier, string loss)
        {
            var subAction = (FeintSubAction)FirstScene.Feint(Arena.Settings()).SubActions[0];
            subAction.Get("helper").Set("stanceLossMultiplier", multiplier);
            subAction.Get("tooltipData").Set("successContentTemplateText", "[STAT] loses [VALUE]").Set("damagedStatName", "stance");

            var maker = subAction.MakeTooltipMaker("action.feint");

            // The title joins the action key passed to MakeTooltipMaker and the sub-action's own
            // key with " - ".
            Assert.Equal("action.feint - feint.quick", maker.ComposeTitle());
            string text = maker.ComposeText();
            Assert.Contains(FirstScene.Colorant.HighlightText("stance") + " loses " + FirstScene.Colorant.HighlightText(loss), text);
            Assert.Contains("feint.quick.failureText", text);
            // On the fatigue line the label key closes a color tag and is followed by the cost, 1.
            Assert.Contains("TOOLTIP_FATIGUE</color> 1", text);
        }
    }
}
