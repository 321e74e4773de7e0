using System.Linq;
using System.Reflection;

namespace Tests
{
    /// <summary>Reaches a form's private fields and handlers, as the tests drive forms through them.</summary>
    static class Reflect
    {
        internal static object Get(object owner, string path)
        {
            foreach (var name in path.Split('.'))
                owner = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
            return owner;
        }

        internal static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }
    }
}
