// Stand-in for the UnityScript runtime helpers that the compiled scripts call: not the real runtime.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string a, string b) => a + b;
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array a) => a.Length;
    }
}
