/*
 * Declares three alignment values: Left, Center and Right.
 */
using UnityEngine;

namespace EasyEditor
{
    public enum ImageAlignement
    {
        Left,
        Center,
        Right,
    };
}
