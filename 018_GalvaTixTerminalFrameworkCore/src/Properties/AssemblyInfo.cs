using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TerminalFramework.Core.Tests")]
