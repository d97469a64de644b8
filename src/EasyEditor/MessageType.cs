/*
 * Declares three message kinds: Info, Warning and Error.
 */
using UnityEngine;
using EasyEditor;

namespace EasyEditor
{
    public enum MessageType
    {
        Info,
        Warning,
        Error,
    };
}
