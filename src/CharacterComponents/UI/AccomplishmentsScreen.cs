/*
 * Empty component that types the accomplishments screen prefab instantiated by
 * ButtonToAccomplishments.
 */
namespace Vellezo.Dorvevan.Characters.UI
{
    using UnityEngine;

    public class AccomplishmentsScreen : MonoBehaviour
    {
    }
}
