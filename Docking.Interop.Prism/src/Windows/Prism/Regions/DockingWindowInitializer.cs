namespace QuaneniaSoftware.Windows.Prism.Regions {
    using QuaneniaSoftware.Windows.Controls.Docking;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Represents an initializer for a <see cref="DockingWindow"/>.
    /// </summary>
    public abstract class DockingWindowInitializer : Freezable, IDockingWindowInitializer, IDockingWindowItemTypeProvider {

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanAttach"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanAttachProperty = DependencyProperty.Register("CanAttach", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanClose"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanCloseProperty = DependencyProperty.Register("CanClose", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanDockBottom"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDockBottomProperty = DependencyProperty.Register("CanDockBottom", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanDockLeft"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDockLeftProperty = DependencyProperty.Register("CanDockLeft", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanDockRight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDockRightProperty = DependencyProperty.Register("CanDockRight", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanDockTop"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDockTopProperty = DependencyProperty.Register("CanDockTop", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanDrag"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDragProperty = DependencyProperty.Register("CanDrag", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanMaximize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanMaximizeProperty = DependencyProperty.Register("CanMaximize", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanRaft"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanRaftProperty = DependencyProperty.Register("CanRaft", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanStandardMdiMaximize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanStandardMdiMaximizeProperty = DependencyProperty.Register("CanStandardMdiMaximize", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.CanStandardMdiMinimize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanStandardMdiMinimizeProperty = DependencyProperty.Register("CanStandardMdiMinimize", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.ContextImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContextImageSourceProperty = DependencyProperty.Register("ContextImageSource", typeof(ImageSource), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.DefaultDockDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultDockDirectionProperty = DependencyProperty.Register("DefaultDockDirection", typeof(Dock?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.DefaultDockGroup"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultDockGroupProperty = DependencyProperty.Register("DefaultDockGroup", typeof(string), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.DefaultDockRelativeGroup"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultDockRelativeGroupProperty = DependencyProperty.Register("DefaultDockRelativeGroup", typeof(string), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.Description"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description",typeof(string), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.HasOptions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasOptionsProperty = DependencyProperty.Register("HasOptions", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.HasTitleBar"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasTitleBarProperty = DependencyProperty.Register("HasTitleBar", typeof(bool?), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.ImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.Initializer"/> attached dependency property.
        /// </summary>
        public static readonly DependencyProperty InitializerProperty = DependencyProperty.RegisterAttached("Initializer", typeof(IDockingWindowInitializer), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IDockingWindowInitializer.Name"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(string.Empty), o => (o != null));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.TabTintColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabTintColorProperty = DependencyProperty.Register("TabTintColor", typeof(Color), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(Colors.Transparent));

        /// <summary>
        /// Identifies the <see cref="DockingWindowInitializer.Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanAttach"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanAttach"/> property value.</value>
        public bool? CanAttach {
            get { return (bool?)this.GetValue(CanAttachProperty); }
            set { this.SetValue(CanAttachProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanClose"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanClose"/> property value.</value>
        public bool? CanClose {
            get { return (bool?)this.GetValue(CanCloseProperty); }
            set { this.SetValue(CanCloseProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanDockBottom"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanDockBottom"/> property value.</value>
        public bool? CanDockBottom {
            get { return (bool?)this.GetValue(CanDockBottomProperty); }
            set { this.SetValue(CanDockBottomProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanDockLeft"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanDockLeft"/> property value.</value>
        public bool? CanDockLeft {
            get { return (bool?)this.GetValue(CanDockLeftProperty); }
            set { this.SetValue(CanDockLeftProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanDockRight"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanDockRight"/> property value.</value>
        public bool? CanDockRight {
            get { return (bool?)this.GetValue(CanDockRightProperty); }
            set { this.SetValue(CanDockRightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanDockTop"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanDockTop"/> property value.</value>
        public bool? CanDockTop {
            get { return (bool?)this.GetValue(CanDockTopProperty); }
            set { this.SetValue(CanDockTopProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanDrag"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanDrag"/> property value.</value>
        public bool? CanDrag {
            get { return (bool?)this.GetValue(CanDragProperty); }
            set { this.SetValue(CanDragProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanMaximize"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanMaximize"/> property value.</value>
        public bool? CanMaximize {
            get { return (bool?)this.GetValue(CanMaximizeProperty); }
            set { this.SetValue(CanMaximizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanRaft"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanRaft"/> property value.</value>
        public bool? CanRaft {
            get { return (bool?)this.GetValue(CanRaftProperty); }
            set { this.SetValue(CanRaftProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanStandardMdiMaximize"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanStandardMdiMaximize"/> property value.</value>
        public bool? CanStandardMdiMaximize {
            get { return (bool?)this.GetValue(CanStandardMdiMaximizeProperty); }
            set { this.SetValue(CanStandardMdiMaximizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.CanStandardMdiMinimize"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.CanStandardMdiMinimize"/> property value.</value>
        public bool? CanStandardMdiMinimize {
            get { return (bool?)this.GetValue(CanStandardMdiMinimizeProperty); }
            set { this.SetValue(CanStandardMdiMinimizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.ContextImageSource"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.ContextImageSource"/> property value.</value>
        public ImageSource ContextImageSource {
            get { return (ImageSource)this.GetValue(ContextImageSourceProperty); }
            set { this.SetValue(ContextImageSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.DefaultDockDirection"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.DefaultDockDirection"/> property value.</value>
        public Dock? DefaultDockDirection {
            get { return (Dock?)this.GetValue(DefaultDockDirectionProperty); }
            set { this.SetValue(DefaultDockDirectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.DefaultDockGroup"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.DefaultDockGroup"/> property value.</value>
        public string DefaultDockGroup {
            get { return (string)this.GetValue(DefaultDockGroupProperty); }
            set { this.SetValue(DefaultDockGroupProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.DefaultDockRelativeGroup"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.DefaultDockRelativeGroup"/> property value.</value>
        public string DefaultDockRelativeGroup {
            get { return (string)this.GetValue(DefaultDockRelativeGroupProperty); }
            set { this.SetValue(DefaultDockRelativeGroupProperty, value); }
        }

        /// <summary>
        /// Gets or sets a description for the dockingWindow.
        /// </summary>
        /// <value>The description string.</value>
        /// <remarks>The property's value is used to populate tooltips and menu items corresponding to
        /// user interface for the dockingWindow.</remarks>
        [Localizability(LocalizationCategory.ToolTip)]
        public string Description {
            get { return (string)this.GetValue(DescriptionProperty); }
            set { this.SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.HasOptions"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.HasOptions"/> property value.</value>
        public bool? HasOptions {
            get { return (bool?)this.GetValue(HasOptionsProperty); }
            set { this.SetValue(HasOptionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.HasTitleBar"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.HasTitleBar"/> property value.</value>
        public bool? HasTitleBar {
            get { return (bool?)this.GetValue(HasTitleBarProperty); }
            set { this.SetValue(HasTitleBarProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.ImageSource"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.ImageSource"/> property value.</value>
        public ImageSource ImageSource {
            get { return (ImageSource)this.GetValue(ImageSourceProperty); }
            set { this.SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// Returns the value of the <see cref="DockingWindowInitializer.Initializer"/> dependency property.
        /// </summary>
        public static IDockingWindowInitializer GetInitializer(DependencyObject obj) {
            if (obj == null) throw new ArgumentNullException("obj");

            return (IDockingWindowInitializer)obj.GetValue(InitializerProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="DockingWindowInitializer.Initializer"/> dependency property.
        /// </summary>
        public static void SetInitializer(DependencyObject obj, IDockingWindowInitializer value) {
            if (obj == null) throw new ArgumentNullException("obj");

            obj.SetValue(InitializerProperty, value);
        }

        /// <summary>
        /// Returns a value indicating if the specified dependency property has been set locally.
        /// </summary>
        /// <param name="property">A property.</param>
        /// <returns>
        /// True if the dependency property has been set locally; otherwise, false.
        /// </returns>
        protected bool IsPropertySet(DependencyProperty property) {
            if (property == null) return false;

            return ((DependencyPropertyHelper.GetValueSource(this, property).BaseValueSource != BaseValueSource.Default));
        }

        /// <summary>
        /// Gets a unique name for the dockingWindow.
        /// </summary>
        /// <value>The name string.</value>
        /// <remarks>The property allows uniquely identifying a view so that a <see cref="DockingController"/>
        /// can be interrogated for a specific window instance.</remarks>
        public string Name {
            get { return (string)this.GetValue(NameProperty); }
            set { this.SetValue(NameProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="DockingWindow.TabTintColor"/> property value.
        /// </summary>
        /// <value>The <see cref="DockingWindow.TabTintColor"/> property value.</value>
        public Color TabTintColor {
            get { return (Color)this.GetValue(TabTintColorProperty); }
            set { this.SetValue(TabTintColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title of the dockingWindow.
        /// </summary>
        /// <value>The title string.</value>
        /// <remarks>The property's value is used to populate tooltips and menu items corresponding to
        /// user interface for the dockingWindow.</remarks>
        [Localizability(LocalizationCategory.Title)]
        public string Title {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Returns the <see cref="DockingWindowItemType"/> for the <paramref name="item"/> provided.
        /// </summary>
        public abstract DockingWindowItemType GetDockingWindowItemType(object item);
                
        /// <summary>
        /// Initializes the <paramref name="dockingWindow"/> provided for the specified <paramref name="item"/>.
        /// </summary>
        public virtual void Initialize(DockingWindow dockingWindow, object item) {
            if (dockingWindow == null) return;

            // Set Name
            if (string.IsNullOrEmpty(dockingWindow.Name)) {
                if (this.IsPropertySet(DockingWindowInitializer.NameProperty)) dockingWindow.Name = this.Name;
            }

            // Bind properties to the dockingWindow...
            this.BindProperty(DockingWindowInitializer.CanAttachProperty, dockingWindow, DockingWindow.CanAttachProperty);
            this.BindProperty(DockingWindowInitializer.CanCloseProperty, dockingWindow, DockingWindow.CanCloseProperty);
            this.BindProperty(DockingWindowInitializer.CanDockBottomProperty, dockingWindow, DockingWindow.CanDockBottomProperty);
            this.BindProperty(DockingWindowInitializer.CanDockLeftProperty, dockingWindow, DockingWindow.CanDockLeftProperty);
            this.BindProperty(DockingWindowInitializer.CanDockRightProperty, dockingWindow, DockingWindow.CanDockRightProperty);
            this.BindProperty(DockingWindowInitializer.CanDockTopProperty, dockingWindow, DockingWindow.CanDockTopProperty);
            this.BindProperty(DockingWindowInitializer.CanDragProperty, dockingWindow, DockingWindow.CanDragProperty);
            this.BindProperty(DockingWindowInitializer.CanMaximizeProperty, dockingWindow, DockingWindow.CanMaximizeProperty);
            this.BindProperty(DockingWindowInitializer.CanRaftProperty, dockingWindow, DockingWindow.CanRaftProperty);
            this.BindProperty(DockingWindowInitializer.CanStandardMdiMaximizeProperty, dockingWindow, DockingWindow.CanStandardMdiMaximizeProperty);
            this.BindProperty(DockingWindowInitializer.CanStandardMdiMinimizeProperty, dockingWindow, DockingWindow.CanStandardMdiMinimizeProperty);
            this.BindProperty(DockingWindowInitializer.ContextImageSourceProperty, dockingWindow, DockingWindow.ContextImageSourceProperty);
            this.BindProperty(DockingWindowInitializer.DescriptionProperty, dockingWindow, DockingWindow.DescriptionProperty);
            this.BindProperty(DockingWindowInitializer.HasOptionsProperty, dockingWindow, DockingWindow.HasOptionsProperty);
            this.BindProperty(DockingWindowInitializer.HasTitleBarProperty, dockingWindow, DockingWindow.HasTitleBarProperty);
            this.BindProperty(DockingWindowInitializer.ImageSourceProperty, dockingWindow, DockingWindow.ImageSourceProperty);
            this.BindProperty(DockingWindowInitializer.TabTintColorProperty, dockingWindow, DockingWindow.TabTintColorProperty);
            this.BindProperty(DockingWindowInitializer.TitleProperty, dockingWindow, DockingWindow.TitleProperty);
        }

        /// <summary>
        /// Opens the <paramref name="dockingWindow"/> provided for the specified <paramref name="item"/>.
        /// </summary>
        public virtual void Open(DockingWindow dockingWindow, object item) {
            if (dockingWindow != null) dockingWindow.Open();
        }

        /// <summary>
        /// Binds a property between this initializer and the specified <paramref name="target"/>.
        /// </summary>
        /// <param name="sourceProperty">The source property.</param>
        /// <param name="target">The target <see cref="DockingWindow"/>.</param>
        /// <param name="targetProperty">The target <see cref="DependencyProperty"/>.</param>
        protected void BindProperty(DependencyProperty sourceProperty, DockingWindow target, DependencyProperty targetProperty) {
            if (!this.IsPropertySet(sourceProperty)) return;

            var binding = new Binding() {
                Source = this,
                Path = new PropertyPath(sourceProperty),
            };

            target.SetBinding(targetProperty, binding);
        }
    }
}
