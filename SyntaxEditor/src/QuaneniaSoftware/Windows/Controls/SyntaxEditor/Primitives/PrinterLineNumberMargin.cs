namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	using System.Windows;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
    
	/// <summary>Represents a line number margin within a printer view.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class PrinterLineNumberMargin : TextLineNumberMarginBase, IPrinterViewMargin {

		//@cmember
        /// <summary>Initializes the <see cref="PrinterLineNumberMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterLineNumberMargin() {
			// styles
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterLineNumberMargin), new FrameworkPropertyMetadata(typeof(PrinterLineNumberMargin)));
		}

		//@cmember
        /// <summary>Initializes a new instance of the <see cref="PrinterLineNumberMargin"/> class.</summary>
        /// <param name="view">The <see cref="IPrinterView"/> with which the line number margin is associated.</param>
        public PrinterLineNumberMargin(IPrinterView view)
            : base(view) {
		}
		
		//@iproperty
		string IKeyedObject.Key {
			get { return "QuaneniaSoftware.PrinterLineNumberMargin"; }
		}

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings { get { return null; } }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Left; } }
    }
}
