using UnityEngine;

namespace EVP
{
	/// <summary>
	/// The car's dashboard. activateScript enables it two seconds after the start, and the finishes
	/// remove its object by the DashBoard tag.
	/// </summary>
	public class DashBoard : MonoBehaviour
	{
	}
}
