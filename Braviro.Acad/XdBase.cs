// The maker's Braviro.Acad library is missing from the tree; this is its part that stores objects in
// a drawing: an XdBase object is binary-serialized into an Xrecord of the named-object dictionary or
// into an entity's extended data, and read back into an object of the same class.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Autodesk.AutoCAD.DatabaseServices;

namespace Braviro.Acad
{
    [Serializable]
    public class XdBase
    {
        /// <summary>Bytes per binary chunk of an xrecord or of extended data, as AutoCAD allows.</summary>
        const int ChunkSize = 127;

        /// <summary>Saves this object under NOD/dict/key.</summary>
        public void setDicData(Database db, string dict, string key) { Dictionaries.Put(db, key, ToChunks(DxfCode.BinaryChunk), dict); }

        /// <summary>Saves this object as element key of the list NOD/dict/list; false when the drawing refuses it.</summary>
        public bool setDicListElem(Database db, string dict, string list, string key)
        {
            try
            {
                Dictionaries.Put(db, key, ToChunks(DxfCode.BinaryChunk), dict, list);
                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                return false;
            }
        }

        /// <summary>Writes this object into the entity's extended data under the application name app.</summary>
        public bool XdSave2Entity(ObjectId id, string app)
        {
            try
            {
                XData.SetXData(id, app, ToChunks(DxfCode.ExtendedDataBinaryChunk).AsArray());
                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                return false;
            }
        }

        /// <summary>The object stored under NOD/dict/key, or null when there is none or it cannot be read.</summary>
        public static object getDicData(Database db, string dict, string key, string assmName) { return FromChunks(Dictionaries.Get(db, key, dict), assmName); }

        /// <summary>The element key of the list NOD/dict/list, or null.</summary>
        public static object getDicListElem(Database db, string dict, string list, string key, string assmName) { return FromChunks(Dictionaries.Get(db, key, dict, list), assmName); }

        /// <summary>The object stored in the entity's extended data under app, or null.</summary>
        public static object XdNewFromEntity(ObjectId id, string app, string assmName)
        {
            using (var tr = id.Database.TransactionManager.StartTransaction())
            {
                var rb = tr.GetObject(id, OpenMode.ForRead).GetXDataForApplication(app);
                tr.Commit();
                return FromChunks(rb, assmName);
            }
        }

        ResultBuffer ToChunks(DxfCode code)
        {
            byte[] bytes;
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, this);
                bytes = ms.ToArray();
            }
            var rb = new ResultBuffer();
            for (int i = 0; i < bytes.Length; i += ChunkSize)
                rb.Add(new TypedValue((int)code, bytes.Skip(i).Take(ChunkSize).ToArray()));
            return rb;
        }

        static object FromChunks(ResultBuffer rb, string assmName)
        {
            var bytes = rb == null ? new byte[0] : rb.AsArray().Where(v => v.Value is byte[]).SelectMany(v => (byte[])v.Value).ToArray();
            if (bytes.Length == 0) return null;
            try
            {
                using (var ms = new MemoryStream(bytes))
                    return new BinaryFormatter { Binder = new AssemblyBinder(assmName) }.Deserialize(ms);
            }
            catch (SerializationException)
            {
                return null;
            }
        }

        /// <summary>Binds the saved types to the named assembly, so data saved by another version of the module still loads.</summary>
        sealed class AssemblyBinder : SerializationBinder
        {
            readonly string assmName;
            public AssemblyBinder(string assmName) { this.assmName = assmName; }

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = null;
                if (!string.IsNullOrEmpty(assmName))
                {
                    var simple = new AssemblyName(assmName).Name;
                    var asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == simple);
                    if (asm != null) t = asm.GetType(typeName);
                }
                return t ?? Type.GetType(typeName + ", " + assemblyName);
            }
        }
    }
}
