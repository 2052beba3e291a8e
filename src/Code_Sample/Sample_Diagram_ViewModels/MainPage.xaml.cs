/*
 * Code-behind for a page that puts shapes on a RadDiagram in two ways and round-trips the diagram
 * through text. Plain RadDiagramShape objects go straight into the diagram's Items.
 * DiagramItemViewModel nodes go into a SerializableDiagramGraphSource, which is then set as the
 * diagram's GraphSource. Export writes the Save output to TXTXml and clears the diagram, and
 * Import clears the diagram before loading that text. The graph source writes Titulo and Subtitulo
 * when saving and rebuilds nodes from them when loading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Controls.Diagrams.Extensions;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;

namespace Sample_Diagram_ViewModels
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Created once in the constructor and reused for every view-model node.
        /// </summary>
        SerializableDiagramGraphSource ListDiagramElementsSerializable;
        public MainPage()
        {
            InitializeComponent();

            this.ListDiagramElementsSerializable = new SerializableDiagramGraphSource();
            // This one command instance is handed to every node in AddViewModel_Click, so each
            // node's CommandSample runs ExecuteCommandSample.
            this.CommandSample = new DelegateCommand(this.ExecuteCommandSample, this.CanExecuteCommandSample);

        }

        private bool CanExecuteCommandSample(object obj)
        {
            return true;
        }

        private void ExecuteCommandSample(object obj)
        {
            RadWindow.Alert("Hacer algo");
        }

        private ICommand _commandSample;
        public ICommand CommandSample
        {
            get { return _commandSample; }
            set { this._commandSample = value; }
        }
      
        private void AddElement_Click(object sender, RoutedEventArgs e)
        {
            //Add Element to Diagram
            var newShape = new RadDiagramShape();
            newShape.Content = "Ejemplo";
            newShape.Width = 100;
            newShape.Height = 100;
            newShape.Background = new SolidColorBrush(Colors.Cyan);
            newShape.Position = new Point(100, 100);

            try
            {
                // Any exception from adding the shape is shown in an alert with its full text
                // instead of escaping the click handler.
                DiagramSample.Items.Add(newShape);
            }
            catch (Exception Ex)
            {
                RadWindow.Alert(Ex.ToString());
            }
        }

        private void AddViewModel_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = new DiagramItemViewModel();
            viewModel.Titulo = "Hola";
            viewModel.Subtitulo = "Mundo";
            viewModel.CommandSample = this.CommandSample;
            viewModel.Width = 100;
            viewModel.Height = 100;
            viewModel.Position = new Point(200,200);
            // GraphSource is assigned after AddNode on every click, so the first click binds the
            // diagram to this source and later clicks assign the same object again.
            if (ListDiagramElementsSerializable != null)
            {
                ListDiagramElementsSerializable.AddNode(viewModel);
                DiagramSample.GraphSource = this.ListDiagramElementsSerializable;
            }
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            // The diagram is emptied right after saving, so exporting also removes what was
            // exported from view.
            TXTXml.Text = DiagramSample.Save();
            ClearDiagram();
        }

        private void Import_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first means the text is loaded into an empty diagram.
            ClearDiagram();
            DiagramSample.Load(TXTXml.Text);
        }


        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            ClearDiagram();
            TXTXml.Text = "";
        }
        public void ClearDiagram()
        {
            // If Clear throws, GraphSource is detached, the diagram and the source are emptied
            // separately, and the empty source is reattached so later AddViewModel clicks still
            // add to it.
            try
            {
                DiagramSample.Clear();
            }
            catch (Exception)
            {
                DiagramSample.GraphSource = null;
                DiagramSample.Clear();
                ListDiagramElementsSerializable.Clear();
                DiagramSample.GraphSource = this.ListDiagramElementsSerializable;

            }
        }
        
    }



    public class SerializableDiagramGraphSource : SerializableGraphSourceBase<DiagramItemViewModel, LinkViewModelBase<DiagramItemViewModel>>
    {
        public override string GetNodeUniqueId(DiagramItemViewModel node)
        {
            // The id is the node's hash code written as a decimal string.
            return node.GetHashCode().ToString();
        }


        public override void SerializeNode(DiagramItemViewModel node,SerializationInfo info)
        {
            base.SerializeNode(node, info);
            if (node != null)
            {
                info["Titulo"] = node.Titulo;
                info["Subtitulo"] = node.Subtitulo;
            }
        }

        public override DiagramItemViewModel DeserializeNode(IShape shape, SerializationInfo info)
        {
            base.DeserializeNode(shape, info);
            // Returns null unless both keys hold a value; otherwise a new node is built from just
            // those two strings.
            if (info["Titulo"] != null && info["Subtitulo"] != null)
            {
              
                var viewModel = new DiagramItemViewModel()
                {
                   Titulo = info["Titulo"].ToString(),
                   Subtitulo = info["Subtitulo"].ToString()
                };
                return viewModel;
            }

            return null;
           
        }
    }
}
