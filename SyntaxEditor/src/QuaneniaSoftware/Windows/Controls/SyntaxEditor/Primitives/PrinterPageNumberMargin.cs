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
    
	/// <summary>Represents a page number margin within a printer view.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class PrinterPageNumberMargin : Control, IPrinterViewMargin {

		//@cmember
        /// <summary>Initializes the <see cref="PrinterPageNumberMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterPageNumberMargin() {
			// styles
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterPageNumberMargin), new FrameworkPropertyMetadata(typeof(PrinterPageNumberMargin)));
		}

		//@cmember
        /// <summary>Initializes a new instance of the <see cref="PrinterPageNumberMargin"/> class.</summary>
        /// <param name="view">The <see cref="IPrinterView"/> with which the page number margin is associated.</param>
        public PrinterPageNumberMargin(IPrinterView view) {
            if (view == null)
                throw new ArgumentNullException("view");
		}
		
		//@iproperty
		string IKeyedObject.Key {
            get { return "QuaneniaSoftware.PrinterPageNumberMargin"; }
		}

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings { get { return null; } }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Bottom; } }

        /// <summary>Gets the visual element of the margin.</summary>
        public FrameworkElement VisualElement { get { return this; } }
    }
}
