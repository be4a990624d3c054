/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using Facebook.Unity;

public class FaceBookAds_Manager : MonoBehaviour
{
}
