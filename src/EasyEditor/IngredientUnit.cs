namespace EasyEditor
{
    /// <summary>
    /// Specifies what measurment is applicable to the ingredient of a recipe
    /// </summary>
    public enum IngredientUnit
    {
        /// <summary>
        /// Values follow declaration order, so reordering changes the stored numbers.
        /// </summary>
        Spoon,
        Cup,
        Bowl,
        Piece
    }
}
