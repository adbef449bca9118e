// Stand-in for the engine's standard assets (UnityStandardAssets.Utility): camera scripts that follow
// the Player-tagged object each LateUpdate until StopCamera is called.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        public Vector3 offset = new Vector3(0f, 7.5f, 0f);
        bool stopped;

        void LateUpdate()
        {
            GameObject target = GameObject.FindGameObjectWithTag("Player");
            if (!stopped && target != null)
                transform.position = target.transform.position + offset;
        }

        public void StopCamera() { stopped = true; }
    }

    public class SmoothFollow : MonoBehaviour
    {
        public float distance = 10f;
        public float height = 5f;
        bool stopped;

        void LateUpdate()
        {
            GameObject target = GameObject.FindGameObjectWithTag("Player");
            // Snaps there at once and never turns, while the asset eases in and faces the target.
            if (!stopped && target != null)
                transform.position = target.transform.position - target.transform.forward * distance + Vector3.up * height;
        }

        public void StopCamera() { stopped = true; }
    }
}
