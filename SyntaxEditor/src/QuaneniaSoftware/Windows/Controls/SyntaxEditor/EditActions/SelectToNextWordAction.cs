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
    public class SelectToNextWordAction : EditActionBase 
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
            
            // Ensure the current selection mode is supported
            if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
                return;

            int endOffset = Helper.GetOffsetAfterLogicalNavigation(view, new TextSnapshotOffset(view.CurrentSnapshot, view.FindNextWordStart()), false);
            view.Selection.EndOffset = endOffset;
        }
    }
}
