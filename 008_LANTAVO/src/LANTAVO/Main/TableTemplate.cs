/*
 * Abstract table description: derived classes must supply the compare, normal, extended, gap and
 * summary header arrays plus two header strings and a title.
 */
namespace LANTAVO.Main
{
	public abstract partial class TableTemplate
	{
		private readonly string _name;

		protected TableTemplate()
		{
		}

		// Properties

        public abstract string[] CompareHeaders { get; }
        public abstract string[] EXTHDR { get; }
        public abstract string[] GAPHDR { get; }
        /// <summary>
        /// Name has no setter, and its read-only backing field can only be assigned during
        /// construction.
        /// </summary>
        public string Name { get { return _name; } }
        public abstract string[] NormalHeaders { get; }
        public abstract string Header2 { get; }
        public abstract string Header3 { get; }
        public abstract string[] SUMMRY { get; }
        public abstract string TITLE { get; }
    }
}
