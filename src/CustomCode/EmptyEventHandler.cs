using UnityEngine;

namespace CustomCode{
	/// <summary>
	/// A separate type from FenriVo.EmptyEventHandler. The two do not convert into each other
	/// despite the same shape.
	/// </summary>
	public delegate  void EmptyEventHandler();
}
