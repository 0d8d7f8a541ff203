namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

    using System;
    using System.Windows;
    using System.Windows.Controls;
	using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
    
	/// <summary>Represents a document title margin within a printer view.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
	public class PrinterDocumentTitleMargin : Control, IPrinterViewMargin {

		//@cmember
		/// <summary>Initializes the <see cref="PrinterDocumentTitleMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterDocumentTitleMargin() {
			// dependency properties
            DocumentTitleProperty = DependencyProperty.Register("DocumentTitle", typeof(string), typeof(PrinterDocumentTitleMargin), new FrameworkPropertyMetadata(null));

			// styles
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterDocumentTitleMargin), new FrameworkPropertyMetadata(typeof(PrinterDocumentTitleMargin)));
		}

		//@cmember
		/// <summary>Initializes a new instance of the <see cref="PrinterDocumentTitleMargin"/> class.</summary>
		/// <param name="view">The <see cref="IPrinterView"/> with which the document title margin is associated.</param>
        public PrinterDocumentTitleMargin(IPrinterView view) {
            if (view == null)
                throw new ArgumentNullException("view");
            if (view.SyntaxEditor == null)
                return;
            if (view.SyntaxEditor.PrintSettings == null)
                return;
            this.DocumentTitle = view.SyntaxEditor.PrintSettings.DocumentTitle;
		}
	
		//@Dependency
		/// <summary>
		/// Identifies the <see cref="DocumentTitle"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="DocumentTitle"/> dependency property.</value>
        public static readonly DependencyProperty DocumentTitleProperty;

		//@iproperty
		string IKeyedObject.Key {
			get { return "QuaneniaSoftware.PrinterDocumentTitleMargin"; }
		}
	
		//@iproperty
		/// <summary>Gets or sets the document title that is displayed.</summary>
        public string DocumentTitle {
            get { return (string)GetValue(DocumentTitleProperty); }
            set { SetValue(DocumentTitleProperty, value); }
        }

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings { get { return null; } }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Top; } }

        /// <summary>Gets the visual element of the margin.</summary>
        public FrameworkElement VisualElement { get { return this; } }
    }
}
