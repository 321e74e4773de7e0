namespace Braviro.Acad
{
    public partial class XUnits
    {
        /// <summary>The length in metres (the column designer adds heights to elevations in metres).</summary>
        public double ToMeters
        {
            get { return AsCm / 100; }
        }
    }
}
