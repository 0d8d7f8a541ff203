namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors
{
    using QuaneniaSoftware.Windows;

    /// <summary>
    /// Represents a strongly-typed collection of <see cref="CategoryEditor"/> objects.
    /// </summary>
    public class CategoryEditorCollection : DeferrableObservableCollection<CategoryEditor>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryEditorCollection"/> class.
        /// </summary>
        public CategoryEditorCollection() : base()
        {
        }
    }
}
