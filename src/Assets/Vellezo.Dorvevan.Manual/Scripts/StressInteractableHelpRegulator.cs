/*
 * CanHighlight returns true while the dialogue data reader reports the stress help flag as unset.
 * Highlighted sets that flag through the writer.
 */
using Vellezo.Dorvevan.Dialogue.Database;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
	public class StressInteractableHelpRegulator : MonoBehaviour, IInteractableHelpRegulator
	{
		public bool CanHighlight()
		{
			var reader = new DialogueDataReader();
			return !reader.GetHelpStressHighlighted();
		}

		public void Highlighted()
		{
			var writer = new DialogueDataWriter();
			writer.SetHelpStressHighlighted();
		}
	}
}
