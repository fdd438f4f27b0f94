/*
 * Steps a set of paged level panels back by one page on each press; from the first page it hides
 * them all and loads the menu scene. The current page is the first of the seventeen page objects
 * that the if-else chain finds active in the hierarchy, so the order of the chain decides the
 * result when more than one page is active. Every press plays a click from soundBman before the
 * page check. ButtonForwardLevels walks the same kind of page fields in the other direction.
 */
using UnityEngine;

public class ButtonBackMenu : MonoBehaviour
{
    public GameObject Panel1;
    /// <summary>
    /// Container of the page objects; it is switched off only when going back from page 1 to the
    /// menu.
    /// </summary>
    public GameObject PanelLevels;
    /// <summary>
    /// Page objects in order, assigned in the Inspector. Each of pages 1 to 17 is read somewhere in
    /// OnPress, so an unassigned field can throw once the chain reaches it.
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
    /// Source of the click sound; it needs an AudioSource component because every press calls Play
    /// on it.
    /// </summary>
    public GameObject soundBman;

    private void OnEnable()
    {
    }

    /// <summary>
    /// Does nothing when d is false, so only the true call of a press changes pages.
    /// </summary>
    public void OnPress(bool d)
    {
        if (d)
        {
            // The sound plays before any branch is tested, so it is heard even when no page is
            // active and nothing changes.
            soundBman.GetComponent<AudioSource>().Play();
            // Pages 2 to 10 are tested first. Each of these branches hides every page from 1 to 10
            // except the target, then shows the page one lower. Example: with page 5 active, pages
            // 10, 9, 8, 7, 6, 3, 5, 2 and 1 are hidden and page 4 is shown, so any other page left
            // active in that range is cleared as well. These branches do not touch pages 11 to 17.
            if (PanelLevels2.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(true);
            }
            else if (PanelLevels3.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels2.SetActive(true);
            }
            else if (PanelLevels4.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels3.SetActive(true);
            }
            else if (PanelLevels5.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels4.SetActive(true);
            }
            else if (PanelLevels6.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels5.SetActive(true);
            }
            else if (PanelLevels7.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels6.SetActive(true);
            }
            else if (PanelLevels8.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels7.SetActive(true);
            }
            else if (PanelLevels9.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels8.SetActive(true);
            }
            else if (PanelLevels10.activeInHierarchy)
            {
                PanelLevels10.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels9.SetActive(true);
            }
            else if (PanelLevels11.activeInHierarchy)
            {
                // From page 11 upward, only the current page is hidden and the one below it shown;
                // pages 1 to 10 keep whatever state they had. Going back from 11 lands on page 10,
                // and the next press handles that page through the wider branch above.
                PanelLevels11.SetActive(false);
                PanelLevels10.SetActive(true);
            }
            else if (PanelLevels12.activeInHierarchy)
            {
                PanelLevels12.SetActive(false);
                PanelLevels11.SetActive(true);
            }
            else if (PanelLevels13.activeInHierarchy)
            {
                PanelLevels13.SetActive(false);
                PanelLevels12.SetActive(true);
            }
            else if (PanelLevels14.activeInHierarchy)
            {
                PanelLevels14.SetActive(false);
                PanelLevels13.SetActive(true);
            }
            else if (PanelLevels15.activeInHierarchy)
            {
                PanelLevels15.SetActive(false);
                PanelLevels14.SetActive(true);
            }
            else if (PanelLevels16.activeInHierarchy)
            {
                PanelLevels16.SetActive(false);
                PanelLevels15.SetActive(true);
            }
            else if (PanelLevels17.activeInHierarchy)
            {
                PanelLevels17.SetActive(false);
                PanelLevels16.SetActive(true);
            }
            else if (PanelLevels1.activeInHierarchy)
            {
                // Page 1 is tested last, so it counts as current only when none of pages 2 to 17
                // is active. Leaving it hides pages 1 to 10 and the container before the menu
                // scene loads; pages 11 to 17 are left as they are.
                PanelLevels10.SetActive(false);
                PanelLevels9.SetActive(false);
                PanelLevels8.SetActive(false);
                PanelLevels7.SetActive(false);
                PanelLevels6.SetActive(false);
                PanelLevels5.SetActive(false);
                PanelLevels3.SetActive(false);
                PanelLevels4.SetActive(false);
                PanelLevels2.SetActive(false);
                PanelLevels1.SetActive(false);
                PanelLevels.SetActive(false);
                // Application.LoadLevel takes the scene by name, so a scene called menu must be in
                // the build settings.
                Application.LoadLevel("menu");
            }
        }
    }
}
