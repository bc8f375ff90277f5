/*
 * Name-entry screen: it enables the confirm button only while the input field holds text. On
 * confirm it writes the typed name to the player and raises Done. Back raises Back without
 * changing anything.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.Generators
{
	public class NameAssigner : MonoBehaviour
	{
		[SerializeField]
		private Button btnConfirm;
		[SerializeField]
		private Button btnBack;
		[SerializeField]
		private InputField typedName;

		public event EventHandler Done;
		public event EventHandler Back;

		private void Awake ()
		{
			btnConfirm.onClick.AddListener (SaveName);
			btnBack.onClick.AddListener (GoBack);
		}

		/// <summary>
		/// Start runs the first time this object is active and enabled, which puts keyboard focus
		/// on the input field. The value listener is also added here, so until the first edit the
		/// confirm button keeps whatever interactable state the scene gave it.
		/// </summary>
		private void Start ()
		{
			EventSystem.current.SetSelectedGameObject (typedName.gameObject);
			typedName.onValueChanged.AddListener (delegate(string enteredPlayerName) {
				CheckButtonActivation (enteredPlayerName);
			});
		}

		/// <summary>
		/// Done is raised only after the name has been set, so a handler that moves on, such as the
		/// character-creation flow, sees the new name.
		/// </summary>
		private void SaveName ()
		{
			IPlayer player = PlayerLocator.GetPlayer ();
			//Some Start() were executed before. Need to reinit to get the new values
			player.ReinitializeDerivativeValues ();

			player.SetPlayerName (typedName.text);
			// Both events are raised with null EventArgs. The null check only skips raising when
			// nobody has subscribed.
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

		private void CheckButtonActivation (string enteredPlayerName)
		{
			// Only an empty string disables the button. A name made of spaces still counts as text
			// and can be confirmed.
			btnConfirm.interactable = (!String.IsNullOrEmpty (enteredPlayerName));
		}

		private void OnValidate ()
		{
		}
	}
}
