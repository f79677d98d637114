namespace TELRAVIK.Wia.CommonCode.Engine
{
    /// <summary>
    /// Keeps the namespace TELRAVIK.Wia.CommonCode.Engine, which callers import, in the assembly.
    /// </summary>
    internal static class EngineNamespace
    {
    }
}
