namespace ThreeSixty
{
    /// <summary>
    /// BumpyWheel shapes. ShapeHandler casts a UI int to this, so the order gives 0 to 3.
    /// </summary>
    public enum ShapeType
    {
        Circle,
        Pentgon,
        Hexagon,
        Heptagon
    }
}
