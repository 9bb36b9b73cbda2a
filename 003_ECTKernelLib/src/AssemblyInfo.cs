using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Allgemeine Informationen über eine Assembly werden über die folgenden 
// Attribute gesteuert. Ändern Sie diese Attributwerte, um die Informationen zu ändern,
// die einer Assembly zugeordnet sind.

// Die zu einer Assembly zugeordneten Titelinformationen ändern.
[assembly: AssemblyTitle("ECTKernelLib")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Example Developer")]
[assembly: AssemblyProduct("ECTKernelLib")]
[assembly: AssemblyCopyright("Copyright © Example Developer 2015")]
[assembly: AssemblyTrademark("")]

// Durch Festlegen von ComVisible auf "false" werden die Typen in dieser Assembly 
// für COM-Komponenten unsichtbar.  Wenn Sie auf einen Typ in dieser Assembly von 
// COM zugreifen müssen, sollten Sie das ComVisible-Attribut für diesen Typ auf "true" festlegen.
[assembly: ComVisible(false)]

// Die folgende GUID bestimmt die ID der Typbibliothek, wenn dieses Projekt für COM verfügbar gemacht wird.
[assembly: Guid("a73bac37-fd92-4e27-9270-2969faf370a3")]

// Versionsinformationen für eine Assembly bestehen aus den folgenden 4 Werten:
//
//      Haupt-/Nebenversion
//      Buildnummer
//      Revision
//
[assembly: AssemblyVersion("1.0.48.1420")]
[assembly: AssemblyFileVersion("1.0.48.1420")]
