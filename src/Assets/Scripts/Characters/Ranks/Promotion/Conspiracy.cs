/*
 * Decides whether a player with low enough virtue may be offered a conspiracy, shows a modal
 * confirm for it, and resolves it with up to two Intellect checks. On OK, passing the success
 * check runs the promotion dispenser. Failing it but passing the get-off check shows a failure
 * alert that resumes through the end callback. Failing both shows a tragic alert whose action
 * kills the player. Cancel calls the end callback directly.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  public class Conspiracy
  {
    private ConspiracySettings settings;

    public Conspiracy(ConspiracySettings settings)
    {
      this.settings = settings;
    }

    public bool PonderConspiracy(int virtue)
    {
      // The comparison is strict: with a requirement of -30, virtue -31 qualifies but -30 does
      // not.
      if (virtue < settings.VirtueNegativeReq)
      {
        return true;
      }

      return false;
    }

    public void OfferConspiracy(IPlayer player, IPromotionDispenser promotionDispenser, UnityAction endOfConspiracyCallback)
    {
      if (settings.ConfirmFactory.IsConfirmStopped(settings.OfferConfirmData))
      {
        return;
      }

      Vellezo.Dorvevan.Common.Confirms.ConfirmInitializer confirmInitializer =
        new Vellezo.Dorvevan.Common.Confirms.ConfirmInitializer(settings.OfferConfirmData)
        {
          OkAction = () => PerformConspiracy(player, promotionDispenser, endOfConspiracyCallback),
          CancelAction = endOfConspiracyCallback
        };

      settings.ConfirmFactory.MakeModalConfirm(confirmInitializer);
    }

    private void PerformConspiracy(IPlayer player, IPromotionDispenser promotionDispenser, UnityAction endOfConspiracyCallback)
    {
      ILocalizer translator = TranslationLocator.Translator;
      IRandom random = RandomLocator.RandomGenerator;

      // The get-off check is rolled only when the success check fails. Both test Intellect using
      // the player's stats and the shared random generator.
      if (settings.Checker.Check(player.Attributes.Intellect, settings.SuccessIntDifficulty, player.Stats, random))
      {
        AlertDispatcher.Dispatch(translator.LocalizeKey(settings.SuccessMessage));

        promotionDispenser.ExecutePromotion(player.Rank, player.PlayerOpinions, endOfConspiracyCallback);
      }
      else if (settings.Checker.Check(player.Attributes.Intellect, settings.GetOffIntDifficulty, player.Stats, random))
      {
        AlertDispatcher.Dispatch(translator.LocalizeKey(settings.FailureMessage), endOfConspiracyCallback, 0f);
      }
      else
      {
        // This branch hands the alert an action that kills the player instead of the end callback.
        AlertDispatcher.Dispatch(translator.LocalizeKey(settings.TragicFailureMessage),
          () =>
          {
            player.Stats.Kill();
          }, 1f);
      }
    }
  }
}
