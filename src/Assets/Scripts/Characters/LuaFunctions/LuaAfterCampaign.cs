/*
 * Registers two Lua functions for Dialogue System conversations while this component is enabled,
 * and removes them when it is disabled. NextCampaign loads the continue scene set in the
 * Inspector. Retirement first records the player as retired under the key the dialogue passes in,
 * then loads the retirement scene.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.CustomFields;

namespace Vellezo.Dorvevan.Characters.LuaFunctions
{
  public class LuaAfterCampaign : MonoBehaviour
  {
    [SerializeField]
    [Tooltip("Scene launched on retirement")]
    SceneField retirementScene;
    [SerializeField]
    [Tooltip("Scene launched on continue")]
    SceneField nextCampaignScene;
    void OnEnable()
    {
      // The lambda is never run; it only lets SymbolExtensions pick out the method, so the empty
      // string has no effect.
      Lua.RegisterFunction("Retirement", this, SymbolExtensions.GetMethodInfo(() => Retirement("")));
      Lua.RegisterFunction("NextCampaign", this, SymbolExtensions.GetMethodInfo(() => NextCampaign()));
    }

    void OnDisable()
    {
      Lua.UnregisterFunction("Retirement");
      Lua.UnregisterFunction("NextCampaign");
    }

    void Retirement(string lastCampaignLocKey)
    {
      PlayerLocator.GetPlayer().RegisterRetired(lastCampaignLocKey);
      GameManagementLocator.SceneChanger.LoadScene(retirementScene.SceneName);
    }

    void NextCampaign()
    {
      GameManagementLocator.SceneChanger.LoadScene(nextCampaignScene.SceneName);
    }

    void OnValidate()
    {
    }
  }
}
