// Stand-in for Telerik UI for WPF, which no registry serves: the diagram, its shape, alert and command, as the program calls them.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml.Linq;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public static class RadWindow
    {
        /// <summary>
        /// Shows a plain MessageBox built from content.ToString(), where Telerik's Alert opens a
        /// RadWindow dialog instead.
        /// </summary>
        public static void Alert(object content)
        {
            MessageBox.Show(content.ToString());
        }
    }

    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this._execute = execute;
            this._canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    public class RadDiagramShape : ContentControl, IShape
    {
        public Point Position
        {
            get { return new Point(Canvas.GetLeft(this), Canvas.GetTop(this)); }
            set { Canvas.SetLeft(this, value.X); Canvas.SetTop(this, value.Y); }
        }

        /// <summary>
        /// Only fills the render bounds with Background, whereas Telerik's shape draws its own
        /// geometry and stroke.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
        }
    }

    // The shapes stand on a Canvas; while a graph source is set they are its nodes, and Items can't be added to.
    public class RadDiagram : ItemsControl
    {
        private IGraphSource _graphSource;
        private DataTemplateSelector _shapeTemplateSelector;

        public RadDiagram()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Canvas)));
        }

        public IGraphSource GraphSource
        {
            get { return _graphSource; }
            set { this._graphSource = value; Refresh(); }
        }

        public DataTemplateSelector ShapeTemplateSelector
        {
            get { return _shapeTemplateSelector; }
            set { this._shapeTemplateSelector = value; }
        }

        public void Clear()
        {
            if (_graphSource != null)
            {
                _graphSource.Clear();
            }
            Refresh();
        }

        /// <summary>
        /// Writes only each shape's position, size and whatever the graph source or Content adds,
        /// as attributes, while Telerik's Save also stores connections and many more shape
        /// properties.
        /// </summary>
        public string Save()
        {
            var root = new XElement("Diagram");
            foreach (RadDiagramShape shape in Items)
            {
                var info = new SerializationInfo();
                info["Position"] = shape.Position;
                info["Width"] = shape.Width;
                info["Height"] = shape.Height;
                if (_graphSource != null)
                {
                    _graphSource.SerializeNode((NodeViewModelBase)shape.Content, info);
                }
                else
                {
                    info["Content"] = shape.Content;
                }
                root.Add(new XElement("Shape", info.Where(p => p.Value != null)
                    .Select(p => new XAttribute(p.Key, Convert.ToString(p.Value, CultureInfo.InvariantCulture)))));
            }
            return root.ToString();
        }

        public void Load(string serializationString)
        {
            if (string.IsNullOrWhiteSpace(serializationString))
            {
                return;
            }
            foreach (var element in XElement.Parse(serializationString).Elements())
            {
                var info = new SerializationInfo();
                foreach (var attribute in element.Attributes())
                {
                    info[attribute.Name.LocalName] = attribute.Value;
                }
                var shape = new RadDiagramShape
                {
                    Position = Point.Parse((string)info["Position"]),
                    Width = double.Parse((string)info["Width"], CultureInfo.InvariantCulture),
                    Height = double.Parse((string)info["Height"], CultureInfo.InvariantCulture),
                    Content = info["Content"]
                };
                if (_graphSource == null)
                {
                    Items.Add(shape);
                    continue;
                }
                var node = _graphSource.DeserializeNode(shape, info);
                if (node != null)
                {
                    node.Position = shape.Position;
                    node.Width = shape.Width;
                    node.Height = shape.Height;
                    _graphSource.AddNode(node);
                }
            }
            if (_graphSource != null)
            {
                Refresh();
            }
        }

        private void Refresh()
        {
            ItemsSource = null;
            Items.Clear();
            if (_graphSource != null)
            {
                ItemsSource = _graphSource.Items.Select(node =>
                {
                    var shape = new RadDiagramShape { Position = node.Position, Width = node.Width, Height = node.Height, Content = node };
                    if (_shapeTemplateSelector != null)
                    {
                        shape.ContentTemplate = _shapeTemplateSelector.SelectTemplate(node, shape);
                    }
                    return shape;
                }).ToList();
            }
        }
    }
}
