/*
 * Starts the WPF application on an STA thread, with one window showing a MainPage.
 */
using System;
using System.Windows;

namespace Sample_Diagram_ViewModels
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run(new Window { Content = new MainPage() });
        }
    }
}
