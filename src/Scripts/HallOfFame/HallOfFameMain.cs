using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.HallOfFame.UI;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Exceptions;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.HallOfFame
{
    /// <summary>
    /// Handles the overall behaviors of the Hall of Fame UI and data
    /// </summary>
    /// <remarks>
    /// Unity Awake
    /// </remarks>
    public class HallOfFameMain : MonoBehaviour
    {
        /// <summary>
        /// The current serializer used for the hall of fame
        /// </summary>
        [SerializeField]
        [Tooltip("The current serializer used for the hall of fame")]
        private HallOfFameSerializer hallOfFameSerializer;

        [SerializeField]
        private Button btnClose;

        /// <summary>
        /// Go to this scene on close
        /// </summary>
        [SerializeField]
        [Tooltip("Go to this scene on close")]
        private SceneField afterCloseScene;

        /// <summary>
        /// The UI element containing the Hall of Fame
        /// </summary>
        [Header("UI")]
        [SerializeField]
        [Tooltip("The UI element containing the Hall of Fame")]
        private HallOfFameContainer hofContainer;

        private ICollection<HallOfFameEntry> currentEntries;

        /// <summary>
        /// Awake this instance.
        /// </summary>
        private void Awake()
        {
            try
            {
                // Added before the read, so Close is wired even if reading throws.
                btnClose.onClick.AddListener(Close);
                // currentEntries is null when no hall of fame exists. It also stays null after a
                // corruption warning.
                currentEntries = hallOfFameSerializer.GetCurrentHallOfFame()?.Entries;
            }
            catch (HallOfFameCorruptedException e)
            {
                Debug.LogWarning("The Hall of Fame could not be opened:  " + e.InnerException.Message);
                // On corruption, the view leaves once the serializer reports a change.
                hallOfFameSerializer.HoFChanged += HallOfFameSerializer_HoFChanged;
            }
        }

        private void HallOfFameSerializer_HoFChanged(object sender, EventArgs e)
        {
            // Unsubscribes first so Close runs only once.
            hallOfFameSerializer.HoFChanged -= HallOfFameSerializer_HoFChanged;
            Close();
        }

        private void Start()
        {
            // Runs after Awake, so entries are read before populating; Populate may receive null.
            hofContainer.Populate(currentEntries);
        }

        /// <summary>
        /// Closes this instance of Hall of fame and go to the specified scene, detailed by the instance variable afterCloseScene.
        /// Strictly for use in Unity Button's onClick event.
        /// </summary>
        private void Close()
        {
            // Always leaves this scene for afterCloseScene, by scene name.
            GameManagementLocator.SceneChanger.LoadScene(afterCloseScene.SceneName);
        }

        private void OnValidate()
        {
        }
    }
}
