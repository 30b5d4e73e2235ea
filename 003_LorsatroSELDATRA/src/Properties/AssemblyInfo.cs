using System.Runtime.CompilerServices;

// The assemblies that the loader joins at run time use the core's internals (ExecContext,
// configuration, contracts); so do the tests.
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.Detection")]
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.Detection.UI")]
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.Processing")]
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.Processing.UI")]
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.UI")]
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.AXViewer")]
[assembly: InternalsVisibleTo("Lorsatro.SELDATRA.Alert")]
[assembly: InternalsVisibleTo("SELDATRA")]
[assembly: InternalsVisibleTo("Tests")]
