using UnityEngine;

/// <summary>
/// Would take the screenshots that sharing sends; sharing is off (SharingManager.SharingEnabled)
/// and the maker's services are not rebuilt, so this plain stand-in does nothing.
/// </summary>
public class Photographer : MonoBehaviour
{
}
