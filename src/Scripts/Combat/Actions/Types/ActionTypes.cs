/*
 * An asset that holds a serialized list of action types and exposes that same list instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
	[CreateAssetMenu(fileName = "ActionTypes", menuName = "Dorvevan/Combat/ActionTypes/List")]
	public class ActionTypes : ScriptableObject
	{
		[SerializeField]
		private List<ActionType> actions;

		public List<ActionType> Actions => actions;
	}
}
