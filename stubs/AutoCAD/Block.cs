// Part of the stand-in for the AutoCAD .NET API written for this project: block references and attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockReference : Entity
    {
        readonly AttributeCollection attributes;

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            attributes = new AttributeCollection(this);
        }

        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; set; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);
        public double Rotation { get; set; }
        public string Name { get { var r = BlockTableRecord.Object as SymbolTableRecord; return r == null ? "" : r.Name; } }
        public AttributeCollection AttributeCollection { get { return attributes; } }

        BlockTableRecord Definition { get { return BlockTableRecord.Object as BlockTableRecord; } }

        /// <summary>From block definition to world: scaled about the definition's origin, rotated, then moved to Position.</summary>
        public Matrix3d BlockTransform
        {
            get
            {
                var def = Definition;
                var o = def == null ? Point3d.Origin : def.Origin;
                var s = ScaleFactors;
                double c = Math.Cos(Rotation), n = Math.Sin(Rotation);
                var scale = new Matrix3d(new[] { s.X, 0, 0, -s.X * o.X, 0, s.Y, 0, -s.Y * o.Y, 0, 0, s.Z, -s.Z * o.Z, 0, 0, 0, 1.0 });
                var rotate = new Matrix3d(new[] { c, -n, 0, Position.X, n, c, 0, Position.Y, 0, 0, 1, Position.Z, 0, 0, 0, 1.0 });
                return rotate * scale;
            }
        }

        /// <summary>
        /// The scale change comes from how far m stretches the block's own X direction, and it is
        /// applied to all three axes. A non-uniform matrix is therefore accepted here, whereas
        /// AutoCAD throws eCannotScaleNonUniformly.
        /// </summary>
        public override void TransformBy(Matrix3d m)
        {
            var dir = new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0).TransformBy(m);
            var up = new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0).TransformBy(m);
            bool mirrored = dir.X * up.Y - dir.Y * up.X < 0;
            double k = dir.Length;
            Position = Position.TransformBy(m);
            Rotation = new Vector2d(dir.X, dir.Y).Angle;
            var s = ScaleFactors;
            ScaleFactors = new Scale3d(s.X * k, s.Y * k * (mirrored ? -1 : 1), s.Z * k);
            foreach (ObjectId id in attributes) ((Entity)id.Object).TransformBy(m);
        }

        /// <summary>The definition's entities (constant attribute definitions included) as placed by BlockTransform, plus the visible attributes.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var points = new List<Point3d>();
                var def = Definition;
                if (def != null)
                {
                    var m = BlockTransform;
                    foreach (ObjectId id in def)
                    {
                        var e = id.Object as Entity;
                        var ad = e as AttributeDefinition;
                        if (e == null || (ad != null && (!ad.Constant || ad.Invisible))) continue;
                        try { points.AddRange(e.GeometricExtents.Corners().Select(p => p.TransformBy(m))); }
                        catch (Runtime.Exception) { }
                    }
                }
                foreach (ObjectId id in attributes)
                {
                    var a = (AttributeReference)id.Object;
                    if (!a.Invisible) points.AddRange(a.GeometricExtents.Corners());
                }
                return points.Count == 0 ? new Extents3d(Position, Position) : Extents3d.Of(points);
            }
        }

        internal override double PickDistance(Point3d p) { return GeometricExtents.DistanceTo(p); }

        /// <summary>Its attributes are erased and unerased with it.</summary>
        public override void Erase(bool erasing)
        {
            base.Erase(erasing);
            foreach (var id in attributes.All) if (id.Object != null) id.Object.Erase(erasing);
        }

        /// <summary>No block is dynamic here: dynamic blocks are made in AutoCAD's block editor and come from drawing files, which the stand-in does not read.</summary>
        public bool IsDynamicBlock { get { return false; } }

        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection { get { return new DynamicBlockReferencePropertyCollection(); } }
    }

    public class AttributeCollection : IEnumerable
    {
        readonly BlockReference owner;
        readonly List<ObjectId> ids = new List<ObjectId>();

        internal AttributeCollection(BlockReference owner) { this.owner = owner; }

        internal List<ObjectId> All { get { return ids; } }
        List<ObjectId> Live { get { return ids.Where(id => !id.IsErased).ToList(); } }

        /// <summary>Makes the attribute resident, owned by the block reference (which must be in a database already).</summary>
        public ObjectId AppendAttribute(AttributeReference attributeToAdd)
        {
            if (owner.Database == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "eNoDatabase");
            var id = owner.Database.AddObject(attributeToAdd, owner.ObjectId, null);
            ids.Add(id);
            return id;
        }

        public IEnumerator GetEnumerator() { return Live.GetEnumerator(); }
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = "";
        public bool Constant { get; set; }
        public bool Invisible { get; set; }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
        public bool Invisible { get; set; }

        /// <summary>Takes the definition's tag, default text and text properties, placed as the definition is seen through blockTransform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
        {
            var d = attributeDefinition;
            Tag = d.Tag;
            TextString = d.TextString;
            Invisible = d.Invisible;
            Layer = d.Layer;
            Color = d.Color;
            TextStyleId = d.TextStyleId;
            Justify = d.Justify;
            Height = d.Height;
            WidthFactor = d.WidthFactor;
            Oblique = d.Oblique;
            Rotation = d.Rotation;
            Position = d.Position;
            AlignmentPoint = d.AlignmentPoint;
            TransformBy(blockTransform);
        }
    }

    public class DynamicBlockReferenceProperty
    {
        public string PropertyName { get; private set; }
        public bool ReadOnly { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>Empty: see BlockReference.IsDynamicBlock.</summary>
    public class DynamicBlockReferencePropertyCollection : IEnumerable
    {
        internal DynamicBlockReferencePropertyCollection() { }
        public IEnumerator GetEnumerator() { yield break; }
    }
}
