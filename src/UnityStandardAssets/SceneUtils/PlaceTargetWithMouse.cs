using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f; // the distance from the surface to place the target prefab.

        // Update is called once per frame
        private void Update()
        {    
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (!Physics.Raycast (ray, out hit))
            {
                return;
            }

            // Moves the target surfaceOffset units off the hit surface along its normal.
            transform.position = hit.point + hit.normal*surfaceOffset;

            if (setTargetOn != null)
            {
                // Any component on setTargetOn with a SetTarget method receives this transform.
                // SendMessage logs an error when no receiver exists.
                setTargetOn.SendMessage("SetTarget", transform);
            }

        }
    }
}
