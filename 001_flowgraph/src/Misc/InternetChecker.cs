using System;
using UnityEngine;

public class InternetChecker : MonoBehaviour
{
	public static bool InternetAvaible { get; set; }
	public void registerStatusChangedListener(System.Action<bool> listener) { }
}
