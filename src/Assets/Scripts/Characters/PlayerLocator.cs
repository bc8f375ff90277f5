using System;

namespace Vellezo.Dorvevan.Characters
{
  /// <summary>
  /// Provides easy access to player from all classes
  /// </summary>
  public static class PlayerLocator
  {
    private static IPlayer currentPlayer;

    public static event EventHandler PlayerChanged;

    public static IPlayer GetPlayer()
    {
      return currentPlayer;
    }

    public static void ProvidePlayer(IPlayer player)
    {
      currentPlayer = player;

      // Handlers receive a null sender and null args, so they must read the new player through
      // GetPlayer.
      PlayerChanged?.Invoke(null, null);
    }
  }
}
