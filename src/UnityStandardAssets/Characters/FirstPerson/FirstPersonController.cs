using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : PlayerCoordinates
    {
        public float walkSpeed = 5f;
        public bool collectedKey;

        // Update is called once per frame
        private void Update()
        {
            transform.localRotation *= Quaternion.Euler(0f, Input.GetAxis("Mouse X"), 0f);
            Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
            // Scaled time, so nothing walks while the game is paused.
            transform.position += transform.localRotation * move * (walkSpeed * Time.deltaTime);
            addPositions();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<KeysPrefab>() != null)
            {
                collectedKey = true;
                Destroy(other.gameObject);
            }
        }
    }
}
