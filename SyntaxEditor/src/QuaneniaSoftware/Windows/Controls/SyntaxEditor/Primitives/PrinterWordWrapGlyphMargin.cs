namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
    
	/// <summary>Represents a word wrap glyph margin within a printer view.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class PrinterWordWrapGlyphMargin : TextWordWrapGlyphMarginBase, IPrinterViewMargin {

		//@cmember
        /// <summary>Initializes the <see cref="PrinterWordWrapGlyphMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterWordWrapGlyphMargin() {
			// styles
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterWordWrapGlyphMargin), new FrameworkPropertyMetadata(typeof(PrinterWordWrapGlyphMargin)));
		}

		//@cmember
        /// <summary>Initializes a new instance of the <see cref="PrinterWordWrapGlyphMargin"/> class.</summary>
        /// <param name="view">The <see cref="IPrinterView"/> with which the word wrap glyph margin is associated.</param>
        public PrinterWordWrapGlyphMargin(IPrinterView view)
            : base(view) {
		}
		
		//@iproperty
		string IKeyedObject.Key {
			get { return "QuaneniaSoftware.PrinterWordWrapGlyphMargin"; }
		}
	
        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings { get { return null; } }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Right; } }
    }
}
