/*
 * When a floor-tagged object enters this trigger, its children named Left and Right are switched
 * on; any other object entering is ignored.
 */
using UnityEngine;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game
{
    public class PassFloor : MonoBehaviour
    {
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.CompareTag(TagName.Floor))
            {
                other.gameObject.transform.FindChild("Left").gameObject.SetActive(true);
                other.gameObject.transform.FindChild("Right").gameObject.SetActive(true);
            }
        }
    }
}
