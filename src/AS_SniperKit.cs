/*
 * Holds one shared AS_Environment reference, reachable anywhere through the static class.
 */
using UnityEngine;
using System;

public static class AS_SniperKit
{
	public static AS_Environment Environment;
}
