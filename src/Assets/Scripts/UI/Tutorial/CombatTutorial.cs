/*
 * Shows paged tutorial help when the combat UI raises PreparedForAction, but only while the
 * options say the tutorial is enabled. Each showing activates the object, restarts at the first
 * page and, after pauseBeforeTutorial seconds, fades in. Pages are prefab instances swapped in and
 * out of a container. Closing deactivates the object and turns the tutorial option off, so later
 * events skip it.
 */
using Vellezo.Dorvevan.Common.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Dorvevan.Options;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    public class CombatTutorial : MonoBehaviour
    {
        [SerializeField]
        private CombatUI combatUI = null;

        [SerializeField]
        private TutorialPage[] pagePrefabs = null;
        [SerializeField]
        private Transform currentPageContainer = null;

        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper = null;

        [SerializeField, Space(10)]
        private Button btnNext = null;
        [SerializeField]
        private Button btnPrev = null;
        [SerializeField]
        private Button btnClose = null;

        [SerializeField]
        private PageCounter pageCounter = null;

        [SerializeField, Space(10)]
        private PlainFader fader = null;
        [SerializeField, Tooltip("How many seconds to wait before showing the tutorial")]
        private float pauseBeforeTutorial;

        private TutorialPage currentPage;

        private int currentPageIndex;

        private void Awake()
        {
            // Starts hidden. The PreparedForAction subscription below is unaffected by the active
            // state, so that event can reactivate the object.
            gameObject.SetActive(false);

            btnNext.onClick.AddListener(OpenNextPage);
            btnPrev.onClick.AddListener(OpenPrevPage);
            btnClose.onClick.AddListener(CloseTutorial);

            combatUI.PreparedForAction += CombatUI_PreparedForAction;

            pageCounter.SetTotalPages(pagePrefabs.Length);
        }

        private void OnDisable()
        {
            // Any pending wait or fade stops here, including the fade started from
            // DisplayTutorial, because it runs on this component. The fader then resets to hidden
            // for the next showing.
            StopAllCoroutines();

            fader.InstantHide();
        }

        private void OnDestroy()
        {
            combatUI.PreparedForAction -= CombatUI_PreparedForAction;
        }

        private void CombatUI_PreparedForAction(object sender, IContextInfo e)
        {
            if (optionsWrapper.IsTutorialEnabled())
            {
                // The object must be active before the StartCoroutine below, because Unity cannot
                // start coroutines on an inactive object.
                gameObject.SetActive(true);

                currentPageIndex = 0;
                OpenPage();

                StartCoroutine(DisplayTutorial());
            }
        }

        private void OpenNextPage()
        {
            currentPageIndex++;

            OpenPage();
        }

        private void OpenPrevPage()
        {
            currentPageIndex--;

            OpenPage();
        }

        private void CloseTutorial()
        {
            gameObject.SetActive(false);
            optionsWrapper.DisableTutorial();
        }

        private void OpenPage()
        {
            if (currentPage != null)
                Destroy(currentPage.gameObject);

            pageCounter.SetCurrentPage(currentPageIndex + 1);

            currentPage = Instantiate(pagePrefabs[currentPageIndex], currentPageContainer);

            // The buttons are disabled at the ends, so the index stays within 0 to Length-1. With
            // three pages, index 2 shows 3 on the counter and turns Next off.
            btnPrev.interactable = currentPageIndex > 0;
            btnNext.interactable = currentPageIndex < pagePrefabs.Length - 1;
        }

        private IEnumerator DisplayTutorial()
        {
            yield return new WaitForSeconds(pauseBeforeTutorial);

            StartCoroutine(fader.Fade(1f));
        }

        private void OnValidate()
        {
        }
    }
}
