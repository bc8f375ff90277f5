/*
 * TurnOn shows a tooltip with a title and content, and TurnOff hides it.
 */
namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
	public interface ICombatTooltipContainer
	{
		void TurnOn(string title, string content);

		void TurnOff();
	}
}
