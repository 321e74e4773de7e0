namespace LANTAVO.Main
{
    using System;
    using System.Security;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Braviro.Rebar;

    public partial class EtikTip : System.Windows.Forms.Form
    {
        /// <summary>A distance picked or typed in the drawing; 0 when the prompt is cancelled.</summary>
        [SecuritySafeCritical]
        internal static double PickLength<T0>(T0 editor, string prompt, int key1, int key2) where T0 : Editor
        {
            PromptDoubleResult result = editor.GetDistance(prompt);
            return result.Status == PromptStatus.OK ? result.Value : 0.0;
        }

        /// <summary>
        /// Picks one entity of exactly the given class; id is set only when the pick succeeds.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool TryPickObject<T0, T1>(T0 prompt, T1 type, ref ObjectId id, int key1, int key2) where T0 : class where T1 : Type
        {
            PromptEntityOptions options = new PromptEntityOptions((string)(object)prompt);
            options.AddAllowedClass(type, true);
            PromptEntityResult result = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetEntity(options);
            if (result.Status != PromptStatus.OK)
                return false;
            id = result.ObjectId;
            return true;
        }

        /// <summary>Puts every project setting back to its default (fProject's reset button).</summary>
        [SecuritySafeCritical]
        internal static void ApplyDefaults<T0>(T0 project, int key1, char key2) where T0 : CProject
        {
            project.setDefaults();
        }

        [SecuritySafeCritical]
        internal static ObjectId GetTableStyleId<T0>(T0 database, char key1, char key2) where T0 : Database
        {
            return database.Tablestyle;
        }

        /// <summary>
        /// (key1 ^ key2) - 64 selects the text: 0 B3T, 3 Sistem; any other pair returns null.
        /// </summary>
        [SecuritySafeCritical]
        internal static string ReadDonatiProperty<T0>(T0 donati, char key1, int key2) where T0 : Donati
        {
            switch ((key1 ^ key2) - 64)
            {
                case 0:
                    return donati.B3T;
                case 3:
                    return donati.Sistem;
                default:
                    return null;
            }
        }
    }
}
