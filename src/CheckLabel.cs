/*
 * On enable, shows "LAPS: 0/" plus the GameManager's lap count, or hides this label if lap labels
 * are off.
 */
using UnityEngine;

public class CheckLabel : MonoBehaviour
{
	private GameManag GM;

	private void OnEnable()
	{
		this.GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManag>();
		if (this.GM.showLabelLaps)
		{
			base.GetComponent<UILabel>().text = "LAPS: 0/" + this.GM.numberLaps.ToString();
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}
}
