/*
 * A state component that only holds a hidden reference to its owning tree.
 */
using UnityEngine;

namespace Ai
{
    public class BehaviourState : MonoBehaviour
    {
        [HideInInspector]
        public BehaviourTree tree;

        void Start ()
        {
        }
    }
}
