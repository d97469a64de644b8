using UnityEngine;

namespace EasyEditor
{
    /// <summary>
    /// Compile-time constants: each use gets the value baked in, so changing one takes a recompile.
    /// </summary>
    public static class Settings
    {
        public const int indentation = 1;   // indentation level for all fields
        public const bool foldable = false;   // foldable enables the [-] states in the comments
        public const RenderPosition commentRenderPosition = RenderPosition.Below; // above or below the field
        /// <summary>
        /// Both positions share the RenderPosition enum declared below.
        /// </summary>
        public const RenderPosition messageRenderPosition = RenderPosition.Below;   // above or below the comment

        public const bool inlineUnfolded = false; // if foldable is enabled, comments and messages will open in the [-] state if this is true

        /// <summary>
        /// Defines if the comments or messages are above or below the field;
        /// </summary>
        public enum RenderPosition
        {
            Above,
            Below,
        };
    }
}
