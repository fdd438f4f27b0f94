using UnityEngine;

/// <summary>
/// The tug-of-war rope. While enabled it keeps its LineRenderer drawn between the two cars' tow
/// hitches, cube1 and cube2, which GameManag assigns.
/// </summary>
public class verevka : MonoBehaviour
{
	public Transform cube1;

	public Transform cube2;

	private void Update()
	{
		LineRenderer line = base.GetComponent<LineRenderer>();
		line.SetPosition(0, this.cube1.position);
		line.SetPosition(1, this.cube2.position);
	}
}
