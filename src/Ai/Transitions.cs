/*
 * Plain data for a transition from one state id to another, guarded by named conditions, plus a
 * list type.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Ai
{
    public class TransitionInfo
    {
		public List<KeyValuePair<string, Condition> > conditions;
        public string stateIdFrom;
        public string stateIdTo;
    }

    public class TransitionInfoList : List<TransitionInfo>
    {
    }
}
