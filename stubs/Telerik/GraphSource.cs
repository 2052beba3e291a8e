// Stand-in for Telerik UI for WPF, which no registry serves: the graph source and its node, as the program calls them.
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Diagrams.Core;

namespace Telerik.Windows.Diagrams.Core
{
    public interface IShape
    {
        Point Position { get; set; }
        double Width { get; set; }
        double Height { get; set; }
    }

    public class SerializationInfo : Dictionary<string, object>
    {
        public new object this[string key]
        {
            get { object value; TryGetValue(key, out value); return value; }
            set { base[key] = value; }
        }
    }
}

namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    /// <summary>
    /// These setters only store the value, while Telerik's NodeViewModelBase also raises
    /// PropertyChanged for them.
    /// </summary>
    public class NodeViewModelBase
    {
        private Point _position;
        private double _width;
        private double _height;

        public Point Position
        {
            get { return _position; }
            set { this._position = value; }
        }
        public double Width
        {
            get { return _width; }
            set { this._width = value; }
        }
        public double Height
        {
            get { return _height; }
            set { this._height = value; }
        }
    }

    /// <summary>
    /// This class is empty here, while Telerik's LinkViewModelBase carries the link's source and
    /// target nodes.
    /// </summary>
    public class LinkViewModelBase<T> where T : NodeViewModelBase
    {
    }

    // What the diagram reaches of a graph source.
    public interface IGraphSource
    {
        IEnumerable<NodeViewModelBase> Items { get; }
        void AddNode(NodeViewModelBase node);
        void Clear();
        void SerializeNode(NodeViewModelBase node, SerializationInfo info);
        NodeViewModelBase DeserializeNode(IShape shape, SerializationInfo info);
    }

    public abstract class SerializableGraphSourceBase<TNode, TLink> : IGraphSource where TNode : NodeViewModelBase
    {
        private readonly List<TNode> _items = new List<TNode>();

        public IEnumerable<NodeViewModelBase> Items
        {
            get { return _items; }
        }

        public void AddNode(TNode node)
        {
            _items.Add(node);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public abstract string GetNodeUniqueId(TNode node);

        public virtual void SerializeNode(TNode node, SerializationInfo info)
        {
            info["Id"] = GetNodeUniqueId(node);
        }

        public virtual TNode DeserializeNode(IShape shape, SerializationInfo info)
        {
            return default(TNode);
        }

        void IGraphSource.AddNode(NodeViewModelBase node)
        {
            AddNode((TNode)node);
        }

        void IGraphSource.SerializeNode(NodeViewModelBase node, SerializationInfo info)
        {
            SerializeNode((TNode)node, info);
        }

        NodeViewModelBase IGraphSource.DeserializeNode(IShape shape, SerializationInfo info)
        {
            return DeserializeNode(shape, info);
        }
    }
}
