/*
 * Registers two Lua functions for dialogue scripts while the component is enabled and unregisters
 * them on disable. One puts an armor piece, looked up by Lua id in a serialized set, into the
 * player's storage. The other makes the player hold a shield fetched from an items database.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using Vellezo.Dorvevan.Characters.LuaFunctions.Data;
using Vellezo.Dorvevan.Equipment.Database;

namespace Vellezo.Dorvevan.Characters.LuaFunctions
{
  /// <summary>
  /// Lua functions giving items to the player from the dialogues.
  /// </summary>
  public class LuaInventory : LuaPlayerFunctions
  {
    [SerializeField]
    [Tooltip("Armor pieces that the dialogues give, by their Lua id")]
    LuaObtainedArmorsSet obtainedArmors;

    IItemsDatabase itemsDatabase;

    public void RegisterItemDatabase(IItemsDatabase itemsDatabase) => this.itemsDatabase = itemsDatabase;

    void OnEnable()
    {
      // The lambdas only serve to pick the method info; their empty-string arguments are never
      // used at call time.
      Lua.RegisterFunction("ObtainArmor", this, SymbolExtensions.GetMethodInfo(() => ObtainArmor("")));
      Lua.RegisterFunction("ObtainShield", this, SymbolExtensions.GetMethodInfo(() => ObtainShield("")));
    }

    void OnDisable()
    {
      Lua.UnregisterFunction("ObtainArmor");
      Lua.UnregisterFunction("ObtainShield");
    }

    void ObtainArmor(string luaId) => PlayerLocator.GetPlayer().Inventory.ToStorage(obtainedArmors.GetArmor(luaId));

    void ObtainShield(string shieldId)
    {
      // itemsDatabase must have been set through RegisterItemDatabase before a dialogue calls
      // this.
      var shield = itemsDatabase.GetShield(shieldId);
      // An unknown id returning null leaves the player's shield unchanged.
      if (shield != null)
        PlayerLocator.GetPlayer().Inventory.HoldShield(shield);
    }
  }
}
