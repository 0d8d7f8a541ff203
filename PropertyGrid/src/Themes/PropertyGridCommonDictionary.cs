namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	using System.Windows;
	using Controls.PropertyGrid;

	/// <summary>
	/// Represents the common baml resource dictionary.
	/// </summary>
	public abstract class PropertyGridCommonDictionary : PropertyGridBaseDictionary
	{
		#region Static Public Properties

		#region AddPropertyChildNormalBrushKey

		/// <summary>
		/// Gets the ResourceKey for the normal brush used for an "Add Property Child" arrow.
		/// </summary>
		/// <value>The ResourceKey for the normal brush used for an "Add Property Child" arrow.</value>
		public static ResourceKey AddPropertyChildNormalBrushKey
		{
			get
			{
				if (__AddPropertyChildNormalBrushKey == null) __AddPropertyChildNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"AddPropertyChildNormalBrushKey");
				return __AddPropertyChildNormalBrushKey;
			}
		}
		private static ComponentResourceKey __AddPropertyChildNormalBrushKey;

		#endregion // AddPropertyChildNormalBrushKey

		#region AddPropertyChildHoverBrushKey

		/// <summary>
		/// Gets the ResourceKey for the hover brush used for an "Add Property Child" arrow.
		/// </summary>
		/// <value>The ResourceKey for the hover brush used for an "Add Property Child" arrow.</value>
		public static ResourceKey AddPropertyChildHoverBrushKey
		{
			get
			{
				if (__AddPropertyChildHoverBrushKey == null) __AddPropertyChildHoverBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"AddPropertyChildHoverBrushKey");
				return __AddPropertyChildHoverBrushKey;
			}
		}
		private static ComponentResourceKey __AddPropertyChildHoverBrushKey;

		#endregion // AddPropertyChildHoverBrushKey

		#region BackgroundDisabledBrushKey

		/// <summary>
		/// Gets the ResourceKey for the disabled background brush.
		/// </summary>
		/// <value>The ResourceKey for the disabled background brush.</value>
		public static ResourceKey BackgroundDisabledBrushKey
		{
			get
			{
				if (__BackgroundDisabledBrushKey == null) __BackgroundDisabledBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"BackgroundDisabledBrushKey");
				return __BackgroundDisabledBrushKey;
			}
		}
		private static ComponentResourceKey __BackgroundDisabledBrushKey;

		#endregion // BackgroundDisabledBrushKey
		#region BackgroundNormalBrushKey

		/// <summary>
		/// Gets the ResourceKey for the normal background brush.
		/// </summary>
		/// <value>The ResourceKey for the normal background brush.</value>
		public static ResourceKey BackgroundNormalBrushKey
		{
			get
			{
				if (__BackgroundNormalBrushKey == null) __BackgroundNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"BackgroundNormalBrushKey");
				return __BackgroundNormalBrushKey;
			}
		}
		private static ComponentResourceKey __BackgroundNormalBrushKey;

		#endregion // BackgroundNormalBrushKey
		#region BorderBrushKey

		/// <summary>
		/// Gets the ResourceKey for the border brush.
		/// </summary>
		/// <value>The ResourceKey for the border brush.</value>
		public static ResourceKey BorderBrushKey
		{
			get
			{
				if (__BorderBrushKey == null) __BorderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"BorderBrushKey");
				return __BorderBrushKey;
			}
		}
		private static ComponentResourceKey __BorderBrushKey;

		#endregion // BorderBrushKey
		#region CategoryHeaderBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the category header background brush.
		/// </summary>
		/// <value>The ResourceKey for the category header background brush.</value>
		public static ResourceKey CategoryHeaderBackgroundBrushKey
		{
			get
			{
				if (__CategoryHeaderBackgroundBrushKey == null) __CategoryHeaderBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"CategoryHeaderBackgroundBrushKey");
				return __CategoryHeaderBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __CategoryHeaderBackgroundBrushKey;

		#endregion // CategoryHeaderBackgroundBrushKey
		#region CategoryHeaderForegroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the category header foreground brush.
		/// </summary>
		/// <value>The ResourceKey for the category header foreground brush.</value>
		public static ResourceKey CategoryHeaderForegroundBrushKey
		{
			get
			{
				if (__CategoryHeaderForegroundBrushKey == null) __CategoryHeaderForegroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"CategoryHeaderForegroundBrushKey");
				return __CategoryHeaderForegroundBrushKey;
			}
		}
		private static ComponentResourceKey __CategoryHeaderForegroundBrushKey;

		#endregion // CategoryHeaderForegroundBrushKey
		#region ForegroundDisabledBrushKey

		/// <summary>
		/// Gets the ResourceKey for the disabled foreground brush.
		/// </summary>
		/// <value>The ResourceKey for the disabled foreground brush.</value>
		public static ResourceKey ForegroundDisabledBrushKey
		{
			get
			{
				if (__ForegroundDisabledBrushKey == null) __ForegroundDisabledBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"ForegroundDisabledBrushKey");
				return __ForegroundDisabledBrushKey;
			}
		}
		private static ComponentResourceKey __ForegroundDisabledBrushKey;

		#endregion // ForegroundDisabledBrushKey
		#region ForegroundNormalBrushKey

		/// <summary>
		/// Gets the ResourceKey for the normal foreground brush.
		/// </summary>
		/// <value>The ResourceKey for the normal foreground brush.</value>
		public static ResourceKey ForegroundNormalBrushKey
		{
			get
			{
				if (__ForegroundNormalBrushKey == null) __ForegroundNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"ForegroundNormalBrushKey");
				return __ForegroundNormalBrushKey;
			}
		}
		private static ComponentResourceKey __ForegroundNormalBrushKey;

		#endregion // ForegroundNormalBrushKey
		#region MarginBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the margin background brush.
		/// </summary>
		/// <value>The ResourceKey for the margin background brush.</value>
		public static ResourceKey MarginBackgroundBrushKey
		{
			get
			{
				if (__MarginBackgroundBrushKey == null) __MarginBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"MarginBackgroundBrushKey");
				return __MarginBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __MarginBackgroundBrushKey;

		#endregion // MarginBackgroundBrushKey
		#region RemovePropertyChildNormalBrushKey

		/// <summary>
		/// Gets the ResourceKey for the normal brush used for a "Remove Property Child" arrow.
		/// </summary>
		/// <value>The ResourceKey for the normal brush used for a "Remove Property Child" arrow.</value>
		public static ResourceKey RemovePropertyChildNormalBrushKey
		{
			get
			{
				if (__RemovePropertyChildNormalBrushKey == null) __RemovePropertyChildNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"RemovePropertyChildNormalBrushKey");
				return __RemovePropertyChildNormalBrushKey;
			}
		}
		private static ComponentResourceKey __RemovePropertyChildNormalBrushKey;

		#endregion // RemovePropertyChildNormalBrushKey

		#region RemovePropertyChildHoverBrushKey

		/// <summary>
		/// Gets the ResourceKey for the hover brush used for a "Remove Property Child" arrow.
		/// </summary>
		/// <value>The ResourceKey for the hover brush used for a "Remove Property Child" arrow.</value>
		public static ResourceKey RemovePropertyChildHoverBrushKey
		{
			get
			{
				if (__RemovePropertyChildHoverBrushKey == null) __RemovePropertyChildHoverBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"RemovePropertyChildHoverBrushKey");
				return __RemovePropertyChildHoverBrushKey;
			}
		}
		private static ComponentResourceKey __RemovePropertyChildHoverBrushKey;

		#endregion // RemovePropertyChildHoverBrushKey
		#region SelectionActiveForegroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection active foreground brush.
		/// </summary>
		/// <value>The ResourceKey for the selection active foreground brush.</value>
		public static ResourceKey SelectionActiveForegroundBrushKey
		{
			get
			{
				if (__SelectionActiveForegroundBrushKey == null) __SelectionActiveForegroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionActiveForegroundBrushKey");
				return __SelectionActiveForegroundBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionActiveForegroundBrushKey;

		#endregion // SelectionActiveForegroundBrushKey
		#region SelectionActiveInnerBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection active inner background brush.
		/// </summary>
		/// <value>The ResourceKey for the selection active inner background brush.</value>
		public static ResourceKey SelectionActiveInnerBackgroundBrushKey
		{
			get
			{
				if (__SelectionActiveInnerBackgroundBrushKey == null) __SelectionActiveInnerBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionActiveInnerBackgroundBrushKey");
				return __SelectionActiveInnerBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionActiveInnerBackgroundBrushKey;

		#endregion // SelectionActiveInnerBackgroundBrushKey
		#region SelectionActiveOuterBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection active outer background brush.
		/// </summary>
		/// <value>The ResourceKey for the selection active outer background brush.</value>
		public static ResourceKey SelectionActiveOuterBackgroundBrushKey
		{
			get
			{
				if (__SelectionActiveOuterBackgroundBrushKey == null) __SelectionActiveOuterBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionActiveOuterBackgroundBrushKey");
				return __SelectionActiveOuterBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionActiveOuterBackgroundBrushKey;

		#endregion // SelectionActiveOuterBackgroundBrushKey
		#region SelectionActiveOuterBorderBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection active outer border brush.
		/// </summary>
		/// <value>The ResourceKey for the selection active outer border brush.</value>
		public static ResourceKey SelectionActiveOuterBorderBrushKey
		{
			get
			{
				if (__SelectionActiveOuterBorderBrushKey == null) __SelectionActiveOuterBorderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionActiveOuterBorderBrushKey");
				return __SelectionActiveOuterBorderBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionActiveOuterBorderBrushKey;

		#endregion // SelectionActiveOuterBorderBrushKey
		#region SelectionInactiveForegroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection inactive foreground brush.
		/// </summary>
		/// <value>The ResourceKey for the selection inactive foreground brush.</value>
		public static ResourceKey SelectionInactiveForegroundBrushKey
		{
			get
			{
				if (__SelectionInactiveForegroundBrushKey == null) __SelectionInactiveForegroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionInactiveForegroundBrushKey");
				return __SelectionInactiveForegroundBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionInactiveForegroundBrushKey;

		#endregion // SelectionInactiveForegroundBrushKey
		#region SelectionInactiveInnerBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection inactive inner background brush.
		/// </summary>
		/// <value>The ResourceKey for the selection inactive inner background brush.</value>
		public static ResourceKey SelectionInactiveInnerBackgroundBrushKey
		{
			get
			{
				if (__SelectionInactiveInnerBackgroundBrushKey == null) __SelectionInactiveInnerBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionInactiveInnerBackgroundBrushKey");
				return __SelectionInactiveInnerBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionInactiveInnerBackgroundBrushKey;

		#endregion // SelectionInactiveInnerBackgroundBrushKey
		#region SelectionInactiveOuterBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection inactive outer background brush.
		/// </summary>
		/// <value>The ResourceKey for the selection inactive outer background brush.</value>
		public static ResourceKey SelectionInactiveOuterBackgroundBrushKey
		{
			get
			{
				if (__SelectionInactiveOuterBackgroundBrushKey == null) __SelectionInactiveOuterBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionInactiveOuterBackgroundBrushKey");
				return __SelectionInactiveOuterBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionInactiveOuterBackgroundBrushKey;

		#endregion // SelectionInactiveOuterBackgroundBrushKey
		#region SelectionInactiveOuterBorderBrushKey

		/// <summary>
		/// Gets the ResourceKey for the selection inactive outer border brush.
		/// </summary>
		/// <value>The ResourceKey for the selection inactive outer border brush.</value>
		public static ResourceKey SelectionInactiveOuterBorderBrushKey
		{
			get
			{
				if (__SelectionInactiveOuterBorderBrushKey == null) __SelectionInactiveOuterBorderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SelectionInactiveOuterBorderBrushKey");
				return __SelectionInactiveOuterBorderBrushKey;
			}
		}
		private static ComponentResourceKey __SelectionInactiveOuterBorderBrushKey;

		#endregion // SelectionInactiveOuterBorderBrushKey
		#region SummaryBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the summary background brush.
		/// </summary>
		/// <value>The ResourceKey for the summary background brush.</value>
		public static ResourceKey SummaryBackgroundBrushKey
		{
			get
			{
				if (__SummaryBackgroundBrushKey == null) __SummaryBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SummaryBackgroundBrushKey");
				return __SummaryBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __SummaryBackgroundBrushKey;

		#endregion // SummaryBackgroundBrushKey
		#region SummarySplitterBackgroundBrushKey

		/// <summary>
		/// Gets the ResourceKey for the summary splitter background brush.
		/// </summary>
		/// <value>The ResourceKey for the summary splitter background brush.</value>
		public static ResourceKey SummarySplitterBackgroundBrushKey
		{
			get
			{
				if (__SummarySplitterBackgroundBrushKey == null) __SummarySplitterBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), @"SummarySplitterBackgroundBrushKey");
				return __SummarySplitterBackgroundBrushKey;
			}
		}
		private static ComponentResourceKey __SummarySplitterBackgroundBrushKey;

		#endregion // SummarySplitterBackgroundBrushKey

		#region ExpansionToggleButtonStyleKey

		/// <summary>Gets the ResourceKey for the ExpansionToggleButtonStyle.</summary>
		/// <value>The ResourceKey for the ExpansionToggleButtonStyle.</value>
		public static ResourceKey ExpansionToggleButtonStyleKey
		{
			get
			{
				if (__ExpansionToggleButtonStyleKey == null) __ExpansionToggleButtonStyleKey = new ComponentResourceKey(typeof(PropertyGrid), @"ExpansionToggleButtonStyleKey");
				return __ExpansionToggleButtonStyleKey;
			}
		}
		private static ComponentResourceKey __ExpansionToggleButtonStyleKey;

		#endregion // ExpansionToggleButtonStyleKey
		#region NameCellContainerStyleKey

		/// <summary>Gets the ResourceKey for the NameCellContainerStyle.</summary>
		/// <value>The ResourceKey for the NameCellContainerStyle.</value>
		public static ResourceKey NameCellContainerStyleKey
		{
			get
			{
				if (__NameCellContainerStyleKey == null) __NameCellContainerStyleKey = new ComponentResourceKey(typeof(PropertyGrid), @"NameCellContainerStyleKey");
				return __NameCellContainerStyleKey;
			}
		}
		private static ComponentResourceKey __NameCellContainerStyleKey;

		#endregion // NameCellContainerStyleKey
		#region PopupButtonStyleKey

		/// <summary>Gets the ResourceKey for the PopupButtonStyle.</summary>
		/// <value>The ResourceKey for the PopupButtonStyle.</value>
		public static ResourceKey PopupButtonStyleKey
		{
			get
			{
				if (__PopupButtonStyleKey == null) __PopupButtonStyleKey = new ComponentResourceKey(typeof(PropertyGrid), @"PopupButtonStyleKey");
				return __PopupButtonStyleKey;
			}
		}
		private static ComponentResourceKey __PopupButtonStyleKey;

		#endregion // PopupButtonStyleKey
		#region SummarySplitterThumbStyleKey

		/// <summary>Gets the ResourceKey for the SummarySplitterThumbStyle.</summary>
		/// <value>The ResourceKey for the SummarySplitterThumbStyle.</value>
		public static ResourceKey SummarySplitterThumbStyleKey
		{
			get
			{
				if (__SummarySplitterThumbStyleKey == null) __SummarySplitterThumbStyleKey = new ComponentResourceKey(typeof(PropertyGrid), @"SummarySplitterThumbStyleKey");
				return __SummarySplitterThumbStyleKey;
			}
		}
		private static ComponentResourceKey __SummarySplitterThumbStyleKey;

		#endregion // SummarySplitterThumbStyleKey
		#region ValueCellContainerStyleKey

		/// <summary>Gets the ResourceKey for the ValueCellContainerStyle.</summary>
		/// <value>The ResourceKey for the ValueCellContainerStyle.</value>
		public static ResourceKey ValueCellContainerStyleKey
		{
			get
			{
				if (__ValueCellContainerStyleKey == null) __ValueCellContainerStyleKey = new ComponentResourceKey(typeof(PropertyGrid), @"ValueCellContainerStyleKey");
				return __ValueCellContainerStyleKey;
			}
		}
		private static ComponentResourceKey __ValueCellContainerStyleKey;

		#endregion // ValueCellContainerStyleKey
		#region NameCellControlTemplateKey

		/// <summary>Gets the ResourceKey for the NameCellControlTemplate.</summary>
		/// <value>The ResourceKey for the NameCellControlTemplate.</value>
		public static ResourceKey NameCellControlTemplateKey
		{
			get
			{
				if (__NameCellControlTemplateKey == null) __NameCellControlTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), @"NameCellControlTemplateKey");
				return __NameCellControlTemplateKey;
			}
		}
		private static ComponentResourceKey __NameCellControlTemplateKey;

		#endregion // NameCellControlTemplateKey

		#endregion // Static Public Properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridCommonDictionary"/> class.
		/// </summary>
		protected PropertyGridCommonDictionary() {
		}

		#endregion // Constructors
	}
}
