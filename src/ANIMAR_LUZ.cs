/*
 * Holds an animation curve and two float settings set in the inspector.
 */
using UnityEngine;

public class ANIMAR_LUZ : MonoBehaviour
{
    public AnimationCurve curvacolor;

    public float intcolor, pose;

}
