using UnityEngine;
using Saga.Utils;

public class Trigger2D : MonoBehaviour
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
