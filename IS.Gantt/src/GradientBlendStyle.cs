namespace IS.Gantt
{
    /// <summary>
    /// The blend a gradient fill uses.
    /// </summary>
    public enum GradientBlendStyle
    {
        None,
        Linear,
        Center,
        BlendBarFlat,
        BlendBarEx,
        Blend25,
        Blend38,
        Blend62,
        Blend75,
        CustomBlend,
        CustomColorBlend
    }
}
