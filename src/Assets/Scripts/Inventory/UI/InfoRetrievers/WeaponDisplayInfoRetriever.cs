/*
 * Turns a weapon into display details for the details view. It builds a new WeaponDetailsWriter on
 * each request, so current weapon values are read each time.
 */
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Inventory.UI.InfoRetrievers
{
    /// <summary>
    /// Display info of a weapon, empty when it's not a real one
    /// </summary>
    public class WeaponDisplayInfoRetriever : IItemDisplayInfoRetriever
    {
        private IWeapon weapon;
        private WeaponDetailsLabelSet labels;

        public WeaponDisplayInfoRetriever(IWeapon weapon, WeaponDetailsLabelSet labels)
        {
            this.weapon = weapon;
            this.labels = labels;
        }

        public ItemInfoForDisplay RetrieveInfo()
        {
            // The weapon itself must not be null, because IsReal is read on it. A weapon that
            // isn't real gives empty details, so the view shows blank text.
            if (!weapon.IsReal)
            {
                return new ItemInfoForDisplay(string.Empty);
            }
            return new WeaponDetailsWriter(weapon, labels).WriteDetails();
        }
    }
}
