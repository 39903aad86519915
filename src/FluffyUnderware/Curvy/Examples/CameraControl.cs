/*
 * Keeps the camera out beyond the character, seen from the world Y axis, and turns it to look back
 * at the axis at the character's height, easing toward that spot every frame.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Examples
{
    public class CameraControl : MonoBehaviour
    {
        public Transform Character;
        private Transform mTransform;
        public float Distance = 10f;
        public float Height = 2f;
        // Use this for initialization
        void Start()
        {
            mTransform = transform;
        }

        // Update is called once per frame
        void Update()
        {
            Vector3 look = new Vector3(0f, Character.position.y, 0f);
            Vector3 target = Character.position;
            Ray r = new Ray(look, target - look);
            // With the character at (10,0,0), Distance 10 and Height 2, the ray runs along +X and
            // the target is (20,2,0).
            Vector3 camTarget = r.GetPoint((target - look).magnitude + Distance) + new Vector3(0, Height, 0);
            // The fixed per-frame factors make the vertical follow slower than the horizontal, and
            // make the follow speed depend on frame rate.
            mTransform.position = new Vector3(Mathf.Lerp(mTransform.position.x, camTarget.x, 0.08f), Mathf.Lerp(mTransform.position.y, camTarget.y, 0.01f), Mathf.Lerp(mTransform.position.z, camTarget.z, 0.08f));
            mTransform.LookAt(look);
        }
    }
}
