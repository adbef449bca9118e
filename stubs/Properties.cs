// The example host lists the scene's objects for its `tap` and `show` commands.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]
