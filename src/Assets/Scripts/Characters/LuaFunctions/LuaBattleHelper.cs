/*
 * Lets dialogue Lua end a battle by flagging the board given to InitBoard as over.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using Vellezo.Dorvevan.Battle;

namespace Vellezo.Dorvevan.Characters.LuaFunctions
{
  public class LuaBattleHelper : MonoBehaviour
  {
    BattleBoardChoice board = null;

    public void InitBoard(BattleBoardChoice board) { this.board = board;}

    void OnEnable() => Lua.RegisterFunction("BattleEnd", this, SymbolExtensions.GetMethodInfo(() => BattleEnd()));
    void OnDisable() => Lua.UnregisterFunction("BattleEnd");

    /// <summary>
    /// InitBoard must run before dialogue calls BattleEnd, because board starts null.
    /// </summary>
    void BattleEnd() => board.BattleIsOver = true;
  }
}
