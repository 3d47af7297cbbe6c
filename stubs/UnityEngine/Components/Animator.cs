// Part of the Unity engine stand-in: Animator (parameter values only; nothing is animated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool v;
			return bools.TryGetValue(name, out v) && v;
		}

		public void SetInteger(string name, int value) { ints[name] = value; }
	}
}
