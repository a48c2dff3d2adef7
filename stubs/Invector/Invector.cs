// Stand-in for the Invector third-person template (an asset-store library), not its code: only the
// members the scripts call. No AI, animation or combat runs; health is what the host or scripts set.
using UnityEngine;
using Invector.CharacterController;

namespace Invector
{
    public class v_AIController : MonoBehaviour
    {
        public float currentHealth = 100f;
    }

    /// <summary>The health bar over an enemy, shown while enabled.</summary>
    public class v_SpriteHealth : MonoBehaviour { }
}

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public float currentHealth = 100f;
    }
}

namespace Invector.ItemManager
{
    public class vItem { }
    public class vItemSlot { }
}

public class vHitBox : MonoBehaviour
{
    public int damagePercentage = 100;
}

public class vHUDController : MonoBehaviour
{
    /// <summary>The health the HUD shows.</summary>
    public float health;
    public void UpdateHUD(vThirdPersonController cc) => health = cc.currentHealth;
}
