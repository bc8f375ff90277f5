using UnityEngine;

namespace Vellezo.Dorvevan.Characters.LuaFunctions
{
  /// <summary>
  /// Base of the components that register Lua functions acting on the player for the dialogues
  /// </summary>
  public abstract class LuaPlayerFunctions : MonoBehaviour
  {
    /// <summary>
    /// Virtual so subclasses can add validation; the overrides call base.
    /// </summary>
    protected virtual void OnValidate()
    {
    }
  }
}
