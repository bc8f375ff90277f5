/*
 * Drives the character-creation scene as a chain of three screens: attribute rolling, name entry
 * and an optional enhancement screen, after which the prologue scene loads. Each screen raises
 * Done or Back events that this component handles to decide the next step. Moves between screens
 * inside the scene go through a fade coroutine that swaps which screen object is active. Back from
 * the attribute screen leaves for the main menu. The enhancement screen is skipped entirely when
 * it is disabled or when the hall-of-fame record yields no points.
 */
using System;
using System.Collections;
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators
{
	public class CharacterCreationMain : MonoBehaviour
	{
		[SerializeField]
		private PlayerAttrGeneratorUI attributesGenerator;

		[SerializeField]
		private NameAssigner nameChoice;

		[SerializeField]
		private EnhancementMain characterEnhancement;

		[SerializeField]
		[Tooltip ("Do not allow character enhancement. This is useful for the demo version.")]
		private bool preventEnhancement;

		[Space (10)]
		[SerializeField]
		private HallOfFameSerializer serializer;
		[SerializeField]
		private EnhancementPointsConfiguration enhancementPointsSettings;

		[Space (10)]
		[SerializeField]
		private SceneField mainMenuScene;
		[SerializeField]
		private SceneField prologueScene;

		[Space (10)]
		[SerializeField]
		private PlainFader transitionFader;

		/// <summary>
		/// Subscriptions are made in Awake and removed in OnDestroy, so the handlers stay attached
		/// for this component's whole lifetime, including while a screen's object is inactive.
		/// </summary>
		private void Awake ()
		{
			attributesGenerator.Done += new EventHandler (AttributesGenerator_Done);
			attributesGenerator.Back += new EventHandler (AttributesGenerator_Back);

			nameChoice.Done += new EventHandler (NameChoice_Done);
			nameChoice.Back += new EventHandler (NameChoice_Back);

			characterEnhancement.Done += new EventHandler (CharacterEnhancement_Done);
		}

		/// <summary>
		/// Hides the name and enhancement screens at start, so those two screens only appear later
		/// through ScreenTransition.
		/// </summary>
		private void Start ()
		{
			nameChoice.gameObject.SetActive (false);
			characterEnhancement.gameObject.SetActive (false);
		}

		private void OnDestroy ()
		{
			attributesGenerator.Done -= (AttributesGenerator_Done);
			attributesGenerator.Back -= (AttributesGenerator_Back);

			nameChoice.Back -= (NameChoice_Back);
			nameChoice.Done -= (NameChoice_Done);

			characterEnhancement.Done -= (CharacterEnhancement_Done);
		}

		/// <summary>
		/// Attribute screen → name screen. The attribute values have already been written to the
		/// player by the time this event fires.
		/// </summary>
		private void AttributesGenerator_Done (object sender, EventArgs e)
		{
			StartCoroutine (ScreenTransition (attributesGenerator.gameObject, nameChoice.gameObject));
		}

		private void AttributesGenerator_Back (object sender, EventArgs e)
		{
			GameManagementLocator.SceneChanger.LoadScene (mainMenuScene.SceneName);
		}

		private void NameChoice_Done (object sender, EventArgs e)
		{
			LoadCharacterEnhancement ();
		}

        /// <summary>
        /// Returns to the attribute screen. The name typed so far stays in the name screen's input
        /// field because that object is only deactivated, not destroyed.
        /// </summary>
        private void NameChoice_Back (object sender, EventArgs e)
		{
			StartCoroutine (ScreenTransition (nameChoice.gameObject, attributesGenerator.gameObject));
		}

		private void CharacterEnhancement_Done (object sender, EventArgs e)
		{
			GoToNextScene ();
		}

		private void GoToNextScene ()
		{
			GameManagementLocator.SceneChanger.LoadScene (prologueScene.SceneName);
		}

		/// <summary>
		/// Points come from the current hall of fame, measured against the serializer's size limit
		/// and the configured settings. If the result is zero or enhancement is turned off, the
		/// prologue loads straight from the name screen without any fade.
		/// </summary>
		private void LoadCharacterEnhancement ()
		{
			var pointsCalc = new EnhancementPointsCalculator (serializer.SizeLimit,
				                 enhancementPointsSettings);
			var hallOfFame = serializer.GetCurrentHallOfFame ();
			int boonPoints = pointsCalc.CalculatePoints (hallOfFame);
			if (preventEnhancement || boonPoints == 0) {
				GoToNextScene ();
				return;
			}

			// Init runs before the transition starts, so the enhancement screen already has its
			// points when it becomes active halfway through the fade.
			var enhPoints = new EnhancementPoints (boonPoints);
			characterEnhancement.Init (enhPoints);
			StartCoroutine (ScreenTransition (nameChoice.gameObject, characterEnhancement.gameObject));
		}

		/// <summary>
		/// Yielding on StartCoroutine makes each fade finish before the next step. The screens swap
		/// only after the fade toward 1 completes, and the fade toward 0 starts only after the
		/// swap, so both screens are never visible mid-fade.
		/// </summary>
		private IEnumerator ScreenTransition (GameObject comingFrom, GameObject goingTo)
		{
			yield return StartCoroutine (transitionFader.Fade (1));
			comingFrom.SetActive (false);
			goingTo.SetActive (true);
			yield return StartCoroutine (transitionFader.Fade (0));
		}

		private void OnValidate ()
		{
		}
	}
}
