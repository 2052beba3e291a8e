/*
 * Defines the node view model that the diagram uses and a template selector for it.
 * DiagramItemViewModel adds two text properties and a command to the Telerik node base. Its
 * setters raise no change notification, so a view bound to them will not pick up later changes.
 * ClassTemplateSelector gives every DiagramItemViewModel the same CircleTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Controls.Diagrams.Extensions;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;

namespace Sample_Diagram_ViewModels
{
    public class DiagramItemViewModel : NodeViewModelBase
    {
        private string _titulo;
        private string _subtitulo;
        private ICommand _commandSample;


        public DiagramItemViewModel()
        {

        }

        public string Titulo
        {
            get { return _titulo; }
            set { this._titulo = value; }
        }
        public string Subtitulo
        {
            get { return _subtitulo; }
            set { this._subtitulo = value; }
        }


        public ICommand CommandSample
        {
            get { return _commandSample; }
            set { this._commandSample = value; }
        }

    }


    public class ClassTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _circleTemplate;

        /// <summary>
        /// Any item that is not a DiagramItemViewModel, null included, gets null. Every
        /// DiagramItemViewModel gets CircleTemplate, which is itself null until assigned.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var viewModel = item as DiagramItemViewModel;
            if (viewModel == null)
            {
                return null;
            }

            return this.CircleTemplate;
        }

        public DataTemplate CircleTemplate
        {
            get { return _circleTemplate; }
            set { this._circleTemplate = value; }
        }

    }
}
