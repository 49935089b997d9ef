// The tests reach the panel designer's smart tag (PanelDesigner.WebPanelActionList), which is internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Tests")]
