// Stand-in for Camera Filter Pack (the camera effects asset): the effect components the game switches on and off; the effects belong to the renderer and are not rebuilt.
using UnityEngine;

public class CameraFilterPack_Distortion_Dream2 : MonoBehaviour
{
    public float Distortion;
    public float Speed;
}
public class CameraFilterPack_TV_Chromatical : MonoBehaviour { }
public class CameraFilterPack_AAA_SuperHexagon : MonoBehaviour { }
public class CameraFilterPack_FX_Glitch1 : MonoBehaviour { }
public class CameraFilterPack_TV_ARCADE_Fast : MonoBehaviour { }
public class CameraFilterPack_TV_LED : MonoBehaviour { }
public class CameraFilterPack_Vision_Tunnel : MonoBehaviour { }
public class CameraFilterPack_TV_CompressionFX : MonoBehaviour { }
public class CameraFilterPack_Distortion_BigFace : MonoBehaviour { }
public class CameraFilterPack_Distortion_FishEye : MonoBehaviour { }
public class CameraFilterPack_Atmosphere_Rain : MonoBehaviour { }
public class CameraFilterPack_Rain_RainFX : MonoBehaviour { }
