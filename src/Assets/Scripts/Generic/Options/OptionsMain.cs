using UnityEngine;

using Vellezo.Dorvevan.Customization.AdvancedPalette;
using Vellezo.Dorvevan.Customization.Npc;
using Vellezo.Dorvevan.Customization.Player;
using Vellezo.Dorvevan.Customization.Standards;
using Vellezo.Dorvevan.Options.Customization.AdvancedPalette;
using Vellezo.Dorvevan.Options.Palettes;

namespace Vellezo.Dorvevan.Options
{
    public class OptionsMain : MonoBehaviour
    {
    }
}
