/*
 * Plain data pairing an Operation with an untyped constant operand.
 */
using UnityEngine;

namespace Ai
{
    public class Condition
    {
        public Operation operation;
        public object constant;
    }
}
