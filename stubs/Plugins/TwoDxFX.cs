// Stand-in for the 2DxFX sprite effects: plain components holding the shader values the game sets.
using UnityEngine;

public class _2dxFX_Clipping : MonoBehaviour
{
	public float _ClipDown;
}

public class _2dxFX_ColorRGB : MonoBehaviour
{
	public float _ColorR, _ColorG, _ColorB;
}

public class _2dxFX_ColorChange : MonoBehaviour
{
}

public class _2dxFX_Blur : MonoBehaviour
{
}

public class _2dxFX_Lightning : MonoBehaviour
{
}
