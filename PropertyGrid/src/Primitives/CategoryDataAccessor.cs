using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
  /// <summary>
  /// Represents an <see cref="IDataAccessor"/> that supports property category elements.
  /// </summary>
  public class CategoryDataAccessor : DataAccessorBase, ICategoryDataAccessor
  {
    private DataAccessorCollection accessors;
    private string displayName;

    /// <summary>
    /// Initializes a new instance of the <see cref="CategoryDataAccessor"/> class.
    /// </summary>
    public CategoryDataAccessor(string displayName)
    {
      this.displayName = displayName;
    }

    /// <summary>
    /// Gets the collection of accessors for the category.
    /// </summary>
    /// <value>A <see cref="DataAccessorCollection"/>.</value>
    public DataAccessorCollection Accessors
    {
      get
      {
        if (accessors == null)
          accessors = new DataAccessorCollection();
        return accessors;
      }
    }

    /// <summary>
    /// Gets the display name of the element being accessed.
    /// </summary>
    /// <value>A <see cref="string"/> containing the display name of the element being accessed.</value>
    public override string DisplayName
    {
      get { return displayName; }
    }

    /// <summary>
    /// Gets the description of the element being accessed.
    /// </summary>
    /// <value>A <see cref="string"/> containing the description of the element being accessed.</value>
    public override string Description
    {
      get { return string.Empty; }
    }
    
    /// <summary>
    /// Gets how this data accessor should be sorted relative to others that support sorting.
    /// </summary>
    /// <value>A <see cref="PropertyGridSortImportance"/> indicating how this data accessor should be sorted relative to others that support sorting.</value>
    public override PropertyGridSortImportance SortImportance
    {
      get { return PropertyGridSortImportance.Category; }
    }
  }
}
