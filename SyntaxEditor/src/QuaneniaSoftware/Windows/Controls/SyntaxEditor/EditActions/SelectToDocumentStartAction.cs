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
    public class SelectToDocumentStartAction : EditActionBase 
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

            if (view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled || (view.Selection.Mode == SelectionModes.Block) || view.IsVirtualLine(0))
            {
                // If the current selection mode is supported, go to the start position in the document
                if (view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
                    view.Selection.EndPosition = new TextPosition(0, 0);
                return;
            }
            
            // Para sel tipo stream
            if (view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.ContinuousStream))
            {
                // Select to the start of the document using stream selection mode
                view.Selection.EndOffset = 0;
            }
        }
    }
}
