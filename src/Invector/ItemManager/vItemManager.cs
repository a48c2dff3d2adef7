using UnityEngine;
namespace Invector.ItemManager
{
    /// <summary>
    /// Values start at zero and count up in order, so inserting a member shifts every later number
    /// stored or compared as an int.
    /// </summary>
    public enum vItemType
    {
        /// <summary>
        /// Item used to help the player.
        /// </summary>
        Consumable = 0,
        /// <summary>
        /// Weapon used in melee/close combats.
        /// </summary>
        MeleeWeapon,
        /// <summary>
        ///  Weapon used in ranged combats.
        /// </summary>
        Shooter,
    }

    public interface vIEquipment
    {
        void OnEquip(vItem item);
        void OnUnequip(vItem item);
    }
}
