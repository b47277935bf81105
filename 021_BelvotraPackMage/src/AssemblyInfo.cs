// The suite's tests reach the library's internal classes (PdfCreate); assembly attributes are
// written by hand because the projects do not generate assembly info.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
