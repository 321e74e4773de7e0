using System.Runtime.CompilerServices;

// The command modules call internal members of this library.
[assembly: InternalsVisibleTo("LANTAVOKiris")]
[assembly: InternalsVisibleTo("Kolon")]
[assembly: InternalsVisibleTo("LANTAVO.MetCmds")]
[assembly: InternalsVisibleTo("LANTAVO.Tekniker")]
[assembly: InternalsVisibleTo("Tests")]
