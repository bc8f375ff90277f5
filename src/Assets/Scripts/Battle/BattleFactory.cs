/*
 * Builds a battle by instantiating the battle prefab and a Lua helper prefab under the same
 * parent, then hands both, with the init data, to the battle's gateway for configuration.
 */
using Vellezo.Dorvevan.Characters.LuaFunctions;
using UnityEngine;

namespace Vellezo.Dorvevan.Battle
{
    public class BattleFactory
    {
        public BattleFactory(BattleInitGateway battlePrefab, LuaBattleHelper luaBattlePhasePrefab, Transform parent)
        {
            this.battlePrefab = battlePrefab;
            this.luaBattlePhasePrefab = luaBattlePhasePrefab;
            this.parent = parent;
        }

        private BattleInitGateway battlePrefab;
        private LuaBattleHelper luaBattlePhasePrefab;
        private Transform parent;
        
        public void MakeBattle(IBattleInitData initData)
        {
            BattleInitGateway battle = GameObject.Instantiate(battlePrefab, parent);            
            LuaBattleHelper luaBattlePhase = MakeLuaBattlePhase();
            
            // The helper is created before configuration because the gateway passes the board
            // choice to it during InitConfigurableData.
            battle.InitConfigurableData(initData, luaBattlePhase);
        }

        private LuaBattleHelper MakeLuaBattlePhase() => GameObject.Instantiate(luaBattlePhasePrefab, parent);
    }
}
