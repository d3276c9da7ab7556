namespace telroNor
{
    /// <summary>
    /// Le clavier tactile sous le nom que lui donnent les écrans telroNor
    /// </summary>
    public class ControleClavierAlpha : ControleClavierAlphaSpace.ControleClavierAlpha
    {
    }
}
