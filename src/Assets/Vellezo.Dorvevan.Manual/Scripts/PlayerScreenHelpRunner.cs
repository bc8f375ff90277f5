/*
 * Shows a two-part help sequence for the player screen. Run turns the object on and starts a
 * coroutine that passes grouped help texts to the inherited RunMergedHelpSection, first with the
 * attributes highlighter and then with the skills highlighter. Each section is awaited before the
 * next one starts, and the object turns itself off once both are done. The serialized strings are
 * the texts handed over, and the translator is fetched once and shared by both sections.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Highlighters;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
	public class PlayerScreenHelpRunner : HelpRunner
	{
		[Header("Highlighters")]
		[SerializeField][Tooltip("Highlights the attributes section")]
		private HelpHighlighter attributesHighlighter;
		[SerializeField][Tooltip("Highlights the skills section")]
		private HelpHighlighter skillsHighlighter;

		[Header("Help texts")]
		[SerializeField] private string strMessage;
		[SerializeField] private string edrMessage;
		[SerializeField] private string conMessage;
		[SerializeField] private string qckMessage;
		[SerializeField] private string crdMessage;
		[SerializeField] private string chaMessage;
		[SerializeField] private string awaMessage;
		[SerializeField] private string intMessage;
		[Space(10)]
		[SerializeField] private string eqPenaltiesMessage;

		[Space(10)]
		[SerializeField] private string swordMessage;
		[SerializeField] private string shieldMessage;
		[SerializeField] private string javelinMessage;
		[SerializeField] private string skillsFinalMessage;
		[SerializeField] private string skillsTiersBegin;
		[SerializeField] private string skillsTiersEnd;
		[SerializeField] private string[] skillTiers;

		/// <summary>
		/// Runs the help dialogue.
		/// </summary>
		public void Run()
		{
			// The object must be active before StartCoroutine is called, because Unity will not
			// start a coroutine on an inactive GameObject. RunHelp turns the object off again at
			// the end.
			gameObject.SetActive(true);
			StartCoroutine(RunHelp());
		}

		private IEnumerator RunHelp() 
		{
			var translator = TranslationLocator.Translator;

			//It would probably be optimal to create a list on awake using the serialized fields and then
			//just pass it to the Highlighter, but this wather returns a more explicit set of lists.
			List<string> physicalAttrsMessages = new List<string>()
			{
				strMessage, edrMessage, conMessage, qckMessage, crdMessage
			};
			List<string> mentalAttrsMessages = new List<string>()
			{
				chaMessage, awaMessage, intMessage	
			};
			List<string> eqPenaltiesAttrsMessage = new List<string>()
			{
				eqPenaltiesMessage
			};
			// Yielding on the nested coroutine holds RunHelp here until the whole attributes
			// section finishes, so the skills section cannot overlap it. The groups are passed in
			// this order: physical texts, mental texts, then the equipment penalties text.
			yield return StartCoroutine(RunMergedHelpSection(
				attributesHighlighter, 
				new List<List<string>>() { physicalAttrsMessages, mentalAttrsMessages, eqPenaltiesAttrsMessage }, 
				translator));

			List<string> swordAggregateMessage = new List<string>() { swordMessage };
			List<string> shieldAggregateMessage = new List<string>() { shieldMessage };
			List<string> javelinAggregateMessage = new List<string>() { javelinMessage };
			// The tiers group is the begin text followed by every entry of skillTiers in array
			// order. With an empty array it holds only the begin text.
			List<string> skillsTiersMessages = new List<string>() { skillsTiersBegin };
			skillsTiersMessages.AddRange(skillTiers);
			List<string> skillTiersAggregateEnd = new List<string>() { skillsTiersEnd };
			List<string> skillsFinalAggregateMessage = new List<string>() { skillsFinalMessage };
			yield return StartCoroutine(RunMergedHelpSection(
				skillsHighlighter,
				new List<List<string>>() { 
					swordAggregateMessage, 
					shieldAggregateMessage, 
					javelinAggregateMessage, 
					skillsTiersMessages, 
					skillTiersAggregateEnd,
					skillsFinalAggregateMessage },
				translator));

			gameObject.SetActive(false);
		}

		private void OnValidate()
		{
		}
	}
}
