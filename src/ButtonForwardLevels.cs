/*
 * Steps paged level panels forward by one page per press, playing a click from soundBman first.
 * The current page is the lowest-numbered page that the if-else chain finds active, because the
 * chain tests pages 1 to 16 in ascending order. Page 17 has no branch, so a press there only plays
 * the sound and the page stays. Unlike the back button, this one never loads a scene or touches a
 * container object.
 */
using UnityEngine;

public class ButtonForwardLevels : MonoBehaviour
{
	/// <summary>
	/// Pages 1 to 17, set in the Inspector. The chain reads PanelLevels1 on every press and reads
	/// later fields only when the earlier ones are inactive, so an unassigned later field matters
	/// only when the chain reaches it.
	/// </summary>
	public GameObject PanelLevels1;

	public GameObject PanelLevels2;

	public GameObject PanelLevels3;

	public GameObject PanelLevels4;

	public GameObject PanelLevels5;

	public GameObject PanelLevels6;

	public GameObject PanelLevels7;

	public GameObject PanelLevels8;

	public GameObject PanelLevels9;

	public GameObject PanelLevels10;

	public GameObject PanelLevels11;

	public GameObject PanelLevels12;

	public GameObject PanelLevels13;

	public GameObject PanelLevels14;

	public GameObject PanelLevels15;

	public GameObject PanelLevels16;

	public GameObject PanelLevels17;

	/// <summary>
	/// Holds the AudioSource that plays the click; Play is called on each press.
	/// </summary>
	public GameObject soundBman;

	/// <summary>
	/// Only the true call acts; with d false nothing happens, so one press and release advances one
	/// page.
	/// </summary>
	private void OnPress(bool d)
	{
		if (d)
		{
			this.soundBman.GetComponent<AudioSource>().Play();
			// Pages 1 to 8 share one shape: hide every page from 1 to 10 except the target, then
			// show the next page. Example: from page 3, pages 10, 9, 8, 7, 6, 1, 3, 2 and 5 are
			// hidden and page 4 is shown, which also clears any other page left active in that
			// range.
			if (this.PanelLevels1.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels2.SetActive(true);
			}
			else if (this.PanelLevels2.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels3.SetActive(true);
			}
			else if (this.PanelLevels3.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels4.SetActive(true);
			}
			else if (this.PanelLevels4.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels5.SetActive(true);
			}
			else if (this.PanelLevels5.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels6.SetActive(true);
			}
			else if (this.PanelLevels6.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels7.SetActive(true);
			}
			else if (this.PanelLevels7.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels9.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels8.SetActive(true);
			}
			else if (this.PanelLevels8.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels8.SetActive(false);
				this.PanelLevels7.SetActive(false);
				this.PanelLevels6.SetActive(false);
				this.PanelLevels5.SetActive(false);
				this.PanelLevels1.SetActive(false);
				this.PanelLevels3.SetActive(false);
				this.PanelLevels2.SetActive(false);
				this.PanelLevels4.SetActive(false);
				this.PanelLevels9.SetActive(true);
			}
			else if (this.PanelLevels9.activeInHierarchy)
			{
				// From page 9 onward, only the current page is hidden and the next one shown.
				// Reaching this branch already means pages 1 to 8 are inactive, because the chain
				// tests them first.
				this.PanelLevels9.SetActive(false);
				this.PanelLevels10.SetActive(true);
			}
			else if (this.PanelLevels10.activeInHierarchy)
			{
				this.PanelLevels10.SetActive(false);
				this.PanelLevels11.SetActive(true);
			}
			else if (this.PanelLevels11.activeInHierarchy)
			{
				this.PanelLevels11.SetActive(false);
				this.PanelLevels12.SetActive(true);
			}
			else if (this.PanelLevels12.activeInHierarchy)
			{
				this.PanelLevels12.SetActive(false);
				this.PanelLevels13.SetActive(true);
			}
			else if (this.PanelLevels13.activeInHierarchy)
			{
				this.PanelLevels13.SetActive(false);
				this.PanelLevels14.SetActive(true);
			}
			else if (this.PanelLevels14.activeInHierarchy)
			{
				this.PanelLevels14.SetActive(false);
				this.PanelLevels15.SetActive(true);
			}
			else if (this.PanelLevels15.activeInHierarchy)
			{
				this.PanelLevels15.SetActive(false);
				this.PanelLevels16.SetActive(true);
			}
			else if (this.PanelLevels16.activeInHierarchy)
			{
				// Page 16 advances to page 17, the last page; a press while page 17 is active
				// matches no branch.
				this.PanelLevels16.SetActive(false);
				this.PanelLevels17.SetActive(true);
			}
		}
	}
}
