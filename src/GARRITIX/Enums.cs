/*
 * Declares a serializable enum of common shader texture property names plus Other, and a global
 * enum of nine screen touch positions.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace GARRITIX
{
    [Serializable]
    public enum CommonShaderProperties
    {
        _MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
        Other
    }
}

public enum TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight,
}
