/*
 * Rolls the eight player attributes from one shared starting value. Each attribute rises or falls
 * by whole steps when a roll lands at or beyond a threshold, then gets small random nudges. The
 * Emphasis setting moves the thresholds so that attributes in the chosen category (physical or
 * mental) rise more easily and those in the other category fall more easily. Balanced leaves the
 * thresholds alone.
 */
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators
{
	public class PlayerAttrGenerator : MonoBehaviour
	{
		[SerializeField]
		private int startingAttrVal = 50;

		[Tooltip ("If this value is rolled, then decrease the attribute by step value")]
		[SerializeField]
		private int rollMin;
		[Tooltip ("If this value is rolled, then increase the attribute by step value")]
		[SerializeField]
		private int rollMax;
		[Tooltip ("Skill increase or decrease on rollMax or rollMin respectively")]
		[SerializeField]
		private int step = 10;

		[Tooltip ("The chance of an ulterior attribute adjustement is 1 on this value")]
		[SerializeField]
		private int adjustmentRarity;

		/// <summary>
		/// Set to Balanced in Awake. The UI's emphasis toggles overwrite it later, and each Roll
		/// reads it.
		/// </summary>
		private AttributeEmphasis emphasis;

		internal AttributeEmphasis Emphasis {
			get {
				return emphasis;
			}
			set {
				emphasis = value;
			}
		}

		public IAttributesInitializer Roll ()
		{
			IRandom random = RandomLocator.RandomGenerator;

			int strength = RollAttribute (AttributeEmphasis.Physical, random);
			int quickness = RollAttribute (AttributeEmphasis.Physical, random);
			int endurance = RollAttribute (AttributeEmphasis.Physical, random);
			int constitution = RollAttribute (AttributeEmphasis.Physical, random);
			int corporalCoordination = RollAttribute (AttributeEmphasis.Physical, random);

			int charisma = RollAttribute (AttributeEmphasis.Mental, random);
			int intelligence = RollAttribute (AttributeEmphasis.Mental, random);
			int awareness = RollAttribute (AttributeEmphasis.Mental, random);
            
			// The argument order here (strength, endurance, constitution, quickness, coordination,
			// charisma, awareness, intelligence) differs from the order the values are rolled in,
			// and it must match the constructor's parameters.
			return new SimpleAttributesInitializer (strength, endurance, constitution, quickness,
				corporalCoordination, charisma, awareness, intelligence);
		}

		private void Awake ()
		{
			Emphasis = AttributeEmphasis.Balanced;
		}

		/// <summary>
		/// The roll always uses the unmodified rollMin..rollMax range; emphasis only moves the
		/// thresholds. Example: rollMin 1, rollMax 6, step 10, start 50. With Balanced, a roll of 6
		/// gives 60, a roll of 1 gives 40, and anything else stays at 50. With Physical emphasis a
		/// physical attribute has max 5, so a 6 gives 70 and a 5 gives 60. A mental attribute then
		/// has min 2, so a 1 gives 30 and a 2 gives 40.
		/// </summary>
		private int RollAttribute (AttributeEmphasis attributeEmph, IRandom random)
		{
			// Get values of thresholds
			int max = rollMax;
			int min = rollMin;
			int val = startingAttrVal;
			if (attributeEmph == Emphasis) {
				max--;// Attribute is easier to raise
			} else if (Emphasis != AttributeEmphasis.Balanced) {
				min++; // Else attribute is harder to raise
			}
			// Roll!
			int randomVal = random.RollInterval (rollMin, rollMax);
			// If we are over max, increase attribute
			if (randomVal >= max) {
				// One step for reaching the threshold, plus one more step for each point the roll
				// lands past it.
				val += step + ((randomVal - max) * step);
			}
			// If we are under min, decrease attribute
			else if (randomVal <= min) {
				val -= step + ((min - randomVal) * step);
			}
			// Adjustment runs on every result, including values that no threshold changed.
			return Adjustment (val, random);
		}

		/// <summary>
		/// Runs step/2 trials using integer division, so step 10 gives 5 trials and step 5 gives 2.
		/// In each trial, rolling adjustmentRarity adds 1 and rolling 1 subtracts 1, so the net
		/// change stays within ±step/2. If adjustmentRarity is 1, every trial hits the first branch
		/// and adds 1.
		/// </summary>
		private int Adjustment (int attrVal, IRandom random)
		{
			for (int i = 0; i < step / 2; i++) {
				int attrRoll = random.RollInterval (1, adjustmentRarity);
				if (attrRoll == adjustmentRarity) {
					attrVal++;
				} else if (attrRoll == 1) {
					attrVal--;
				}
			}
			return attrVal;
		}
	}
}
