using Autodesk.AutoCAD.DatabaseServices;
using Braviro.Acad;

namespace LANTAVO.Main
{
    /// <summary>
    /// Supplies the header and title strings for one report kind by overriding MetricSettings;
    /// every override only forwards to TurkishLabels or Braviro.Const2, so changing a caption belongs
    /// there.
    /// </summary>
    public class TrajectoryReportHeaders:MetricSettings
    {
        /// <summary>
        /// Fixed report key, returned unchanged on every read.
        /// </summary>
        public string ReportName
        {
            get
            {
                return "metrajbetontuval";
            }
        }

        public override string[] NORHDR
        {
            get
            {
                return TurkishLabels.NormalHeaders;
            }
        }
        public override string[] CMPHDR
        {
            get
            {
                return TurkishLabels.ComponentHeaders;
                
            }
        }

        
        public override string[] SUMMRY
        {
            get
            {
                return TurkishLabels.SUMMRY;

            }
        }

        
        public override string[] EXTHDR
        {
            get
            {
                return TurkishLabels.EXTHDR;
            }

        }
        public override string[] GAPHDR
        
        {
            get
            {
                return TurkishLabels.GAPHDR;
            }
        }

        /// <summary>
        /// HDR2 and HDR3 come from Braviro.Const2, not TurkishLabels, so they are shared project and
        /// structure captions.
        /// </summary>
        public override string HDR2
        {
            get
            {
                return Braviro.Const2.PROJELIST;
            }
        }
        
        public override string HDR3
        {
            get
            {
                return Braviro.Const2.YAPIADLIST;
            }
        }
        public override string TITLE
        {
            get
            {
                return TurkishLabels.TITLE;
            }
        }

        
    }
}
