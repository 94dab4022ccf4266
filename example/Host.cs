using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Word;

namespace Telbeno.Zalsatia.EagleEye.Example
{
    /// <summary>
    /// Plays the host's part: Word with two document windows, the VSTO runtime's task panes and factory,
    /// and the host add-in with its own task pane in each window.
    /// </summary>
    public class Host : List<CustomTaskPane>, CustomTaskPaneCollection, ApplicationFactory
    {
        /// <summary>Word's document windows.</summary>
        public readonly Window[] Windows = { new Window(), new Window() };

        /// <summary>Word.</summary>
        public readonly Microsoft.Office.Interop.Word.Application Word = new Microsoft.Office.Interop.Word.Application();

        /// <summary>The host add-in.</summary>
        public readonly AddInBase AddIn = new AddInBase();

        /// <summary>Opens Word on its first window, with the host add-in's own panes.</summary>
        public Host()
        {
            Word.ActiveWindow = Windows[0];
            CreateCustomTaskPanes(() => new UserControl());
        }

        /// <summary>Puts a task pane into each document window, with a control made by createControl.</summary>
        public void CreateCustomTaskPanes(Func<UserControl> createControl)
        {
            foreach (var window in Windows)
            {
                Add(new TaskPane(createControl(), window));
            }
        }

        /// <summary>Disposes every pane.</summary>
        public void Dispose()
        {
            ForEach(pane => pane.Dispose());
        }
    }

    /// <summary>
    /// A task pane of one window; touching it once disposed throws, as VSTO's does.
    /// </summary>
    public class TaskPane : CustomTaskPane
    {
        private readonly UserControl control;
        private readonly Window window;
        private bool visible = true;
        private bool disposed;

        /// <summary>Creates a visible pane with control in window.</summary>
        public TaskPane(UserControl control, Window window)
        {
            this.control = control;
            this.window = window;
        }

        /// <summary>The pane's control.</summary>
        public UserControl Control { get { return Touch(control); } }

        /// <summary>The pane's window.</summary>
        public dynamic Window { get { return Touch(window); } }

        /// <summary>Whether the pane shows.</summary>
        public bool Visible { get { return Touch(visible); } set { visible = Touch(value); } }

        /// <summary>Disposes the pane.</summary>
        public void Dispose()
        {
            disposed = true;
        }

        private T Touch<T>(T value)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(TaskPane));
            }

            return value;
        }
    }

    /// <summary>
    /// The host's Settings button.
    /// </summary>
    public class RibbonControl : IRibbonControl
    {
    }
}
