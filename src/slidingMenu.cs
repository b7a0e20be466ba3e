/*
 * Enlarges whichever of eight level icons matches the current scrollbar position and returns the
 * rest to normal size. Each frame, Update reads the scrollbar value and picks one of eight bands
 * between 0 and 1. It then scales the matching icon toward 1.2 while easing the other seven toward
 * 1. ScrollRightArrow and ScrollLeftArrow nudge the same scrollbar by a fixed step, so arrow
 * clicks and dragging drive the same highlight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class slidingMenu : MonoBehaviour {
    /// <summary>
    /// Every branch below touches indices 0 to 7, so the list must hold at least eight icons in
    /// scroll order. Any further entries are never resized.
    /// </summary>
    public List<Image> levelIcons;
    /// <summary>
    /// Its value is read each frame, and the band edges below are written for a range of 0 to 1.
    /// </summary>
    public Scrollbar myScrollBar;

    // Update is called once per frame
    void Update () {
        // Values below 0.075 highlight the first icon. With a factor of 0.1, each frame moves the
        // scale a tenth of the remaining gap, so a scale of 1 goes to 1.02, then 1.038,
        // approaching 1.2 without a fixed end frame. The step is per frame and not scaled by time,
        // so the easing runs faster at higher frame rates.
        if(myScrollBar.GetComponent<Scrollbar>().value < 0.075f) {
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if (myScrollBar.GetComponent<Scrollbar>().value >= 0.075f && myScrollBar.GetComponent<Scrollbar>().value < 0.2f) {
            // Values from 0.075 up to 0.2 highlight the second icon. Here the lerp factor is 1,
            // which returns the target outright, so this icon jumps to 1.2 in a single frame while
            // the others still ease down at 0.1. Every band after the first works the same way.
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            // The seven other icons shrink by a tenth of their remaining gap each frame, so an
            // icon at 1.2 goes to 1.18, then 1.162, back toward 1.
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if (myScrollBar.GetComponent<Scrollbar>().value >= 0.2f && myScrollBar.GetComponent<Scrollbar>().value < 0.33f) {
            // Values from 0.2 up to 0.33 highlight the third icon. Each band's upper bound is
            // exclusive, so a value of exactly 0.2 lands here and not in the band above.
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if (myScrollBar.GetComponent<Scrollbar>().value >= 0.33f && myScrollBar.GetComponent<Scrollbar>().value < 0.46f) {
            // Values from 0.33 up to 0.46 select the fourth icon.
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if(myScrollBar.GetComponent<Scrollbar>().value >= 0.46f && myScrollBar.GetComponent<Scrollbar>().value < 0.61f) {
            // Values from 0.46 up to 0.61 select the fifth icon. The bands are uneven, from 0.075
            // wide for the first to 0.15 wide for this one.
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if (myScrollBar.GetComponent<Scrollbar>().value >= 0.61f && myScrollBar.GetComponent<Scrollbar>().value < 0.75f) {
            // Values from 0.61 up to 0.75 select the sixth icon.
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if (myScrollBar.GetComponent<Scrollbar>().value >= 0.75f && myScrollBar.GetComponent<Scrollbar>().value < 0.88f) {
            // Values from 0.75 up to 0.88 select the seventh icon.
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }

        else if(myScrollBar.GetComponent<Scrollbar>().value >= 0.88f && myScrollBar.GetComponent<Scrollbar>().value <= 1f) {
            // This last band is closed at 1, so the top of the scrollbar still highlights the
            // eighth icon. A value above 1 would match no band and leave every scale unchanged
            // that frame, while a negative value falls into the first band.
            levelIcons[7].transform.localScale = Vector3.Lerp(levelIcons[7].transform.localScale, new Vector3(1.2f, 1.2f, 1.2f), 1f);
            levelIcons[0].transform.localScale = Vector3.Lerp(levelIcons[0].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[1].transform.localScale = Vector3.Lerp(levelIcons[1].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[2].transform.localScale = Vector3.Lerp(levelIcons[2].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[3].transform.localScale = Vector3.Lerp(levelIcons[3].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[4].transform.localScale = Vector3.Lerp(levelIcons[4].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[5].transform.localScale = Vector3.Lerp(levelIcons[5].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
            levelIcons[6].transform.localScale = Vector3.Lerp(levelIcons[6].transform.localScale, new Vector3(1f, 1f, 1f), 0.1f);
        }
    }

    public void ScrollRightArrow() {
        // Each click adds 0.05, so from 0 it takes two clicks to reach 0.1, which moves the
        // highlight from the first icon to the second.
        myScrollBar.GetComponent<Scrollbar>().value = myScrollBar.GetComponent<Scrollbar>().value + 0.05f;
    }


    public void ScrollLeftArrow() {
        // Subtracts the same 0.05 step, mirroring ScrollRightArrow. From 0.2, which highlights the
        // third icon, one click gives 0.15 and moves the highlight back to the second.
        myScrollBar.GetComponent<Scrollbar>().value = myScrollBar.GetComponent<Scrollbar>().value - 0.05f;
    }
}
