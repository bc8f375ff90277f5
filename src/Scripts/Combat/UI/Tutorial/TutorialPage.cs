/*
 * On Awake, when the device uses touch, every listed text is switched to its touch alternative; a
 * null list or non-touch input leaves the texts unchanged.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    public class TutorialPage : MonoBehaviour
    {
        [SerializeField, Tooltip("Tutorial text alternatives for touch devices")]
        private List<TouchTextAlternative> touchAlternatives = default;

        private void Awake()
        {
            if (touchAlternatives != null && DeviceInteraction.UsingTouch())
            {
                foreach(var alt in touchAlternatives)
                {
                    alt.SetAlternative();
                }
            }
        }
    }
}
