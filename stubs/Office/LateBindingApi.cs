// Stand-in for LateBindingApi.Core (the late-binding core of older NetOffice releases).
namespace LateBindingApi.Core
{
    public static class Factory
    {
        /// <summary>True once Initialize has run (NetOffice loads its type information here).</summary>
        public static bool Initialized { get; private set; }
        public static void Initialize() { Initialized = true; }
    }
}
