/*
 * Runs a stored action when the object gets a right pointer click and ignores other buttons. Until
 * SetRightClickAction supplies an action, a click does nothing, and each later call replaces the
 * stored action.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Common.UI
{
    public class RightClickButton : MonoBehaviour, IPointerClickHandler
    {
        private UnityAction rightClickAction;

        public void SetRightClickAction(UnityAction action)
        {
            rightClickAction = action;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Right)
            {
                rightClickAction?.Invoke();
            }
        }

        private void OnValidate()
        {
        }
    }
}
