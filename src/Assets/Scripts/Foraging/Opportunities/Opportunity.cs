/*
 * Base asset for a foraging opportunity placed on a tile. Subclasses decide through Revealed
 * whether a player discovers it, for example by an awareness check. This class holds the localized
 * texts, the narration started by Run, and the time cost that CatchingSuppliesDistributor charges.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Opportunities
{
	using Characters;
    using Dialogue;
    using Interface.Localization;
	using Rng;

    public abstract class Opportunity : ScriptableObject
    {
		[SerializeField] private string initialMessage;
		[Tooltip("Localization key of the command name")]
		[SerializeField] private string commandName;
		[SerializeField] private float timeCost;
		[Tooltip("Narration to execute when the opportunity is run by the player")]
		[SerializeField] private Narration narrationOnRun;
		[Tooltip("This opportunity will be skipped if the player has already gathered enough supplies")]
		[SerializeField] private bool skipOnFullSupplies;

		public float TimeCost => timeCost;
		public bool SkipOnFullSupplies => skipOnFullSupplies;

		/// <summary>
		/// Receives the random source so that reveal rolls are driven by the supplied generator.
		/// </summary>
		public abstract bool Revealed(IPlayer player, IRandom random);

		public void Run()
		{
			narrationOnRun.StartNarration();
		}

		public string GetCommandName(ILocalizer translator)
		{
			return translator.LocalizeKey(commandName);
		}

		public string GetInitialMessage(ILocalizer translator)
		{
			return translator.LocalizeKey(initialMessage);
		}
	}
}
