/*
 * Holds the tuning for conspiracy promotions: the virtue threshold, the two Intellect difficulties
 * and the keys of the three outcome messages. It also holds the confirm data, confirm factory and
 * checker, all of which Conspiracy reads through the properties.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Characters.Checks;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  /// <summary>
  /// If the player is evil enough, someone may try to go around the local management
  /// and promote the player without having to fulfill the opinion requirements
  /// </summary>
  public class ConspiracySettings : ScriptableObject
  {
    [SerializeField]
    [Range(0f, 1f)]
    [Tooltip("Base chance of conspiracy \"offer\"")]
    private float baseChance;

    /// <summary>
    /// Read by PonderConspiracy with a strict less-than; the Range attribute keeps it between -100
    /// and -1 in the inspector.
    /// </summary>
    [SerializeField]
    [Range(-100, -1)]
    [Tooltip("Virtue must be lower than this value to make the conspiracy option possible")]
    private int virtueNegativeReq;

    /// <summary>
    /// Difficulty of the first Intellect check; passing it leads straight to the promotion.
    /// </summary>
    [Space(10)]

    [SerializeField]
    [Tooltip("Int requirement to succeed")]
    private int successIntDifficulty;

    /// <summary>
    /// Difficulty of the second check, which is rolled only after the first fails; passing it
    /// avoids the fatal outcome.
    /// </summary>
    [SerializeField]
    [Tooltip("Int requirement to avoid being exposed and sentenced")]
    private int getOffIntDifficulty;

    [Space(10)]

    [SerializeField]
    [Tooltip("Confirm message")]
    private ConfirmData offerConfirmData;

    /// <summary>
    /// The three messages are localization keys passed to LocalizeKey before display.
    /// </summary>
    [Space(10)]

    [SerializeField]
    [Tooltip("Message displayed in case of success")]
    private string successMessage;

    [SerializeField]
    [Tooltip("Message displayed in case of failure")]
    private string failureMessage;

    [SerializeField]
    [Tooltip("Message displayed in case the player character is exposed and sentenced")]
    private string tragicFailureMessage;

    /// <summary>
    /// IsConfirmStopped is asked before MakeModalConfirm builds the offer.
    /// </summary>
    [Space(10)]

    [SerializeField]
    [Tooltip("Used to build the confirm asking the player if he wants to attempt the conspiracy")]
    private ModalConfirmFactory confirmFactory;

    /// <summary>
    /// Performs both Intellect checks of a conspiracy.
    /// </summary>
    [Space(10)]

    [SerializeField]
    private NonCombatChecker checker;

    #region Properties

    public float BaseChance => baseChance;

    public int VirtueNegativeReq => virtueNegativeReq;

    public int SuccessIntDifficulty => successIntDifficulty;

    public int GetOffIntDifficulty => getOffIntDifficulty;

    public ConfirmData OfferConfirmData => offerConfirmData;

    public string SuccessMessage => successMessage;

    public string FailureMessage => failureMessage;

    public string TragicFailureMessage => tragicFailureMessage;

    public ModalConfirmFactory ConfirmFactory => confirmFactory;

    public NonCombatChecker Checker => checker;

    #endregion

    private void OnValidation()
    {

    }
  }
}
