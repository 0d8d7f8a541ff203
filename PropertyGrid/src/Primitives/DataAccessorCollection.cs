namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
  /// <summary>
  /// Represents a collection of <see cref="IDataAccessor"/> instances.
  /// </summary>
  public class DataAccessorCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<IDataAccessor>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DataAccessorCollection"/> class.
    /// </summary>
    public DataAccessorCollection()
      : base(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataAccessorCollection"/> class.
    /// </summary>
    /// <param name="parent">The <see cref="ILogicalParent"/> that is the collection's parent.</param>
    public DataAccessorCollection(ILogicalParent parent)
      : base(parent)
    {
    }

    /// <summary>
    /// Gets the <see cref="IDataAccessor"/> with the specified name.
    /// </summary>
    /// <returns>The <see cref="IDataAccessor"/> with the specified name, or <c>null</c> if none is found.</returns>
    public IDataAccessor this[string name]
    {
      get
      {
        foreach (var item in this)
        {
          if (item != null && item.DisplayName == name)
            return item;
        }

        return null;
      }
    }
  }

}
