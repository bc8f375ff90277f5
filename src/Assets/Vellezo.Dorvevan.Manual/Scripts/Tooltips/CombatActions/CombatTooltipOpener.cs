using System;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
	/// <summary>
	/// A utility class that glues toghether a trigger, a tooltip maker and a tooltip container.
	/// Inject a trigger with a maker and a container, and show/hide the container when the trigger fires.
	/// </summary>
	public class CombatTooltipOpener
	{
		private ITooltipTrigger trigger;
		private ICombatTooltipContainer container;
		private ICombatTooltipMaker tooltipMaker;

		public CombatTooltipOpener(ICombatTooltipContainer container, ICombatTooltipMaker tooltipMaker)
		{
			this.container = container;
			this.tooltipMaker = tooltipMaker;
		}

		public void SetTrigger(ITooltipTrigger newTrigger)
		{
			// Unsubscribing the old trigger stops a replaced trigger from still opening or closing
			// this container. Setting the same trigger again does not double its handlers.
			if (trigger != null)
			{
				trigger.TooltipTriggered -= Trigger_TooltipTriggered;
				trigger.TooltipExpired -= Trigger_TooltipExpired;
			}

			trigger = newTrigger;
			// newTrigger must not be null, since it is dereferenced here.
			trigger.TooltipTriggered += Trigger_TooltipTriggered;
			trigger.TooltipExpired += Trigger_TooltipExpired;
		}

		private void Trigger_TooltipTriggered(object sender, EventArgs e)
		{
			// The text and title are composed on every trigger, not cached.
			string content = tooltipMaker.ComposeText();
			string title = tooltipMaker.ComposeTitle();
			container.TurnOn(title, content);
		}

		private void Trigger_TooltipExpired(object sender, EventArgs e)
		{
			container.TurnOff();
		}
	}
}
