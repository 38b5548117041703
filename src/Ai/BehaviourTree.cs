using UnityEngine;
using System;
using System.Collections.Generic;

namespace Ai
{
    /// <summary>
    /// Runs one child BehaviourState at a time by enabling it, while all the others stay disabled.
    /// </summary>
    public class BehaviourTree : MonoBehaviour
    {
        [HideInInspector]
        private List<BehaviourState> states;

        public ValueList values;

        public BehaviourState defaultState;
        BehaviourState actualState;
    
        void Awake ()
        {
            // remember states
            states = new List<BehaviourState>(GetComponentsInChildren<BehaviourState>());

            // disable them for now
            foreach(BehaviourState state in states)
            {
                state.enabled =false;
            }
        }

        void OnEnable() 
        {
            // defaultState must be one of the children found in Awake; otherwise nothing starts.
            if(defaultState != null && states.Contains(defaultState))
            {
                changeState(defaultState);
            }
        }

        void OnDisable() 
        {
            // Stops the running state. Enabling the tree again restarts from defaultState.
            changeState(null);
        }

        /// <summary>
        /// The old state is disabled before the new one is enabled. Null stops everything, and
        /// passing the current state disables and re-enables it.
        /// </summary>
        public void changeState(BehaviourState aState)
        {
            // is there an actual state?
            if(actualState != null)
            {
                // yes, let's disable it first
                actualState.enabled = false;
            }

            // check new state
            actualState = aState;
            
            if(actualState != null)
            {
                // new state is not null, so enable it
                actualState.enabled = true;
            }
        }
    }
}
