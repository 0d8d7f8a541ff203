namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
    using QuaneniaSoftware.Text; 
    
    using System;
    using System.Windows;

    /// <summary>
    /// Performs an action when invoked.
    /// </summary>
    public class SelectToLineStartAfterIndentationAction : EditActionBase 
    {

        /// <summary>
        /// Executes the action for the specified <see cref="IEditorView"/>.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to perform the action on.</param>
        public override void Execute(IEditorView view)
        {
            // Throw an exception if view is null
            if (view == null)
                throw new ArgumentNullException("view");

            if (view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
            {
                var line = view.GetViewLine(view.Selection.EndPosition);

                // Put the caret at the start of the virtual line
                if (line.IsVirtualLine)
                {
                    view.Selection.EndPosition = line.StartPosition;
                    return;
                }

                view.Selection.EndOffset = line.FirstNonWhitespaceOffset;
            }
        }
    }
}
