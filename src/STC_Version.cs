/*
 * Holds the build's version label as a compile-time constant.
 */
using UnityEngine;

public class STC_Version : MonoBehaviour {

    public const string version = "V1.0";

}
