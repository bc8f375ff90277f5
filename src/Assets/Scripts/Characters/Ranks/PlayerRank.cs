/*
 * Holds the player's current rank level and name key. Every other rank detail (score, superior
 * name, pay multiplier, rotation handler, description) is looked up in the ranks data by the
 * current level on each access. All rank changes pass through RefreshRankData, which raises
 * RankChanged. Promote also raises Promoted after moving up one level. Awake resets to the lowest
 * rank, so a new object starts there.
 */
using System;
using Vellezo.Dorvevan.Combat.Rotation;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks
{
  public class PlayerRank : MonoBehaviour
  {
    [SerializeField]
    [Tooltip("Setting data for all ranks")]
    private RanksData ranksData;

    private int currentRank;

    private string currentRankName;

    private string acies;

    public event EventHandler<RankEventArgs> Promoted;

    public event EventHandler<RankEventArgs> RankChanged;

    public int CurrentRank =>
        currentRank;

    public string CurrentRankNameLocalizationKey =>
      currentRankName;

    public string Acies =>
      acies;

    public int CurrentRankScore =>
        ranksData.GetRankByLevel(currentRank).Score;

    public string CurrentSuperiorName =>
      ranksData.GetRankByLevel(currentRank).SuperiorName;

    public float PayMultiplier =>
      ranksData.GetRankByLevel(currentRank).PayMultiplier;

    public IRotationHandler RotationHandler =>
      ranksData.GetRankByLevel(currentRank).RotationHandler;

    public string CurrentRankLocalizedName(ILocalizer translator) =>
      translator.LocalizeKey(currentRankName);

    public string CurrentRankLocalizedDescription(ILocalizer translator) =>
      translator.LocalizeKey(ranksData.GetRankByLevel(currentRank).Description);

    public void Promote()
    {
      // At or above the highest level, promotion changes nothing and raises no event.
      if (currentRank >= ranksData.GetHighestRankLevel())
      {
        return;
      }

      Rank newRank = GetNextRank();

      RefreshRankData(newRank);

      Debug.Log("Now you are: " + currentRankName);

      Promoted?.Invoke(this, new RankEventArgs(newRank));
    }

    /// <summary>
    /// Jumps straight to the given level and raises only RankChanged, never Promoted.
    /// </summary>
    public void OverrideRank(int rank)
    {
      Rank newRank = ranksData.GetRankByLevel(rank);

      RefreshRankData(newRank);
    }

    public void OverrideAcies(string newAcies)
    {
      acies = newAcies;
    }

    public Rank GetNextRank() =>
      ranksData.GetRankByLevel(currentRank + 1);

    public void ResetRank()
    {
      Rank lowestRank = ranksData.GetLowestRank();

      RefreshRankData(lowestRank);

      // Every reset sets acies to this fixed string; OverrideAcies is the only other writer.
      acies = "Hastati";
    }

    private void Awake()
    {
      ResetRank();
    }

    /// <summary>
    /// The single place where level and name change, so RankChanged fires on reset, override and
    /// promotion alike.
    /// </summary>
    private void RefreshRankData(Rank newRank)
    {
      currentRank = newRank.Level;
      currentRankName = newRank.Name;

      RankChanged?.Invoke(this, new RankEventArgs(newRank));
    }

    private void OnValidate()
    {

    }
  }
}
