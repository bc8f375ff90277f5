namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
	/// <summary>
	/// Display of the combat tooltips.
	/// </summary>
	public interface ICombatTooltipContainer
	{
		void TurnOn(string title, string content);

		void TurnOff();
	}
}
