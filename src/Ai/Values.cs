/*
 * Plain data pairing a string id with an untyped value, plus a list type.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Ai
{
    public class Value
    {
        public string id;
        public object value;
    }

    public class ValueList : List<Value>
    {
    }
}
