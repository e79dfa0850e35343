[assembly: System.Reflection.AssemblyVersion("8.1.4.0")]
