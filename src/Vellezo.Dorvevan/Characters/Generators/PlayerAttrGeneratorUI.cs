/*
 * Attribute screen: it shows the player's current attributes, rerolls them through
 * PlayerAttrGenerator on request, and writes the shown set into the player on accept. The emphasis
 * toggles feed the generator's Emphasis before the next roll. The help buttons either run the
 * creation help or show the physical or mental alert sets all at once. Done and Back tell the
 * owning flow to move forward or go back.
 */
using System;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Manual;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.Generators
{
	public class PlayerAttrGeneratorUI : MonoBehaviour
	{
		[SerializeField]
		private PlayerAttrGenerator playerAttrGenerator;
		[SerializeField]
		private Button btnRoll;
		[SerializeField]
		private Button btnAccept;
		[SerializeField]
		private Button btnBack;

		[Space (10)]
		[SerializeField]
		private Toggle tglPhysical;
		[SerializeField]
		private Toggle tglBalanced;
		[SerializeField]
		private Toggle tglMental;
		/// <summary>
		/// Always holds the values currently on screen: the player's existing attributes from
		/// Awake, or the latest roll. Accept commits exactly this object.
		/// </summary>
		private IAttributesInitializer attrInitializer;

		[Space (10)]
		[SerializeField]
		private Text txtStrength;
		[SerializeField]
		private Text txtEndurance;
		[SerializeField]
		private Text txtConstitution;
		[SerializeField]
		private Text txtQuickness;
		[SerializeField]
		private Text txtCoordination;
		[SerializeField]
		private Text txtCharisma;
		[SerializeField]
		private Text txtAwareness;
		[SerializeField]
		private Text txtIntellect;

		[Space (10)]
		[Header("Help")]
		[Tooltip("This button triggers the Help \"presentation\" for the Lull canvas")]
		[SerializeField]
		private Button btnHelp;
		[SerializeField]
		private Button btnHelpPhysicalAttributes;
		[SerializeField]
		private Button btnHelpMentalAttributes;
		[Tooltip("Executes the help")]
		[SerializeField]
		private CreationHelpRunner helpRunner;
		[SerializeField]
		private AlertSet physicalAttributesHelp;
		[SerializeField]
		private AlertSet mentalAttributesHelp;


		public event EventHandler Done;
		public event EventHandler Back;

		private void Awake ()
		{
			btnRoll.onClick.AddListener (RollAttributes);
			btnAccept.onClick.AddListener (AcceptAttributes);
			btnBack.onClick.AddListener (GoBack);

			btnHelp.onClick.AddListener (RunHelp);
			// These buttons call DisplayAllAtOnce directly on the alert sets; only the main help
			// button goes through helpRunner.
			btnHelpPhysicalAttributes.onClick.AddListener (physicalAttributesHelp.DisplayAllAtOnce);
			btnHelpMentalAttributes.onClick.AddListener (mentalAttributesHelp.DisplayAllAtOnce);

			// Each toggle reports its own state. Off events are ignored in SetEmph, so only the
			// toggle being turned on changes the emphasis.
			tglPhysical.onValueChanged.AddListener (delegate(bool on) {
				SetEmph (on, AttributeEmphasis.Physical);
			});
			tglBalanced.onValueChanged.AddListener (delegate(bool on) {
				SetEmph (on, AttributeEmphasis.Balanced);
			});
			tglMental.onValueChanged.AddListener (delegate(bool on) {
				SetEmph (on, AttributeEmphasis.Mental);
			}); 

			// Runs in Awake so the text fields are filled before the first frame, even before any
			// roll has happened.
			InitAttributes ();
		}

		private void InitAttributes ()
		{
			var attr = PlayerLocator.GetPlayer ().Attributes;
			// QuicknessPlain and AwarenessPlain are read instead of the Quickness and Awareness
			// names used elsewhere. The argument order matches the one used in
			// PlayerAttrGenerator.Roll.
			attrInitializer = new SimpleAttributesInitializer (attr.Strength,
				attr.Endurance, attr.Constitution, attr.QuicknessPlain, 
				attr.Coordination, attr.Charisma, attr.AwarenessPlain, attr.Intellect);

			RefreshAttributesText ();
		}

		private void RollAttributes ()
		{
			attrInitializer = playerAttrGenerator.Roll ();
			RefreshAttributesText ();
		}

		private void RefreshAttributesText ()
		{
			txtAwareness.SetText (attrInitializer.Awareness);
			txtCharisma.SetText (attrInitializer.Charisma);
			txtConstitution.SetText (attrInitializer.Constitution);
			txtCoordination.SetText (attrInitializer.Coordination);
			txtEndurance.SetText (attrInitializer.Endurance);
			txtIntellect.SetText (attrInitializer.Intellect);
			txtQuickness.SetText (attrInitializer.Quickness);
			txtStrength.SetText (attrInitializer.Strength);
		}

		/// <summary>
		/// Accepting without rolling commits the player's existing attributes, which were loaded in
		/// InitAttributes. The same initializer sets the attributes and registers the starting
		/// values used for exercising them.
		/// </summary>
		private void AcceptAttributes ()
		{
			IPlayer player = PlayerLocator.GetPlayer ();

			player.InitAttributes (attrInitializer);
			player.RegisterExercisableAttributesStartingValues (attrInitializer);

			if (Done != null) {
				Done (this, null);
			}
		}

		private void GoBack ()
		{
			if (Back != null) {
				Back (this, null);
			}
		}

		/// <summary>
		/// Because an off event never clears the emphasis, the generator keeps the last emphasis
		/// that was turned on.
		/// </summary>
		private void SetEmph (bool isOn, AttributeEmphasis chosenEmph)
		{
			if (isOn) {
				playerAttrGenerator.Emphasis = chosenEmph;
			}
		}

		private void RunHelp ()
		{
			helpRunner.Run();				
		}

		private void OnValidate ()
		{
		}
	}
}
