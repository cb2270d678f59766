/*
 * Moves a test character with the Horizontal and Vertical input axes, turning it to face along the
 * input and driving its Run and Fall animator flags. The same downward sphere-cast ground check
 * used by Player decides when Fall is set.
 */
using UnityEngine;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game
{
    public class TestPlayer : MonoBehaviour
    {
        private float colliderY;
        private float colliderRadius;
        private Animator animator;

        /// <summary>
        /// MonoBehaviour::Awake()
        /// </summary>
        private void Awake()
        {
            CapsuleCollider capsuleCollider = GetComponent<CapsuleCollider>();
            colliderY = capsuleCollider.center.y;
            colliderRadius = capsuleCollider.radius;
            animator = this.GetComponent<Animator>();
        }

        /// <summary>
        /// MonoBehaviour::Update()
        /// </summary>
        private void Update()
        {
            Vector3 moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

            // With zero input, rotation is skipped, since LookRotation needs a non-zero direction.
            if (moveDirection.magnitude > 0)
            {
                transform.rotation = Quaternion.LookRotation(moveDirection);
                // Speed equals the input magnitude in units per second; for example, a full
                // diagonal input of (1,0,1) moves about 1.41 units per second.
                transform.position += moveDirection * Time.deltaTime;

                animator.SetBool("Run", true);
            }
            else {
                animator.SetBool("Run", false);
            }

            // Being off the ground overrides the Run value set above; Fall is only ever set to
            // true here and is never cleared.
            if(IsGround() == false)
            {
                animator.SetBool("Run", false);
                animator.SetBool("Fall", true);
            }
        }

        /// <summary>
        /// 地面に立っているかを確認する
        /// </summary>
        private bool IsGround()
        {
            RaycastHit hit;
            Vector3 spherePosition = transform.position;
            // The cast starts at the collider's centre height and sweeps a sphere of the
            // collider's radius straight down.
            spherePosition += new Vector3(0.0f, 1.0f, 0.0f) * colliderY;

            if (Physics.SphereCast(spherePosition, colliderRadius, -Vector3.up, out hit))
            {
                return (hit.transform.CompareTag(TagName.Floor));
            }

            return false;
        }
    }
}
