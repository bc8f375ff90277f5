/*
 * Empty MonoBehaviour; it adds no fields or behaviour to its GameObject.
 */
using UnityEngine;


namespace Vellezo.Dorvevan.Options
{
    public class OptionsMain : MonoBehaviour
    {
    }
}
