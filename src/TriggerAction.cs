using UnityEngine;
using Saga.Utils;

public class TriggerAction : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
