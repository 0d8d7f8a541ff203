namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors
{
    using QuaneniaSoftware.Windows;

    /// <summary>
    /// Represents a strongly-typed collection of <see cref="CategoryEditorProperty"/> objects.
    /// </summary>
    public class CategoryEditorPropertyCollection : DeferrableObservableCollection<CategoryEditorProperty>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryEditorPropertyCollection"/> class.
        /// </summary>
        public CategoryEditorPropertyCollection() : base()
        {
        }
    }
}
