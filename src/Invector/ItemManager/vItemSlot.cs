/*
 * Declares void callback delegate types for item slot events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Invector.ItemManager
{  
    public delegate void ItemSlotEvent(vItemSlot item);
    /// <summary>
    /// Takes a whole slot list, not one slot.
    /// </summary>
    public delegate void OnCompleteSlotList(List<vItemSlot> slots);
    public delegate void OnSubmitSlot(vItemSlot slot);
    public delegate void OnSelectSlot(vItemSlot slot);
}
