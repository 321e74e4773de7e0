/*
 * Drags a Balon entity during an AutoCAD jig so its center follows the cursor. The constructor
 * stores the label midpoint's offset from the center. When useOffset is set, Sampler subtracts
 * that offset so the cursor places the label rather than the center. Update then writes the
 * sampled point into Center.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    public partial class BalonJig : EntityJig
    {
        Point3d mousePoint;
        public bool useOffset = false;
        public Braviro.Rebar.Balon _bal;
        Vector3d offset;

        public BalonJig(Braviro.Rebar.Balon bal)
            : base(bal)
        {
            this._bal = bal;
            var start = bal.Center;
            mousePoint = start;

            // Computed once, so the offset stays fixed for the whole drag.
            offset = bal.LblMidPt - bal.Center;
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            var jppr = new JigPromptPointOptions("Metraj Balonu gidilen noktayı belirleyiniz." + Environment.NewLine);
            jppr.UserInputControls = UserInputControls.NullResponseAccepted
                | UserInputControls.Accept3dCoordinates
                | UserInputControls.AcceptOtherInputString;

            jppr.Keywords.Add("geri", "geri");
            jppr.Keywords.Add("Ileri", "Ileri");

            var ppr = prompts.AcquirePoint(jppr);
            // Returning NoChange for a repeated point lets AutoCAD skip Update and the redraw.
            if (mousePoint == ppr.Value)
            {
                return SamplerStatus.NoChange;
            }
            else
            {
                if (!useOffset)
                {
                    mousePoint = ppr.Value;
                }
                else
                {
                    // Example: offset (5,2) and cursor (10,10) give center (5,8), which puts the
                    // label midpoint on the cursor.
                    mousePoint = ppr.Value - offset;
                }
                return SamplerStatus.OK;
            }

        }

        protected override bool Update()
        {
            _bal.Center = this.mousePoint;
            return true;
        }
    }
}
