using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

namespace Tests
{
    /// <summary>Reaches a form's private fields and handlers, and drives a form with input lines as the host does.</summary>
    static class Reflect
    {
        internal static object Get(object owner, string path)
        {
            foreach (var name in path.Split('.'))
                owner = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
            return owner;
        }

        /// <summary>The lines as the host reads them while the form is open: a "!" line acts on the form, the lines after it answer what it starts.</summary>
        internal static void Input(Form form, string lines)
        {
            Editor.Input = new StringReader(lines);
            string line;
            while ((line = Editor.Input.ReadLine()) != null) DialogInput.Execute(form, line);
        }

        internal static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }
    }
}
