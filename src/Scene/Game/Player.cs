/*
 * Drives the player character in the zigzag run: while the game controller reports Play, it checks
 * for ground below, flips direction on each tap and moves at the controller's speed. Awake caches
 * the animator, collider geometry and controller, which Update and the ground check then reuse.
 * Leaving the ground switches to the fall animation and reports the fall to the controller.
 */
using UnityEngine;
using Belravio.Util;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game
{
    public class Player : MonoBehaviour
    {
         /// <summary>
         /// Number of taps between sound effects: taps one to four play nothing, the fifth plays
         /// the noise and the count starts again from zero.
         /// </summary>
         private const int playSoundCountTouch = 5;

        private Animator animator;
        private float colliderY;
        private float colliderRadius;
        private bool moveRight;
        private GameController gameController;
        private int countTouch;        

        /// <summary>
        /// MonoBehaviour::Awake()
        /// </summary>
        private void Awake()
        {
            animator = this.GetComponent<Animator>();
            CapsuleCollider capsuleCollider = this.GetComponent<CapsuleCollider>();
            
            colliderY = capsuleCollider.center.y;
            colliderRadius = capsuleCollider.radius;
            gameController = GameController.GetGameController();
            moveRight = false;

            countTouch = 0;
        }

        /// <summary>
        /// MonoBehaviour::Update()
        /// </summary>
        private void Update()
        {
            if (gameController.State != GameState.Play)
            {
                if (gameController.State == GameState.Clear)
                {
                    // On Clear the Rigidbody is removed so physics no longer moves the stopped
                    // player.
                    Destroy(this.GetComponent<Rigidbody>());
                }

                animator.SetBool("Run", false);
                return;
            }

            if (this.IsGround() == true)
            {
                animator.SetBool("Run", true);
            }
            else {
                animator.SetBool("Fall", true);
                // As a trigger, the collider no longer rests on floor pieces, so the player drops
                // through them.
                GetComponent<CapsuleCollider>().isTrigger = true;
                gameController.OnFall();

                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                Log.D("Turn!");
                moveRight = !moveRight;

                ++countTouch;

                if (countTouch >= playSoundCountTouch) {
                    Singleton<SoundManager>.Instance.PlaySE("se_game_noise", null);

                    countTouch = 0;
                }
            }

            transform.eulerAngles = new Vector3(0, moveRight ? 45 : -45, 0);

            // Heading is 45 degrees when moveRight is set and -45 otherwise; the step is along +x
            // when moveRight is set and along -x otherwise, scaled by frame time and the
            // controller's speed.
            transform.position += new Vector3(-1, 0, 0) * Time.deltaTime * gameController.Speed * (moveRight ? -1 : 1) ;
        }

        /// <summary>
        /// 地面に立っているかを確認する
        /// </summary>
        private bool IsGround()
        {
            RaycastHit hit;
            Vector3 spherePosition = transform.position;
            spherePosition += new Vector3(0.0f, 1.0f, 0.0f) * colliderY;

            if (Physics.SphereCast(spherePosition, colliderRadius, -Vector3.up, out hit) == true) {
                // Grounded only when the first surface hit below is tagged Floor; any other hit,
                // or no hit at all, counts as falling.
                return (hit.transform.CompareTag(TagName.Floor));
            }

            return false;
        }

    }
}
