using UnityEngine;

/// <summary>
/// The trailer's cargo trigger. AllGruzHere holds while at least kolvoGruz pieces tagged Gruz are
/// inside it.
/// </summary>
public class pricepTrigger : MonoBehaviour
{
	public bool AllGruzHere;

	public int kolvoGruz = 1;

	private int kolch;

	private void OnTriggerEnter(Collider other)
	{
		this.Count(other, 1);
	}

	private void OnTriggerExit(Collider other)
	{
		this.Count(other, -1);
	}

	private void Count(Collider other, int step)
	{
		if (other.transform.tag.Equals("Gruz"))
		{
			this.kolch += step;
			this.AllGruzHere = this.kolch >= this.kolvoGruz;
		}
	}
}
