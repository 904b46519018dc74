// The module data classes are internal; the tests (tests/Jallazo) reach them.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
