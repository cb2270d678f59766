/*
 * Acts as a trigger volume that removes whatever falls into it: a player entering is destroyed and
 * the game controller's failure handler runs, and a floor piece is destroyed and reported as
 * removed.
 */
using UnityEngine;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game
{
    public class Hole : MonoBehaviour {

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.CompareTag(TagName.Player))
            {
                Destroy(other.gameObject);
                GameController.GetGameController().OnFailure();
            }
            else if (other.gameObject.CompareTag(TagName.Floor))
            {
                Destroy(other.gameObject);

                GameController.GetGameController().OnRemoveFloor();
            }
        }

    }
}
