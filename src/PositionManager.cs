/*
 * Keeps a static reference to the last instance that ran Awake, and lays out the pieces under one
 * parent to match the markers of a chosen arena. Each of the three public methods picks one
 * arena's four colour groups and copies the local position and rotation of each group's first four
 * children onto the first sixteen children of Arena1_Goti. Children 0-3 take red, 4-7 blue, 8-11
 * yellow and 12-15 green. Arena1_Goti therefore needs at least sixteen children and each colour
 * object at least four, or GetChild throws. Callers go through instance, so Awake must have run
 * first.
 */
using UnityEngine;

public class PositionManager : MonoBehaviour
{
    /// <summary>
    /// Single depedency across code <3
    /// </summary>
    public static PositionManager instance;


    /// <summary>
    /// The parent whose first sixteen children are rewritten by every Set_position method; any
    /// further children are left untouched.
    /// </summary>
    [Header("Characters")]
    public GameObject Arena1_Goti;

    //graveyard-reference
    [Space(15)]
    [Header("Arena - Graveyard")]
    [Space(10)]
    public GameObject Red1;
    public GameObject Blue1;
    public GameObject Yellow1;
    public GameObject Green1;

    [Space(15)]
    [Header("Arena - Road")]
    [Space(10)]
    public GameObject Red2;
    public GameObject Blue2;
    public GameObject Yellow2;
    public GameObject Green2;

    [Space(15)]
    [Header("Arena - Forest")]
    [Space(10)]
    public GameObject Red3;
    public GameObject Blue3;
    public GameObject Yellow3;
    public GameObject Green3;

    /// <summary>
    /// A later instance overwrites the static reference, and nothing here clears it when this
    /// object is destroyed.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Local values are copied, so each piece lands at the same offset from Arena1_Goti that its
    /// marker has from its own colour object.
    /// </summary>
    public void Set_position_for_graveyard()
    {
        for (int i = 0; i < 4; i++)
        {

            // For example, at i = 2, red child 2, blue child 6, yellow child 10 and green child 14
            // each take marker 2 of their colour.
            Arena1_Goti.transform.GetChild(i).transform.localPosition = Red1.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i+4).transform.localPosition = Blue1.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i+8).transform.localPosition = Yellow1.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i+12).transform.localPosition = Green1.transform.GetChild(i).transform.localPosition;

            // Rotation is copied as well as position, so pieces face the way their markers do.
            Arena1_Goti.transform.GetChild(i).transform.localRotation = Red1.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i+4).transform.localRotation = Blue1.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i+8).transform.localRotation = Yellow1.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i+12).transform.localRotation = Green1.transform.GetChild(i).transform.localRotation;
        }
    }

    /// <summary>
    /// Uses the same child mapping as the graveyard layout, but reads from the road markers Red2 to
    /// Green2.
    /// </summary>
    public void Set_position_for_road()
    {
        for (int i = 0; i < 4; i++)
        {

            Arena1_Goti.transform.GetChild(i).transform.localPosition = Red2.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i + 4).transform.localPosition = Blue2.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i + 8).transform.localPosition = Yellow2.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i + 12).transform.localPosition = Green2.transform.GetChild(i).transform.localPosition;

            Arena1_Goti.transform.GetChild(i).transform.localRotation = Red2.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i + 4).transform.localRotation = Blue2.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i + 8).transform.localRotation = Yellow2.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i + 12).transform.localRotation = Green2.transform.GetChild(i).transform.localRotation;
        }
    }

    /// <summary>
    /// Uses the same child mapping again, reading from the forest markers Red3 to Green3.
    /// </summary>
    public void Set_position_for_forest()
    {
        for (int i = 0; i < 4; i++)
        {

            Arena1_Goti.transform.GetChild(i).transform.localPosition = Red3.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i + 4).transform.localPosition = Blue3.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i + 8).transform.localPosition = Yellow3.transform.GetChild(i).transform.localPosition;
            Arena1_Goti.transform.GetChild(i + 12).transform.localPosition = Green3.transform.GetChild(i).transform.localPosition;

            Arena1_Goti.transform.GetChild(i).transform.localRotation = Red3.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i + 4).transform.localRotation = Blue3.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i + 8).transform.localRotation = Yellow3.transform.GetChild(i).transform.localRotation;
            Arena1_Goti.transform.GetChild(i + 12).transform.localRotation = Green3.transform.GetChild(i).transform.localRotation;
        }
    }



}
