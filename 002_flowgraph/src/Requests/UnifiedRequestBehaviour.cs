using System;
using UnityEngine;

namespace ALTEVEL
{
	public class UnifiedRequestBehaviour : MonoBehaviour
	{
		public static UnifiedRequestBehaviour Instance { get; set; }
		public void RunOnMainThread(System.Action action) { }
	}
}
