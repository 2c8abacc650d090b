/*
 * Enum with two values, ProjectInfo (0) and BuildParams (1).
 */
using UnityEngine;

namespace DraviRa{
	public enum TypeJson{
		ProjectInfo,
		BuildParams
	}
}
