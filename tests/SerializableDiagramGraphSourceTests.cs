/*
 * Checks two things through IGraphSource: that SerializableDiagramGraphSource writes a node's
 * Titulo and Subtitulo into a SerializationInfo and reads them back, and that info holding only
 * Titulo yields a null node.
 */
using Sample_Diagram_ViewModels;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;
using Xunit;

public class SerializableDiagramGraphSourceTests
{
    // Export and Import reach the graph source as the diagram does, through IGraphSource.
    private readonly IGraphSource _source = new SerializableDiagramGraphSource();

    [Fact]
    public void NodeKeepsTituloAndSubtituloFromExportToImport()
    {
        var info = new SerializationInfo();
        _source.SerializeNode(new DiagramItemViewModel { Titulo = "Hola", Subtitulo = "Mundo" }, info);

        // A null shape is passed, so the round trip has to rest on info alone.
        var node = (DiagramItemViewModel)_source.DeserializeNode(null, info);

        Assert.Equal("Hola", node.Titulo);
        Assert.Equal("Mundo", node.Subtitulo);
    }

    [Fact]
    public void InfoWithoutTituloOrSubtituloGivesNoNode()
    {
        var info = new SerializationInfo();
        info["Titulo"] = "Hola";

        Assert.Null(_source.DeserializeNode(null, info));
    }
}
