/*
 * Drives the whole enhancement screen. InitPointsTracker stores the shared points tracker, shows
 * the remaining points and subscribes to keep that count current. It also initialises the six
 * section containers with the same tracker and wires the Done button. Done applies at once when no
 * points are left; otherwise it opens a confirmation modal, unless the confirm factory reports
 * that prompt stopped, in which case the click does nothing. Applying records whether any points
 * were spent, has each section write its choices to the player, then raises Finished.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Manual;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class EnhancementMainUI : MonoBehaviour
    {
        [Header("Attributes/Skills")]
        [SerializeField]
        private AttributeEnhancementContainerUI attrEnhancementContainerUI;

        [SerializeField]
        private SkillsEnhancementContainerUI skillsEnhancemenetContainerUI;

        [Header("Equipment")]
        [SerializeField]
        private WeaponEnhancementContainerUI weaponEnhancementContainerUI;

        [SerializeField]
        private ArmorEnhancementContainerUI bodyArmorEnhancementContainerUI;

        [SerializeField]
        private ArmorEnhancementContainerUI helmetEnhancementContainerUI;

        [Header("Money")]
        [SerializeField]
        private MoneyEnhancementContainerUI moneyEnhancementContainerUI;

        [Header("Main")]

        [SerializeField]
        private Text txtPointsLeft;

        [SerializeField]
        private Button btnDone;

        [SerializeField]
        private Button btnHelp;

        [SerializeField]
        private EnhancementHelpRunner helpRunner;

        [SerializeField]
        [Tooltip("Asks for confirmation if the player has some unspent points left.")]
        private ModalConfirmFactory confirmFactory;

        [SerializeField]
        private string confirmAcceptMessage;

        private IEnhancementPointsTracker pointsTracker;

        /// <summary>
        /// Raised after all sections have applied; the sender is this UI and the args are null.
        /// </summary>
        public event EventHandler Finished;

        public EnhancementMainUI()
        {
        }

        /// <summary>
        /// Expected once; a second call only logs a warning and then proceeds with the new tracker.
        /// </summary>
        public void InitPointsTracker(IEnhancementPointsTracker pointsTracker)
        {
            if (this.pointsTracker != null)
            {
                UnityEngine.Debug.LogWarning("Warning: a tracker was already registered for enhancement points.");
            }

            this.pointsTracker = pointsTracker;

            // Shown before subscribing, so the label is right even if the tracker never changes.
            SetRemainingPoints(this.pointsTracker.Remaining);
            this.pointsTracker.Changed += PointsTracker_Changed;

            // Every section shares this tracker, so points spent in one section lower what the
            // others may spend.
            attrEnhancementContainerUI.Init(pointsTracker);
            skillsEnhancemenetContainerUI.Init(pointsTracker);
            weaponEnhancementContainerUI.Init(pointsTracker);
            bodyArmorEnhancementContainerUI.Init(pointsTracker);
            helmetEnhancementContainerUI.Init(pointsTracker);
            moneyEnhancementContainerUI.Init(pointsTracker);

            // Done is wired only here, so the button does nothing until a tracker has been given.
            btnDone.onClick.AddListener(AttemptAccept);
        }

        private void Awake()
        {
            // Help needs no tracker, so it is wired as soon as the object wakes.
            btnHelp.onClick.AddListener(helpRunner.Run);
        }

        private void OnDestroy()
        {
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            SetRemainingPoints(pointsTracker.Remaining);
        }

        private void SetRemainingPoints(int points)
        {
            txtPointsLeft.SetText(points);
        }

        private void AttemptAccept()
        {
            // Only exactly zero remaining skips the prompt; e.g. 3 points left goes to the
            // confirmation path.
            if (pointsTracker.Remaining == 0)
            {
                ApplyEnhancements();
                return;
            }

            var confirmData = new PlainConfirmData(confirmAcceptMessage);

            // When the factory reports this confirm as stopped, the click is dropped: nothing is
            // applied and no modal appears.
            if (confirmFactory.IsConfirmStopped(confirmData))
            {
                return;
            }

            // Enhancements are applied only from the modal's OK action; dismissing the modal any
            // other way leaves the player untouched.
            var okAction = new UnityEngine.Events.UnityAction(() => ApplyEnhancements());
            var confirmInitializer = new ConfirmInitializer(confirmData) { OkAction = okAction };

            confirmFactory.MakeModalConfirm(confirmInitializer);
        }

        private void ApplyEnhancements()
        {
            var player = PlayerLocator.GetPlayer();

            // Set before the sections apply; e.g. Spent 0 gives false even when points remain, and
            // any spent point gives true.
            player.PlayerEnhancement.HasSpentPoints = pointsTracker.Spent > 0;

            attrEnhancementContainerUI.ApplyEnhancement(player);
            skillsEnhancemenetContainerUI.ApplyEnhancement(player);
            weaponEnhancementContainerUI.ApplyEnhancement(player);
            bodyArmorEnhancementContainerUI.ApplyEnhancement(player);
            helmetEnhancementContainerUI.ApplyEnhancement(player);
            moneyEnhancementContainerUI.ApplyEnhancement(player);

            // With no subscribers the screen applies and stops there.
            if (Finished == null)
            {
                return;
            }

            Finished(this, null);
        }

        private void OnValidate()
        {
        }
    }
}
