// Stand-in for Edy's Vehicle Physics (an asset-store library), not its code: only the members the
// scripts call. There is no vehicle simulation; the camera follows its target.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public float distance = 6f;
        public float height = 2f;

        void Update()
        {
            if (!target) return;
            transform.position = target.position - target.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }
    }

    public class VehicleAudio : MonoBehaviour { }

    public class VehicleStandardInput : MonoBehaviour { }

    /// <summary>Set to hold the vehicle's body still (nothing moves it here).</summary>
    public class RigidbodyPause : MonoBehaviour
    {
        public bool pause;
    }
}
