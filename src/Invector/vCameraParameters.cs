/*
 * Declares a struct of four corner positions and a flags enum whose values combine bitwise.
 */
using UnityEngine;
namespace Invector
{
    public struct ClipPlanePoints
    {
        public Vector3 UpperLeft;
        public Vector3 UpperRight;
        public Vector3 LowerLeft;
        public Vector3 LowerRight;
    }

    /// <summary>
    /// Each member is a separate bit, so Top | Bottom gives 5; None stays zero.
    /// </summary>
    [System.FlagsAttribute]
    public enum HitBarPoints
    {
        None = 0,
        Top = 1 << 0,
        Center = 1 << 1,
        Bottom = 1 << 2
    }
}
