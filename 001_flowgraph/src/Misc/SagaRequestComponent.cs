using UnityEngine;

public class SagaRequestComponent : MonoBehaviour
{
	public static SagaRequestComponent Current { get; set; }
}
