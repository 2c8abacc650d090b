/*
 * Declares a parameterless void delegate type in the FenriVo namespace.
 */
using UnityEngine;

namespace FenriVo{
	public delegate  void EmptyEventHandler();
}
